/*
 * Fills the alarm grid from mcxData.AlarmList, builds the menu and parameter tree from
 * mcxData.MenuList and mcxData.ParamList, and highlights rows of the parameter grid when a tree
 * node is selected. DrawAlarmGrid resizes the language columns, sets column visibility and edit
 * rights from the application type, the Hide flags and m_PermissionLevel, then writes one row per
 * alarm; it also writes normalised values back into the alarm objects. DrawMenuTreeView keys menu
 * nodes "KEY_<MenuID>" and parameter nodes "PAR_<ParamID>", with the id in Tag.
 * ProcedureOnSelectNode and ColorParameterGrid read those names and tags, and FindSelecteNode
 * looks menu nodes up by the same key form. The tree must be drawn before selection handling, and
 * the parameter grid must already hold rows tagged with parameter ids.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;


namespace MCXShape
{
    public partial class frmOne : System.Windows.Forms.Form
    {
        #region DrawAlarmGrid
        /// <summary>
        /// Fills the alarm grid with the alarm list and adjusts its columns.
        /// </summary>
        private void DrawAlarmGrid()
        {
            // Counts the alarms written so far; the row for the current alarm is always n - 1.
            int    n = 0;

            // Held false for the whole fill and set back to true at the end, so code that reads
            // this flag sees false while cells are being written.
            m_ChangeValueGridAlarms = false;

            // Column 12 (Dependence) is made visible for the fill; its final visibility is set
            // after all rows, from the permission level.
            dataGridViewAlarms.Columns[12].Visible = true;

            DataGridViewComboBoxCell   cellAlarm;
            DataGridViewColumn         colPar;
            int                        c, k, j;

            // Adjust Language Column and remove other column
            c = dataGridViewAlarms.Columns.Count;
            // Columns from m_AlarmFirstLanguageCol on hold one message per language, so the grid
            // is grown or shrunk to exactly m_AlarmFirstLanguageCol + language count columns.
            // Example: first language column 19, three languages and 20 columns gives 3 - (20 -
            // 19) = 2 new columns, named AlarmGridColumn21 and AlarmGridColumn22.
            if (c < (m_AlarmFirstLanguageCol + mcxData.LanguageList.Count))
            {
                for (j = 0; j< (mcxData.LanguageList.Count - (c - m_AlarmFirstLanguageCol)); j++)
                {
                    colPar = new DataGridViewTextBoxColumn();
                    // New names follow a 1-based pattern: the column at index i is named
                    // "AlarmGridColumn" + (i + 1), and the removal branch below depends on this.
                    colPar.Name = "AlarmGridColumn" + (c + 1 + j).ToString();
                    colPar.HeaderText = "Column" + (c + 1 + j).ToString();
                    colPar.SortMode = DataGridViewColumnSortMode.NotSortable;
                    colPar.Resizable = DataGridViewTriState.True;
                    colPar.Width = 230;
                    dataGridViewAlarms.Columns.Add(colPar);
                }
            }
            else if (c > (m_AlarmFirstLanguageCol + mcxData.LanguageList.Count))
            {
                // Removes the surplus columns by name, starting just past the last language
                // column. Example: first language column 19, two languages and 23 columns removes
                // 23 - 21 = 2 columns, AlarmGridColumn22 and AlarmGridColumn23.
                for (k = 0; k < (c - (m_AlarmFirstLanguageCol + mcxData.LanguageList.Count)); k++)
                {
                    dataGridViewAlarms.Columns.Remove("AlarmGridColumn" + (m_AlarmFirstLanguageCol + 1 + mcxData.LanguageList.Count + k).ToString());
                }
            }

            // Set Columns Visibility
            if (mcxData.ApplicationType == 2)
            {
                // OnOff
                for (int i = 14; i < 19; i++) // From Circuit or System to Heater
                {
                    // Application type 2 hides columns 14 to 18 outright, whatever the Hide flags
                    // say.
                    dataGridViewAlarms.Columns[i].Visible = false;
                }
            }
            else //  DriveST
            {
                // Column 14 (circuit or system) is shown whenever at least one of the four
                // dependent columns 15 to 18 is shown, and hidden only when all four are hidden.
                if (!(mcxData.HideAlarmCompressorsColumn) || !(mcxData.HideAlarmFanPumpEvapColumn) || !(mcxData.HideAlarmFanPumpCondColumn) || !(mcxData.HideAlarmHeatersColumn))
                {
                    dataGridViewAlarms.Columns[14].Visible = true;
                }
                else
                {
                    dataGridViewAlarms.Columns[14].Visible = false;
                }

                if (mcxData.HideAlarmCompressorsColumn)
                {
                    dataGridViewAlarms.Columns[15].Visible = false;
                }
                else
                {
                    dataGridViewAlarms.Columns[15].Visible = true;
                }

                if (mcxData.HideAlarmFanPumpEvapColumn)
                {
                    dataGridViewAlarms.Columns[16].Visible = false;
                }
                else
                {
                    dataGridViewAlarms.Columns[16].Visible = true;
                }

                if (mcxData.HideAlarmFanPumpCondColumn)
                {
                    dataGridViewAlarms.Columns[17].Visible = false;
                }
                else
                {
                    dataGridViewAlarms.Columns[17].Visible = true;
                }


                if (mcxData.HideAlarmHeatersColumn)
                {
                    dataGridViewAlarms.Columns[18].Visible = false;
                }
                else
                {
                    dataGridViewAlarms.Columns[18].Visible = true;
                }
            }


            // Adjust Column Header Language text and forbitden variable mask
            for (int z = 0; z < mcxData.LanguageList.Count; z++)
            {
                // Header texts are taken by position from LanguageList, so message column
                // m_AlarmFirstLanguageCol + z belongs to language z.
                dataGridViewAlarms.Columns[(m_AlarmFirstLanguageCol + z)].HeaderText = mcxData.LanguageList[z].Name;
            }
            dataGridViewAlarms.Columns[11].ReadOnly = true; // VariableMask is readonly for all level.

            // Only permission level 4 may edit Dependence (12) and VariableName (13); every other
            // level gets them read-only.
            if (m_PermissionLevel == 4)
            {
                dataGridViewAlarms.Columns[12].ReadOnly = false;
                dataGridViewAlarms.Columns[13].ReadOnly = false;
            }
            else
            {
                dataGridViewAlarms.Columns[12].ReadOnly = true;
                dataGridViewAlarms.Columns[13].ReadOnly = true;
            }

            dataGridViewAlarms.RowCount = n;
            foreach (Alarm alarm in mcxData.AlarmList)
            {
                n++;
                // The grid grows by one row per alarm, so the row just added is always the one
                // being filled.
                dataGridViewAlarms.RowCount = n;
                // Alarms whose dependence is not valid for the current DefineList are shown in
                // silver italics instead of black regular text; the data itself is still written
                // in full.
                if (UsefulFunctions.IsValidForDependence(mcxData.DefineList, alarm.Dependence))
                {
                    dataGridViewAlarms.Rows[n - 1].DefaultCellStyle.Font = new Font(Control.DefaultFont, FontStyle.Regular);
                    dataGridViewAlarms.Rows[n - 1].DefaultCellStyle.ForeColor = Color.Black;
                }
                else
                {
                    dataGridViewAlarms.Rows[n - 1].DefaultCellStyle.Font = new Font(Control.DefaultFont, FontStyle.Italic);
                    dataGridViewAlarms.Rows[n - 1].DefaultCellStyle.ForeColor = Color.Silver;
                }
                // Every value is written by first moving CurrentCell to the target cell and then
                // setting its Value. CurrentCell therefore ends on the last cell written until it
                // is reset after the loop.
                dataGridViewAlarms.CurrentCell = dataGridViewAlarms[0, n - 1]; // Label 
                dataGridViewAlarms.CurrentCell.Value = alarm.Label;

                dataGridViewAlarms.CurrentCell = dataGridViewAlarms[1, n - 1]; // Description
                dataGridViewAlarms.CurrentCell.Value = alarm.Description;

                dataGridViewAlarms.CurrentCell = dataGridViewAlarms[2, n - 1]; // AlarmEnabled
                // The numeric settings in columns 2 to 6 all go through FormatParameterValue with
                // a second argument of 0.
                dataGridViewAlarms.CurrentCell.Value = FormatParameterValue(alarm.AlarmEnabled, 0);

                dataGridViewAlarms.CurrentCell = dataGridViewAlarms[3, n - 1]; // ResetType
                dataGridViewAlarms.CurrentCell.Value = FormatParameterValue(alarm.ResetType, 0);

                dataGridViewAlarms.CurrentCell = dataGridViewAlarms[4, n - 1]; // SemiAutoPeriod
                dataGridViewAlarms.CurrentCell.Value = FormatParameterValue(alarm.SemiAutoPeriod, 0);

                dataGridViewAlarms.CurrentCell = dataGridViewAlarms[5, n - 1]; // StartupDelay
                dataGridViewAlarms.CurrentCell.Value = FormatParameterValue(alarm.StartupDelay, 0);

                dataGridViewAlarms.CurrentCell = dataGridViewAlarms[6, n - 1]; // SteadyDelay
                dataGridViewAlarms.CurrentCell.Value = FormatParameterValue(alarm.SteadyDelay, 0); ;

                dataGridViewAlarms.CurrentCell = dataGridViewAlarms[7, n - 1]; // ActiveWithUnitOff
                dataGridViewAlarms.CurrentCell.Value = alarm.ActiveWithUnitOff;

                dataGridViewAlarms.CurrentCell = dataGridViewAlarms[8, n - 1]; // AlarmRele
                dataGridViewAlarms.CurrentCell.Value = alarm.AlarmRele;

                dataGridViewAlarms.CurrentCell = dataGridViewAlarms[9, n - 1]; // WarningRele
                dataGridViewAlarms.CurrentCell.Value = alarm.WarningRele;


                dataGridViewAlarms.CurrentCell = dataGridViewAlarms[10, n - 1]; // Buzzer
                dataGridViewAlarms.CurrentCell.Value = alarm.Buzzer;

                dataGridViewAlarms.CurrentCell = dataGridViewAlarms[11, n - 1]; // ModbusIndex & VariableMask
                // A positive ModbusIndex is shown as the index, followed by " ." and the mask when
                // one is set. Example: index 12 with mask "3" shows "12 .3", and with an empty
                // mask just "12". Zero or negative indexes show "...".
                if (alarm.ModbusIndex > 0)
                {
                    if (alarm.VarMask == string.Empty)
                    {
                        dataGridViewAlarms.CurrentCell.Value = alarm.ModbusIndex.ToString();
                    }
                    else
                    {
                        dataGridViewAlarms.CurrentCell.Value = alarm.ModbusIndex.ToString() + " ." + alarm.VarMask;
                    }
                }
                else
                {
                    dataGridViewAlarms.CurrentCell.Value = "...";
                }

                dataGridViewAlarms.CurrentCell = dataGridViewAlarms[12, n - 1]; // Dependence
                // A null dependence is replaced by an empty string on the alarm object itself, so
                // the model is changed as well as the grid.
                if(alarm.Dependence == null) alarm.Dependence = string.Empty;
                dataGridViewAlarms.CurrentCell.Value = alarm.Dependence;

                dataGridViewAlarms.CurrentCell = dataGridViewAlarms[13, n - 1]; // VariableName
                dataGridViewAlarms.CurrentCell.Value = alarm.VariableName;

                // For every application type except 2, the four dependent text fields are reduced
                // to fixed tokens and stored back on the alarm. Null becomes "-" first, so the
                // later ToUpper calls never see null.
                if (mcxData.ApplicationType != 2) // Drive ST management
                {
                    if (alarm.Compressors == null) alarm.Compressors = "-";
                    if (alarm.FanOrPumpEvap == null) alarm.FanOrPumpEvap = "-";
                    if (alarm.FanOrPumpCond == null) alarm.FanOrPumpCond = "-";
                    if (alarm.Heaters == null) alarm.Heaters = "-";

                    // Set circuit enable properly
                    string tempCompressors = alarm.Compressors.ToUpper();
                    if (tempCompressors.IndexOf("OFF") >= 0)
                    {
                        alarm.Compressors = "OFF";
                    }
                    else if (tempCompressors.IndexOf("INTERLOCK") >= 0)
                    {
                        alarm.Compressors = "INTERLOCK";
                    }
                    else
                    {
                        alarm.Compressors = "-";
                    }

                    // Same thing for dependent fields FanPumpEvap
                    string tempFanPumpEvap = alarm.FanOrPumpEvap.ToUpper();
                    if (tempFanPumpEvap.IndexOf("OFF") >= 0)
                    {
                        alarm.FanOrPumpEvap = "OFF";
                    }
                    else
                    {
                        alarm.FanOrPumpEvap = "-";
                    }

                    // Same thing for dependent fields FanOrPumpCond
                    string tempFanPumpCond = alarm.FanOrPumpCond.ToUpper();
                    if (tempFanPumpCond.IndexOf("OFF") >= 0)
                    {
                        alarm.FanOrPumpCond = "OFF";
                    }
                    else
                    {
                        alarm.FanOrPumpCond = "-";
                    }

                    // Same thing for dependent fields Heaters
                    string tempHeaters = alarm.Heaters.ToUpper();
                    if (tempHeaters.IndexOf("OFF") >= 0)
                    {
                        alarm.Heaters = "OFF";
                    }
                    else
                    {
                        alarm.Heaters = "-";
                    }

                    // If one is acive
                    if (!(mcxData.HideAlarmCompressorsColumn) || !(mcxData.HideAlarmFanPumpEvapColumn) || !(mcxData.HideAlarmFanPumpCondColumn) || !(mcxData.HideAlarmHeatersColumn))
                    {
                        // CircuitOrSystem is used directly as an item index into the combo list of
                        // column 14, so it must lie within that cell's Items range.
                        cellAlarm = (DataGridViewComboBoxCell)dataGridViewAlarms[14, n - 1];
                        cellAlarm.Value = cellAlarm.Items[alarm.CircuitOrSystem];
                    }


                    // step 2: for each circuitOrsystem visible column build dependent fields
                    if (!(mcxData.HideAlarmCompressorsColumn))
                    {
                        // Combo items are matched by position: 0 is "-", 1 is "OFF", and for
                        // compressors 2 is "INTERLOCK". Because the fields were normalised above,
                        // one branch always applies. The value is written only when its column is
                        // shown, while the stored alarm field is normalised either way.
                        cellAlarm = (DataGridViewComboBoxCell)dataGridViewAlarms[15, n - 1];
                        if (alarm.Compressors == "-")
                        {
                            cellAlarm.Value = cellAlarm.Items[0];
                        }
                        else if (alarm.Compressors == "OFF")
                        {
                            cellAlarm.Value = cellAlarm.Items[1];
                        }
                        else if (alarm.Compressors == "INTERLOCK")
                        {
                            cellAlarm.Value = cellAlarm.Items[2];
                        }
                    }

                    if (!(mcxData.HideAlarmFanPumpEvapColumn))
                    {
                        cellAlarm = (DataGridViewComboBoxCell)dataGridViewAlarms[16, n - 1];
                        if (alarm.FanOrPumpEvap == "-")
                        {
                            cellAlarm.Value = cellAlarm.Items[0];
                        }
                        else if (alarm.FanOrPumpEvap == "OFF")
                        {
                            cellAlarm.Value = cellAlarm.Items[1];
                        }
                    }

                    if (!(mcxData.HideAlarmFanPumpCondColumn))
                    {
                        cellAlarm = (DataGridViewComboBoxCell)dataGridViewAlarms[17, n - 1];
                        if (alarm.FanOrPumpCond == "-")
                        {
                            cellAlarm.Value = cellAlarm.Items[0];
                        }
                        else if (alarm.FanOrPumpCond == "OFF")
                        {
                            cellAlarm.Value = cellAlarm.Items[1];
                        }
                    }

                    if (!(mcxData.HideAlarmHeatersColumn))
                    {
                        cellAlarm = (DataGridViewComboBoxCell)dataGridViewAlarms[18, n - 1];
                        if (alarm.Heaters == "-")
                        {
                            cellAlarm.Value = cellAlarm.Items[0];
                        }
                        else if (alarm.Heaters == "OFF")
                        {
                            cellAlarm.Value = cellAlarm.Items[1];
                        }
                    }
                }

                // Messages
                for (j = 0; j < (mcxData.LanguageList.Count); j++)
                {
                    // Messages are matched to languages by position. Example: three languages but
                    // two descriptions leaves the third message cell empty.
                    dataGridViewAlarms.CurrentCell = dataGridViewAlarms[m_AlarmFirstLanguageCol + j, n - 1];
                    if (j < alarm.LanguageDescriptionList.Count)
                    {
                        dataGridViewAlarms.CurrentCell.Value = alarm.LanguageDescriptionList[j].Description;
                    }
                    else
                    {
                        dataGridViewAlarms.CurrentCell.Value = string.Empty;
                    }
                }
            }
            

            if (n > 0)
            {
                // After a non-empty fill the current cell goes back to the first row's
                // Description; with no alarms it is left where it was.
                dataGridViewAlarms.CurrentCell = dataGridViewAlarms[1, 0];
            }


            // Here the Dependence column is given its final visibility: shown only at permission
            // level 4.
            if (m_PermissionLevel == 4)
            {
                dataGridViewAlarms.Columns[12].Visible = true;
            }
            else
            {
                dataGridViewAlarms.Columns[12].Visible = false;
            }
            
            m_ChangeValueGridAlarms = true;

        }
        #endregion

        #region DrawMenuTreeView
        /// <summary>
        /// Draw menu and parameter tree 
        /// </summary>
        private void DrawMenuTreeView()
        {
            TreeNode[] tn;
            String nodeName;

            ///////////////////////////////////////////////////////////
            // Introduce Menu Elements                               //
            ///////////////////////////////////////////////////////////

            // Root menu
            treeViewMenu.Nodes.Clear();
            // The root node always comes from MenuList[0] and is keyed "KEY_1" with Tag 1, so the
            // menu list must not be empty. Image index 10 marks the root, 11 menus and 12
            // parameters.
            treeViewMenu.Nodes.Add("KEY_1", mcxData.MenuList[0].Description, 10, 10);
            TreeNode rootNode = treeViewMenu.Nodes["KEY_1"];
            rootNode.NodeFont = new Font("Tahoma", 10, FontStyle.Bold);
            rootNode.Tag = 1;

            // Tracks the highest MenuID added to the tree, starting from the root's id 1.
            m_MaxMenuID = 1;

            // other menu items
            foreach (MenuElement menu in mcxData.MenuList)
            {
                // Menus with id 1 or less are skipped, because the root was already added from
                // MenuList[0].
                if (menu.MenuID > 1)
                {
                    // The parent is searched through the whole tree and tn[0] is taken without a
                    // check. Each menu's parent must therefore appear earlier in MenuList, or the
                    // lookup finds nothing and indexing fails.
                    tn = treeViewMenu.Nodes.Find("KEY_" + menu.ParentID.ToString(), true);
                    rootNode = tn[0];
                    nodeName = "KEY_" + menu.MenuID.ToString();
                    // The node text is "Label - Description" and the key is "KEY_" + MenuID, which
                    // is the form later lookups search for.
                    TreeNode newNode = rootNode.Nodes.Add(nodeName, menu.Label + " - " + menu.Description, 11, 11);
                    if (UsefulFunctions.IsValidForDependence(mcxData.DefineList, menu.Dependence))
                    {
                        newNode.ForeColor = Color.Black;
                        // Menu nodes stay bold in both cases; an invalid dependence only adds
                        // italics and the silver colour.
                        newNode.NodeFont = new Font("Tahoma", 10, FontStyle.Bold);
                    }
                    else
                    {
                        newNode.ForeColor = Color.Silver;
                        newNode.NodeFont = new Font("Tahoma", 10, FontStyle.Bold | FontStyle.Italic);
                    }

                    newNode.Tag = menu.MenuID;
                    newNode.ToolTipText = "Level: " + menu.Level.ToString();
                    // Null is replaced after the validity check, so that check saw the original
                    // null value.
                    if (menu.Dependence == null) menu.Dependence = string.Empty;
                    if (menu.MenuID > m_MaxMenuID)
                    {
                        m_MaxMenuID = menu.MenuID;
                    }
                }
            }

            // Only the root is expanded; deeper menus stay collapsed.
            treeViewMenu.Nodes[0].Expand();


            ///////////////////////////////////////////////////////////
            // Introduce Parameter Elements                          //
            ///////////////////////////////////////////////////////////

            foreach (Parameter par in mcxData.ParamList)
            {
                // Parameters hang under the menu named by ParentID, so every parent must be a menu
                // in the tree. Their "PAR_" keys never match a "KEY_" search, so parameters can't
                // be taken for parents.
                tn = treeViewMenu.Nodes.Find("KEY_" + par.ParentID.ToString(), true);
                rootNode = tn[0];
                nodeName = "PAR_" + par.ParamID.ToString();
                TreeNode newNode = rootNode.Nodes.Add(nodeName, par.Label + " - " + par.Description, 12, 12);
                newNode.Tag = par.ParamID;
                // Parameter nodes use regular weight, unlike the bold menu nodes, and an invalid
                // dependence gives silver italics.
                if (UsefulFunctions.IsValidForDependence(mcxData.DefineList, par.Dependence))
                {
                    newNode.ForeColor = Color.Black;
                    newNode.NodeFont = new Font("Tahoma", 10, FontStyle.Regular);
                }
                else
                {
                    newNode.ForeColor = Color.Silver;
                    newNode.NodeFont = new Font("Tahoma", 10, FontStyle.Italic);
                }
            }
        }



        /// <summary>
        /// Finds the menu node with the given id in the tree.
        /// </summary>
        private TreeNode FindSelecteNode(int keyID)
        {
            // A deep search for "KEY_" + keyID; only menu nodes carry this prefix.
            TreeNode[] tn = treeViewMenu.Nodes.Find("KEY_" + keyID.ToString(), true);
            // Returns the first match, or null when no menu node has that id.
            if ((tn != null) && (tn.Length > 0))
            {
                return tn[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Handles the selection of a menu or parameter node in the tree.
        /// </summary>
        private void ProcedureOnSelectNode()
        {
            TreeNode newSelected = treeViewMenu.SelectedNode;

            if (newSelected == null)
            {
                return;
            }

            // The first four characters of the node key tell a menu node ("KEY_") from a parameter
            // node ("PAR_"). Keys built by DrawMenuTreeView are always longer than four
            // characters, and Tag holds the boxed int id.
            if (newSelected.Name.Substring(0,4) == "KEY_")
            {
                m_SelectedParentID = (int)newSelected.Tag;
                // Mode 0 highlights every parameter under the selected menu without marking a
                // single parameter.
                ColorParameterGrid(0);
            }

            if (newSelected.Name.Substring(0, 4) == "PAR_")
            {
                // Mode 1 lets ColorParameterGrid work out the parent menu from the selected
                // parameter.
                m_SelectedParamID = (int)newSelected.Tag;
                ColorParameterGrid(1);
            }

        }

        /// <summary>
        /// Highlights the parameter grid rows of the selected menu and parameter.
        /// </summary>
        private void ColorParameterGrid(byte mode)
        {
            int gLine = 0;
            int selIndex, parIndex;
            int parentParId=0;
            
            // In mode 1 the parent comes from the selected parameter's own ParentID. That
            // parameter must be in ParamList, since FindIndex returns -1 otherwise and the
            // indexing that follows fails.
            if (mode ==1)
            {
                selIndex = mcxData.ParamList.FindIndex(param => param.ParamID == m_SelectedParamID);
                m_SelectedParentID = mcxData.ParamList[selIndex].ParentID;
            }

            for (int n = 0; n < dataGridViewParam.Rows.Count; n++)
            {
                // sel parameter
                int tagID = (int)dataGridViewParam.Rows[n].Tag;
                if (tagID > 0)
                {
                    parIndex = mcxData.ParamList.FindIndex(param => param.ParamID == tagID);

                    // trovare il parent del parametro in questione
                    parentParId = mcxData.ParamList[parIndex].ParentID;
                    // Rows under the selected menu turn LightCyan and all other parameter rows
                    // MintCream, so each call repaints every parameter row.
                    if (parentParId == m_SelectedParentID)
                    {
                        dataGridViewParam.Rows[n].DefaultCellStyle.BackColor = Color.LightCyan;
                        // gLine 0 stands for "no match yet". A match at row 0 therefore leaves it
                        // unset, and the next match takes its place.
                        if (gLine == 0)
                        {
                            gLine = n;
                        }
                    }
                    else
                    {
                        dataGridViewParam.Rows[n].DefaultCellStyle.BackColor = Color.MintCream;
                    }

                    // Applied after the parent colouring, so in mode 1 the selected parameter's
                    // Khaki overrides its LightCyan.
                    if ((mode != 0) && (tagID == m_SelectedParamID))
                    {
                        dataGridViewParam.Rows[n].DefaultCellStyle.BackColor = Color.Khaki;
                    }

                }
            }
            
            if (gLine > 0)
            {
                // Moves the current cell to column 2 of the row just above the first matching row.
                // Example: first match at row 5 gives row 4.
                dataGridViewParam.CurrentCell = dataGridViewParam[2, gLine - 1];
            }
        }

        /// <summary>
        /// Draw Parameter Label Line for parameter group.
        /// </summary>
        private void DrawParameterGroupRow(int numRow, string desc)
        {
            // numRow is 1-based: all cells are written on row numRow - 1. Every cell of the group
            // row gets a Gainsboro background, black text and read-only state.
            Color foreColor = Color.Black;
            Color backColor = Color.Gainsboro;

            DataGridViewComboBoxCell cellComb;
            DataGridViewCheckBoxCell cellCheck;

            dataGridViewParam.CurrentCell = dataGridViewParam[0, numRow - 1]; // Label 
            dataGridViewParam.CurrentCell.Value = string.Empty;
            dataGridViewParam.CurrentCell.Style.BackColor = backColor;
            dataGridViewParam.CurrentCell.Style.ForeColor = foreColor;
            dataGridViewParam.CurrentCell.ReadOnly = true;

            dataGridViewParam.CurrentCell = dataGridViewParam[1, numRow - 1]; // Description 
            // The group title is shown upper-cased in bold Tahoma 8 in the Description column; the
            // Label cell stays empty.
            dataGridViewParam.CurrentCell.Value = desc.ToUpper();
            dataGridViewParam.CurrentCell.Style.BackColor = backColor;
            dataGridViewParam.CurrentCell.Style.ForeColor = foreColor;
            dataGridViewParam.CurrentCell.Style.Font = new Font("Tahoma", 8, FontStyle.Bold);
            dataGridViewParam.CurrentCell.ReadOnly = true;

            // Clears the four plain cells in columns 2 to 5.
            for (int j = 0; j <4; j++)
            {
                dataGridViewParam.CurrentCell = dataGridViewParam[2+ j, numRow - 1];
                dataGridViewParam.CurrentCell.Value = string.Empty;
                dataGridViewParam.CurrentCell.Style.BackColor = backColor;
                dataGridViewParam.CurrentCell.Style.ForeColor = foreColor;
                dataGridViewParam.CurrentCell.ReadOnly = true;
            }
            
            cellComb = (DataGridViewComboBoxCell)dataGridViewParam[6, numRow - 1]; // DescriptionItems
            cellComb.Style.BackColor = backColor;
            cellComb.Style.ForeColor = foreColor;
            cellComb.ReadOnly = true;
            // DisplayStyle Nothing hides the drop-down button, so the combo cells in this row show
            // no control; their values are not cleared.
            cellComb.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            
            cellComb = (DataGridViewComboBoxCell)dataGridViewParam[7, numRow - 1];
            cellComb.Style.BackColor = backColor;
            cellComb.Style.ForeColor = foreColor;
            cellComb.ReadOnly = true;
            cellComb.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            
            cellCheck = (DataGridViewCheckBoxCell)dataGridViewParam[8, numRow - 1]; // ParamEnabled
            // Check box cells are restyled and locked but keep their value.
            cellCheck.FlatStyle = FlatStyle.Standard;
            cellCheck.Style.BackColor = backColor;
            cellCheck.Style.ForeColor = foreColor;
            cellCheck.ReadOnly = true;
            
            cellComb = (DataGridViewComboBoxCell)dataGridViewParam[9, numRow - 1]; // PermissionLevel
            cellComb.Style.BackColor = backColor;
            cellComb.Style.ForeColor = foreColor;
            cellComb.ReadOnly = true;
            cellComb.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            
            dataGridViewParam.CurrentCell = dataGridViewParam[10, numRow - 1]; // VariableMask
            dataGridViewParam.CurrentCell.Value = string.Empty;
            dataGridViewParam.CurrentCell.Style.BackColor = backColor;
            dataGridViewParam.CurrentCell.Style.ForeColor = foreColor;
            dataGridViewParam.CurrentCell.ReadOnly = true;
            
            dataGridViewParam.CurrentCell = dataGridViewParam[11, numRow - 1]; // ModbusIndex and ModbusLocalIndex
            dataGridViewParam.CurrentCell.Value = string.Empty;
            dataGridViewParam.CurrentCell.Style.BackColor = backColor;
            dataGridViewParam.CurrentCell.Style.ForeColor = foreColor;
            dataGridViewParam.CurrentCell.ReadOnly = true;
            

            cellComb = (DataGridViewComboBoxCell)dataGridViewParam[12, numRow - 1]; // ReadWrite
            cellComb.Style.BackColor = backColor;
            cellComb.Style.ForeColor = foreColor;
            cellComb.ReadOnly = true;
            cellComb.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;

            dataGridViewParam.CurrentCell = dataGridViewParam[13, numRow - 1];
            dataGridViewParam.CurrentCell.Value = string.Empty;
            dataGridViewParam.CurrentCell.Style.BackColor = backColor;
            dataGridViewParam.CurrentCell.Style.ForeColor = foreColor;
            dataGridViewParam.CurrentCell.ReadOnly = true;

            
            dataGridViewParam.CurrentCell = dataGridViewParam[14, numRow - 1]; // NWK0UTPUTS
            dataGridViewParam.CurrentCell.Value = string.Empty;
            dataGridViewParam.CurrentCell.Style.BackColor = backColor;
            dataGridViewParam.CurrentCell.Style.ForeColor = foreColor;
            dataGridViewParam.CurrentCell.ReadOnly = true;

            
            cellCheck = (DataGridViewCheckBoxCell)dataGridViewParam[15, numRow - 1];
            cellCheck.FlatStyle = FlatStyle.Standard;
            cellCheck.Style.BackColor = backColor;
            cellCheck.Style.ForeColor = foreColor;
            cellCheck.ReadOnly = true;

            
            dataGridViewParam.CurrentCell = dataGridViewParam[16, numRow - 1];
            dataGridViewParam.CurrentCell.Value = string.Empty;
            dataGridViewParam.CurrentCell.Style.BackColor = backColor;
            dataGridViewParam.CurrentCell.Style.ForeColor = foreColor;
            dataGridViewParam.CurrentCell.ReadOnly = true;

            dataGridViewParam.CurrentCell = dataGridViewParam[17, numRow - 1];
            dataGridViewParam.CurrentCell.Value = string.Empty;
            dataGridViewParam.CurrentCell.Style.BackColor = backColor;
            dataGridViewParam.CurrentCell.Style.ForeColor = foreColor;
            dataGridViewParam.CurrentCell.ReadOnly = true;

            // Messages
            for (int j = 0; j < (2 * mcxData.LanguageList.Count); j++)
            {
                dataGridViewParam.CurrentCell = dataGridViewParam[m_ParamFirstLanguageCol + j, numRow - 1];
                dataGridViewParam.CurrentCell.Value = string.Empty;
                dataGridViewParam.CurrentCell.Style.BackColor = backColor;
                dataGridViewParam.CurrentCell.Style.ForeColor = foreColor;
                dataGridViewParam.CurrentCell.ReadOnly = true;
            }
        }


        /// <summary>
        /// Builds the description of a parameter's parent menu, prefixed by its own parent.
        /// </summary>
        /// <param name="ParentID"> The id of parameter parent</param>
        /// <returns>The parent menu description</returns>
        private string GetParamParentDescription(int ParentID)
        {
            string parDesc = string.Empty;

            // Looks up the parent menu by MenuID; if it is not found, the result stays an empty
            // string.
            int index = mcxData.MenuList.FindIndex(
                                delegate (MenuElement menuItem)
                                {
                                    return
                                        menuItem.MenuID == ParentID;
                                });

            if (index >= 0)
            {
                parDesc = mcxData.MenuList[index].Description;
                int menuParentID = mcxData.MenuList[index].ParentID;

                // Looks up the parent's own parent so it can be put in front of the description.
                int gindex = mcxData.MenuList.FindIndex(
                                delegate (MenuElement menuItem)
                                {
                                    return
                                        menuItem.MenuID == menuParentID;
                                });

                // The test is gindex > 0, so a grandparent at index 0 (the root drawn from
                // MenuList[0]) is never added. Example: parameter parent "Alarms" under "Settings"
                // at index 2 gives "Settings > Alarms", while a menu directly under the root gives
                // just "Alarms".
                if (gindex > 0)
                {
                    parDesc = mcxData.MenuList[gindex].Description + " > " + parDesc;
                }
            }

            return parDesc;
        }
        #endregion
    }
}
