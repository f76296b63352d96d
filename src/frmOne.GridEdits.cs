/*
 * Fills the parameter grid and the application-strings grid from mcxData, keeps linked description
 * cells in step when the user edits them, and checks analog input and output types against the
 * selected device and expansion. Each grid has a boolean flag, such as
 * m_ChangeValueGridParameters, that its CellValueChanged handler checks first. The draw methods
 * clear that flag while they fill the grid, and the handlers clear it while they write back into
 * their own grid, so those writes are ignored. m_CurrentDescriptionLanguage picks which language
 * column is paired with column 1, and with column 11 in the parameter grid. The AI and AO handlers
 * colour the type cell from AnalogInputTypeVerify or AnalogOutputTypeVerify, which map type labels
 * to numeric codes and look them up in the device and expansion setting lists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;

namespace MCXShape
{
    public partial class frmOne : Form
    {
        /// <summary>
        /// Rebuilds the whole parameter grid from mcxData.ParamList: one row per parameter, plus a
        /// group header row wherever the ParentID changes, followed by a block of description
        /// columns and a block of text-value columns for each language.
        /// </summary>
        private void DrawParameterGrid()
        {
            // While this is false, dataGridViewParam_CellValueChanged returns at once, so the bulk
            // writes below do not copy values between linked columns; it is set back to true in
            // the last step.
            this.m_ChangeValueGridParameters = false;

            // Column 16 is shown here; its final visibility is set again from the permission level
            // at the end of the method.
            this.dataGridViewParam.Columns[16].Visible = true;
            this.dataGridViewParam.Columns[15].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;


            int totalRowCount = 0;

            int n = this.dataGridViewParam.Columns.Count;


            // The target column count is m_ParamFirstLanguageCol plus two columns per language, a
            // description block and then a text-value block. Example: first language column 18 and
            // 2 languages give 22 columns.
            if (n < this.m_ParamFirstLanguageCol + this.mcxData.LanguageList.Count * 2)
            {
                // Adds the missing columns and names each one after its 1-based position: with n =
                // 20 and a target of 22, the columns at index 20 and 21 are named
                // ParamGridColumn21 and ParamGridColumn22.
                for (int i = 0; i < (this.mcxData.LanguageList.Count * 2 - (n - this.m_ParamFirstLanguageCol)); i++)
                {
                    DataGridViewColumn newColumn = new DataGridViewTextBoxColumn();
                    newColumn.Name = "ParamGridColumn" + (n + i + 1).ToString();
                    newColumn.HeaderText = "Column" + (n + i + 1).ToString();
                    newColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                    newColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
                    newColumn.Width = 230;
                    this.dataGridViewParam.Columns.Add(newColumn);
                }
            }
            else 
            if (n > this.m_ParamFirstLanguageCol + this.mcxData.LanguageList.Count * 2)
            {
                for (int i = 0; i < (n - (this.m_ParamFirstLanguageCol + this.mcxData.LanguageList.Count * 2)); i++)
                {
                    // Removes surplus columns by name, starting one past the target. With a target
                    // of 22 and n = 24 it removes ParamGridColumn23 and ParamGridColumn24, so it
                    // depends on the name = index + 1 scheme used when adding.
                    this.dataGridViewParam.Columns.Remove("ParamGridColumn" + (this.m_ParamFirstLanguageCol+this.mcxData.LanguageList.Count * 2 + 0 + 1 + i));
                }
            }

         
          
            for (int i = 0; i < this.mcxData.LanguageList.Count; i++)
            {
                // Language i owns column m_ParamFirstLanguageCol + i for its description and
                // column m_ParamFirstLanguageCol + Count + i for its text values; the handler
                // below relies on this layout.
                this.dataGridViewParam.Columns[this.m_ParamFirstLanguageCol + i].HeaderText = this.mcxData.LanguageList[i].Name;
                this.dataGridViewParam.Columns[this.m_ParamFirstLanguageCol + this.mcxData.LanguageList.Count + i].HeaderText = "Text Value - " + this.mcxData.LanguageList[i].Name;

            }

            // modbus address read only control
            if (mcxData.ParameterModbusAddressEditable)
            {
                // Column 14 shows the Modbus address and is editable only when
                // mcxData.ParameterModbusAddressEditable is set.
                dataGridViewParam.Columns[14].ReadOnly = false;
            }
            else
            {
                dataGridViewParam.Columns[14].ReadOnly = true;
            }

 
            // Only permission level 4 makes columns 16 and 17 editable; every other level locks
            // them.
            if (this.m_PermissionLevel == 4)
            {
                this.dataGridViewParam.Columns[16].ReadOnly = false; // Dependences
                this.dataGridViewParam.Columns[17].ReadOnly = false;
            }
            else
            {
                this.dataGridViewParam.Columns[16].ReadOnly = true; // Dependences
                this.dataGridViewParam.Columns[17].ReadOnly = true;
            }  
   

            // m_MaxParamID is worked out again from scratch, as the highest ParamID seen in the
            // loop.
            this.m_MaxParamID = 0;
        
            totalRowCount = 0;
            // Setting RowCount to 0 drops every existing row, together with the styles and
            // ReadOnly flags set by the previous draw, before rows are added again one at a time.
            this.dataGridViewParam.RowCount = totalRowCount;

            // oldParent starts at 0, so parameters with ParentID 0 at the start of the list get no
            // group row.
            int oldParent = 0;

            foreach (Parameter param in this.mcxData.ParamList)
            {
                // add parent row if needed
                if (param.ParentID != oldParent)
                {
                    // A group row is inserted each time ParentID differs from the previous
                    // parameter's ParentID, so each group needs to be contiguous. ParentIDs 3,3,5
                    // give: header, param, param, header, param. If 3 appeared again later, it
                    // would get a second header.
                    totalRowCount++;
                    this.dataGridViewParam.RowCount = totalRowCount;
                    // The sign of the Tag tells rows apart: group rows carry the negated ParentID
                    // and parameter rows carry the positive ParamID.
                    this.dataGridViewParam.Rows[totalRowCount - 1].Tag = -param.ParentID;
                    this.dataGridViewParam.Rows[totalRowCount - 1].Height = 18;
                    // DrawParameterGroupRow receives the 1-based row number (totalRowCount), not
                    // the zero-based row index.
                    DrawParameterGroupRow(totalRowCount, GetParamParentDescription(param.ParentID));
                    oldParent = param.ParentID;
                }

                totalRowCount++;
                this.dataGridViewParam.RowCount = totalRowCount;
                this.dataGridViewParam.Rows[totalRowCount - 1].Tag = param.ParamID;

                // default intial values 
                if (UsefulFunctions.IsValidForDependence(this.mcxData.DefineList, param.Dependence))
                {
                    // Rows whose Dependence passes IsValidForDependence against DefineList are
                    // drawn in regular black; all other rows are drawn in silver italics.
                    this.dataGridViewParam.Rows[totalRowCount - 1].DefaultCellStyle.Font = new Font(DefaultFont, FontStyle.Regular);
                    this.dataGridViewParam.Rows[totalRowCount - 1].DefaultCellStyle.ForeColor = Color.Black;
                }
                else
                {
                    this.dataGridViewParam.Rows[totalRowCount - 1].DefaultCellStyle.Font = new Font(DefaultFont, FontStyle.Italic);
                    this.dataGridViewParam.Rows[totalRowCount - 1].DefaultCellStyle.ForeColor = Color.Silver;
                }

                //0
                this.dataGridViewParam.CurrentCell = this.dataGridViewParam[0, totalRowCount - 1];
                // Each cell is written by making it the current cell and then setting its Value;
                // the current cell left by this loop is replaced after the loop.
                this.dataGridViewParam.CurrentCell.Value = param.Label;

                //1
                this.dataGridViewParam.CurrentCell = this.dataGridViewParam[1, totalRowCount - 1];
                this.dataGridViewParam.CurrentCell.Value = param.Description;
                //2
                this.dataGridViewParam.CurrentCell = this.dataGridViewParam[2, totalRowCount - 1];
                // Min and Max are formatted with the parameter's own Decimals.
                this.dataGridViewParam.CurrentCell.Value = FormatParameterValue(param.Min, param.Decimals);

                //3
                this.dataGridViewParam.CurrentCell = this.dataGridViewParam[3, totalRowCount - 1];
                this.dataGridViewParam.CurrentCell.Value = FormatParameterValue(param.Max, param.Decimals);


                //4
                this.dataGridViewParam.CurrentCell = this.dataGridViewParam[4, totalRowCount - 1];
                if (UsefulFunctions.IsValidForDependence(this.mcxData.DefineList, param.Dependence))
                {
                    // The default-value cell turns blue when the dependence is valid; the
                    // text-values branch below turns it red instead.
                    this.dataGridViewParam.CurrentCell.Style.ForeColor = Color.Blue;
                }

                //4  if text value
                if (param.TextValues != null)
                {
                    // Normalizes TextValues on the Parameter object itself: the value is trimmed,
                    // and both null and the literal "void" become the empty string. Later columns
                    // and the text-value language columns therefore never see null or "void".
                    param.TextValues = param.TextValues.Trim();
                    if (param.TextValues == "void")
                    {
                        param.TextValues = string.Empty;
                    }
                }
                else
                {
                    param.TextValues = string.Empty;
                }

               

                if (param.TextValues != string.Empty)
                {
                    // Text values
                    if (UsefulFunctions.IsValidForDependence(this.mcxData.DefineList, param.Dependence))
                    {
                        this.dataGridViewParam.CurrentCell.Style.ForeColor = Color.Red;
                    }

                    // TextValues is a semicolon-separated list of labels indexed from 0, and the
                    // default value selects one of them.
                    string[] textvalues = param.TextValues.Split(';');

                    // Convert.ToSingle followed by the int cast truncates toward zero. With
                    // "Off;On;Auto", a default of 2 or 2.7 selects "Auto". A default outside 0 to
                    // label count minus 1 makes the textvalues lookup throw
                    // IndexOutOfRangeException.
                    int idx = (int)(Convert.ToSingle(param.DefaultValue));

                    this.dataGridViewParam.CurrentCell.Value = FormatParameterValue(param.DefaultValue, param.Decimals) + " = " + textvalues[idx];
                    // A default cell with text values shows "value = label" and is read-only; a
                    // plain default cell stays editable.
                    this.dataGridViewParam.CurrentCell.ReadOnly = true;

                }
                else
                {
                    // normal value (+ measuring units)
                    this.dataGridViewParam.CurrentCell.Value = FormatParameterValue(param.DefaultValue, param.Decimals);
                    this.dataGridViewParam.CurrentCell.ReadOnly = false;
                }


                //5
                this.dataGridViewParam.CurrentCell = this.dataGridViewParam[5, totalRowCount - 1];
                this.dataGridViewParam.CurrentCell.Value = param.Unit;

                //6
                DataGridViewComboBoxCell aaa1 = (DataGridViewComboBoxCell)this.dataGridViewParam[6, totalRowCount - 1];
                // Decimals, Level, RW and Broadcast are used as zero-based indexes into each combo
                // box's Items; a value outside the item range throws ArgumentOutOfRangeException.
                aaa1.Value = aaa1.Items[param.Decimals];

                //7
                DataGridViewComboBoxCell aaa2 = (DataGridViewComboBoxCell)this.dataGridViewParam[7, totalRowCount - 1];
                aaa2.Value = aaa2.Items[param.Level];

                //8
                this.dataGridViewParam.CurrentCell = this.dataGridViewParam[8, totalRowCount - 1];
                this.dataGridViewParam.CurrentCell.Value = param.Enabled;

                DataGridViewCheckBoxCell aaa3 = (DataGridViewCheckBoxCell)this.dataGridViewParam[8, totalRowCount - 1];
                // Column 8 is written twice with the same Enabled value, first through CurrentCell
                // and then through the checkbox cell.
                aaa3.Value = param.Enabled;

                // locked paremeter (if ParametersLocked parameter is toggle off)
                if (param.EnablingLocked)
                {
                    // A parameter whose enabling is locked gets a read-only orange Enabled box;
                    // all other parameters get an editable white box.
                    aaa3.ReadOnly = true;
                    aaa3.Style.BackColor = Color.Orange;

                }
                else
                {
                    aaa3.ReadOnly = false;
                    aaa3.Style.BackColor = Color.White;
                }


                //9
                DataGridViewComboBoxCell rw = (DataGridViewComboBoxCell)this.dataGridViewParam[9, totalRowCount - 1];
                rw.Value = rw.Items[param.RW];

                //10
                this.dataGridViewParam.CurrentCell = this.dataGridViewParam[10, totalRowCount - 1];
                if (param.Visibility != null)
                {
                    // Visibility is normalized the same way as TextValues, again on the Parameter
                    // object.
                    param.Visibility = param.Visibility.Trim();
                    if (param.Visibility == "void")
                    {
                        param.Visibility = string.Empty;
                    }
                }
                else
                {
                    param.Visibility = string.Empty;
                }

                string resultRule = string.Empty;

                if (param.Visibility != string.Empty)
                {
                    // A non-empty visibility rule is passed to Conversion.TranslateRule with
                    // ParamList and mode 1, and the translated text is shown. An empty rule leaves
                    // column 10 unwritten, so it keeps the blank value of a freshly added row.
                    Conversion.TranslateRule(this.mcxData.ParamList, param.Visibility, 1, ref resultRule);
                    this.dataGridViewParam.CurrentCell.Value = resultRule;
                }

                // 11
                this.dataGridViewParam.CurrentCell = this.dataGridViewParam[11, totalRowCount - 1];
                // Column 11 receives the normalized TextValues, the same string column 4 splits;
                // the change handler pairs it with the current language's text-value column.
                this.dataGridViewParam.CurrentCell.Value = param.TextValues;


                //12
                DataGridViewComboBoxCell aaa4 = (DataGridViewComboBoxCell)this.dataGridViewParam[12, totalRowCount - 1];
                aaa4.Value = aaa4.Items[param.Broadcast];

                //13
                this.dataGridViewParam.CurrentCell = this.dataGridViewParam[13, totalRowCount - 1];
                this.dataGridViewParam.CurrentCell.Value = param.Notes;


                // 14
                this.dataGridViewParam.CurrentCell = this.dataGridViewParam[14, totalRowCount - 1];
                if (param.ModbusIndex > 0)
                {
                    // ModbusIndex 0 or below has no address and shows the "..." placeholder
                    // instead.
                    this.dataGridViewParam.CurrentCell.Value = param.ModbusIndex.ToString();
                }
                else
                {
                    this.dataGridViewParam.CurrentCell.Value = "...";
                }


                DataGridViewCheckBoxCell aaa5 = (DataGridViewCheckBoxCell)this.dataGridViewParam[15, totalRowCount - 1];
                aaa5.Value = param.GatewaySelected;


                // 16
                this.dataGridViewParam.CurrentCell = this.dataGridViewParam[16, totalRowCount - 1];
                if (param.Dependence == null)
                {
                    // A null Dependence is stored back on the parameter as the empty string.
                    param.Dependence = string.Empty;
                }
                this.dataGridViewParam.CurrentCell.Value = param.Dependence;


                // 17
                this.dataGridViewParam.CurrentCell = this.dataGridViewParam[17, totalRowCount - 1];
                this.dataGridViewParam.CurrentCell.Value = param.VariableName;



                // When LanguageDescriptionList has fewer entries than LanguageList, the remaining
                // languages fall back to the base Description. For example, with 3 languages and 1
                // entry, the columns for languages 1 and 2 show Description.
                for (int i = 0; i < this.mcxData.LanguageList.Count; i++)
                {
                    this.dataGridViewParam.CurrentCell = this.dataGridViewParam[this.m_ParamFirstLanguageCol + i, totalRowCount - 1];
                    
                    if (param.LanguageDescriptionList.Count > i)
                    {
                        this.dataGridViewParam.CurrentCell.Value = param.LanguageDescriptionList[i].Description;
                    }
                    else
                    {
                        this.dataGridViewParam.CurrentCell.Value = param.Description;
                    }
                }

                // The text-value block uses the same fallback, to the normalized TextValues.
                for (int i = 0; i < this.mcxData.LanguageList.Count; i++)
                {
                    this.dataGridViewParam.CurrentCell = this.dataGridViewParam[this.m_ParamFirstLanguageCol + this.mcxData.LanguageList.Count + i, totalRowCount - 1];

                    if (param.LanguageTextValueList.Count > i)
                    {
                        this.dataGridViewParam.CurrentCell.Value = param.LanguageTextValueList[i].Description;
                    }
                    else
                    {
                        this.dataGridViewParam.CurrentCell.Value = param.TextValues;
                    }
                }

                if (param.ParamID > this.m_MaxParamID)
                {
                    this.m_MaxParamID = param.ParamID;
                }

            }


            // After the fill, a remembered parent selects and expands its tree node and runs
            // ProcedureOnSelectNode. Otherwise the current cell moves to column 2 of the first
            // row, which is a group row whenever the first parameter has a non-zero ParentID.
            if (this.m_SelectedParentID > 0)
            {
                TreeNode nodeSelected = FindSelecteNode(this.m_SelectedParentID);
                if (nodeSelected != null)
                {
                    treeViewMenu.SelectedNode = nodeSelected;
                    treeViewMenu.SelectedNode.Expand();
                    ProcedureOnSelectNode();
                }
            }
            else
             if (totalRowCount > 0)
                {
                this.dataGridViewParam.CurrentCell = this.dataGridViewParam[2, 0];
            }


            // Permession control
            if (this.m_PermissionLevel == 4)
            {
                // Column 16 ends up visible only at permission level 4, which overrides the
                // earlier Visible = true.
                this.dataGridViewParam.Columns[16].Visible = true;
            }
            else
            {
                this.dataGridViewParam.Columns[16].Visible = false;
            }

            // The change handler becomes active again only now, after every cell has been written.
            this.m_ChangeValueGridParameters = true;
        }


        /// <summary>
        /// Rebuilds the application-strings grid: column 0 holds CodeID, column 1 holds Name,
        /// columns 2 to 2+L-1 hold one language each, and column 2+L is the Define column holding
        /// VariableName, for 3+L columns in all.
        /// </summary>
        private void DrawAppStringsGrid()
        { 
            int totalRowCount = 0;

            this.m_ChangeValueGridStrings = false;

            int n = this.dataGridViewAppStrings.Columns.Count;

     
            // Example: 2 languages need 5 columns. Added columns are named from their 1-based
            // position, StringColumn(n+i+1).
            if (n < 3 + this.mcxData.LanguageList.Count)
            {
                for (int i = 0; i < (this.mcxData.LanguageList.Count - (n - 3)); i++)
                {
                    DataGridViewColumn newColumn = new DataGridViewTextBoxColumn();
                    newColumn.Name = "StringColumn" + (n + i + 1).ToString();
                    newColumn.HeaderText = "Column" + (n + i + 1).ToString();
                    newColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                    newColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
                    newColumn.Width = 230;
                    this.dataGridViewAppStrings.Columns.Add(newColumn);
                }
            }
            else  if (n > 3 + this.mcxData.LanguageList.Count)
            {
                for (int i = 0; i < (n - (3 + this.mcxData.LanguageList.Count)); i++)
                {
                    // Removal starts at StringColumn(4+L): with L = 2 and n = 7 it removes
                    // StringColumn6 and StringColumn7, which again relies on name = index + 1.
                    this.dataGridViewAppStrings.Columns.Remove("StringColumn" + (4 + this.mcxData.LanguageList.Count + i).ToString());
                }
            }


            for (int i = 0; i < this.mcxData.LanguageList.Count; i++)
            {
                this.dataGridViewAppStrings.Columns[2 + i].HeaderText = this.mcxData.LanguageList[i].Name;
                // Language columns get a white background and the Define column a light blue one,
                // so the Define column stands apart.
                this.dataGridViewAppStrings.Columns[2 + i].DefaultCellStyle.BackColor = Color.White;
            }

            this.dataGridViewAppStrings.Columns[2 + this.mcxData.LanguageList.Count].HeaderText = "Define";
            this.dataGridViewAppStrings.Columns[2 + this.mcxData.LanguageList.Count].DefaultCellStyle.BackColor = Color.LightSkyBlue;

            totalRowCount = 0;
            // Clearing RowCount drops all old rows before one row is added per entry in
            // AppStringList.
            this.dataGridViewAppStrings.RowCount = totalRowCount;

            foreach (DescriptionStructure appString in this.mcxData.GeneralStringsInstance.AppStringList)
            {
                totalRowCount++;
 
                this.dataGridViewAppStrings.RowCount = totalRowCount;

                this.dataGridViewAppStrings.CurrentCell = this.dataGridViewAppStrings[0, totalRowCount -1];
                this.dataGridViewAppStrings.CurrentCell.Value = appString.CodeID.ToString();

                this.dataGridViewAppStrings.CurrentCell = this.dataGridViewAppStrings[1, totalRowCount -1];
                this.dataGridViewAppStrings.CurrentCell.Value = appString.Name;

                for (int i = 0; i < this.mcxData.LanguageList.Count; i++)
                {
                    this.dataGridViewAppStrings.CurrentCell = this.dataGridViewAppStrings[2 + i, totalRowCount - 1];
                    // A missing translation is shown as an empty string; unlike the parameter
                    // grid, there is no fallback to the base text.
                    if (i < appString.LanguageDescriptionList.Count)
                    {
                        this.dataGridViewAppStrings.CurrentCell.Value = appString.LanguageDescriptionList[i].Description;
                    }
                    else
                    {
                        this.dataGridViewAppStrings.CurrentCell.Value = string.Empty;
                    }
                }

                this.dataGridViewAppStrings.CurrentCell = this.dataGridViewAppStrings[2 + this.mcxData.LanguageList.Count, totalRowCount - 1];
                this.dataGridViewAppStrings.CurrentCell.Value = appString.VariableName;

            }
            if (totalRowCount > 0)
            {
                // When any rows exist, the current cell is set to the Name column of the first
                // row.
                this.dataGridViewAppStrings.CurrentCell = this.dataGridViewAppStrings[1, 0];
            }
            // The strings handler is switched back on only after the whole grid is filled.
            this.m_ChangeValueGridStrings = true;

        }

     
        /// <summary>
        /// Keeps column 1 (description) in step with the current language's description column, and
        /// column 11 (text values) in step with the current language's text-value column. The handler
        /// is off while it copies, so the copy does not fire it again.
        /// </summary>
        private void dataGridViewParam_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // The flag is false during DrawParameterGrid and during the copy below, so neither of
            // those writes is mirrored.
            if (!this.m_ChangeValueGridParameters)
            {
                return;
            }
            
            
            // description and textvalues...
            if ((e.ColumnIndex != 1) && (e.ColumnIndex != 11) && (e.ColumnIndex != this.m_CurrentDescriptionLanguage + this.m_ParamFirstLanguageCol) && (e.ColumnIndex != this.m_CurrentDescriptionLanguage + this.m_ParamFirstLanguageCol + this.mcxData.LanguageList.Count))
            {
                return;
            }

            // Writing the linked cell fires this handler again; it stays off until the copy is
            // done. CurrentCell is not moved: this runs while the grid changes its current cell.
            this.m_ChangeValueGridParameters = false;
            // Coloumn 1 - ? Coloumn 18(m_ParamFirstLanguageCol +0)
            // The cell value is cast to string, so the linked columns must hold string values or
            // null.
            string newValue = (string)this.dataGridViewParam[e.ColumnIndex, e.RowIndex].Value;
            if (e.ColumnIndex == 1)
            {
                // The copy stays inside the grid; no Parameter object is written by this handler.
                this.dataGridViewParam[this.m_CurrentDescriptionLanguage + this.m_ParamFirstLanguageCol, e.RowIndex].Value = newValue;
            }
            else if (e.ColumnIndex == (this.m_CurrentDescriptionLanguage + this.m_ParamFirstLanguageCol)) 
            { 
                this.dataGridViewParam[1, e.RowIndex].Value = newValue;
            }
            // Coloumn 11 - ? Coloumn 19(m_ParamFirstLanguageCol + ParamLanguageCount)
            else if (e.ColumnIndex == 11)
            {
                this.dataGridViewParam[this.m_CurrentDescriptionLanguage + this.m_ParamFirstLanguageCol + this.mcxData.LanguageList.Count, e.RowIndex].Value = newValue;
            }
            else if (e.ColumnIndex == (this.m_CurrentDescriptionLanguage + this.m_ParamFirstLanguageCol + this.mcxData.LanguageList.Count))
            {
                this.dataGridViewParam[11, e.RowIndex].Value = newValue;
            }
            this.m_ChangeValueGridParameters = true;
        }


        /// <summary>
        /// Pairs column 1 of the alarm grid with the current language's column at
        /// m_AlarmFirstLanguageCol + m_CurrentDescriptionLanguage; unlike the parameter grid, there
        /// is no text-value pair.
        /// </summary>
        private void dataGridViewAlarms_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (!this.m_ChangeValueGridAlarms)
            {
                return;
            }
           
            // description...
            if ((e.ColumnIndex != 1)  && (e.ColumnIndex != this.m_CurrentDescriptionLanguage + this.m_AlarmFirstLanguageCol))
            {
                return;
            }

            // Off while the linked cell is written, as in the parameter grid.
            this.m_ChangeValueGridAlarms = false;
            // As in the parameter grid, the cell value is cast to string, so these columns must
            // hold strings or null.
            string newValue = (string)this.dataGridViewAlarms[e.ColumnIndex, e.RowIndex].Value;


            if (e.ColumnIndex == 1)
            {
                this.dataGridViewAlarms[this.m_CurrentDescriptionLanguage + this.m_AlarmFirstLanguageCol, e.RowIndex].Value = newValue;
            }
            else if (e.ColumnIndex == (this.m_CurrentDescriptionLanguage + this.m_AlarmFirstLanguageCol))
            {
                this.dataGridViewAlarms[1, e.RowIndex].Value = newValue;
            }
            this.m_ChangeValueGridAlarms = true;


        }
          
       
        /// <summary>
        /// Every change in any column of the DI grid triggers a full GetMcxData_DigitalInput read
        /// with the current scroll position; there is no column filter.
        /// </summary>
        private void dataGridViewDIConfig_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (!this.m_ChangeValueGridConfigDI)
            {
                return;
            }

            // read before variable, it will be lost when grid is redrawn
            int topColumn = this.dataGridViewDIConfig.FirstDisplayedScrollingColumnIndex;
            int topRow = this.dataGridViewDIConfig.FirstDisplayedScrollingRowIndex;


            // The read moves CurrentCell, on which Mono commits the edit again: off meanwhile.
            m_ChangeValueGridConfigDI = false;
            GetMcxData_DigitalInput(topColumn, topRow);
            m_ChangeValueGridConfigDI = true;
        }


        /// <summary>
        /// As the DI handler, but an edit in column 1 first checks the chosen analog input type and
        /// colours the cell.
        /// </summary>
        private void dataGridViewAIConfig_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (!this.m_ChangeValueGridConfigAI)
            {
                return;
            }


            // Column 1 holds the type combo box; row index + 1 is the 1-based input number that
            // AnalogInputTypeVerify expects.
            if (e.ColumnIndex == 1)
            {
                DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell)this.dataGridViewAIConfig[1, e.RowIndex];
                if (AnalogInputTypeVerify(e.RowIndex+1, cell.Value.ToString()) == 1)
                {
                    // A valid type keeps Khaki if the row's default background is Khaki and
                    // otherwise gets PowderBlue; an invalid type turns the cell red.
                    if (this.dataGridViewAIConfig.Rows[e.RowIndex].DefaultCellStyle.BackColor == Color.Khaki)
                    {
                        cell.Style.BackColor = Color.Khaki;
                    }
                    else
                    {
                        cell.Style.BackColor = Color.PowderBlue;
                    }      
                }
                else
                {
                    cell.Style.BackColor = Color.Red;     
                }
            
            }

            // read before variable, it will be lost when grid is redrawn
            int topColumn = this.dataGridViewAIConfig.FirstDisplayedScrollingColumnIndex;
            int topRow = this.dataGridViewAIConfig.FirstDisplayedScrollingRowIndex;
            // The read moves CurrentCell, on which Mono commits the edit again: off meanwhile.
            m_ChangeValueGridConfigAI = false;
            GetMcxData_AnalogInput(topColumn, topRow);
            m_ChangeValueGridConfigAI = true;
        }


        /// <summary>
        /// Every change in the DO grid triggers a full GetMcxData_DigitalOutput read, with no
        /// column filter.
        /// </summary>
        private void dataGridViewDOConfig_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (!this.m_ChangeValueGridConfigDO)
            {
                return;
            }

            // read before variable, it will be lost when grid is redrawn
            int topColumn = this.dataGridViewDOConfig.FirstDisplayedScrollingColumnIndex;
            int topRow = this.dataGridViewDOConfig.FirstDisplayedScrollingRowIndex;


            // The read moves CurrentCell, on which Mono commits the edit again: off meanwhile.
            m_ChangeValueGridConfigDO = false;
            GetMcxData_DigitalOutput(topColumn, topRow);
            m_ChangeValueGridConfigDO = true;
        }


        /// <summary>
        /// Same flow as the AI handler, using AnalogOutputTypeVerify on column 1 before the AO data
        /// is read.
        /// </summary>
        private void dataGridViewAOConfig_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (!this.m_ChangeValueGridConfigAO)
            {
                return;
            }


            if (e.ColumnIndex == 1)
            {
                DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell)this.dataGridViewAOConfig[1, e.RowIndex];
                // Row index + 1 is passed as the 1-based output number.
                if (AnalogOutputTypeVerify(e.RowIndex + 1, cell.Value.ToString()) == 1)
                {
                    if (this.dataGridViewAOConfig.Rows[e.RowIndex].DefaultCellStyle.BackColor == Color.Khaki)
                    {
                        cell.Style.BackColor = Color.Khaki;
                    }
                    else
                    {
                        cell.Style.BackColor = Color.PowderBlue;
                    }
                }
                else
                {
                    cell.Style.BackColor = Color.Red;
                }

            }


            // read before variable, it will be lost when grid is redrawn
            int topColumn = this.dataGridViewAOConfig.FirstDisplayedScrollingColumnIndex;
            int topRow = this.dataGridViewAOConfig.FirstDisplayedScrollingRowIndex;


            // The read moves CurrentCell, on which Mono commits the edit again: off meanwhile.
            m_ChangeValueGridConfigAO = false;
            GetMcxData_AnalogOutput(topColumn, topRow);
            m_ChangeValueGridConfigAO = true;
        }


        /// <summary>
        /// Pairs column 1 with column 2 + m_CurrentDescriptionLanguage; for example, current
        /// language 0 pairs columns 1 and 2.
        /// </summary>
        private void dataGridViewAppStrings_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (!this.m_ChangeValueGridStrings)
            {
                return;
            }
            // description...
            if ((e.ColumnIndex != 1) && (e.ColumnIndex != this.m_CurrentDescriptionLanguage + 2))
            {
                return;
            }

            // Off while the linked cell is written, as in the parameter grid.
            this.m_ChangeValueGridStrings = false;
            string newValue = (string)this.dataGridViewAppStrings[e.ColumnIndex, e.RowIndex].Value;


            if (e.ColumnIndex == 1)
            {
                this.dataGridViewAppStrings[this.m_CurrentDescriptionLanguage + 2, e.RowIndex].Value = newValue;
            }
            else if (e.ColumnIndex == (this.m_CurrentDescriptionLanguage + 2))
            {
                this.dataGridViewAppStrings[1, e.RowIndex].Value = newValue;
            }
            this.m_ChangeValueGridStrings = true;
        }

       
        /// <summary>
        /// Maps an analog input type label to its numeric code by exact, case-sensitive match.
        /// Several NTC-style labels share code 1, and any unlisted label gives -1.
        /// </summary>
        private int GetAnalogInputBiosCodeFromType(string code)
        {
            int biosAnalogInputCode = -1;

            switch (code)
            {
                case "NO":
                    biosAnalogInputCode = 0;  // NOT_USE
                    break;
                case "NTC":
                    biosAnalogInputCode = 1; // NTC10K
                    break;
                case "NTC-10K":
                    biosAnalogInputCode = 1; // NTC10K
                    break;
                case "NTC-100K":
                    biosAnalogInputCode = 1; // NTC10K
                    break;
                case "NTC-2K":
                    biosAnalogInputCode = 1; // NTC10K
                    break;
                case "NI1000TK5":
                    biosAnalogInputCode = 1; // NTC10K
                    break;
                case "0-5 V":
                    biosAnalogInputCode = 2; // RATIOMETRIC_0_5
                    break;
                case "4-20 mA":
                    biosAnalogInputCode = 3; // MA_4_20
                    break;
                case "PT1000":
                    biosAnalogInputCode = 6; // PT1000
                    break;
                case "0-1 V":
                    biosAnalogInputCode = 7; // REMOTE_0_1V
                    break;
                case "0-10 V":
                    biosAnalogInputCode = 8; // REMOTE_0_10V
                    break;
                case "0-20 mA":
                    biosAnalogInputCode = 9; // MA_0_20
                    break;
                case "ONOFF":
                    biosAnalogInputCode = 10; // DIGITAL_ACTIVE_LOW
                    break;
                case "0-5 V NOP":
                    biosAnalogInputCode = 14; // RATIOMETRIC_0_5_NOP
                    break;
            }
     
            return biosAnalogInputCode;
        }


        /// <summary>
        /// Same mapping for analog output labels; an unlisted label gives -1.
        /// </summary>
        private int GetAnalogOutputBiosCodeFromType(string code)
        {
            int biosAnalogOutputCode = -1;

            switch (code)
            {
                case "NO":
                    biosAnalogOutputCode = 0;  // AO_NOT_USE
                    break;
                case "PPM":
                    biosAnalogOutputCode = 5; // AO_PPR
                    break;
                case "PWM":
                    biosAnalogOutputCode = 4; // AO_PWM
                    break;
                case "0-10 V":
                    biosAnalogOutputCode = 8; // AO_0_10
                    break;
                case "0-1 V":
                    biosAnalogOutputCode = 7; // AO_0_1
                    break;
                case "0-5 V":
                    biosAnalogOutputCode = 2; // AO_0_5
                    break;
                case "EXV":
                    biosAnalogOutputCode = 64; // AO_EXV
                    break;
            }

            return biosAnalogOutputCode;
        }


        /// <summary>
        /// Returns 1 when the type label is allowed on the given 1-based analog input and 0
        /// otherwise, using the device and expansion chosen in the two combo boxes.
        /// </summary>
        int AnalogInputTypeVerify(int analogInputIndex, string analogInputCode)
        {
             
            int biosAnalogInputCode = GetAnalogInputBiosCodeFromType(analogInputCode);
            // "NO" (code 0) is accepted without looking at the device at all.
            if (biosAnalogInputCode == 0)  // Not Use
            {
                return 1;
            }

            int verify = 0;
            string sDevice = this.comboBoxMcxModel.Text;
            string sExpansion = this.comboBoxMcxExpansion.Text;

            // FindIndex returns -1 when no match is found. The checks below test for greater than
            // 0, so an expansion found at position 0 is handled the same as no expansion.
            int expansionRowIndex = this.m_ExpansionSettingList.FindIndex(item => item.Code == sExpansion);
            int deviceRowIndex = this.m_DeviceSettingList.FindIndex(item => item.Code == sDevice);

            // An unknown device rejects every type except "NO".
            if (deviceRowIndex < 0)
            {
                return 0;
            }


            // Inputs 1 to D belong to the device and D+1 to D+E to the expansion. With D = 4 and E
            // = 2, inputs 1-4 are device inputs, 5-6 are expansion inputs, and 7 is rejected.
            if (analogInputIndex > this.m_DeviceSettingList[deviceRowIndex].AIAvailableTypeList.Count 
                && expansionRowIndex <= 0)
            {
                return 0;
            }

            if (expansionRowIndex > 0 && analogInputIndex > this.m_DeviceSettingList[deviceRowIndex].AIAvailableTypeList.Count
                + this.m_ExpansionSettingList[expansionRowIndex].AIAvailableTypeList.Count)
            { 
                return 0;
            }


            

            if (analogInputIndex > this.m_DeviceSettingList[deviceRowIndex].AIAvailableTypeList.Count)
            {
                // expansion
                int rowIndex = analogInputIndex - this.m_DeviceSettingList[deviceRowIndex].AIAvailableTypeList.Count;
                // rowIndex is 1-based within the expansion, so input 5 in the example reads
                // expansion entry 0.
                string charLine = this.m_ExpansionSettingList[expansionRowIndex].AIAvailableTypeList[rowIndex -1];
                // Each entry is a semicolon-separated list of allowed integer codes; an empty or
                // non-numeric item makes Convert.ToInt32 throw FormatException.
                foreach (string charItem in charLine.Split(';'))
                {
                    if (Convert.ToInt32(charItem) == biosAnalogInputCode)
                    {
                        verify = 1;
                        break;
                    }
                }
            }
            else
            {
                // device
                string charLine = this.m_DeviceSettingList[deviceRowIndex].AIAvailableTypeList[analogInputIndex - 1];
                foreach (string charItem in charLine.Split(';'))
                {
                    if (Convert.ToInt32(charItem) == biosAnalogInputCode)
                    {
                        verify = 1;
                        break;
                    }
                }
            }

            // double check
            if (verify == 1)
            { 
               bool exist = false;
               // A type the hardware allows is still rejected unless its label appears as a
               // TypeCode in mcxData.AvailableAITypeList.
               foreach (AvailableAIType availableAIType in this.mcxData.AvailableAITypeList)
               {
                   if (availableAIType.TypeCode == analogInputCode)
                   {
                       exist = true;
                       break;
                   }
               }

                if (!exist)
                {
                    verify = 0;
                }
            }
            
            // result
            return verify;
        }


        /// <summary>
        /// Output counterpart of AnalogInputTypeVerify: same index ranges, the same treatment of
        /// expansion position 0, the AO lists, and a final check against
        /// mcxData.AvailableAOTypeList.
        /// </summary>
        int AnalogOutputTypeVerify(int analogOutputIndex, string analogOutputCode)
        {

            int biosAnalogOutputCode = GetAnalogOutputBiosCodeFromType(analogOutputCode);
            if (biosAnalogOutputCode == 0)  // Not Use
            {
                return 1;
            }

            int verify = 0;
            string sDevice = this.comboBoxMcxModel.Text;
            string sExpansion = this.comboBoxMcxExpansion.Text;

            int expansionRowIndex = this.m_ExpansionSettingList.FindIndex(item => item.Code == sExpansion);
            int deviceRowIndex = this.m_DeviceSettingList.FindIndex(item => item.Code == sDevice);

            if (deviceRowIndex < 0)
            {
                return 0;
            }


            // Outputs 1 to D belong to the device and D+1 to D+E to the expansion; anything beyond
            // D is rejected when there is no expansion.
            if (analogOutputIndex > this.m_DeviceSettingList[deviceRowIndex].AOAvailableTypeList.Count
                && expansionRowIndex <= 0)
            {
                return 0;
            }

            if (expansionRowIndex > 0 && analogOutputIndex > this.m_DeviceSettingList[deviceRowIndex].AOAvailableTypeList.Count
                + this.m_ExpansionSettingList[expansionRowIndex].AOAvailableTypeList.Count)
            {
                return 0;
            }




            if (analogOutputIndex > this.m_DeviceSettingList[deviceRowIndex].AOAvailableTypeList.Count)
            {
                // expansion
                int rowIndex = analogOutputIndex - this.m_DeviceSettingList[deviceRowIndex].AOAvailableTypeList.Count;
                string charLine = this.m_ExpansionSettingList[expansionRowIndex].AOAvailableTypeList[rowIndex - 1];
                // Each entry is a semicolon-separated list of allowed output codes, parsed with
                // Convert.ToInt32.
                foreach (string charItem in charLine.Split(';'))
                {
                    if (Convert.ToInt32(charItem) == biosAnalogOutputCode)
                    {
                        verify = 1;
                        break;
                    }
                }
            }
            else
            {
                // device
                string charLine = this.m_DeviceSettingList[deviceRowIndex].AOAvailableTypeList[analogOutputIndex - 1];
                foreach (string charItem in charLine.Split(';'))
                {
                    if (Convert.ToInt32(charItem) == biosAnalogOutputCode)
                    {
                        verify = 1;
                        break;
                    }
                }
            }

            // double check
            if (verify == 1)
            {
                bool exist = false;
                foreach (AvailableAOType availableAOType in this.mcxData.AvailableAOTypeList)
                {
                    if (availableAOType.TypeCode == analogOutputCode)
                    {
                        exist = true;
                        break;
                    }
                }

                if (!exist)
                {
                    verify = 0;
                }
            }

            // result
            return verify;
        }
    }
}
