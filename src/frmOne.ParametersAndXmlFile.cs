/*
 * Copies the edited contents of the parameter, status variable and functionality grids back into
 * the shared mcxData model, and moves that model and the application settings (mcxAppCfg) to and
 * from XML files. The GetMcxData_ methods write into mcxData in place, so they have to run before
 * SaveClassToXml if the file is to hold the grid edits. Saving and loading both store a second
 * serialized copy of mcxData in the mcxMemoryLast MemoryStream. LoadXmlFile replaces mcxData as a
 * whole, fills in sections that older data lacks, converts old data when needed and then redraws
 * the form. The two combo handlers redraw the AI/AO grids and I/O counts, except while the combos
 * are being filled.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using System.Xml;
using System.Xml.Serialization;

using System.IO;
using System.IO.IsolatedStorage;


using System.Data.OleDb;

using System.Drawing.Printing;

namespace MCXShape
{
    public partial class frmOne : System.Windows.Forms.Form
    {
        // ----------------------------------------------------------------------------
        // Funzioni di save
        //
        
        // Salva Mcx
        private void GetMcxData_Parameters()
        {
            // Holds the ParamList index of the current row's ParamID; it is later reset to -1 and
            // reused as the index of the first duplicate found by each duplicate scan.
            int found = 0;
            LanguageDescription lp;
            Parameter param;
            // Running count of rows whose dependence passes IsValidForDependence; it numbers
            // Modbus addresses one after another when they are computed rather than typed.
            int validParamCount = 0;

            // Elenco parametri
            dataGridViewParam.Columns[16].Visible = true;
            // Rows are visited in display order, and that order decides the computed Modbus
            // addresses. Column 16 was just made visible because the loop moves CurrentCell onto
            // it, and DataGridView refuses a current cell in a hidden column.
            for (int i = 0; i < dataGridViewParam.RowCount; i++)
            {
                // The row Tag carries the ParamID. Rows whose Tag is zero or negative are skipped,
                // so only parameter rows are copied.
                int id = (int)dataGridViewParam.Rows[i].Tag;

                if (id > 0)
                {
                    // Label
                    found = mcxData.ParamList.FindIndex(delegate(Parameter p) { return p.ParamID == id; });
                    // Every column is read by moving CurrentCell onto it and then reading
                    // CurrentCell.Value. A null cell becomes an empty string or zero.
                    dataGridViewParam.CurrentCell = dataGridViewParam[0, i];
                    if (dataGridViewParam.CurrentCell.Value != null)
                    {
                        // The label is stored exactly as typed, without trimming, so the
                        // duplicate-label check below compares the raw text.
                        mcxData.ParamList[found].Label = (String)dataGridViewParam.CurrentCell.Value;
                    }
                    else
                    {
                        mcxData.ParamList[found].Label = String.Empty;
                    }

                    // Description
                    dataGridViewParam.CurrentCell = dataGridViewParam[1, i];
                    if (dataGridViewParam.CurrentCell.Value != null)
                    {
                        mcxData.ParamList[found].Description = (String)dataGridViewParam.CurrentCell.Value;
                    }
                    else
                    {
                        mcxData.ParamList[found].Description = String.Empty;
                    }

                    // Min
                    dataGridViewParam.CurrentCell = dataGridViewParam[2, i];
                    if (dataGridViewParam.CurrentCell.Value != null)
                    {
                        string val = "";
                        val = (String)dataGridViewParam.CurrentCell.Value;
                        // Min and Max go through CheckParameterValue before they are stored. The
                        // status variable grid stores them as typed.
                        mcxData.ParamList[found].Min = CheckParameterValue(val);
                    }
                    else
                    {
                        mcxData.ParamList[found].Min = String.Empty;
                    }

                    // Max
                    dataGridViewParam.CurrentCell = dataGridViewParam[3, i];
                    if (dataGridViewParam.CurrentCell.Value != null)
                    {
                        String val = (String)dataGridViewParam.CurrentCell.Value;
                        mcxData.ParamList[found].Max = CheckParameterValue(val);
                    }
                    else
                    {
                        mcxData.ParamList[found].Max = String.Empty;
                    }

                    // Default
                    dataGridViewParam.CurrentCell = dataGridViewParam[4, i];
                    if (dataGridViewParam.CurrentCell.Value != null)
                    {
                        string val = string.Empty;
                        val = (String)dataGridViewParam.CurrentCell.Value;

                        // Only the text before the first '=' is kept, trimmed: "1 = On" stores
                        // "1". If there is no '=', or it is the first character (index 0), the
                        // whole text is kept untrimmed, so "=x" stays "=x".
                        int index = val.IndexOf("=");
                        if (index > 0)
                        {
                            mcxData.ParamList[found].DefaultValue = val.Substring(0, index).Trim();
                        }
                        else
                        {
                            mcxData.ParamList[found].DefaultValue = val;
                        }
                    }
                    else
                    {
                        mcxData.ParamList[found].DefaultValue = String.Empty;
                    }

                    // Unit
                    dataGridViewParam.CurrentCell = dataGridViewParam[5, i];
                    if (dataGridViewParam.CurrentCell.Value != null)
                    {
                        mcxData.ParamList[found].Unit = (String)dataGridViewParam.CurrentCell.Value;
                    }
                    else
                    {
                        mcxData.ParamList[found].Unit = String.Empty;
                    }

                    // Decimals
                    dataGridViewParam.CurrentCell = dataGridViewParam[6, i];
                    if (dataGridViewParam.CurrentCell.Value != null)
                    {
                        // Convert.ToByte needs the text of a whole number from 0 to 255; other
                        // text raises FormatException or OverflowException.
                        mcxData.ParamList[found].Decimals = Convert.ToByte((String)dataGridViewParam.CurrentCell.Value);
                    }
                    else
                    {
                        mcxData.ParamList[found].Decimals = 0;
                    }

                    // Level
                    dataGridViewParam.CurrentCell = dataGridViewParam[7, i];
                    // Level has no null branch. Convert.ToByte on a null string returns 0, so an
                    // empty Level cell stores 0.
                    mcxData.ParamList[found].Level = Convert.ToByte((String)dataGridViewParam.CurrentCell.Value);

		            // Enabled
                    dataGridViewParam.CurrentCell = dataGridViewParam[8, i];
                    // Convert.ToBoolean turns a null checkbox value into false.
                    mcxData.ParamList[found].Enabled = Convert.ToBoolean(dataGridViewParam.CurrentCell.Value);

                    // R/W
                    dataGridViewParam.CurrentCell = dataGridViewParam[9, i];
                    // The text is trimmed and upper-cased before comparing: "R/W" gives 0, "READ"
                    // gives 1 and "OTHER" gives 2. Any other text leaves RW at its earlier value.
                    String rw = (String)dataGridViewParam.CurrentCell.Value;
                    if (rw.ToUpper().Trim() == "R/W")
                    {
                        mcxData.ParamList[found].RW = 0;    // R/W
                    }
                    else if (rw.ToUpper().Trim() == "READ")
                    {
                        mcxData.ParamList[found].RW = 1;    // Read
                    }
                    else if (rw.ToUpper().Trim() == "OTHER")
                    {
                        mcxData.ParamList[found].RW = 2;    // Other
                    }

                    // Visibility
                    dataGridViewParam.CurrentCell = dataGridViewParam[10, i];
                    if (dataGridViewParam.CurrentCell.Value != null)
                    {
                        string new_rule = string.Empty;
                        // A non-blank rule is first standardized and then translated against the
                        // whole ParamList; the translated form is what gets stored. A blank rule
                        // skips both steps and stores an empty string.
                        string rule = ((String)dataGridViewParam.CurrentCell.Value).Trim();
                        if (rule != string.Empty)
                        {
                            rule = Conversion.StandardizeRule(rule);
                            Conversion.TranslateRule(mcxData.ParamList, rule, 0, ref new_rule);
                        }
                        // new_rule keeps its empty value unless TranslateRule fills it, so only
                        // the translated text reaches Visibility, never the grid text.
                        mcxData.ParamList[found].Visibility = new_rule;
                    }
                    else
                    {
                        mcxData.ParamList[found].Visibility = String.Empty;
                    }

                    // Text Values e Decimals
                    dataGridViewParam.CurrentCell = dataGridViewParam[11, i];
                    if (dataGridViewParam.CurrentCell.Value != null)
                    {
                        mcxData.ParamList[found].TextValues = ((String)dataGridViewParam.CurrentCell.Value).Trim();
                    }
                    else
                    {
                        mcxData.ParamList[found].TextValues = String.Empty;
                    }
                    // A parameter with text values always stores Decimals 0, overriding column 6.
                    // This only works because it runs after the Decimals read above.
                    if (mcxData.ParamList[found].TextValues != String.Empty)
                    {
                        mcxData.ParamList[found].Decimals = 0;
                    }

                    // Broadcast
                    dataGridViewParam.CurrentCell = dataGridViewParam[12, i];
                    if (dataGridViewParam.CurrentCell.Value != null)
                    {
                        // Broadcast follows the same 0 to 255 rule as Decimals; a null cell stores
                        // 0.
                        mcxData.ParamList[found].Broadcast = Convert.ToByte((String)dataGridViewParam.CurrentCell.Value);
                    }
                    else
                    {
                        mcxData.ParamList[found].Broadcast = 0;
                    }

                    // Note
                    dataGridViewParam.CurrentCell = dataGridViewParam[13, i];
                    if (dataGridViewParam.CurrentCell.Value != null)
                    {
                        mcxData.ParamList[found].Notes = (String)dataGridViewParam.CurrentCell.Value;
                    }
                    else
                    {
                        mcxData.ParamList[found].Notes = String.Empty;
                    }

                    // Indirizzo Modbus - Se la colonna è modificabile viene salvata l'impostazione, altrimenti viene calcolata
                    if (mcxData.ParameterModbusAddressEditable)
                    {
                        // Editable addresses are parsed with TryParse, so text that is not a
                        // number quietly stores 0.
                        dataGridViewParam.CurrentCell = dataGridViewParam[14, i];
                        if (dataGridViewParam.CurrentCell.Value != null)
                        {
                            String val = (String)dataGridViewParam.CurrentCell.Value;
                            int tempInt;
                            int.TryParse(val, out tempInt);
                            mcxData.ParamList[found].ModbusIndex = tempInt;
                        }
                        else
                        {
                            mcxData.ParamList[found].ModbusIndex = 0;
                        }
                    }
                    else
                    {
                        // Computed addresses read the dependence straight from column 16, because
                        // Dependence is only updated further down this iteration. With
                        // BaseParamIndex 100, the first passing row gets 101 and the second 102,
                        // while failing rows get 0. Enabled plays no part here.
                        if (UsefulFunctions.IsValidForDependence(mcxData.DefineList, (String)dataGridViewParam[16, i].Value ?? String.Empty))
                        {
                            validParamCount++;
                            mcxData.ParamList[found].ModbusIndex = mcxData.BaseParamIndex + validParamCount;
                        }
                        else
                        {
                            mcxData.ParamList[found].ModbusIndex = 0;
                        }
                    }

                    // Gateway
                    dataGridViewParam.CurrentCell = dataGridViewParam[15, i];
                    // An unchecked or null Gateway cell stores false.
                    mcxData.ParamList[found].GatewaySelected = Convert.ToBoolean(dataGridViewParam.CurrentCell.Value);

                    // Dependence
                    dataGridViewParam.CurrentCell = dataGridViewParam[16, i];
                    if (dataGridViewParam.CurrentCell.Value != null)
                    {
                        // Unlike Visibility, the dependence text is stored as typed.
                        // IsValidForDependence is what interprets it.
                        mcxData.ParamList[found].Dependence = (String)dataGridViewParam.CurrentCell.Value;
                    }
                    else
                    {
                        mcxData.ParamList[found].Dependence = String.Empty;
                    }

                    // Variable name
                    dataGridViewParam.CurrentCell = dataGridViewParam[17, i];
                    if (dataGridViewParam.CurrentCell.Value != null)
                    {
                        // A null cell stores an empty variable name.
                        mcxData.ParamList[found].VariableName = (String)dataGridViewParam.CurrentCell.Value;
                    }
                    else
                    {
                        mcxData.ParamList[found].VariableName = String.Empty;
                    }


					// Parametri in lingua
                    mcxData.ParamList[found].LanguageDescriptionList.Clear();
                    // Per-language descriptions are rebuilt on every save: the list was just
                    // cleared, and one entry per LanguageList position is added in order from
                    // columns m_ParamFirstLanguageCol + j.
                    for (int j = 0; j < mcxData.LanguageList.Count; j++)
                    {
                        lp = new LanguageDescription();
                        // GetLanguageCode(j) supplies the code for position j, so column order and
                        // LanguageList order must match.
                        lp.LanguageID = GetLanguageCode(j);
                        dataGridViewParam.CurrentCell = dataGridViewParam[m_ParamFirstLanguageCol + j, i];
                        if (dataGridViewParam.CurrentCell.Value != null)
                        {
                           lp.Description = (String)dataGridViewParam.CurrentCell.Value;
                        }
                        else
                        {
                            lp.Description = String.Empty;
                        }
                        mcxData.ParamList[found].LanguageDescriptionList.Add(lp);
                    }

                    // Text Values in lingua
                    mcxData.ParamList[found].LanguageTextValueList.Clear();
                    for (int j = 0; j < mcxData.LanguageList.Count; j++)
                    {
                        lp = new LanguageDescription();
                        lp.LanguageID = GetLanguageCode(j);
                        // Text values per language follow right after the description block. With
                        // 3 languages and a first language column of 20, descriptions sit in 20 to
                        // 22 and text values in 23 to 25.
                        dataGridViewParam.CurrentCell = dataGridViewParam[m_ParamFirstLanguageCol + mcxData.LanguageList.Count + j, i];
                        if (dataGridViewParam.CurrentCell.Value != null)
                        {
                            lp.Description = (String)dataGridViewParam.CurrentCell.Value;
                        }
                        else
                        {
                            lp.Description = String.Empty;
                        }
                        mcxData.ParamList[found].LanguageTextValueList.Add(lp);
                    }
                }
            }

            // Counts parameters that are enabled and whose stored Dependence passes against
            // DefineList. With 260 such parameters the warning asks to disable at least 5. The
            // method continues after the warning.
            int parNum = 0;
            for (int i = 0; i < mcxData.ParamList.Count; i++)
			{
			    if (mcxData.ParamList[i].Enabled && UsefulFunctions.IsValidForDependence(mcxData.DefineList, mcxData.ParamList[i].Dependence))
                {
                    parNum++;
                }
			}
            if (parNum > 255)
            {
                MessageBox.Show("Too many enabled parameters! Please disable at least " + (parNum - 255) + " parameters!", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }


            // Compares each label with every earlier one and stops at the first repeat; found is
            // the later of the two rows.
            found = -1;
            for (int i = 1; i < mcxData.ParamList.Count; i++)
            {
                for (int j = 0; j < i; j++)
                {
                    if (mcxData.ParamList[j].Label == mcxData.ParamList[i].Label)
                    {
                        found = i;
                        break;
                    }
                }
                if (found >= 0)
                {
                    // At any permission level other than 4 a duplicate label is found but not
                    // reported.
                    if (m_PermissionLevel == 4)  // Avviso se autorizato
                    {
                        MessageBox.Show("Label <" + mcxData.ParamList[found].Label + "> is duplicated in Parameter List!", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    break;
                }
            }

            // Entries whose own ModbusIndex is 0 are never reported, so the 0 given to rows that
            // fail the dependence check is allowed to repeat. Unlike the label check, this warning
            // is shown at every permission level.
            found = -1;
            for (int i = 1; i < mcxData.ParamList.Count; i++)
            {
                for (int j = 0; j < i; j++)
                {
                    if (mcxData.ParamList[i].ModbusIndex != 0 && mcxData.ParamList[j].ModbusIndex == mcxData.ParamList[i].ModbusIndex)
                    {
                        found = i;
                        break;
                    }
                }
                if (found >= 0)
                {
                    MessageBox.Show("Parameter <" + mcxData.ParamList[found].Label + ">: Modbus Address is duplicated in Parameter List!", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    break;
                }
            }


            // Nascondo la colonna delle dipendenze
            if (m_PermissionLevel == 4)
            {
                // Column 16 was forced visible for the copy loop. Afterwards it stays visible only
                // at permission level 4.
                dataGridViewParam.Columns[16].Visible = true;
            }
            else
            {
                dataGridViewParam.Columns[16].Visible = false;
            }
        }

        /// <summary>
        /// Same grid-to-model copy for status variables. Rows with a positive Tag map to
        /// StatusVarList by ParamID, rows with a negative Tag are groups in StatusVarGroupList
        /// matched by MenuID equal to minus the Tag, and rows with Tag 0 are skipped.
        /// </summary>
        private void GetMcxData_StatusVar()
        {
            int found = 0;
            int found_group = 0;

            // Elenco variabili di stato
            dataGridViewStatusVar.Columns[14].Visible = true;
            // Column 14 was just made visible for the same current-cell reason as the parameter
            // grid, because the loop moves CurrentCell onto it.
            for (int i = 0; i < dataGridViewStatusVar.RowCount; i++)
            {
                int id = (int)dataGridViewStatusVar.Rows[i].Tag;
                if (id > 0)  // Variabile di stato
                {
                    // Label
                    found = mcxData.StatusVarList.FindIndex(delegate(Parameter p) { return p.ParamID == id; });
                    dataGridViewStatusVar.CurrentCell = dataGridViewStatusVar[0, i];
                    if (dataGridViewStatusVar.CurrentCell.Value != null)
                    {
                        mcxData.StatusVarList[found].Label = (String)dataGridViewStatusVar.CurrentCell.Value;
                    }
                    else
                    {
                        mcxData.StatusVarList[found].Label = String.Empty;
                    }

                    // Description
                    dataGridViewStatusVar.CurrentCell = dataGridViewStatusVar[1, i];
                    if (dataGridViewStatusVar.CurrentCell.Value != null)
                    {
                        mcxData.StatusVarList[found].Description = (String)dataGridViewStatusVar.CurrentCell.Value;
                    }
                    else
                    {
                        mcxData.StatusVarList[found].Description = String.Empty;
                    }

                    // Min
                    dataGridViewStatusVar.CurrentCell = dataGridViewStatusVar[2, i];
                    if (dataGridViewStatusVar.CurrentCell.Value != null)
                    {
                        // Min and Max are stored as typed here, without CheckParameterValue.
                        mcxData.StatusVarList[found].Min = (String)dataGridViewStatusVar.CurrentCell.Value;
                    }
                    else
                    {
                        mcxData.StatusVarList[found].Min = String.Empty;
                    }

                    // Max
                    dataGridViewStatusVar.CurrentCell = dataGridViewStatusVar[3, i];
                    if (dataGridViewStatusVar.CurrentCell.Value != null)
                    {
                        mcxData.StatusVarList[found].Max = (String)dataGridViewStatusVar.CurrentCell.Value;
                    }
                    else
                    {
                        mcxData.StatusVarList[found].Max = String.Empty;
                    }

                    // Unit
                    dataGridViewStatusVar.CurrentCell = dataGridViewStatusVar[4, i];
                    if (dataGridViewStatusVar.CurrentCell.Value != null)
                    {
                        mcxData.StatusVarList[found].Unit = (String)dataGridViewStatusVar.CurrentCell.Value;
                    }
                    else
                    {
                        mcxData.StatusVarList[found].Unit = String.Empty;
                    }

                    // Decimals
                    dataGridViewStatusVar.CurrentCell = dataGridViewStatusVar[5, i];
                    if (dataGridViewStatusVar.CurrentCell.Value != null)
                    {
                        mcxData.StatusVarList[found].Decimals = Convert.ToByte((String)dataGridViewStatusVar.CurrentCell.Value);
                    }
                    else
                    {
                        mcxData.StatusVarList[found].Decimals = 0;
                    }

                    // Var Type
                    dataGridViewStatusVar.CurrentCell = dataGridViewStatusVar[6, i];
                    if (dataGridViewStatusVar.CurrentCell.Value != null)
                    {
                        mcxData.StatusVarList[found].VarType = (String)dataGridViewStatusVar.CurrentCell.Value;
                    }
                    else
                    {
                        // An empty type cell falls back to "S16".
                        mcxData.StatusVarList[found].VarType = "S16";
                    }

                    // Level
                    dataGridViewStatusVar.CurrentCell = dataGridViewStatusVar[7, i];
                    // As with parameters, a null Level cell gives 0 through Convert.ToByte.
                    mcxData.StatusVarList[found].Level = Convert.ToByte((String)dataGridViewStatusVar.CurrentCell.Value);

                    // Enabled
                    dataGridViewStatusVar.CurrentCell = dataGridViewStatusVar[8, i];
                    mcxData.StatusVarList[found].Enabled = Convert.ToBoolean(dataGridViewStatusVar.CurrentCell.Value);

                    // R/W
                    dataGridViewStatusVar.CurrentCell = dataGridViewStatusVar[9, i];
                    String rw = (String)dataGridViewStatusVar.CurrentCell.Value;
                    // The same R/W mapping as parameters: other text leaves RW unchanged.
                    if (rw.ToUpper().Trim() == "R/W")
                    {
                        mcxData.StatusVarList[found].RW = 0;    // R/W
                    }
                    else if (rw.ToUpper().Trim() == "READ")
                    {
                        mcxData.StatusVarList[found].RW = 1;    // Read
                    }
                    else if (rw.ToUpper().Trim() == "OTHER")
                    {
                        mcxData.StatusVarList[found].RW = 2;    // Other
                    }

                    // Text Values
                    dataGridViewStatusVar.CurrentCell = dataGridViewStatusVar[10, i];
                    if (dataGridViewStatusVar.CurrentCell.Value != null)
                    {
                        mcxData.StatusVarList[found].TextValues = (String)dataGridViewStatusVar.CurrentCell.Value;
                    }
                    else
                    {
                        mcxData.StatusVarList[found].TextValues = String.Empty;
                    }

                    // Note
                    dataGridViewStatusVar.CurrentCell = dataGridViewStatusVar[11, i];
                    if (dataGridViewStatusVar.CurrentCell.Value != null)
                    {
                        mcxData.StatusVarList[found].Notes = (String)dataGridViewStatusVar.CurrentCell.Value;
                    }
                    else
                    {
                        mcxData.StatusVarList[found].Notes = String.Empty;
                    }

                    // Indirizzo Modbus
                    dataGridViewStatusVar.CurrentCell = dataGridViewStatusVar[12, i];
                    if (dataGridViewStatusVar.CurrentCell.Value != null)
                    {
                        // Status variable addresses are always read from column 12 and never
                        // computed. Convert.ToInt32 is used rather than TryParse, so text that is
                        // not a number raises FormatException.
                        mcxData.StatusVarList[found].ModbusIndex = Convert.ToInt32((String)dataGridViewStatusVar.CurrentCell.Value);
                    }
                    else
                    {
                        mcxData.StatusVarList[found].ModbusIndex = 0;
                    }

                    // Gateway
                    dataGridViewStatusVar.CurrentCell = dataGridViewStatusVar[13, i];
                    mcxData.StatusVarList[found].GatewaySelected = Convert.ToBoolean(dataGridViewStatusVar.CurrentCell.Value);

                    // Dependence
                    dataGridViewStatusVar.CurrentCell = dataGridViewStatusVar[14, i];
                    if (dataGridViewStatusVar.CurrentCell.Value != null)
                    {
                        mcxData.StatusVarList[found].Dependence = (String)dataGridViewStatusVar.CurrentCell.Value;
                    }
                    else
                    {
                        mcxData.StatusVarList[found].Dependence = String.Empty;
                    }

                    // Variable name
                    dataGridViewStatusVar.CurrentCell = dataGridViewStatusVar[15, i];
                    if (dataGridViewStatusVar.CurrentCell.Value != null)
                    {
                        mcxData.StatusVarList[found].VariableName = (String)dataGridViewStatusVar.CurrentCell.Value;
                    }
                    else
                    {
                        mcxData.StatusVarList[found].VariableName = String.Empty;
                    }

                    // Parametro che indica di salvare o meno le statusvar sulla microSD
                    mcxData.StatusVarList[found].SamplingTime = 0;
                    dataGridViewStatusVar.CurrentCell = dataGridViewStatusVar[16, i];
                    // The checkbox in column 16 sets SamplingTime to 300 when checked and to 0
                    // otherwise.
                    if (Convert.ToBoolean(dataGridViewStatusVar.CurrentCell.Value))
                    {
                        mcxData.StatusVarList[found].SamplingTime = 300;
                    }
                    else
                    {
                        mcxData.StatusVarList[found].SamplingTime = 0;
                    }
                }
                else if (id < 0)   // Gruppo
                {
                    // Label
                    found_group = mcxData.StatusVarGroupList.FindIndex(delegate(MenuElement elem) { return elem.MenuID == -id; });  // id is negative
                    // Group rows copy only Label and Description; their other columns are ignored.
                    dataGridViewStatusVar.CurrentCell = dataGridViewStatusVar[0, i];
                    if (dataGridViewStatusVar.CurrentCell.Value != null)
                    {
                        mcxData.StatusVarGroupList[found_group].Label = (String)dataGridViewStatusVar.CurrentCell.Value;
                    }
                    else
                    {
                        mcxData.StatusVarGroupList[found_group].Label = String.Empty;
                    }

                    // Description
                    dataGridViewStatusVar.CurrentCell = dataGridViewStatusVar[1, i];
                    if (dataGridViewStatusVar.CurrentCell.Value != null)
                    {
                        mcxData.StatusVarGroupList[found_group].Description = (String)dataGridViewStatusVar.CurrentCell.Value;
                    }
                    else
                    {
                        mcxData.StatusVarGroupList[found_group].Description = String.Empty;
                    }
                }
            }

            // Nascondo la colonna delle dipendenze
            if (m_PermissionLevel == 4)
            {
                // Restores the usual visibility of the dependence column after the forced-visible
                // copy.
                dataGridViewStatusVar.Columns[14].Visible = true;
            }
            else
            {
                dataGridViewStatusVar.Columns[14].Visible = false;
            }
        }

        /// <summary>
        /// Gives each menu's LanguageDescriptionList at least one entry per language and then
        /// overwrites each LanguageID by position. A menu with 1 entry and 3 languages gets 2 empty
        /// entries. Entries past LanguageList.Count are left as they are.
        /// </summary>
        private void UpgradeLanguageCodesMcxData_Menu()   // Per versioni anteriori alla 1.7.7 
        {
            LanguageDescription lp;
            for (int i = 0; i < mcxData.MenuList.Count; i++)
            {
                for (int j = 0; j < mcxData.LanguageList.Count; j++)
                {
                    if (j >= mcxData.MenuList[i].LanguageDescriptionList.Count)
                    {
                        lp = new LanguageDescription();
                        lp.LanguageID = String.Empty;
                        lp.Description = String.Empty;
                        mcxData.MenuList[i].LanguageDescriptionList.Add(lp);
                    }
                    mcxData.MenuList[i].LanguageDescriptionList[j].LanguageID = GetLanguageCode(j);
                }
            }
        }

        /// <summary>
        /// Grid row i is written into DefineList[i] by position, so the grid rows must be in
        /// DefineList order: column 1 holds Enabled and column 2 holds Value.
        /// </summary>
        private void GetMcxData_Functionalities()
        {
            string tempStr = String.Empty;

            if(mcxData.DefineList.Count > 0)
            {
                for (int i = 0; i < mcxData.DefineList.Count; i++)
                {
                    dataGridViewFunctionalities.CurrentCell = dataGridViewFunctionalities[1, i];
                    mcxData.DefineList[i].Enabled = Convert.ToBoolean(dataGridViewFunctionalities.CurrentCell.Value);

                    dataGridViewFunctionalities.CurrentCell = dataGridViewFunctionalities[2, i];
                    tempStr = (String)dataGridViewFunctionalities.CurrentCell.Value;

                    // A null Value cell is stored as an empty string rather than null.
                    if(tempStr == null)
                    {
                        tempStr = String.Empty;
                    }
                    
                    mcxData.DefineList[i].Value = tempStr;
                }
            }
        }


        // Salva su file
        private void SaveClassToXml(string filename)
        {
            // Writes mcxData to the file and then refreshes the mcxMemoryLast copy and the form.
            // Any error is reported in a message box and not passed to the caller.
            XmlTextWriter mcxXmlWrite = null;
            
            try
            {
                // The writer creates the file or overwrites an existing one.
                mcxXmlWrite = new XmlTextWriter(filename, Encoding.UTF8);
                mcxXmlWrite.Formatting = Formatting.Indented;
                mcxXmlWrite.Indentation = 4;
                // The file is written first; the in-memory copy and the redraw run only if this
                // succeeds.
                XmlSerializer mcxSerializerTemp = new XmlSerializer(typeof(MCXShapeData));
                mcxSerializerTemp.Serialize(mcxXmlWrite, mcxData);

                XmlSerializer savedMcxSerializerTemp = new XmlSerializer(typeof(MCXShapeData));
                // Each save replaces the earlier stream. Serialize leaves the stream position at
                // the end, so code that reads it back has to seek to the start first.
                mcxMemoryLast = new MemoryStream();
                savedMcxSerializerTemp.Serialize(mcxMemoryLast, mcxData);

                // Redrawing after the save shows the model as saved, including values changed by
                // the GetMcxData_ steps, such as computed Modbus addresses.
                DrawMcxData();
                SetNumberIOConfig();
             }
             catch (Exception ex)
             {
                // Every exception ends up here. The caller gets no signal that the save failed.
                MessageBox.Show("Serialize: " + ex.Message);
             }
             finally
             {
                 if (mcxXmlWrite != null)
                 {
                     // Closing flushes the indented XML and releases the file handle.
                     mcxXmlWrite.Close();
                 }
             }
        }

        /// <summary>
        /// Replaces mcxData with the file's contents, and then upgrades, fills in and redraws
        /// whatever model is current.
        /// </summary>
        private void LoadXmlFile(String filename)
        {
            XmlTextReader mcxXmlRead = null;
            try
            {
                mcxXmlRead = new XmlTextReader(filename);
                // With the resolver set to null, DTDs and external entities referenced by the file
                // are not fetched.
                mcxXmlRead.XmlResolver = null;
                XmlSerializer mcxSerializerTemp = new XmlSerializer(typeof(MCXShapeData));
                // CanDeserialize checks that the root element fits MCXShapeData; if it does not, a
                // message is shown and mcxData is left unchanged.
                if (mcxSerializerTemp.CanDeserialize(mcxXmlRead) == true)
                {
                    // The previous model is discarded as a whole, and any unsaved grid edits go
                    // with it.
                    mcxData = (MCXShapeData)mcxSerializerTemp.Deserialize(mcxXmlRead);

                    // Fondamentale fare la serialize di una nuova istanza
                    XmlSerializer savedMcxSerializerTemp = new XmlSerializer(typeof(MCXShapeData));
                    // This copy is taken straight after loading, before the defaults and
                    // conversion below change mcxData, so it matches the file as read.
                    mcxMemoryLast = new MemoryStream();
                    savedMcxSerializerTemp.Serialize(mcxMemoryLast, mcxData);
                }
                else 
                {
                    MessageBox.Show("File not found or not compatible!");
                }
            }
            catch (FileNotFoundException)
            {
                // Only FileNotFoundException is caught here; other exceptions leave the method
                // once the finally block has run.
                MessageBox.Show("File not found");
            }
            finally
            {
                mcxXmlRead.Close();
            }

            // Everything from here on runs whether or not the load succeeded, so after a failure
            // it works on the previous mcxData.
            m_SelectedParentID = 0;

            // Versioni precedenti
            if (mcxData.GatewayData == null)
            {
                // Only a wholly missing GatewayData is filled in: all gateway file exports are
                // switched off and the serial defaults are "19200", "8;N;1" and "MSTP". A
                // GatewayData that exists but is only partly filled is not patched.
                mcxData.GatewayData = new GatewayConfig();

                mcxData.GatewayData.EnableNetBiterFileSaving = false;

                mcxData.GatewayData.EnableLonWorksFileSaving = false;

                mcxData.GatewayData.EnableEWONFileSaving = false;

                mcxData.GatewayData.EnableCanRs485FileSaving = false;

                mcxData.GatewayData.EnableBACnetFileSaving = false;

                mcxData.GatewayData.EnableBACnetEdeFileSaving = false;
                mcxData.GatewayData.BacnetSerialNumberEDE = "";
                mcxData.GatewayData.BacnetSerialBaudrate = "19200";
                mcxData.GatewayData.BacnetSerialSettings = "8;N;1";

                mcxData.GatewayData.BacnetTypeOfConnection = "MSTP";

                mcxData.GatewayData.BacnetEnableMultiUnit = false;
                mcxData.GatewayData.BacnetUnitList = String.Empty;

                mcxData.GatewayData.LonWorksEnableMultiUnit = false;
                mcxData.GatewayData.LonWorksUnitList = String.Empty;

                mcxData.GatewayData.SWeWonSelection = 0;
            }

            // Se non ci sono i parametri multilingua, setto le lingue predefinite
            if (mcxData.LanguageList.Count == 0)
            {
                // This assigns a reference, so the model and mcxAppCfg share one list object, and
                // a change made through either one shows in both.
                mcxData.LanguageList = mcxAppCfg.LanguageList;
            }

            // Se non ci sono le voci configurabili per la scheda AI, le lista delle voci predefinite
            if (mcxData.AvailableAITypeList.Count == 0)
            {
                // Same fallback for AI types, also sharing the list object with mcxAppCfg.
                mcxData.AvailableAITypeList = mcxAppCfg.AvailableAITypeList;
            }


            // Se non ci sono le voci configurabili per la scheda AO, le lista delle voci predefinite
            if (mcxData.AvailableAOTypeList.Count == 0)
            {
                // Same fallback for AO types, also sharing the list object with mcxAppCfg.
                mcxData.AvailableAOTypeList = mcxAppCfg.AvailableAOTypeList;
            }

            // Called after the language and AI/AO lists are in place, so the combos are filled
            // from the model as it is now complete.
            LoadDeviceAndExpansionCombo();

            // Impostazioni funzioni AI/AO
            InitLockedFromDependence();

            // Data whose McxShapeVersion ranks below "1.9.0" in GetVersionValue is converted
            // before anything is drawn.
            if (GetVersionValue(mcxData.McxShapeVersion, 2) < GetVersionValue("1.9.0", 2))
            {
                CheckAndConvertMcxData();
            }

            // Drawing comes last, so the form shows the defaulted and converted model.
            DrawMcxData();
            LoadLanguagesToListView();
            SetNumberIOConfig();
        }
        
        // Legge il file di configurazione.
        private int LoadCfgFile(String filename)
        {
            // Returns 1 when the file was read as MCXShapeAppCfg and 0 otherwise. mcxAppCfg is
            // replaced only on success.
            int ret = 0;
            XmlTextReader mcxXmlRead = null;

            try
            {
                mcxXmlRead = new XmlTextReader(filename);
                mcxXmlRead.XmlResolver = null;
                XmlSerializer mcxSerializerTemp = new XmlSerializer(typeof(MCXShapeAppCfg));
                if (mcxSerializerTemp.CanDeserialize(mcxXmlRead) == true)
                {
                    ret = 1;
                    mcxAppCfg = (MCXShapeAppCfg)mcxSerializerTemp.Deserialize(mcxXmlRead);
                }
                else
                {
                    ret = 0;
                }
            }
            catch (FileNotFoundException)
            {
                ret = 0;
            }
            finally
            {
                mcxXmlRead.Close();
            }

            return ret;
        }

        /// <summary>
        /// Writes mcxAppCfg the same way SaveClassToXml writes mcxData, without an in-memory copy
        /// or redraw. Errors are only shown in a message box.
        /// </summary>
        private void SaveCfgToXml(string filename)
        {
            // Serializzo i dati
            XmlTextWriter mcxXmlWrite = null;
            try
            {
                mcxXmlWrite = new XmlTextWriter(filename, Encoding.UTF8);
                mcxXmlWrite.Formatting = Formatting.Indented;
                mcxXmlWrite.Indentation = 4;
                XmlSerializer mcxSerializerTemp = new XmlSerializer(typeof(MCXShapeAppCfg));
                mcxSerializerTemp.Serialize(mcxXmlWrite, mcxAppCfg);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Serialize: " + ex.Message);
            }
            finally
            {
                if (mcxXmlWrite != null)
                {
                    mcxXmlWrite.Close();
                }
            }
        }

        /// <summary>
        /// Returns at once while m_IsLoadingExpansionCombo is set, so filling the combo from code
        /// does not set off redraws.
        /// </summary>
        private void comboBoxMcxExpansion_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_IsLoadingExpansionCombo)
            {
                return;
            }

            // Visualizzazione funzioni AI/AO
            DrawAIFunctionsGrid();
            DrawAOFunctionsGrid();

            // Numero di I/O
            SetNumberIOConfig();
        }

        /// <summary>
        /// Same guard for the device combo through m_IsLoadingDeviceCombo; once the user picks a
        /// model, the AI/AO grids and I/O counts are recomputed.
        /// </summary>
        private void comboBoxMcxModel_SelectedIndexChanged(object sender, EventArgs e)
        {           
            if (m_IsLoadingDeviceCombo)
            {
                return;
            }
            // Visualizzazione funzioni AI/AO
            DrawAIFunctionsGrid();
            DrawAOFunctionsGrid();

            // Numero di I/O
            SetNumberIOConfig();
        }

    }
}
