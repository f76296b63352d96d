/*
 * Handles the menu tree, the functionalities grid and the row commands of four function grids for
 * frmOne. Tree edits change mcxData.MenuList and mcxData.ParamList first: drag and drop, and add,
 * edit and remove from the context menu. Then DrawMenuTreeView rebuilds the tree from those lists,
 * and DrawParameterGrid also runs where parameters change. The handlers that change ParamList call
 * GetMcxData_Parameters before touching it. Node names carry a four-character prefix, KEY_ for
 * menus and PAR_ for parameters, followed by the numeric ID that the handlers parse back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace MCXShape
{
    public partial class frmOne : Form
    {
        /// <summary>
        /// Refills dataGridViewFunctionalities with one row per entry of mcxData.DefineList, with
        /// description, enabled flag, value, name and dependence in columns 0 to 4. Each cell's
        /// font and colour follow the entry's Available, LockedFromDependence and Enabled flags.
        /// The enabled and value cells are editable only when the entry is available and not
        /// locked.
        /// </summary>
        private void DrawFuctionalitiesPage()
        {
            // True only for the span of this refill; it is set back to false once column
            // visibility has been decided at the end.
            m_IsRunningDrawFunctionalities = true;

            int currentRow = 0;

            dataGridViewFunctionalities.Columns[0].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewFunctionalities.Columns[1].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewFunctionalities.Columns[2].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewFunctionalities.Columns[3].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewFunctionalities.Columns[4].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // All five columns are shown first; the permission check after the loop hides columns
            // 3 and 4 again for any level other than 4.
            dataGridViewFunctionalities.Columns[0].Visible = true;
            dataGridViewFunctionalities.Columns[1].Visible = true;
            dataGridViewFunctionalities.Columns[2].Visible = true;
            dataGridViewFunctionalities.Columns[3].Visible = true;
            dataGridViewFunctionalities.Columns[4].Visible = true;

            // Setting RowCount to zero drops the previous rows, so each call rebuilds the grid
            // from scratch; with an empty DefineList the grid stays empty.
            dataGridViewFunctionalities.RowCount = currentRow;

            foreach (DefineElement tmpDefine in mcxData.DefineList)
            {
                currentRow++;
                // The grid grows one row per entry, and each cell is made the current cell before
                // it is written, so the selection moves across the grid and ends on the last cell
                // written.
                dataGridViewFunctionalities.RowCount = currentRow;
                dataGridViewFunctionalities.CurrentCell = dataGridViewFunctionalities[0, currentRow - 1];
                dataGridViewFunctionalities.CurrentCell.Value = tmpDefine.Description;
                dataGridViewFunctionalities.CurrentCell.ReadOnly = true;

                // Style rule, repeated for columns 2 to 4. Unavailable gives regular light grey,
                // and available but locked gives italic silver. Otherwise the text is black, bold
                // when enabled and regular when not: Available true, Locked false, Enabled false
                // gives regular black. Every branch allocates a new 9 point Tahoma font.
                if (tmpDefine.Available)
                {
                    if (tmpDefine.LockedFromDependence)
                    {
                        dataGridViewFunctionalities.CurrentCell.Style.Font = new Font("Tahoma", 9f, FontStyle.Italic);
                        dataGridViewFunctionalities.CurrentCell.Style.ForeColor = Color.Silver;
                    }
                    else
                    {
                        if (tmpDefine.Enabled)
                        {
                            dataGridViewFunctionalities.CurrentCell.Style.Font = new Font("Tahoma", 9f, FontStyle.Bold);
                        }
                        else
                        {
                            dataGridViewFunctionalities.CurrentCell.Style.Font = new Font("Tahoma", 9f, FontStyle.Regular);
                        }
                        dataGridViewFunctionalities.CurrentCell.Style.ForeColor = Color.Black;
                    }
                }
                else
                {
                    dataGridViewFunctionalities.CurrentCell.Style.Font = new Font("Tahoma", 9f, FontStyle.Regular);
                    dataGridViewFunctionalities.CurrentCell.Style.ForeColor = Color.LightGray;
                }

                dataGridViewFunctionalities.CurrentCell = dataGridViewFunctionalities[1, currentRow - 1];
                // Column 1 carries the Enabled flag; like the value cell, it is writable only for
                // an entry that is available and not locked, so locked or unavailable entries
                // cannot be toggled from the grid.
                dataGridViewFunctionalities.CurrentCell.Value = tmpDefine.Enabled;

                if (tmpDefine.Available && !tmpDefine.LockedFromDependence)
                {
                    dataGridViewFunctionalities.CurrentCell.ReadOnly = false;
                }
                else
                {
                    dataGridViewFunctionalities.CurrentCell.ReadOnly = true;
                }

                dataGridViewFunctionalities.CurrentCell = dataGridViewFunctionalities[2, currentRow - 1];
                // Column 2 holds the entry's value; its read-only state is set together with its
                // style by the same available and locked rule used for column 1, and the cell is
                // centred after the branch.
                dataGridViewFunctionalities.CurrentCell.Value = tmpDefine.Value;

                if (tmpDefine.Available)
                {
                    if (tmpDefine.LockedFromDependence)
                    {
                        dataGridViewFunctionalities.CurrentCell.ReadOnly = true;
                        dataGridViewFunctionalities.CurrentCell.Style.Font = new Font("Tahoma", 9f, FontStyle.Italic);
                        dataGridViewFunctionalities.CurrentCell.Style.ForeColor = Color.Silver;
                    }
                    else
                    {
                        dataGridViewFunctionalities.CurrentCell.ReadOnly = false;
                        if (tmpDefine.Enabled)
                        {
                            dataGridViewFunctionalities.CurrentCell.Style.Font = new Font("Tahoma", 9f, FontStyle.Bold);
                        }
                        else
                        {
                            dataGridViewFunctionalities.CurrentCell.Style.Font = new Font("Tahoma", 9f, FontStyle.Regular);
                        }
                        dataGridViewFunctionalities.CurrentCell.Style.ForeColor = Color.Black;
                    }
                }
                else
                {
                    dataGridViewFunctionalities.CurrentCell.ReadOnly = true;
                    dataGridViewFunctionalities.CurrentCell.Style.Font = new Font("Tahoma", 9f, FontStyle.Regular);
                    dataGridViewFunctionalities.CurrentCell.Style.ForeColor = Color.LightGray;
                }

                dataGridViewFunctionalities.CurrentCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                // Name and dependence in columns 3 and 4 are always read-only and only styled.
                dataGridViewFunctionalities.CurrentCell = dataGridViewFunctionalities[3, currentRow - 1];
                dataGridViewFunctionalities.CurrentCell.Value = tmpDefine.Name;
                dataGridViewFunctionalities.CurrentCell.ReadOnly = true;

                if (tmpDefine.Available)
                {
                    if (tmpDefine.LockedFromDependence)
                    {
                        dataGridViewFunctionalities.CurrentCell.Style.Font = new Font("Tahoma", 9f, FontStyle.Italic);
                        dataGridViewFunctionalities.CurrentCell.Style.ForeColor = Color.Silver;
                    }
                    else
                    {
                        if (tmpDefine.Enabled)
                        {
                            dataGridViewFunctionalities.CurrentCell.Style.Font = new Font("Tahoma", 9f, FontStyle.Bold);
                        }
                        else
                        {
                            dataGridViewFunctionalities.CurrentCell.Style.Font = new Font("Tahoma", 9f, FontStyle.Regular);
                        }
                        dataGridViewFunctionalities.CurrentCell.Style.ForeColor = Color.Black;
                    }
                }
                else
                {
                    dataGridViewFunctionalities.CurrentCell.Style.Font = new Font("Tahoma", 9f, FontStyle.Regular);
                    dataGridViewFunctionalities.CurrentCell.Style.ForeColor = Color.LightGray;
                }

                dataGridViewFunctionalities.CurrentCell = dataGridViewFunctionalities[4, currentRow - 1];
                dataGridViewFunctionalities.CurrentCell.Value = tmpDefine.Dependence;
                dataGridViewFunctionalities.CurrentCell.ReadOnly = true;

                if (tmpDefine.Available)
                {
                    if (tmpDefine.LockedFromDependence)
                    {
                        dataGridViewFunctionalities.CurrentCell.Style.Font = new Font("Tahoma", 9f, FontStyle.Italic);
                        dataGridViewFunctionalities.CurrentCell.Style.ForeColor = Color.Silver;
                    }
                    else
                    {
                        if (tmpDefine.Enabled)
                        {
                            dataGridViewFunctionalities.CurrentCell.Style.Font = new Font("Tahoma", 9f, FontStyle.Bold);
                        }
                        else
                        {
                            dataGridViewFunctionalities.CurrentCell.Style.Font = new Font("Tahoma", 9f, FontStyle.Regular);
                        }
                        dataGridViewFunctionalities.CurrentCell.Style.ForeColor = Color.Black;
                    }
                }
                else
                {
                    dataGridViewFunctionalities.CurrentCell.Style.Font = new Font("Tahoma", 9f, FontStyle.Regular);
                    dataGridViewFunctionalities.CurrentCell.Style.ForeColor = Color.LightGray;
                }
            }

            // Name and dependence columns stay visible only at permission level 4; any other level
            // hides them after the rows are filled.
            if (m_PermissionLevel == 4)
            {
                dataGridViewFunctionalities.Columns[3].Visible = true;
                dataGridViewFunctionalities.Columns[4].Visible = true;
            }
            else
            {
                dataGridViewFunctionalities.Columns[3].Visible = false;
                dataGridViewFunctionalities.Columns[4].Visible = false;
            }
            m_IsRunningDrawFunctionalities = false;
        }

        /// <summary>
        /// Starts a tree drag only for a left-button drag of an existing item; the node itself is
        /// the drag data, which the drop handler reads back as a TreeNode.
        /// </summary>
        private void treeViewMenu_ItemDrag(object sender, ItemDragEventArgs e)
        {
            if (e.Item == null || e.Button != MouseButtons.Left)
            {
                return;
            }

            // Copy and Move are both allowed here, but treeViewMenu_DragOver only ever reports
            // Move or None; Ctrl is read separately when the drop happens.
            DragDropEffects dropEffect = DragDropEffects.Copy | DragDropEffects.Move;
            treeViewMenu.DoDragDrop(e.Item, dropEffect);
        }

        /// <summary>
        /// Applies a dropped node to the tree and to the project lists. It first checks what may be
        /// dropped where, then moves the TreeNode and reads the parameter grid. Next it reorders
        /// MenuList or ParamList, and finally it redraws the tree and the parameter grid from those
        /// lists.
        /// </summary>
        private void treeViewMenu_DragDrop(object sender, DragEventArgs e)
        {
            bool copyFlag = false;
            // Bit 8 of DragEventArgs.KeyState is the Ctrl key. Holding Ctrl at the drop sets
            // copyFlag, which turns a menu drop from becoming a child of the target into becoming
            // the sibling placed before it.
            int ctrlCode = 8;
            if ((e.KeyState & ctrlCode) == ctrlCode)
            {
                copyFlag = true;
            }

            // Drop coordinates arrive in screen space and are converted to the tree's client
            // space; dropping on empty space finds no node and ends the handler with nothing
            // changed.
            TreeNode node = treeViewMenu.GetNodeAt(treeViewMenu.PointToClient(new Point(e.X, e.Y)));
            if (node == null)
            {
                return;
            }
            TreeNode tmpNode = (TreeNode)e.Data.GetData(typeof(TreeNode));
            // The collection currently holding the dragged node: the tree's root nodes when it has
            // no parent, else its parent's children. It is needed to detach the node before
            // reinserting it.
            TreeNodeCollection parentNodeCollection = tmpNode.Parent == null ? tmpNode.TreeView.Nodes : tmpNode.Parent.Nodes;

            // Computed before any of the checks below, from the dragged node's Tag and the
            // target's numeric ID. MoveMenuElement uses it as the first ParamList position for a
            // dragged menu's parameters.
            m_indexDest = CalculateParameterPosition((int)tmpNode.Tag, Convert.ToInt32(node.Name.Substring(4)), copyFlag);
            // A menu may not land on a parameter, nor, without Ctrl, inside a menu that already
            // holds parameters; the warning ends the drop before anything changes.
            if (tmpNode.Name.Substring(0, 4) == "KEY_")
            {
                if (node.Name.Substring(0, 4) == "PAR_" || (IsNodeWithParameterSubNodes(node) && !copyFlag))
                {
                    MessageBox.Show("Here you can not add a menu!", "Attention!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            else if (tmpNode.Name.Substring(0, 4) == "PAR_" && IsNodeWithMenuSubNodes(node, 0))
            {
                // A parameter dropped on a menu that holds submenus is ignored without a message.
                return;
            }

            // Dropping on a parameter places the dragged node right after it among the target's
            // siblings. The index is taken after removal: with siblings A, B, C and A dropped on
            // C, removal gives B, C. C is then at 1, so A goes to 2, giving B, C, A.
            if (node.Name.Substring(0, 4) == "PAR_")
            {
                parentNodeCollection.Remove(tmpNode);
                TreeNodeCollection nodes = node == null ? treeViewMenu.Nodes : node.Parent.Nodes;
                int index = nodes.IndexOfKey(node.Name);
                nodes.Insert(index + 1, tmpNode);
            }
            else if (node.Name.Substring(0, 4) == "KEY_")
            {
                // Dropping on a menu makes the dragged node that menu's first child in the tree,
                // with or without Ctrl.
                TreeNodeCollection nodes = node == null ? treeViewMenu.Nodes : node.Nodes;
                parentNodeCollection.Remove(tmpNode);
                nodes.Insert(0, tmpNode);
            }

            // The grids are redrawn from the project below, so values typed in the parameter grid
            // are read into it first.
            GetMcxData_Parameters();
            if (tmpNode.Name.Substring(0, 4) == "PAR_")
            {
                // Left at -1 when the target is a menu, meaning the position is chosen by
                // CalculateParameterIndex after the parameter has been taken out.
                int parameterIndex = -1;
                int sourceIndex = FindParameterIndex(Convert.ToInt32(tmpNode.Name.Substring(4)));
                if (node.Name.Substring(0, 4) == "PAR_")
                {
                    // The moved parameter takes the target parameter's menu as its parent, and is
                    // inserted right after the target, as in the tree.
                    mcxData.ParamList[sourceIndex].ParentID = Convert.ToInt32(node.Parent.Name.Substring(4));
                    parameterIndex = FindParameterIndex(Convert.ToInt32(node.Name.Substring(4))) + 1;
                    // RemoveAt below shifts every later item down by one, so a target after the
                    // source needs one less. With source 2 and target 5, index 6 becomes 5; after
                    // removal the target sits at 4, so the parameter lands right after it. With
                    // source 5 and target 2, index 3 is kept.
                    if (parameterIndex > sourceIndex)
                    {
                        parameterIndex--;
                    }
                }
                else
                {
                    // Dropped on a menu, the parameter is only re-parented to it here.
                    mcxData.ParamList[sourceIndex].ParentID = Convert.ToInt32(node.Name.Substring(4));
                }
                Parameter sourceParameter = mcxData.ParamList[sourceIndex];
                // The parameter is removed before CalculateParameterIndex runs, so that position
                // is computed on the list without it.
                mcxData.ParamList.RemoveAt(sourceIndex);
                if (parameterIndex < 0)
                {
                    parameterIndex = CalculateParameterIndex(sourceParameter.ParentID);
                }
                mcxData.ParamList.Insert(parameterIndex, sourceParameter);
            }
            else if (tmpNode.Name.Substring(0, 4) == "KEY_")
            {
                if (copyFlag)
                {
                    // With Ctrl held over the root menu KEY_1, MenuList is left as it is, while
                    // MoveMenuElement below still regroups the parameters.
                    if (node.Name != "KEY_1")
                    {
                        int nodeIndex = FindMenuIndex(Convert.ToInt32(tmpNode.Name.Substring(4)));
                        int index01 = FindMenuIndex(Convert.ToInt32(node.Name.Substring(4)));
                        // The dragged menu takes the target's parent and is inserted at the
                        // target's index, so it becomes the sibling just before it.
                        int parentID = mcxData.MenuList[index01].ParentID;
                        MenuElement source = mcxData.MenuList[nodeIndex];
                        mcxData.MenuList.RemoveAt(nodeIndex);
                        source.ParentID = parentID;
                        // The target's index is looked up again because RemoveAt shifts it down
                        // when the source stood earlier. With source 1 and target 4, the target is
                        // at 3 after removal, and inserting at 3 puts the source right before it.
                        index01 = FindMenuIndex(Convert.ToInt32(node.Name.Substring(4)));
                        mcxData.MenuList.Insert(index01, source);
                    }
                }
                else
                {
                    int nodeIndex = FindMenuIndex(Convert.ToInt32(tmpNode.Name.Substring(4)));
                    MenuElement source = mcxData.MenuList[nodeIndex];
                    mcxData.MenuList.RemoveAt(nodeIndex);
                    // Without Ctrl the dragged menu becomes a child of the target, using the
                    // target's Tag as the parent ID, and moves to the end of MenuList.
                    source.ParentID = (int)node.Tag;
                    mcxData.MenuList.Add(source);
                }
                // Runs for every menu drop and moves the parameters of the dragged menu, or of the
                // menus below it, to m_indexDest in ParamList.
                MoveMenuElement(tmpNode, node, copyFlag);
            }

            // Both views are rebuilt from the updated lists.
            DrawMenuTreeView();
            DrawParameterGrid();
        }



        /// <summary>
        /// Regroups in ParamList the parameters owned by sourceNode's menu or by menus below it. It
        /// places them one after another from m_indexDest onward, following the order of the child
        /// nodes. Each submenu met on the way is re-appended to the end of MenuList.
        /// </summary>
        private void MoveMenuElement(TreeNode sourceNode, TreeNode targetNode, bool insertFlag)
        {
            List<Parameter> parameterSubList = new List<Parameter>();

            if (IsNodeWithParameterSubNodes(sourceNode))
            {
                parameterSubList.Clear();
                int tmpParentID = (int)sourceNode.Tag;
                int id;
                // Each pass pulls the first remaining parameter of this menu, so their relative
                // order is kept. m_indexDest drops by one for each removal before it. With
                // parameters at 1 and 3 and destination 5, removal at 1 gives destination 4, and
                // the next removal is at 2, giving 3. The group is then reinserted at 3 and 4.
                while ((id = mcxData.ParamList.FindIndex(param => param.ParentID == tmpParentID)) >= 0)
                {
                    parameterSubList.Add(mcxData.ParamList[id]);
                    mcxData.ParamList.RemoveAt(id);

                    if (id < m_indexDest)
                        m_indexDest--;
                }

                int count = 0;
                foreach (Parameter param in parameterSubList)
                {
                    mcxData.ParamList.Insert(m_indexDest + count, param);
                    count++;
                }
                // Advancing past the inserted block lets the next menu's parameters follow this
                // group instead of being placed ahead of it, because m_indexDest is shared across
                // the recursive calls.
                m_indexDest += count;
            }
            else
            {
                // A menu without parameter children walks its child nodes, and only KEY_ children
                // are handled.
                for (int i = 0; i < sourceNode.GetNodeCount(false); i++)
                {
                    TreeNode tmpSourceNode = sourceNode.Nodes[i];
                    if (tmpSourceNode.Name.Substring(0, 4) == "KEY_")
                    {
                        int nodeIndex = FindMenuIndex(Convert.ToInt32(tmpSourceNode.Name.Substring(4)));
                        MenuElement source = mcxData.MenuList[nodeIndex];
                        mcxData.MenuList.RemoveAt(nodeIndex);
                        // The ParentID stays the same menu. Removing and re-adding only moves the
                        // submenu to the end of MenuList, after the menu it belongs to, before the
                        // recursion does the same for its own children.
                        source.ParentID = (int)sourceNode.Tag;
                        mcxData.MenuList.Add(source);

                        MoveMenuElement(tmpSourceNode, targetNode, insertFlag);
                    }
                }
            }
        }

        /// <summary>
        /// Sets the drag feedback: None for data that is not a TreeNode or for hovering over the
        /// dragged node itself, Move otherwise. It also focuses the tree and selects the hovered
        /// node so the target is highlighted.
        /// </summary>
        private void treeViewMenu_DragOver(object sender, DragEventArgs e)
        {
            if (!e.Data.GetDataPresent(typeof(TreeNode)))
            {
                e.Effect = DragDropEffects.None;
            }
            else
            {
                treeViewMenu.Focus();
                TreeNode tmpNode = (TreeNode)e.Data.GetData(typeof(TreeNode));
                TreeNode node = treeViewMenu.GetNodeAt(treeViewMenu.PointToClient(new Point(e.X, e.Y)));
                if (node != null)
                {
                    node.TreeView.SelectedNode = node;
                }

                if (node == tmpNode)
                {
                    e.Effect = DragDropEffects.None;
                }
                else
                {
                    e.Effect = DragDropEffects.Move;
                }
            }
        }

        /// <summary>
        /// A right-click does not change a TreeView's selection by itself; selecting the clicked
        /// node makes the context-menu handlers below, which all read SelectedNode, act on that
        /// node.
        /// </summary>
        private void treeViewMenu_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            treeViewMenu.SelectedNode = e.Node;
        }

        /// <summary>
        /// Every change of selection runs ProcedureOnSelectNode, including those made by hovering
        /// during a drag and by clicking.
        /// </summary>
        private void treeViewMenu_AfterSelect(object sender, TreeViewEventArgs e)
        {
            ProcedureOnSelectNode();
        }

        /// <summary>
        /// Adds a sibling menu before the selected menu. The root KEY_1 and parameter nodes are
        /// refused with a warning, and a cancelled dialog changes nothing.
        /// </summary>
        private void toolStripMenuItemAddMenu_Click(object sender, EventArgs e)
        {
            TreeNode node = treeViewMenu.SelectedNode;
            if (node == null)
            {
                return;
            }

            if (node.Name == "KEY_1")
            {
                MessageBox.Show("Here you can add only a submenu!", "Attention!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (node.Name.Substring(0, 4) == "PAR_")
            {
                MessageBox.Show("Here you can not add a menu!", "Attention!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            int nodeIndex = FindMenuIndex((int)node.Tag);
            // The new ID is one past m_MaxMenuID; this handler does not raise m_MaxMenuID itself.
            int tmpMaxMenuID = m_MaxMenuID + 1;
            frmMenu newMenuForm = new frmMenu(tmpMaxMenuID, mcxData.LanguageList, mcxData.SelectedLanguage, m_PermissionLevel);
            DialogResult formResult = newMenuForm.ShowDialog(this);
            if (formResult == DialogResult.OK)
            {
                MenuElement newMenu = new MenuElement();
                newMenu.MenuID = tmpMaxMenuID;
                newMenu.ParentID = mcxData.MenuList[nodeIndex].ParentID;
                newMenu.Label = newMenuForm.Label;
                newMenu.Description = newMenuForm.Description;
                newMenu.OutCodeID = newMenuForm.OutCode;
                newMenu.OutCodeRef = newMenuForm.OutCodeRef;
                newMenu.Level = newMenuForm.Level;
                newMenu.Dependence = newMenuForm.Dependence;
                newMenu.VariableName = newMenuForm.VariableName;
                newMenu.Enabled = newMenuForm.MenuEnabled;

                // One language description per entry of LanguageList, coded by GetLanguageCode(i)
                // and taken from the dialog's LangDesc[i], so LangDesc must hold at least as many
                // texts as there are languages.
                newMenu.LanguageDescriptionList.Clear();
                for (int i = 0; i < mcxData.LanguageList.Count; i++)
                {
                    LanguageDescription tmpLangDesc = new LanguageDescription();
                    tmpLangDesc.LanguageID = GetLanguageCode(i);
                    tmpLangDesc.Description = newMenuForm.LangDesc[i];
                    newMenu.LanguageDescriptionList.Add(tmpLangDesc);
                }

                // Inserting at the selected menu's index puts the new menu just before it in
                // MenuList; it already shares that menu's parent through the ParentID set above.
                mcxData.MenuList.Insert(nodeIndex, newMenu);

                DrawMenuTreeView();
            }
        }

        /// <summary>
        /// Adds a child menu under the selected menu. Parameter nodes and menus that already hold
        /// parameters are refused with a warning, the same rule the drop handler applies.
        /// </summary>
        private void toolStripMenuItemAddSubMenu_Click(object sender, EventArgs e)
        {
            TreeNode node = treeViewMenu.SelectedNode;
            if (node == null)
            {
                return;
            }

            if (node.Name.Substring(0, 4) == "PAR_")
            {
                MessageBox.Show("Here you can not add a menu!", "Attention!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (IsNodeWithParameterSubNodes(node))
            {
                MessageBox.Show("Here you can not add a menu!", "Attention!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            int tmpMaxMenuID = m_MaxMenuID + 1;
            frmMenu newMenuForm = new frmMenu(tmpMaxMenuID, mcxData.LanguageList, mcxData.SelectedLanguage, m_PermissionLevel);
            DialogResult formResult = newMenuForm.ShowDialog(this);
            if (formResult == DialogResult.OK)
            {
                MenuElement newMenu = new MenuElement();
                newMenu.MenuID = tmpMaxMenuID;
                newMenu.ParentID = (int)node.Tag;
                newMenu.Label = newMenuForm.Label;
                newMenu.Description = newMenuForm.Description;
                newMenu.OutCodeID = newMenuForm.OutCode;
                newMenu.OutCodeRef = newMenuForm.OutCodeRef;
                newMenu.Level = newMenuForm.Level;
                newMenu.Dependence = newMenuForm.Dependence;
                newMenu.VariableName = newMenuForm.VariableName;
                newMenu.Enabled = newMenuForm.MenuEnabled;
                newMenu.LanguageDescriptionList.Clear();
                for (int i = 0; i < mcxData.LanguageList.Count; i++)
                {
                    LanguageDescription tmpLangDesc = new LanguageDescription();
                    tmpLangDesc.LanguageID = GetLanguageCode(i);
                    tmpLangDesc.Description = newMenuForm.LangDesc[i];
                    newMenu.LanguageDescriptionList.Add(tmpLangDesc);
                }

                // The child's parent is the selected node's Tag, and the new menu is appended at
                // the end of MenuList.
                mcxData.MenuList.Add(newMenu);

                DrawMenuTreeView();
            }
        }

        /// <summary>
        /// Edits the selected menu in place; parameter nodes are ignored without a message.
        /// </summary>
        private void toolStripMenuItemEditMenu_Click(object sender, EventArgs e)
        {
            TreeNode node = treeViewMenu.SelectedNode;
            if (node == null)
            {
                return;
            }

            if (node.Name.Substring(0, 4) == "PAR_")
            {
                return;
            }

            int idMenu = Convert.ToInt32(node.Name.Substring(4));
            int nodeIndex = mcxData.MenuList.FindIndex(tmpMenu => tmpMenu.MenuID == idMenu);
            MenuElement menuItem = mcxData.MenuList[nodeIndex];

            // The dialog opens with the existing element and its ID. On OK every field, including
            // the whole language description list, is overwritten from the dialog.
            frmMenu editMenuForm = new frmMenu(idMenu, true, menuItem, mcxData.LanguageList, mcxData.SelectedLanguage, m_PermissionLevel);
            DialogResult formResult = editMenuForm.ShowDialog(this);
            if (formResult == DialogResult.OK)
            {
                menuItem.Label = editMenuForm.Label;
                menuItem.Description = editMenuForm.Description;
                menuItem.OutCodeID = editMenuForm.OutCode;
                menuItem.OutCodeRef = editMenuForm.OutCodeRef;
                menuItem.Level = editMenuForm.Level;
                menuItem.Dependence = editMenuForm.Dependence;
                menuItem.VariableName = editMenuForm.VariableName;
                menuItem.Enabled = editMenuForm.MenuEnabled;
                menuItem.LanguageDescriptionList.Clear();

                for (int i = 0; i < mcxData.LanguageList.Count; i++)
                {
                    LanguageDescription tmpLangDesc = new LanguageDescription();
                    tmpLangDesc.LanguageID = GetLanguageCode(i);
                    tmpLangDesc.Description = editMenuForm.LangDesc[i];
                    menuItem.LanguageDescriptionList.Add(tmpLangDesc);
                }

                mcxData.MenuList[nodeIndex] = menuItem;
                DrawMenuTreeView();
            }
        }

        /// <summary>
        /// Adds a parameter under a menu. With a parameter selected, the new one goes under that
        /// parameter's menu at its ParamList index, just before it. With a menu selected,
        /// CalculateParameterIndex picks the place. Menus holding submenus are skipped silently.
        /// </summary>
        private void toolStripMenuItemAddParam_Click(object sender, EventArgs e)
        {
            int nodeIndex = -1;
            TreeNode node = treeViewMenu.SelectedNode;
            if (node == null)
            {
                return;
            }

            if (node.Name.Substring(0, 4) == "PAR_")
            {
                nodeIndex = FindParameterIndex(Convert.ToInt32(node.Name.Substring(4)));
                node = node.Parent;
            }

            if (IsNodeWithMenuSubNodes(node, 0))
            {
                return;
            }

            // As with menus, the new ID is one past m_MaxParamID, which this handler leaves
            // unchanged.
            int tmpMaxParamID = m_MaxParamID + 1;
            frmParam addParamForm = new frmParam(tmpMaxParamID);
            DialogResult formResult = addParamForm.ShowDialog(this);
            if (formResult == DialogResult.OK)
            {
                GetMcxData_Parameters(); // typed values outlive the redraw, as in the drop
                Parameter newParameter = new Parameter();
                newParameter.ParamID = tmpMaxParamID;
                newParameter.ParentID = (int)node.Tag;
                newParameter.Label = addParamForm.Label;
                newParameter.Description = addParamForm.Description;

                string tmpMin = addParamForm.Min;
                // The Min and Max texts from the dialog pass through CheckParameterValue before
                // being stored.
                newParameter.Min = CheckParameterValue(tmpMin);

                string tmpMax = addParamForm.Max;
                newParameter.Max = CheckParameterValue(tmpMax);

                newParameter.DefaultValue = addParamForm.DefaultValue;
                newParameter.Unit = addParamForm.Unit;
                newParameter.Decimals = addParamForm.Decimals;
                newParameter.Level = addParamForm.Level;
                newParameter.Enabled = addParamForm.ParamEnabled;
                newParameter.RW = addParamForm.RW;

                // An empty visibility rule stays empty. Otherwise it is standardized and
                // translated against the current ParamList, and the translated text is what gets
                // stored.
                string tmpStr = string.Empty;
                string str = addParamForm.Visibility;
                if (str != string.Empty)
                {
                    str = Conversion.StandardizeRule(str);
                    Conversion.TranslateRule(mcxData.ParamList, str, 0, ref tmpStr);
                }

                newParameter.Visibility = tmpStr;
                newParameter.TextValues = addParamForm.TextValues;
                newParameter.VariableName = addParamForm.VariableName;
                newParameter.Notes = addParamForm.ParamNote;

                // Every language starts with a copy of the same description and the same text
                // values; nothing language-specific comes from this dialog.
                for (int i = 0; i < mcxData.LanguageList.Count; i++)
                {
                    LanguageDescription tmpLangDesc = new LanguageDescription();
                    tmpLangDesc.LanguageID = GetLanguageCode(i);
                    tmpLangDesc.Description = newParameter.Description;
                    newParameter.LanguageDescriptionList.Add(tmpLangDesc);
                }

                for (int j = 0; j < mcxData.LanguageList.Count; j++)
                {
                    LanguageDescription tmpLangDesc = new LanguageDescription();
                    tmpLangDesc.LanguageID = GetLanguageCode(j);
                    tmpLangDesc.Description = newParameter.TextValues;
                    newParameter.LanguageTextValueList.Add(tmpLangDesc);
                }

                if (nodeIndex < 0)
                {
                    // Runs only when a menu was selected, because a selected parameter already
                    // supplied the index.
                    nodeIndex = CalculateParameterIndex(newParameter.ParentID);
                }
                mcxData.ParamList.Insert(nodeIndex, newParameter);

                DrawMenuTreeView();
                DrawParameterGrid();
            }
        }

        /// <summary>
        /// Removes the selected node's menu or parameter after a Yes answer. A menu with any child
        /// node is refused with a warning.
        /// </summary>
        private void toolStripMenuItemRemove_Click(object sender, EventArgs e)
        {
            TreeNode node = treeViewMenu.SelectedNode;
            if (node == null)
            {
                return;
            }

            if (node.Name.Substring(0, 4) == "KEY_")
            {
                if (node.Nodes.Count > 0)
                {
                    MessageBox.Show("You can not remove this node!", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    DialogResult formResult = MessageBox.Show("Doy you want to remove this node?", "Attention", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (formResult == DialogResult.Yes)
                    {
                        int idMenu = Convert.ToInt32(node.Name.Substring(4));
                        int nodeIndex = mcxData.MenuList.FindIndex(tmpMenu => tmpMenu.MenuID == idMenu);
                        mcxData.MenuList.RemoveAt(nodeIndex);
                        DrawMenuTreeView();
                    }
                }
            }
            else if (node.Name.Substring(0, 4) == "PAR_")
            {
                DialogResult formResult = MessageBox.Show("Doy you want to remove this node?", "Attention", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (formResult == DialogResult.Yes)
                {
                    GetMcxData_Parameters(); // typed values outlive the redraw, as in the drop
                    int idParam = Convert.ToInt32(node.Name.Substring(4));
                    int nodeIndex = mcxData.ParamList.FindIndex(tmpParam => tmpParam.ParamID == idParam);
                    // Removing a parameter also redraws the parameter grid, which removing a menu
                    // does not.
                    mcxData.ParamList.RemoveAt(nodeIndex);

                    DrawMenuTreeView();
                    DrawParameterGrid();
                }
            }
        }

        /// <summary>
        /// Expands the selected node and every node below it.
        /// </summary>
        private void toolStripMenuItemExpandNode_Click(object sender, EventArgs e)
        {
            TreeNode node = treeViewMenu.SelectedNode;
            if (node == null)
            {
                return;
            }

            node.ExpandAll();
        }

        private void toolStripMenuItemCollapseNode_Click(object sender, EventArgs e)
        {
            TreeNode node = treeViewMenu.SelectedNode;
            if (node == null)
            {
                return;
            }

            node.Collapse();
        }

        /// <summary>
        /// Expands the whole tree; the next handler collapses the whole tree.
        /// </summary>
        private void toolStripMenuItemEspandi_Click(object sender, EventArgs e)
        {
            treeViewMenu.ExpandAll();
        }

        private void toolStripMenuItemComprimi_Click(object sender, EventArgs e)
        {
            treeViewMenu.CollapseAll();
        }

        /// <summary>
        /// Fills in variable names for menus that have none or a placeholder starting with
        /// Menu_---. A menu labelled --- gets Menu_Main_ followed by its ID, and others get Menu_,
        /// the label, an underscore and the ID. Names already set to anything else are kept, and
        /// nothing is redrawn.
        /// </summary>
        private void toolStripMenuItemInitMenuVar_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < mcxData.MenuList.Count; i++)
            {
                if (mcxData.MenuList[i].VariableName == null || mcxData.MenuList[i].VariableName == string.Empty ||
                    mcxData.MenuList[i].VariableName.StartsWith("Menu_---", StringComparison.Ordinal))
                {
                    if (mcxData.MenuList[i].Label == "---")
                    {
                        mcxData.MenuList[i].VariableName = "Menu_Main_" + mcxData.MenuList[i].MenuID.ToString();
                    }
                    else
                    {
                        mcxData.MenuList[i].VariableName = "Menu_" + mcxData.MenuList[i].Label + "_" + mcxData.MenuList[i].MenuID.ToString();
                    }

                    // Catches labels that begin with --- without being exactly ---. For example,
                    // label ---A with ID 7 first gives Menu_---A_7, which is replaced by
                    // Menu_Main_7.
                    if (mcxData.MenuList[i].VariableName.StartsWith("Menu_---", StringComparison.Ordinal))
                    {
                        mcxData.MenuList[i].VariableName = "Menu_Main_" + mcxData.MenuList[i].MenuID.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Reorders ParamList to follow the menu tree after two confirmations; answering No to
        /// either one leaves everything as it is.
        /// </summary>
        private void toolStripMenuItemSortParam_Click(object sender, EventArgs e)
        {
            DialogResult formResult = MessageBox.Show("Do you want to sort parameter list again?", "Attention", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (formResult == DialogResult.No)
            {
                return;
            }

            formResult = MessageBox.Show("Attention please! This can change the current Modbus addresses of parameter list. Do you want to continue anyway?",
                "Attention", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (formResult == DialogResult.No)
            {
                return;
            }

            GetMcxData_Parameters(); // typed values outlive the redraw, as in the drop
            SortParameterListWithMenuTree();
        }

        /// <summary>
        /// Rebuilds ParamList in the order in which the tree walk lists parameter IDs, then redraws
        /// both views and saves. Only parameters whose IDs the walk collected are kept in the new
        /// list.
        /// </summary>
        private void SortParameterListWithMenuTree()
        {
            Parameter tmpParameter;
            List<Parameter> newParameterList = new List<Parameter>();
            
            m_MenuParameterList.Clear();
            // The walk starts at the first root node only, so m_MenuParameterList reflects that
            // node's subtree.
            SearchParametersTreeViewMenu(treeViewMenu.Nodes[0]);

            newParameterList.Clear();
            for (int i = 0; i < m_MenuParameterList.Count; i++)
            {
                int idParam = m_MenuParameterList[i];
                int nodeIndex = mcxData.ParamList.FindIndex(tmpParam => tmpParam.ParamID == idParam);
                if (nodeIndex >= 0)
                {
                    tmpParameter = new Parameter();
                    tmpParameter = mcxData.ParamList[nodeIndex];
                    newParameterList.Add(tmpParameter);
                }
            }

            mcxData.ParamList.Clear();

            for (int i = 0; i < newParameterList.Count; i++)
            {
                mcxData.ParamList.Add(newParameterList[i]);
            }

            DrawMenuTreeView();
            DrawParameterGrid();
            // The new order is written to the XML file at once, without a separate save step.
            SaveXmlFile();
        }

        /// <summary>
        /// Depth-first walk that appends parameter IDs to m_MenuParameterList. Menus holding
        /// parameters add them in their current ParamList order. Other menus recurse into their
        /// children in tree order, and nodes without children add nothing.
        /// </summary>
        private int SearchParametersTreeViewMenu(TreeNode itemNode)
        {
            if (itemNode.Nodes.Count > 0)
            {
                if (IsNodeWithParameterSubNodes(itemNode))
                {
                    foreach (Parameter tmpParam in mcxData.ParamList)
                    {
                        if (tmpParam.ParentID == (int)itemNode.Tag)
                        {
                            m_MenuParameterList.Add(tmpParam.ParamID);
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < itemNode.Nodes.Count; i++)
                    {
                        SearchParametersTreeViewMenu(itemNode.Nodes[i]);
                    }
                }
            }

            return 1;
        }

        /// <summary>
        /// Appends one row to the function grid of the selected tab, for tabs 3 to 6; other tabs
        /// are left alone.
        /// </summary>
        private void toolStripMenuItemAdd_Click(object sender, EventArgs e)
        {
            switch (tabControlMcx.SelectedIndex)
            {
                case 3:
                    dataGridViewDIFunctions.RowCount++;
                    break;

                case 4:
                    dataGridViewAIFunctions.RowCount++;
                    break;

                case 5:
                    dataGridViewDOFunctions.RowCount++;
                    break;

                case 6:
                    dataGridViewAOFunctions.RowCount++;
                    break;
            }
        }

        /// <summary>
        /// Inserts a row at the current row of the selected tab's grid through InsertNewRow. A
        /// missing current cell counts as row 0, and row 0 inserts nothing, so the first row cannot
        /// be pushed down from here.
        /// </summary>
        private void toolStripMenuItemInsert_Click(object sender, EventArgs e)
        {
            switch (tabControlMcx.SelectedIndex)
            {
                case 3:
                    {
                        int currentRowIndex = dataGridViewDIFunctions.CurrentCell == null ? 0 : dataGridViewDIFunctions.CurrentCell.RowIndex;
                        if (currentRowIndex > 0)
                        {
                            InsertNewRow(dataGridViewDIFunctions, currentRowIndex);
                        }
                        break;
                    }

                case 4:
                    {
                        int currentRowIndex = dataGridViewAIFunctions.CurrentCell == null ? 0 : dataGridViewAIFunctions.CurrentCell.RowIndex;
                        if (currentRowIndex > 0)
                        {
                            InsertNewRow(dataGridViewAIFunctions, currentRowIndex);
                        }
                        break;
                    }

                case 5:
                    {
                        int currentRowIndex = dataGridViewDOFunctions.CurrentCell == null ? 0 : dataGridViewDOFunctions.CurrentCell.RowIndex;
                        if (currentRowIndex > 0)
                        {
                            InsertNewRow(dataGridViewDOFunctions, currentRowIndex);
                        }
                        break;
                    }

                case 6:
                    {
                        int currentRowIndex = dataGridViewAOFunctions.CurrentCell == null ? 0 : dataGridViewAOFunctions.CurrentCell.RowIndex;
                        if (currentRowIndex > 0)
                        {
                            InsertNewRow(dataGridViewAOFunctions, currentRowIndex);
                        }
                        break;
                    }
            }
        }
    }
}
