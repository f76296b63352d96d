/*
 * Manages the status-variable grid and a few other editing pages of the main form. Every change is
 * made on the shared mcxData model, and the affected grid is then redrawn from it. Grid rows carry
 * an integer Tag: a positive value is a status variable's ParamID and a negative value is the
 * negated MenuID of its group. Handlers decode the selected row from that sign before adding,
 * inserting or removing entries. Adding relies on StatusVarList staying ordered group by group, in
 * StatusVarGroupList order, and GetIndexStatusVarToAdd computes the slot that keeps that order.
 * Other parts copy the model into a gateway template, fill unset base indexes from a template file
 * next to the project, search parameters by label, propagate feature dependencies, and rewrite
 * label references into variable names.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;

namespace MCXShape
{
    public partial class frmOne : System.Windows.Forms.Form
    {
        /// <summary>
        /// Adds a status variable either to a newly created group (bAddGroup true) or to the group
        /// of the selected row. The parent group ID is resolved first; then a new Parameter is
        /// built, placed at the slot GetIndexStatusVarToAdd returns, and the grid is redrawn. Any
        /// exception, including one raised by an empty group list, is shown in a message box
        /// instead of propagating.
        /// </summary>
        private void AddNewRowStatusVar(DataGridView DGV, bool bAddGroup)
        {
            // Stays 0 only on the path that returns early; every path that reaches the insertion
            // sets it to a real group MenuID.
            int iParentID = 0;

            try
            {

                if(bAddGroup)
                {
                    //********** initilaize a new variable status group **********
                    int iMaxParentID = 0;
                    // The new group ID is one above the highest existing MenuID rather than Count
                    // + 1, so it cannot collide with an existing group even after removals leave
                    // gaps: with IDs 1, 4 and 2 the new group gets 5, and with no groups it gets
                    // 1.
                    foreach (MenuElement itemGroup in mcxData.StatusVarGroupList)
                    {
                        if (itemGroup.MenuID > iMaxParentID)
                        {
                            iMaxParentID = itemGroup.MenuID;
                        }
                    }

                    MenuElement newStatusVarGroup = new MenuElement();
                    iParentID = iMaxParentID + 1;
                    newStatusVarGroup.MenuID = iParentID;
                    newStatusVarGroup.Label = "NEW";
                    newStatusVarGroup.Description = "New Group";

                    // The group is appended at the end, so it becomes the last group and
                    // GetIndexStatusVarToAdd answers -1, appending its first variable to the end
                    // of StatusVarList.
                    mcxData.StatusVarGroupList.Add(newStatusVarGroup);

                }
                else
                {
                    //********** search the parent of the current var status **********
                    bool bCanAdd = false;
                    // With no rows nothing is selected, so bCanAdd stays false and the method
                    // stops with a message.
                    int iRowCount = DGV.RowCount;
                    if (iRowCount > 0)
                    {
                        int iRowIndex = dataGridViewStatusVar.CurrentCell.RowIndex;
                        // The sign of the Tag decides the case: negative means a group row,
                        // positive a variable row. A zero Tag matches neither branch and is
                        // refused.
                        int iVarID = (int)DGV.Rows[iRowIndex].Tag;
                        // A group row stores -MenuID, so negating it gives the parent: a Tag of -3
                        // means group 3.
                        if (iVarID < 0)
                        {
                            //Clicked on a group case
                            iParentID = -iVarID;
                            bCanAdd = true;
                        }
                        else if (iVarID > 0)
                        {
                            // A variable row gives its ParamID, and its parent group is read from
                            // the matching entry in StatusVarList. If no entry has that ID, the
                            // add is refused.
                            int iParamListSelectedIndex = mcxData.StatusVarList.FindIndex(delegate (Parameter param)
                            {
                                return param.ParamID == iVarID;
                            });
                            if (iParamListSelectedIndex >= 0)
                            {
                                //Clicked on a status var rows
                                iParentID = mcxData.StatusVarList[iParamListSelectedIndex].ParentID;
                                bCanAdd = true;
                            }
                            else
                            {
                                bCanAdd = false;
                            }
                        }
                    }

                    if (bCanAdd == false)
                    {
                        MessageBox.Show("You can not add a new status variable hear!");
                        return;
                    }
                }

                //********** initilaize a new variable status **********
                Parameter newParam = InitializeStatusVar(iParentID);
                // The result has three meanings. -1 means append at the end, a non-negative value
                // is the index to insert before, and -2 means the parent group was not found,
                // which only shows an error; the grid is redrawn either way.
                int iNewIndex = GetIndexStatusVarToAdd(iParentID);
                if (iNewIndex == -1)
                {
                    mcxData.StatusVarList.Add(newParam);
                }
                else if (iNewIndex >= 0)
                {
                    mcxData.StatusVarList.Insert(iNewIndex, newParam);
                }
                else
                {
                    MessageBox.Show("Error in add a new status variable!");
                }

                DrawStatusVarGrid();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Finds where a new variable of the given group must go so that StatusVarList stays
        /// grouped in StatusVarGroupList order. It returns the index of the first variable that
        /// belongs to any group listed after this one, -1 when no later group has variables, and -2
        /// when parentID matches no group. Example: groups 1, 2, 3 with variables [g1, g1, g2, g3];
        /// adding to group 1 returns 2, the position of the first g2 variable, so the new row lands
        /// after the existing g1 rows.
        /// </summary>
        private int GetIndexStatusVarToAdd(int parentID)
        {
            //Return the insert index, or -1 if I must append at the list end 
            int iResult = -2;

            //********** in case is last group of list, iResult = -1 **********
            if (parentID == mcxData.StatusVarGroupList[mcxData.StatusVarGroupList.Count - 1].MenuID)
            {
                // The last group's variables already end the list, so appending keeps the order
                // without a search. The indexer needs at least one group; with an empty group list
                // it throws.
                iResult = -1;
            }
            else
            {
                //********** search the index of the parent Group:
                int iGroupListIndex = mcxData.StatusVarGroupList.FindIndex(delegate (MenuElement itemGroup)
                {
                    // The group's position in StatusVarGroupList decides which groups count as
                    // later ones.
                    return itemGroup.MenuID == parentID;
                });

                //********** if Group exist:
                if (iGroupListIndex >= 0)
                {
                    //********** set the iResult to -1 (append to list end) **********
                    iResult = -1;

                    //********** search the index of the first var status that has parent next to this group
                    //********** if found, I must insert before this index i
                    for (int i = iGroupListIndex + 1; i < mcxData.StatusVarGroupList.Count; i++)
                    {
                        // Later groups are checked in order, and the first one that has any
                        // variable wins; an empty later group is skipped. With groups 1, 2, 3
                        // where group 2 has no variables, adding to group 1 returns the index of
                        // the first group-3 variable.
                        int iparamListIndex = mcxData.StatusVarList.FindIndex(delegate (Parameter param)
                        {
                            return param.ParentID == mcxData.StatusVarGroupList[i].MenuID;
                        });

                        if (iparamListIndex >= 0)
                        {
                            iResult = iparamListIndex;
                            break;
                        }
                    }
                }
            }
            return iResult;
        }

        /// <summary>
        /// Builds a status variable with fixed defaults under the given group. Its ParamID is
        /// m_MaxStatusVarID + 1; this method only reads m_MaxStatusVarID and does not advance it.
        /// Min and Max are held as text, the same as for other parameters in the model.
        /// </summary>
        private Parameter InitializeStatusVar(int parentID)
        {
            return (new Parameter()
                {
                    ParamID = this.m_MaxStatusVarID+1,
                    Label = "NEW",
                    Description = "New Variable",
                    Min = "-50.0",
                    Max = "140.0",
                    Unit = "°C",
                    Decimals = 1,
                    VarType = "S16",
                    Level = 0,
                    Enabled = true,
                    RW = 0,
                    ModbusIndex = 0,
                    VariableName = "VariableName",
                    Notes = string.Empty,
                    ParentID = parentID
                }
            );
        }

        /// <summary>
        /// Inserts a new variable directly above the selected variable row, in the same group,
        /// which keeps the grouped order of StatusVarList without calling GetIndexStatusVarToAdd.
        /// Group rows (negative Tag) and zero Tags are refused with a warning.
        /// </summary>
        private void InsertNewRowStatusVar(DataGridView DGV, int rowIndex)
        {
            int iVarID = (int)DGV.Rows[rowIndex].Tag;
            if (iVarID <= 0)
            {
                MessageBox.Show("You must select a status variable!", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            int paramListIndex = mcxData.StatusVarList.FindIndex(delegate (Parameter param)
            {
                return param.ParamID == iVarID;
            });

            // The same index supplies both the parent group and the insert position, so the
            // selected variable and everything after it move down by one.
            Parameter newParam = InitializeStatusVar(mcxData.StatusVarList[paramListIndex].ParentID);
            mcxData.StatusVarList.Insert(paramListIndex, newParam);

            DrawStatusVarGrid();
        }

        /// <summary>
        /// Removes the row's variable, or its group when the Tag is negative. A group is removed
        /// only if no variable has it as ParentID, so this method never leaves a variable without
        /// its group; the user must empty the group first. A zero Tag changes nothing, but the grid
        /// is still redrawn.
        /// </summary>
        private void RemoveRowStatusVarOrGroup(DataGridView DGV, int rowIndex)
        {
            int iVarID = (int)DGV.Rows[rowIndex].Tag;
            if (iVarID > 0)
            {
                //Attempt to remove a status var
                int paramListIndex = mcxData.StatusVarList.FindIndex(delegate (Parameter param)
                {
                    return param.ParamID == iVarID;
                });
                mcxData.StatusVarList.RemoveAt(paramListIndex);
            }
            else if (iVarID < 0)
            {
                //Attempt to remove a group
                //Check if group is empty
                int paramListIndex = mcxData.StatusVarList.FindIndex(delegate (Parameter param)
                {
                    // Any single variable with this ParentID blocks the removal; FindIndex stops
                    // at the first match.
                    return param.ParentID == (-iVarID);
                });
                if (paramListIndex < 0)
                {
                    int iStatusVarGroupListIndex = mcxData.StatusVarGroupList.FindIndex(delegate (MenuElement itemGroup)
                    {
                        return itemGroup.MenuID == (-iVarID);
                    });
                    // Removing by list position leaves the MenuIDs of the remaining groups
                    // unchanged, so existing variables keep pointing at their groups.
                    if (iStatusVarGroupListIndex >= 0)
                    {
                        mcxData.StatusVarGroupList.RemoveAt(iStatusVarGroupListIndex);
                    }
                }
                else
                {
                    MessageBox.Show("You can not remove this row. The selected group is not empty!", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            DrawStatusVarGrid();
        }

        /// <summary>
        /// Both context-menu handlers act only when the grid has rows, and they pass the row of the
        /// current cell; the called method decodes that row's Tag.
        /// </summary>
        private void toolStripMenuItemStatusVarInsert_Click(object sender, EventArgs e)
        {
            int iRowCount = dataGridViewStatusVar.RowCount;
            if (iRowCount > 0)
            {
                int iRowIndex = dataGridViewStatusVar.CurrentCell.RowIndex;
                InsertNewRowStatusVar(dataGridViewStatusVar, iRowIndex);
            }
        }

        private void toolStripMenuItemStatusVarRemove_Click(object sender, EventArgs e)
        {
            int iRowCount = dataGridViewStatusVar.RowCount;
            if (iRowCount > 0)
            {
                int iRowIndex = dataGridViewStatusVar.CurrentCell.RowIndex;
                RemoveRowStatusVarOrGroup(dataGridViewStatusVar, iRowIndex);
            }
        }

        /// <summary>
        /// Always creates a new group; the selected row plays no part on this path.
        /// </summary>
        private void toolStripMenuItemStatusVarAddToNewGroup_Click(object sender, EventArgs e)
        {
            AddNewRowStatusVar(dataGridViewStatusVar, true);
        }

        /// <summary>
        /// Builds a new gateway template configuration from mcxData. Base indexes and alarm export
        /// flags are copied across, then every status variable, hidden range and LonWorks export
        /// entry is converted to the template's own types. The model is only read here; nothing in
        /// mcxData changes.
        /// </summary>
        private NetBiterTemplate.NetBiterTemplateConfig GetGatewayTemplateClass()
        {
            NetBiterTemplate.NetBiterTemplateConfig templateConfig = new NetBiterTemplate.NetBiterTemplateConfig();

            templateConfig.BaseDIIndex = mcxData.BaseDIIndex;
            templateConfig.BaseDOIndex = mcxData.BaseDOIndex;
            templateConfig.BaseAIIndex = mcxData.BaseAIIndex;
            templateConfig.BaseAOIndex = mcxData.BaseAOIndex;
            templateConfig.BaseAlarmIndex = mcxData.BaseAlarmIndex;
            templateConfig.BaseParamIndex = mcxData.BaseParamIndex;
            templateConfig.iParamTimeout = 10;              //Dummy Value
            templateConfig.DecimalsOnAO = mcxData.DecimalsOnAO;
            templateConfig.ExportAlarmsAsCoil = mcxData.ExportAlarmsAsPackedArrayRBit;
            templateConfig.ExportAlarmsAsPackedArray = mcxData.ExportAlarmsAsPackedArray;
            templateConfig.ExportAlarmsAsPackedArrayRBit = mcxData.ExportAlarmsAsPackedArrayRBit;

            //******************** StatusVars (Gateway List Status Var)
            templateConfig.StatusVars.Clear();
            // The list is cleared before filling, so it holds exactly one entry per status
            // variable, in StatusVarList order, whatever the new object started with.
            foreach (Parameter item in mcxData.StatusVarList)
            {
                TParameter_ex paramTemplate = new TParameter_ex();

                paramTemplate.Label = item.Label;
                paramTemplate.Description = item.Description;
                paramTemplate.Min = item.Min;
                paramTemplate.Max = item.Max;
                // A missing default is exported as "0", so no exported status variable carries a
                // null default value.
                if (item.DefaultValue == null)
                    paramTemplate.DefaultValue = "0";
                else
                    paramTemplate.DefaultValue = item.DefaultValue;
                paramTemplate.Unit = item.Unit;
                paramTemplate.Decimals = item.Decimals;
                paramTemplate.Enabled = item.Enabled;
                paramTemplate.Level = item.Level;
                paramTemplate.Dependence = item.Dependence;
                paramTemplate.ParamID = item.ParamID;
                paramTemplate.ParentID = item.ParentID;
                paramTemplate.Notes = item.Notes;
                paramTemplate.RW = item.RW;
                paramTemplate.TextValues = item.TextValues;
                paramTemplate.VariableName = item.VariableName;
                paramTemplate.VarMask = item.VarMask;
                paramTemplate.VarType = item.VarType;
                paramTemplate.Visibility = item.Visibility;
                paramTemplate.Broadcast = item.Broadcast;
                paramTemplate.ModbusIndex = item.ModbusIndex;
                paramTemplate.GatewaySelected = item.GatewaySelected;
                paramTemplate.Dependence = item.Dependence;

                //multilingua
                paramTemplate.LanguageDescriptionList.Clear();
                // The language lists are emptied rather than copied, so exported variables carry
                // no per-language text. Only the group description is added, looked up from the
                // variable's ParentID.
                paramTemplate.LanguageTextValueList.Clear();
                paramTemplate.GroupDescription = GetGroupDescription(item.ParentID);

                templateConfig.StatusVars.Add(paramTemplate);
            }

            templateConfig.HideVars.Clear();
            // Each hidden range keeps its address and count unchanged; only the type changes, to
            // the template's THideVar.
            foreach (THideVar item in mcxData.HideVars)
            {
                NetBiterTemplate.THideVar hideVarTemplate = new NetBiterTemplate.THideVar();
                hideVarTemplate.address = item.address;
                hideVarTemplate.count = item.count;

                templateConfig.HideVars.Add(hideVarTemplate);
            }

            templateConfig.LonWorksExport.Clear();
            // Only VariableName is carried over for each LonWorks export entry.
            foreach (TExportedVar item in mcxData.LonWorksExport)
            {
                NetBiterTemplate.TExportedVar exportVarTemplate = new NetBiterTemplate.TExportedVar();
                exportVarTemplate.VariableName = item.VariableName;

                templateConfig.LonWorksExport.Add(exportVarTemplate);
            }

            return templateConfig;
        }

        /// <summary>
        /// Looks for GatewayTemplateConfig.xml in the directory of the given file. If it is there,
        /// the method loads it and fills the base indexes and alarm export flags that mcxData
        /// leaves unset. A zero index or a false flag counts as unset and is overwritten; any other
        /// value wins over the file. Example: BaseDIIndex 0 with 100 in the file becomes 100, while
        /// 20 stays 20. Returns whether the file exists, and the model is untouched when it does
        /// not.
        /// </summary>
        private bool CheckGatewayTemplateConfigFile(string filename)
        {
            string dirpath = GetDirPathFromFilePath(filename);
            // The file name is fixed and is joined to the project's directory with a backslash.
            string templateConfigPath = dirpath + "\\GatewayTemplateConfig.xml";
            if (UsefulFunctions.FileExist(templateConfigPath))
            {
                NetBiterTemplate templateFile = new NetBiterTemplate();
                // The loaded result is cast back to the config type and replaces
                // templateFile.Config before any of the values below are read.
                templateFile.Config = (NetBiterTemplate.NetBiterTemplateConfig)Utils.LoadXMLParams(templateConfigPath, templateFile.Config);
                if (mcxData.BaseDIIndex == 0)
                {
                    mcxData.BaseDIIndex = templateFile.Config.BaseDIIndex;
                }
                if (mcxData.BaseDOIndex == 0)
                {
                    mcxData.BaseDOIndex = templateFile.Config.BaseDOIndex;
                }
                if (mcxData.BaseAIIndex == 0)
                {
                    mcxData.BaseAIIndex = templateFile.Config.BaseAIIndex;
                }
                if (mcxData.BaseAOIndex == 0)
                {
                    mcxData.BaseAOIndex = templateFile.Config.BaseAOIndex;
                }
                if (mcxData.BaseAlarmIndex == 0)
                {
                    mcxData.BaseAlarmIndex = templateFile.Config.BaseAlarmIndex;
                }
                if (mcxData.BaseParamIndex == 0)
                {
                    mcxData.BaseParamIndex = templateFile.Config.BaseParamIndex;
                }
                // A flag can only be switched on from the file: a true flag in mcxData stays true,
                // and a false one takes the file's value.
                if (false == mcxData.ExportAlarmsAsPackedArray)
                {
                    mcxData.ExportAlarmsAsPackedArray = templateFile.Config.ExportAlarmsAsPackedArray;
                }
                if (false == mcxData.ExportAlarmsAsPackedArrayRBit)
                {
                    mcxData.ExportAlarmsAsPackedArrayRBit = templateFile.Config.ExportAlarmsAsPackedArrayRBit;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Searches the parameter list for a label equal to the trimmed text, ignoring case by
        /// applying ToUpper to both sides; the first match wins. The match's ParamID goes into
        /// m_SelectedParamID and the parameter grid is recoloured in mode 1. Blank text or no match
        /// only shows a message and leaves the previous selection as it was.
        /// </summary>
        private void toolStripMenuItemApplySearch_Click(object sender, EventArgs e)
        {
            string strSearch = toolStripTextBoxParamLabel.Text.Trim();
            if (strSearch == string.Empty)
            {
                MessageBox.Show("Search not available: Label is not valid!");
                return;
            }
            int iParamListIndex = mcxData.ParamList.FindIndex(delegate (Parameter param)
            {
                return param.Label.ToUpper() == strSearch.ToUpper();
            });
            if (iParamListIndex >= 0)
            {
                this.m_SelectedParamID = mcxData.ParamList[iParamListIndex].ParamID;
                ColorParameterGrid(1);
            }
            else
            {
                MessageBox.Show("Search not available: Label not found!");
            }

        }

        /// <summary>
        /// Undoes a search: it clears the text box, resets m_SelectedParamID to 0 and recolours the
        /// grid in mode 0.
        /// </summary>
        private void toolStripMenuItemCancelSearch_Click(object sender, EventArgs e)
        {
            toolStripTextBoxParamLabel.Text = string.Empty;
            this.m_SelectedParamID = 0;
            ColorParameterGrid(0);
        }

        /// <summary>
        /// Pressing Enter in the search box runs the same handler as the Apply menu item; marking
        /// the key handled stops the text box from processing it any further.
        /// </summary>
        private void toolStripTextBoxParamLabel_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                e.Handled = true;
                toolStripMenuItemApplySearch_Click(sender, e);
            }
        }

        /// <summary>
        /// Reacts to clicks in column 1 of the functionalities grid, which toggles Enabled on
        /// DefineList entry e.RowIndex; grid rows must match DefineList positions one to one.
        /// Direct dependents are updated first, then InitLockedFromDependence recomputes every lock
        /// and the page is redrawn.
        /// </summary>
        private void dataGridViewFunctionalities_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex != 1) return;

            // Making the clicked cell current before reading it ensures that EditedFormattedValue
            // refers to this cell.
            this.dataGridViewFunctionalities.CurrentCell = this.dataGridViewFunctionalities[1, e.RowIndex];

            // EditedFormattedValue is read because, during a content click, the checkbox's new
            // state is still in the editor and not yet committed to the cell value.
            bool bEnabled = Convert.ToBoolean(dataGridViewFunctionalities.CurrentCell.EditedFormattedValue);
            int i = e.RowIndex;
            mcxData.DefineList[i].Enabled = bEnabled;

            //Se ha una dependece forzo le variabili dipendenti

            if (bEnabled)
            {
                // Enabling a define only unlocks its direct dependents; they stay disabled until
                // the user enables them.
                for (int j = 0; j < mcxData.DefineList.Count; j++)
                {
                    if (mcxData.DefineList[j].Dependence == mcxData.DefineList[i].Name)
                    {
                        mcxData.DefineList[j].LockedFromDependence = false;
                    }
                }
            }
            else
            {
                // Disabling a define forces every direct dependent off and locks it.
                for (int j = 0; j < mcxData.DefineList.Count; j++)
                {
                    if (mcxData.DefineList[j].Dependence == mcxData.DefineList[i].Name)
                    {
                        mcxData.DefineList[j].Enabled = false;
                        mcxData.DefineList[j].LockedFromDependence = true;
                    }
                }
            }
            // Recomputing from scratch also reaches dependents of dependents, in list order, which
            // the direct loops above do not touch.
            InitLockedFromDependence();
            DrawFuctionalitiesPage();
        }

        /// <summary>
        /// Rebuilds every LockedFromDependence flag in one pass over DefineList, in order. Each
        /// entry is first unlocked, then disabled and locked if the entry named in its Dependence
        /// exists and is disabled; nothing is ever enabled here. Because there is only one pass, a
        /// chain is followed only when each link's dependency was already disabled by the time it
        /// is reached. For example, with A disabled, B depending on A and C depending on B, the
        /// order A, B, C disables both B and C. A Dependence that names no entry leaves the entry
        /// unlocked.
        /// </summary>
        private void InitLockedFromDependence()
        {
            //********** Init the Locked flag **********
            for (int i = 0; i < mcxData.DefineList.Count; i++)
            {
                mcxData.DefineList[i].LockedFromDependence = false;
                int depend = mcxData.DefineList.FindIndex(delegate (DefineElement def)
                {
                    return def.Name == mcxData.DefineList[i].Dependence;
                });

                if (depend >= 0 && mcxData.DefineList[depend].Enabled == false)
                {
                    mcxData.DefineList[i].Enabled = false;
                    mcxData.DefineList[i].LockedFromDependence = true;
                }
            }
        }

        /// <summary>
        /// Refits the tree view and the tab pages to the new splitter position.
        /// </summary>
        private void splitContainerMenu_SplitterMoved(object sender, SplitterEventArgs e)
        {
            MenuAndParamTabResize();
        }

        /// <summary>
        /// Sizes the left tree view to the splitter distance and the tab control to the rest of the
        /// container, then fits both grids inside the tab control. Example: a container width of
        /// 1000, SplitterDistance 300 and SplitterWidth 4 give the tab control 1000 - 300 - 4 - 4 =
        /// 692.
        /// </summary>
        private void MenuAndParamTabResize()
        {
            this.treeViewMenu.Height = this.splitContainerMenu.Height - 4;
            // The panel widths are worked out from the splitter, since Mono sizes the panels only
            // at its next layout, after this runs.
            this.treeViewMenu.Width = this.splitContainerMenu.SplitterDistance - 4;

            this.tabControlParamVar.Height = this.splitContainerMenu.Height - 4;
            this.tabControlParamVar.Width = this.splitContainerMenu.Width - this.splitContainerMenu.SplitterDistance - this.splitContainerMenu.SplitterWidth - 4;

            // The grids are sized from the tab control's width set just above, so these lines must
            // run after it.
            this.dataGridViewParam.Width = tabControlParamVar.Width - dataGridViewParam.Left - 14;
            this.dataGridViewParam.Height = tabControlParamVar.Height - 34;

            this.dataGridViewStatusVar.Width = tabControlParamVar.Width - dataGridViewStatusVar.Left - 14;
            this.dataGridViewStatusVar.Height = tabControlParamVar.Height - 34;
        }

        private void contextMenuStripAlarms_Opening(object sender, CancelEventArgs e)
        {

        }

        /// <summary>
        /// Rewrites references in mcxData: any Min, Max or alarm field that holds another
        /// parameter's Label is replaced by that parameter's VariableName. Visibility rules are
        /// standardized and then translated. Values that parse as numbers are left as they are, and
        /// so are labels that match no parameter. Min and Max must be non-null, since Replace is
        /// called on them directly.
        /// </summary>
        private void CheckAndConvertMcxData()
        {
            //Init some use variable
            //
            System.Globalization.NumberStyles styles;
            // The number test accepts surrounding whitespace, a leading or trailing sign, a
            // decimal point, thousands separators and a currency symbol. It parses with en-GB
            // rules, so the decimal point is a dot whatever the machine's culture.
            styles = System.Globalization.NumberStyles.AllowLeadingWhite
                | System.Globalization.NumberStyles.AllowTrailingWhite
                | System.Globalization.NumberStyles.AllowLeadingSign
                | System.Globalization.NumberStyles.AllowTrailingSign
                | System.Globalization.NumberStyles.AllowDecimalPoint
                | System.Globalization.NumberStyles.AllowThousands
                | System.Globalization.NumberStyles.AllowCurrencySymbol;

            System.Globalization.CultureInfo provider;
            provider = System.Globalization.CultureInfo.CreateSpecificCulture("en-GB");

            foreach (Parameter param in mcxData.ParamList)
            {
                //Convert Label to Name for parameter list
                //
                string sMinName = "", sMaxName = "";
                double val;
                string sMin = param.Min;
                string sMax = param.Max;

                // Commas become dots only for the test and the label lookup, and a numeric Min
                // keeps its original text: "1,5" parses as 1.5, but param.Min stays "1,5".
                sMin = sMin.Replace(",", ".");
                if (double.TryParse(sMin, styles, provider, out val) == false)
                {
                    int index = mcxData.ParamList.FindIndex(delegate (Parameter param1)
                    {
                        return (param1.Label == sMin);
                    });

                    if (index >= 0)
                    {
                        // During the foreach only the fields of entries change, never the list
                        // itself, so the enumeration stays valid.
                        sMinName = mcxData.ParamList[index].VariableName;
                        param.Min = sMinName;
                    }
                }

                sMax = sMax.Replace(",", ".");
                if (double.TryParse(sMax, styles, provider, out val) == false)
                {
                    int index = mcxData.ParamList.FindIndex(delegate (Parameter param2)
                    {
                        return (param2.Label == sMax);
                    });

                    if (index >= 0)
                    {
                        sMaxName = mcxData.ParamList[index].VariableName;
                        param.Max = sMaxName;
                    }
                }

                //Convert Visibility Rule Rule
                //
                if (param.Visibility != null && param.Visibility != string.Empty)
                {
                    string newRule = string.Empty;
                    // The standardized rule is stored even if the translation then fails; the
                    // translated text replaces it only when TranslateRule returns true, with
                    // ParamList passed as the lookup list.
                    param.Visibility = Conversion.StandardizeRule(param.Visibility);
                    bool bResult = Conversion.TranslateRule(mcxData.ParamList, param.Visibility, 0, ref newRule);
                    if (bResult)
                    {
                        param.Visibility = newRule;
                    }
                }
            }

            //Convert Label to Name for Alarm List
            int paramIndex = 0;
            // Five alarm fields may hold either an integer or a parameter label. Only values that
            // are not integers are looked up and replaced by the matching VariableName, so a value
            // such as "30" is kept, and so is a label that matches no parameter.
            foreach (Alarm itemAlarm in mcxData.AlarmList)
            {
                if (int.TryParse(itemAlarm.AlarmEnabled, out paramIndex) == false)
                {
                    int index = mcxData.ParamList.FindIndex(delegate (Parameter param1)
                    {
                        return (param1.Label == itemAlarm.AlarmEnabled);
                    });

                    if (index >= 0)
                    {
                        itemAlarm.AlarmEnabled = mcxData.ParamList[index].VariableName;
                    }
                }
                paramIndex = 0;
                if (int.TryParse(itemAlarm.ResetType, out paramIndex) == false)
                {
                    int index = mcxData.ParamList.FindIndex(delegate (Parameter param1)
                    {
                        return (param1.Label == itemAlarm.ResetType);
                    });

                    if (index >= 0)
                    {
                        itemAlarm.ResetType = mcxData.ParamList[index].VariableName;
                    }
                }

                paramIndex = 0;
                if (int.TryParse(itemAlarm.SemiAutoPeriod, out paramIndex) == false)
                {
                    int index = mcxData.ParamList.FindIndex(delegate (Parameter param1)
                    {
                        return (param1.Label == itemAlarm.SemiAutoPeriod);
                    });

                    if (index >= 0)
                    {
                        itemAlarm.SemiAutoPeriod = mcxData.ParamList[index].VariableName;
                    }
                }

                paramIndex = 0;
                if (int.TryParse(itemAlarm.StartupDelay, out paramIndex) == false)
                {
                    int index = mcxData.ParamList.FindIndex(delegate (Parameter param1)
                    {
                        return (param1.Label == itemAlarm.StartupDelay);
                    });

                    if (index >= 0)
                    {
                        itemAlarm.StartupDelay = mcxData.ParamList[index].VariableName;
                    }
                }

                paramIndex = 0;
                if (int.TryParse(itemAlarm.SteadyDelay, out paramIndex) == false)
                {
                    int index = mcxData.ParamList.FindIndex(delegate (Parameter param1)
                    {
                        return (param1.Label == itemAlarm.SteadyDelay);
                    });

                    if (index >= 0)
                    {
                        itemAlarm.SteadyDelay = mcxData.ParamList[index].VariableName;
                    }
                }
            }
        }

        /// <summary>
        /// Applies the same conversion as CheckAndConvertMcxData to mcxMerge. Every label is
        /// resolved only against mcxMerge's own parameter list, so labels that exist only in
        /// mcxData stay unconverted.
        /// </summary>
        private void CheckAndConvertMcxMerge()
        {
            //Init some use variable
            //
            System.Globalization.NumberStyles styles;
            styles = System.Globalization.NumberStyles.AllowLeadingWhite
                | System.Globalization.NumberStyles.AllowTrailingWhite
                | System.Globalization.NumberStyles.AllowLeadingSign
                | System.Globalization.NumberStyles.AllowTrailingSign
                | System.Globalization.NumberStyles.AllowDecimalPoint
                | System.Globalization.NumberStyles.AllowThousands
                | System.Globalization.NumberStyles.AllowCurrencySymbol;

            System.Globalization.CultureInfo provider;
            provider = System.Globalization.CultureInfo.CreateSpecificCulture("en-GB");

            foreach (Parameter param in mcxMerge.ParamList)
            {
                //Convert Label to Name for parameter list
                //
                string sMinName = "", sMaxName = "";
                double val;
                string sMin = param.Min;
                string sMax = param.Max;

                // Same comma-to-dot test as above; numeric values keep their original text.
                sMin = sMin.Replace(",", ".");
                if (double.TryParse(sMin, styles, provider, out val) == false)
                {
                    int index = mcxMerge.ParamList.FindIndex(delegate (Parameter param1)
                    {
                        return (param1.Label == sMin);
                    });

                    if (index >= 0)
                    {
                        sMinName = mcxMerge.ParamList[index].VariableName;
                        param.Min = sMinName;
                    }
                }

                sMax = sMax.Replace(",", ".");
                if (double.TryParse(sMax, styles, provider, out val) == false)
                {
                    int index = mcxMerge.ParamList.FindIndex(delegate (Parameter param2)
                    {
                        return (param2.Label == sMax);
                    });

                    if (index >= 0)
                    {
                        sMaxName = mcxMerge.ParamList[index].VariableName;
                        param.Max = sMaxName;
                    }
                }

                //Convert Visibility Rule Rule
                //
                if (param.Visibility != null && param.Visibility != string.Empty)
                {
                    string newRule = string.Empty;
                    param.Visibility = Conversion.StandardizeRule(param.Visibility);
                    bool bResult = Conversion.TranslateRule(mcxMerge.ParamList, param.Visibility, 0, ref newRule);
                    if (bResult)
                    {
                        param.Visibility = newRule;
                    }
                }
            }

            //Convert Label to Name for Alarm List
            int paramIndex = 0;
            // The merged data's alarm fields are converted the same way, again looking labels up
            // in mcxMerge.ParamList.
            foreach (Alarm itemAlarm in mcxMerge.AlarmList)
            {
                if (int.TryParse(itemAlarm.AlarmEnabled, out paramIndex) == false)
                {
                    int index = mcxMerge.ParamList.FindIndex(delegate (Parameter param1)
                    {
                        return (param1.Label == itemAlarm.AlarmEnabled);
                    });

                    if (index >= 0)
                    {
                        itemAlarm.AlarmEnabled = mcxMerge.ParamList[index].VariableName;
                    }
                }
                paramIndex = 0;
                if (int.TryParse(itemAlarm.ResetType, out paramIndex) == false)
                {
                    int index = mcxMerge.ParamList.FindIndex(delegate (Parameter param1)
                    {
                        return (param1.Label == itemAlarm.ResetType);
                    });

                    if (index >= 0)
                    {
                        itemAlarm.ResetType = mcxMerge.ParamList[index].VariableName;
                    }
                }

                paramIndex = 0;
                if (int.TryParse(itemAlarm.SemiAutoPeriod, out paramIndex) == false)
                {
                    int index = mcxMerge.ParamList.FindIndex(delegate (Parameter param1)
                    {
                        return (param1.Label == itemAlarm.SemiAutoPeriod);
                    });

                    if (index >= 0)
                    {
                        itemAlarm.SemiAutoPeriod = mcxMerge.ParamList[index].VariableName;
                    }
                }

                paramIndex = 0;
                if (int.TryParse(itemAlarm.StartupDelay, out paramIndex) == false)
                {
                    int index = mcxMerge.ParamList.FindIndex(delegate (Parameter param1)
                    {
                        return (param1.Label == itemAlarm.StartupDelay);
                    });

                    if (index >= 0)
                    {
                        itemAlarm.StartupDelay = mcxMerge.ParamList[index].VariableName;
                    }
                }

                paramIndex = 0;
                if (int.TryParse(itemAlarm.SteadyDelay, out paramIndex) == false)
                {
                    int index = mcxMerge.ParamList.FindIndex(delegate (Parameter param1)
                    {
                        return (param1.Label == itemAlarm.SteadyDelay);
                    });

                    if (index >= 0)
                    {
                        itemAlarm.SteadyDelay = mcxMerge.ParamList[index].VariableName;
                    }
                }
            }
        }

        /// <summary>
        /// Turns a value that may be a number or a parameter label into the text to store. It
        /// returns the original text if it parses as a number, the VariableName of the parameter
        /// with that label otherwise, and an empty string when neither applies. Example: "2,5" is
        /// tested as 2.5 and returned as "2,5", while a non-numeric label that matches no parameter
        /// returns empty. Unlike CheckAndConvertMcxData, it only returns a result and leaves the
        /// model unchanged.
        /// </summary>
        private string CheckParameterValue(string sValue)
        {
            string sReturn = string.Empty;
            System.Globalization.NumberStyles styles = System.Globalization.NumberStyles.AllowLeadingWhite
                | System.Globalization.NumberStyles.AllowTrailingWhite
                | System.Globalization.NumberStyles.AllowLeadingSign
                | System.Globalization.NumberStyles.AllowTrailingSign
                | System.Globalization.NumberStyles.AllowDecimalPoint
                | System.Globalization.NumberStyles.AllowThousands
                | System.Globalization.NumberStyles.AllowCurrencySymbol;
            System.Globalization.CultureInfo provider = System.Globalization.CultureInfo.CreateSpecificCulture("en-GB");
            string strVal = sValue;
            strVal = strVal.Replace(",", ".");
            double val = 0;
            if (double.TryParse(strVal, styles, provider, out val) == false)
            {
                int iParamListIndex = mcxData.ParamList.FindIndex(delegate (Parameter param)
                {
                    return param.Label == strVal;
                });
                if(iParamListIndex >= 0)
                {
                    sReturn = mcxData.ParamList[iParamListIndex].VariableName;
                }
            }
            else
            {
                sReturn = sValue;
            }
            return sReturn;
        }

        /// <summary>
        /// Integer counterpart of CheckParameterValue. The text is returned as is if int.TryParse
        /// accepts it under the current culture, mapped to a VariableName if it is a label, and
        /// empty otherwise. No comma replacement is done, so "1,5" and "1.5" are not integers and
        /// go to the label lookup.
        /// </summary>
        private string CheckIntegerValue(string sValue)
        {
            string sReturn = string.Empty;
            int val = 0;

            if (int.TryParse(sValue, out val) == false)
            {
                int iParamListIndex = mcxData.ParamList.FindIndex(delegate (Parameter param)
                {
                    return param.Label == sValue;
                });
                if (iParamListIndex >= 0)
                {
                    sReturn = mcxData.ParamList[iParamListIndex].VariableName;
                }
            }
            else
            {
                sReturn = sValue;
            }
            return sReturn;
        }

        /// <summary>
        /// True only when mcxData.Multilanguages is set and MCXModel is neither of the two listed
        /// model strings; for those two models it returns false even when Multilanguages is set.
        /// </summary>
        private bool IsMultilanguageForCompiling()
        {
            if (mcxData.Multilanguages && mcxData.MCXModel != "LCX06C" && mcxData.MCXModel != "LCX06D")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Each recent-file item loads the path stored at its own slot of m_LastFilePathList (0 for
        /// this item, up to 4 for the last). It then passes that slot's path to
        /// AddToLastFilePathList and rebuilds the menu from the list.
        /// </summary>
        private void toolStripMenuItemPath1_Click(object sender, EventArgs e)
        {
            LoadProjectFile(m_LastFilePathList[0]);
            AddToLastFilePathList(m_LastFilePathList[0]);
            LoadLastLoadedFileToMenu();
        }

        /// <summary>
        /// Same sequence for slot 1.
        /// </summary>
        private void toolStripMenuItemPath2_Click(object sender, EventArgs e)
        {
            LoadProjectFile(m_LastFilePathList[1]);
            AddToLastFilePathList(m_LastFilePathList[1]);
            LoadLastLoadedFileToMenu();
        }

        /// <summary>
        /// Same sequence for slot 2.
        /// </summary>
        private void toolStripMenuItemPath3_Click(object sender, EventArgs e)
        {
            LoadProjectFile(m_LastFilePathList[2]);
            AddToLastFilePathList(m_LastFilePathList[2]);
            LoadLastLoadedFileToMenu();
        }

        /// <summary>
        /// Same sequence for slot 3.
        /// </summary>
        private void toolStripMenuItemPath4_Click(object sender, EventArgs e)
        {
            LoadProjectFile(m_LastFilePathList[3]);
            AddToLastFilePathList(m_LastFilePathList[3]);
            LoadLastLoadedFileToMenu();
        }

        /// <summary>
        /// Same sequence for slot 4.
        /// </summary>
        private void toolStripMenuItemPath5_Click(object sender, EventArgs e)
        {
            LoadProjectFile(m_LastFilePathList[4]);
            AddToLastFilePathList(m_LastFilePathList[4]);
            LoadLastLoadedFileToMenu();
        }

        /// <summary>
        /// Marks every status variable for the gateway and redraws so the grid shows the new state;
        /// the unselect handler below mirrors it.
        /// </summary>
        private void toolStripMenuItemSelectAllVar_Click(object sender, EventArgs e)
        {
            foreach (Parameter itemParam in mcxData.StatusVarList)
            {
                itemParam.GatewaySelected = true;
            }
            DrawStatusVarGrid();
        }

        private void toolStripMenuItemUnselectAllVar_Click(object sender, EventArgs e)
        {
            foreach (Parameter itemParam in mcxData.StatusVarList)
            {
                itemParam.GatewaySelected = false;
            }
            DrawStatusVarGrid();
        }

        /// <summary>
        /// Same as for the status variables, but over ParamList, redrawing the parameter grid.
        /// </summary>
        private void toolStripMenuItemSelectAllParam_Click(object sender, EventArgs e)
        {
            foreach (Parameter itemParam in mcxData.ParamList)
            {
                itemParam.GatewaySelected = true;
            }
            DrawParameterGrid();
        }

        private void toolStripMenuItemUnselectAllParam_Click(object sender, EventArgs e)
        {
            foreach (Parameter itemParam in mcxData.ParamList)
            {
                itemParam.GatewaySelected = false;
            }
            DrawParameterGrid();
        }
    }
}
