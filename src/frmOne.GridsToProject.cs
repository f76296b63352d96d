/*
 * Copies what the user entered in the form's text boxes, combo boxes, language list and data grids
 * into the shared mcxData project object. GetMcxDataClass is the entry point: it fills the header
 * fields and language checks, then calls one collector per area in a fixed order, and finally
 * scans the menu list for repeated variable names. Each grid collector clears its target lists and
 * rebuilds them row by row, reading every cell by first making it the grid's CurrentCell. For each
 * I/O kind the function grid is read before the config grid, because config rows find their
 * variable name by looking up the function list just built. Hidden columns are made visible before
 * reading and their visibility is set again afterwards from the permission level or application
 * settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

namespace MCXShape
{
    public partial class frmOne : System.Windows.Forms.Form
    {
        #region Get MCX_ShapeData class
        /// <summary>
        /// Rebuilds mcxData from the current UI state, overwriting earlier values and replacing the
        /// I/O, string and alarm lists. The menu duplicate check runs last, so its early return
        /// only skips the rest of the scan and leaves everything already collected in mcxData.
        /// </summary>
        private void GetMcxDataClass()
        {
            mcxData.McxShapeVersion = Program.AppVer;
            mcxData.AppName = this.textBoxAppName.Text;
            mcxData.AppVersion = this.textBoxAppVersion.Text;
            mcxData.AppDescription = this.textBoxAppDescription.Text;
            mcxData.MCXModel = this.comboBoxMcxModel.Text;
            mcxData.MCXExpansion = this.comboBoxMcxExpansion.Text;
            // SelectedLanguage is the combo position cast to a byte and is later used as an index
            // into both LanguageList and the language list view.
            mcxData.SelectedLanguage = (byte)this.comboBoxLanguages.SelectedIndex;
            bool someLanguagesSelected = false;
            // Walks the list view by position, so list view item i and LanguageList[i] must
            // describe the same language and LanguageList needs at least as many entries as the
            // list view has items.
            for (int i = 0; i < this.listViewLanguages.Items.Count; i++)
            {
                mcxData.LanguageList[i].Checked = this.listViewLanguages.Items[i].Checked;

                if (mcxData.LanguageList[i].Checked)
                    someLanguagesSelected = true;
            }
            // Keeps at least one language checked. If the user cleared every check box, the
            // selected language is forced on in both the data and the list view. For example, with
            // SelectedIndex 2 and no checks, LanguageList[2] and item 2 both become checked.
            if (!someLanguagesSelected)
            {
                mcxData.LanguageList[mcxData.SelectedLanguage].Checked = true;
                this.listViewLanguages.Items[mcxData.SelectedLanguage].Checked = mcxData.LanguageList[mcxData.SelectedLanguage].Checked;
            }

            mcxData.ApplicationSubtype = m_ApplicationSubtype;

            // A null, empty or whitespace-only path is replaced with the default "0:/MyKFiles".
            // Any other value is kept unchanged.
            if ((mcxData.MyKFilesPath == null) || (mcxData.MyKFilesPath.Trim() == String.Empty))
                mcxData.MyKFilesPath = "0:/MyKFiles";

            // Each call passes 0, 0, so after reading, the I/O config grids scroll back to their
            // first column and first row.
            GetMcxData_AnalogInput(0, 0);
            GetMcxData_DigitalInput(0, 0);
            GetMcxData_AnalogOutput(0, 0);
            GetMcxData_DigitalOutput(0, 0);
            GetMcxData_GeneralStrings();
            GetMcxData_Alarms();
            GetMcxData_Parameters();
            GetMcxData_StatusVar();
            GetMcxData_Functionalities();

            // Runs before the duplicate scan, so the scan sees the menu list as it stands after
            // this call.
            UpgradeLanguageCodesMcxData_Menu();
            // Compares every pair (i, j) with j > i and stops the outer loop at the first repeated
            // name. For names A, B, A, the pair i=0 and j=2 matches and the warning names A.
            // Entries whose name is null or empty are never used as the i side.
            for (int i = 0; i < mcxData.MenuList.Count - 1; i++)
            {
                int duplIndex = -1;
                for (int j = i + 1; j < mcxData.MenuList.Count; j++)
                {
                    // Uses plain string equality, so the check is case-sensitive: "Temp" and
                    // "temp" do not count as duplicates.
                    if ((mcxData.MenuList[i].VariableName != null) && (mcxData.MenuList[i].VariableName != string.Empty) &&
                        (mcxData.MenuList[j].VariableName == mcxData.MenuList[i].VariableName))
                    {
                        duplIndex = i;
                        break;
                    }
                }
                // Only the first duplicate found is reported. The method then returns without
                // looking for further duplicates.
                if (duplIndex >= 0)
                {
                    MessageBox.Show("Variable Name <" + mcxData.MenuList[duplIndex].VariableName + "> is duplicated in Menu List!", "Attention",
                       MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
        }

        /// <summary>
        /// Rebuilds the analog input function list and config list from their two grids. The
        /// firstCol and firstRow arguments set where the config grid is scrolled once reading ends.
        /// </summary>
        private void GetMcxData_AnalogInput(int firstCol, int firstRow)
        {
            // Force to a visible status to retrieve infos
            this.dataGridViewAIFunctions.Columns[3].Visible = true;

            // Both lists are cleared first so that repeated calls replace the contents instead of
            // appending to them.
            mcxData.AnalogInputInstance.AIFunctionList.Clear();
            mcxData.AnalogInputInstance.AIConfigList.Clear();
            IOFunction AIFunc;
            AnalogInputConfig AIConf;

            for (int i = 0; i < this.dataGridViewAIFunctions.RowCount; i++)
            {
                AIFunc = new IOFunction();
                // FunctionID is the grid row index, not the position in the filtered list. If row
                // 2 is dropped below, the stored IDs run 0, 1, 3.
                AIFunc.FunctionID = i;
                // Each value is read by making its cell current. A cell in a hidden column cannot
                // be made current, which is why column 3 was forced visible above.
                this.dataGridViewAIFunctions.CurrentCell = this.dataGridViewAIFunctions[0, i];
                // The direct string cast needs the cell value to be a string or null. Any other
                // type throws InvalidCastException.
                AIFunc.FunctionCode = (string)this.dataGridViewAIFunctions.CurrentCell.Value;
                this.dataGridViewAIFunctions.CurrentCell = this.dataGridViewAIFunctions[1, i];
                AIFunc.FunctionDescription = (string)this.dataGridViewAIFunctions.CurrentCell.Value;
                this.dataGridViewAIFunctions.CurrentCell = this.dataGridViewAIFunctions[2, i];
                string funcDef = (string)this.dataGridViewAIFunctions.CurrentCell.Value;
                // Row 0 is the "not used" entry. Unless UseCustomDefineForNotUsedIO is set, its
                // define is forced to "AI_Not_Used" whatever the cell holds.
                if ((i == 0) && (!mcxData.UseCustomDefineForNotUsedIO))
                    funcDef = "AI_Not_Used";
                AIFunc.FunctionDefine = funcDef;
                this.dataGridViewAIFunctions.CurrentCell = this.dataGridViewAIFunctions[3, i];
                AIFunc.Dependence = (string)this.dataGridViewAIFunctions.CurrentCell.Value;

                // Rows that lack a code, a description or a define (null or empty) are left out of
                // AIFunctionList.
                if ((AIFunc.FunctionCode != null) && (AIFunc.FunctionDescription != null) && (AIFunc.FunctionDefine != null) &&
                    (AIFunc.FunctionCode != string.Empty) && (AIFunc.FunctionDescription != string.Empty) && (AIFunc.FunctionDefine != string.Empty))
                {
                    this.mcxData.AnalogInputInstance.AIFunctionList.Add(AIFunc);
                }
            }

            // Once the reading is done, the dependence column stays visible only at permission
            // level 4 and is hidden for every other level.
            if (m_PermissionLevel == 4)
                this.dataGridViewAIFunctions.Columns[3].Visible = true;
            else
                this.dataGridViewAIFunctions.Columns[3].Visible = false;

            // Manage columns visibility
            this.dataGridViewAIConfig.Columns[7].Visible = true;
            // Columns 7 and 9 are made visible for the same reason as column 3: the config loop
            // makes cells in both columns current.
            this.dataGridViewAIConfig.Columns[9].Visible = true;

            // The loop reads exactly m_maxRowAI rows rather than the grid's RowCount, so the grid
            // must hold at least that many rows. m_numTotAI is stored separately as the available
            // count.
            mcxData.AnalogInputInstance.AvailableAnalogInputNumber = m_numTotAI;
            for (int i = 0; i < m_maxRowAI; i++)
            {
                AIConf = new AnalogInputConfig();
                this.dataGridViewAIConfig.CurrentCell = this.dataGridViewAIConfig[0, i];
                // Convert.ToInt32 turns a null cell into 0 and throws FormatException for text
                // that is not a number.
                AIConf.Index = Convert.ToInt32(this.dataGridViewAIConfig.CurrentCell.Value);
                this.dataGridViewAIConfig.CurrentCell = this.dataGridViewAIConfig[1, i];
                AIConf.TypeCode = (string)this.dataGridViewAIConfig.CurrentCell.Value;
                this.dataGridViewAIConfig.CurrentCell = this.dataGridViewAIConfig[2, i];
                string funcDesc = (string)this.dataGridViewAIConfig.CurrentCell.Value;
                // Starts from the first function's define as the default. This needs
                // AIFunctionList to hold at least one entry and is the value kept when no
                // description matches.
                AIConf.VariableName = mcxData.AnalogInputInstance.AIFunctionList[0].FunctionDefine;
                // The config grid shows a function description, and the define of the first
                // function with the same description becomes the variable name. If two functions
                // share a description, the earlier one wins.
                foreach (IOFunction func in mcxData.AnalogInputInstance.AIFunctionList)
                {
                    if (func.FunctionDescription == funcDesc)
                    {
                        AIConf.VariableName = func.FunctionDefine;
                        break;
                    }
                }
                this.dataGridViewAIConfig.CurrentCell = this.dataGridViewAIConfig[3, i];
                AIConf.MinValue = (string)this.dataGridViewAIConfig.CurrentCell.Value;
                this.dataGridViewAIConfig.CurrentCell = this.dataGridViewAIConfig[4, i];
                AIConf.MaxValue = (string)this.dataGridViewAIConfig.CurrentCell.Value;
                this.dataGridViewAIConfig.CurrentCell = this.dataGridViewAIConfig[5, i];
                AIConf.DecimalNumber = Convert.ToInt32(this.dataGridViewAIConfig.CurrentCell.Value);
                this.dataGridViewAIConfig.CurrentCell = this.dataGridViewAIConfig[6, i];
                // Convert.ToSingle reads a null cell as 0. The range percentages are stored as
                // floats, not strings like MinValue and MaxValue.
                AIConf.RangeMinPerc = Convert.ToSingle(this.dataGridViewAIConfig.CurrentCell.Value);
                this.dataGridViewAIConfig.CurrentCell = this.dataGridViewAIConfig[7, i];
                AIConf.RangeMaxPerc = Convert.ToSingle(this.dataGridViewAIConfig.CurrentCell.Value);
                this.dataGridViewAIConfig.CurrentCell = this.dataGridViewAIConfig[8, i];
                // Convert.ToBoolean reads a null cell as false, so an unset check box counts as no
                // overrange.
                AIConf.Overrange = Convert.ToBoolean(this.dataGridViewAIConfig.CurrentCell.Value);
                this.dataGridViewAIConfig.CurrentCell = this.dataGridViewAIConfig[9, i];
                AIConf.Filter = Convert.ToInt32(this.dataGridViewAIConfig.CurrentCell.Value);
                // The filter is kept within 1..255. For example, 0 or 300 becomes 1, while 10 is
                // kept.
                if ((AIConf.Filter <= 0) || (AIConf.Filter > 255))
                    AIConf.Filter = 1;

                this.mcxData.AnalogInputInstance.AIConfigList.Add(AIConf);
            }

            // Moving CurrentCell through every row scrolls the grid, so the scroll position is set
            // again here from the arguments.
            this.dataGridViewAIConfig.FirstDisplayedScrollingColumnIndex = firstCol;
            this.dataGridViewAIConfig.FirstDisplayedScrollingRowIndex = firstRow;

            // When ApplicationType is not 2, column 7 (range max) is hidden, and column 9 (filter)
            // is hidden too unless FilteredAnalogInputs is set. When ApplicationType is 2, both
            // columns stay visible.
            if (mcxData.ApplicationType != 2)
            {
                this.dataGridViewAIConfig.Columns[7].Visible = false;
                if (!mcxData.FilteredAnalogInputs)
                    this.dataGridViewAIConfig.Columns[9].Visible = false;
            }
        }

        /// <summary>
        /// Same two-step rebuild as the analog inputs, for digital inputs. Config rows carry a
        /// polarity taken from the contact type text instead of range and filter values.
        /// </summary>
        private void GetMcxData_DigitalInput(int firstCol, int firstRow)
        {
            // Force to a visible status to retrieve infos
            this.dataGridViewDIFunctions.Columns[3].Visible = true;

            mcxData.DigitalInputInstance.DIFunctionList.Clear();
            mcxData.DigitalInputInstance.DIConfigList.Clear();
            IOFunction DIFunc;
            DigitalIOConfig DIConf;

            // Function rows are read and filtered exactly as for analog inputs, with "DI_Not_Used"
            // forced on row 0 unless a custom define is used.
            for (int i = 0; i < this.dataGridViewDIFunctions.RowCount; i++)
            {
                DIFunc = new IOFunction();
                DIFunc.FunctionID = i;
                this.dataGridViewDIFunctions.CurrentCell = this.dataGridViewDIFunctions[0, i];
                DIFunc.FunctionCode = (string)this.dataGridViewDIFunctions.CurrentCell.Value;
                this.dataGridViewDIFunctions.CurrentCell = this.dataGridViewDIFunctions[1, i];
                DIFunc.FunctionDescription = (string)this.dataGridViewDIFunctions.CurrentCell.Value;
                this.dataGridViewDIFunctions.CurrentCell = this.dataGridViewDIFunctions[2, i];
                string funcDef = (string)this.dataGridViewDIFunctions.CurrentCell.Value;
                if ((i == 0) && (!mcxData.UseCustomDefineForNotUsedIO))
                    funcDef = "DI_Not_Used";
                DIFunc.FunctionDefine = funcDef;
                this.dataGridViewDIFunctions.CurrentCell = this.dataGridViewDIFunctions[3, i];
                DIFunc.Dependence = (string)this.dataGridViewDIFunctions.CurrentCell.Value;

                if ((DIFunc.FunctionCode != null) && (DIFunc.FunctionDescription != null) && (DIFunc.FunctionDefine != null) &&
                   (DIFunc.FunctionCode != string.Empty) && (DIFunc.FunctionDescription != string.Empty) && (DIFunc.FunctionDefine != string.Empty))
                {
                    this.mcxData.DigitalInputInstance.DIFunctionList.Add(DIFunc);
                }
            }

            if (m_PermissionLevel == 4)
                this.dataGridViewDIFunctions.Columns[3].Visible = true;
            else
                this.dataGridViewDIFunctions.Columns[3].Visible = false;

            // Reads m_maxRowDI config rows, so the grid must hold at least that many rows.
            mcxData.DigitalInputInstance.AvailableDigitalInputNumber = m_numTotDI;
            for (int i = 0; i < m_maxRowDI; i++)
            {
                DIConf = new DigitalIOConfig();
                this.dataGridViewDIConfig.CurrentCell = this.dataGridViewDIConfig[0, i];
                DIConf.Index = Convert.ToInt32(this.dataGridViewDIConfig.CurrentCell.Value);
                this.dataGridViewDIConfig.CurrentCell = this.dataGridViewDIConfig[1, i];
                string contTypeDesc = (string)this.dataGridViewDIConfig.CurrentCell.Value;
                // The contact type text is trimmed and upper-cased, so "n.o." also matches. "N.O."
                // gives polarity 1 and any other text gives 0. The cell must hold non-null text,
                // because ToUpper is called on it directly.
                if (contTypeDesc.ToUpper().Trim() == "N.O.")
                    DIConf.Polarity = 1;
                else
                    DIConf.Polarity = 0;
                this.dataGridViewDIConfig.CurrentCell = this.dataGridViewDIConfig[2, i];
                string funcDesc = (string)this.dataGridViewDIConfig.CurrentCell.Value;
                // As for analog inputs, the first function's define is the default variable name,
                // and DIFunctionList must not be empty.
                DIConf.VariableName = mcxData.DigitalInputInstance.DIFunctionList[0].FunctionDefine;
                foreach (IOFunction func in mcxData.DigitalInputInstance.DIFunctionList)
                {
                    if (func.FunctionDescription == funcDesc)
                    {
                        DIConf.VariableName = func.FunctionDefine;
                        break;
                    }
                }

                this.mcxData.DigitalInputInstance.DIConfigList.Add(DIConf);
            }

            // Sets the scroll position again after the CurrentCell walk has moved it.
            this.dataGridViewDIConfig.FirstDisplayedScrollingColumnIndex = firstCol;
            this.dataGridViewDIConfig.FirstDisplayedScrollingRowIndex = firstRow;
        }

        /// <summary>
        /// Same rebuild for analog outputs. Config rows keep only the index, type code and variable
        /// name, and no config columns are shown or hidden here.
        /// </summary>
        private void GetMcxData_AnalogOutput(int firstCol, int firstRow)
        {
            // Force to a visible status to retrieve infos
            this.dataGridViewAOFunctions.Columns[3].Visible = true;

            mcxData.AnalogOutputInstance.AOFunctionList.Clear();
            mcxData.AnalogOutputInstance.AOConfigList.Clear();
            IOFunction AOFunc;
            AnalogOutputConfig AOConf;

            // Function rows are read and filtered as for analog inputs, with "AO_Not_Used" forced
            // on row 0 unless a custom define is used.
            for (int i = 0; i < this.dataGridViewAOFunctions.RowCount; i++)
            {
                AOFunc = new IOFunction();
                AOFunc.FunctionID = i;
                this.dataGridViewAOFunctions.CurrentCell = this.dataGridViewAOFunctions[0, i];
                AOFunc.FunctionCode = (string)this.dataGridViewAOFunctions.CurrentCell.Value;
                this.dataGridViewAOFunctions.CurrentCell = this.dataGridViewAOFunctions[1, i];
                AOFunc.FunctionDescription = (string)this.dataGridViewAOFunctions.CurrentCell.Value;
                this.dataGridViewAOFunctions.CurrentCell = this.dataGridViewAOFunctions[2, i];
                string funcDef = (string)this.dataGridViewAOFunctions.CurrentCell.Value;
                if ((i == 0) && (!mcxData.UseCustomDefineForNotUsedIO))
                    funcDef = "AO_Not_Used";
                AOFunc.FunctionDefine = funcDef;
                this.dataGridViewAOFunctions.CurrentCell = this.dataGridViewAOFunctions[3, i];
                AOFunc.Dependence = (string)this.dataGridViewAOFunctions.CurrentCell.Value;

                if ((AOFunc.FunctionCode != null) && (AOFunc.FunctionDescription != null) && (AOFunc.FunctionDefine != null) &&
                    (AOFunc.FunctionCode != string.Empty) && (AOFunc.FunctionDescription != string.Empty) && (AOFunc.FunctionDefine != string.Empty))
                {
                    this.mcxData.AnalogOutputInstance.AOFunctionList.Add(AOFunc);
                }
            }

            if (m_PermissionLevel == 4)
                this.dataGridViewAOFunctions.Columns[3].Visible = true;
            else
                this.dataGridViewAOFunctions.Columns[3].Visible = false;

            // Reads m_maxRowAO config rows, so the grid must hold at least that many rows.
            mcxData.AnalogOutputInstance.AvailableAnalogOutputNumber = m_numTotAO;
            for (int i = 0; i < m_maxRowAO; i++)
            {
                AOConf = new AnalogOutputConfig();
                this.dataGridViewAOConfig.CurrentCell = this.dataGridViewAOConfig[0, i];
                AOConf.Index = Convert.ToInt32(this.dataGridViewAOConfig.CurrentCell.Value);
                this.dataGridViewAOConfig.CurrentCell = this.dataGridViewAOConfig[1, i];
                AOConf.TypeCode = (string)this.dataGridViewAOConfig.CurrentCell.Value;
                this.dataGridViewAOConfig.CurrentCell = this.dataGridViewAOConfig[2, i];
                string funcDesc = (string)this.dataGridViewAOConfig.CurrentCell.Value;
                // The first function's define is the default when no description matches, so
                // AOFunctionList must not be empty.
                AOConf.VariableName = mcxData.AnalogOutputInstance.AOFunctionList[0].FunctionDefine;
                foreach (IOFunction func in mcxData.AnalogOutputInstance.AOFunctionList)
                {
                    if (func.FunctionDescription == funcDesc)
                    {
                        AOConf.VariableName = func.FunctionDefine;
                        break;
                    }
                }

                this.mcxData.AnalogOutputInstance.AOConfigList.Add(AOConf);
            }

            this.dataGridViewAOConfig.FirstDisplayedScrollingColumnIndex = firstCol;
            this.dataGridViewAOConfig.FirstDisplayedScrollingRowIndex = firstRow;
        }

        /// <summary>
        /// Same rebuild for digital outputs, following the digital input layout but with the
        /// polarity mapping inverted.
        /// </summary>
        private void GetMcxData_DigitalOutput(int firstCol, int firstRow)
        {
            // Force to a visible status to retrieve infos
            this.dataGridViewDOFunctions.Columns[3].Visible = true;

            mcxData.DigitalOutputInstance.DOFunctionList.Clear();
            mcxData.DigitalOutputInstance.DOConfigList.Clear();
            IOFunction DOFunc;
            DigitalIOConfig DOConf;

            // Function rows are read and filtered as for analog inputs, with "DO_Not_Used" forced
            // on row 0 unless a custom define is used.
            for (int i = 0; i < this.dataGridViewDOFunctions.RowCount; i++)
            {
                DOFunc = new IOFunction();
                DOFunc.FunctionID = i;
                this.dataGridViewDOFunctions.CurrentCell = this.dataGridViewDOFunctions[0, i];
                DOFunc.FunctionCode = (string)this.dataGridViewDOFunctions.CurrentCell.Value;
                this.dataGridViewDOFunctions.CurrentCell = this.dataGridViewDOFunctions[1, i];
                DOFunc.FunctionDescription = (string)this.dataGridViewDOFunctions.CurrentCell.Value;
                this.dataGridViewDOFunctions.CurrentCell = this.dataGridViewDOFunctions[2, i];
                string funcDef = (string)this.dataGridViewDOFunctions.CurrentCell.Value;
                if ((i == 0) && (!mcxData.UseCustomDefineForNotUsedIO))
                    funcDef = "DO_Not_Used";
                DOFunc.FunctionDefine = funcDef;
                this.dataGridViewDOFunctions.CurrentCell = this.dataGridViewDOFunctions[3, i];
                DOFunc.Dependence = (string)this.dataGridViewDOFunctions.CurrentCell.Value;

                if ((DOFunc.FunctionCode != null) && (DOFunc.FunctionDescription != null) && (DOFunc.FunctionDefine != null) &&
                    (DOFunc.FunctionCode != string.Empty) && (DOFunc.FunctionDescription != string.Empty) && (DOFunc.FunctionDefine != string.Empty))
                {
                    this.mcxData.DigitalOutputInstance.DOFunctionList.Add(DOFunc);
                }
            }

            if (m_PermissionLevel == 4)
                this.dataGridViewDOFunctions.Columns[3].Visible = true;
            else
                this.dataGridViewDOFunctions.Columns[3].Visible = false;

            mcxData.DigitalOutputInstance.AvailableDigitalOutputNumber = m_numTotDO;
            // Reads m_maxRowDO config rows, so the grid must hold at least that many rows.
            for (int i = 0; i < m_maxRowDO; i++)
            {
                DOConf = new DigitalIOConfig();
                this.dataGridViewDOConfig.CurrentCell = this.dataGridViewDOConfig[0, i];
                DOConf.Index = Convert.ToInt32(this.dataGridViewDOConfig.CurrentCell.Value);
                this.dataGridViewDOConfig.CurrentCell = this.dataGridViewDOConfig[1, i];
                string contTypeDesc = (string)this.dataGridViewDOConfig.CurrentCell.Value;
                // For outputs "N.O." gives polarity 0 and any other text gives 1, the opposite of
                // the digital input mapping. The cell must hold non-null text.
                if (contTypeDesc.ToUpper().Trim() == "N.O.")
                    DOConf.Polarity = 0;
                else
                    DOConf.Polarity = 1;
                this.dataGridViewDOConfig.CurrentCell = this.dataGridViewDOConfig[2, i];
                string funcDesc = (string)this.dataGridViewDOConfig.CurrentCell.Value;
                // The first function's define is the default when no description matches, so
                // DOFunctionList must not be empty.
                DOConf.VariableName = mcxData.DigitalOutputInstance.DOFunctionList[0].FunctionDefine;
                foreach (IOFunction func in mcxData.DigitalOutputInstance.DOFunctionList)
                {
                    if (func.FunctionDescription == funcDesc)
                    {
                        DOConf.VariableName = func.FunctionDefine;
                        break;
                    }
                }

                this.mcxData.DigitalOutputInstance.DOConfigList.Add(DOConf);
            }

            this.dataGridViewDOConfig.FirstDisplayedScrollingColumnIndex = firstCol;
            this.dataGridViewDOConfig.FirstDisplayedScrollingRowIndex = firstRow;
        }

        /// <summary>
        /// Rebuilds the application string list. Grid columns are the code id, the name, one
        /// description column per LanguageList entry, and then the variable name. For example, with
        /// 3 languages the descriptions sit in columns 2 to 4 and the variable name in column 5.
        /// </summary>
        private void GetMcxData_GeneralStrings()
        {
            mcxData.GeneralStringsInstance.AppStringList.Clear();

            DescriptionStructure appStruct;
            LanguageDescription appLanguageDescr;
            // Unlike the function grids, every row is kept, including rows with empty cells.
            for (int i = 0; i < this.dataGridViewAppStrings.RowCount; i++)
            {
                appStruct = new DescriptionStructure();
                this.dataGridViewAppStrings.CurrentCell = this.dataGridViewAppStrings[0, i];
                appStruct.CodeID = Convert.ToInt32(this.dataGridViewAppStrings.CurrentCell.Value);
                this.dataGridViewAppStrings.CurrentCell = this.dataGridViewAppStrings[1, i];
                appStruct.Name = (string)this.dataGridViewAppStrings.CurrentCell.Value;
                // Loops over every entry in LanguageList, checked or not, so a description is
                // stored for each language position.
                for (int j = 0; j < mcxData.LanguageList.Count; j++)
                {
                    appLanguageDescr = new LanguageDescription();
                    // The language id comes from GetLanguageCode for list position j, matching the
                    // column offset used just below.
                    appLanguageDescr.LanguageID = GetLanguageCode(j);
                    this.dataGridViewAppStrings.CurrentCell = this.dataGridViewAppStrings[2 + j, i];
                    appLanguageDescr.Description = (string)this.dataGridViewAppStrings.CurrentCell.Value;
                    appStruct.LanguageDescriptionList.Add(appLanguageDescr);
                }
                // The variable name column sits just after the last language column, so its index
                // moves with the number of languages.
                this.dataGridViewAppStrings.CurrentCell = this.dataGridViewAppStrings[2 + mcxData.LanguageList.Count, i];
                appStruct.VariableName = (string)this.dataGridViewAppStrings.CurrentCell.Value;
                mcxData.GeneralStringsInstance.AppStringList.Add(appStruct);
            }
        }

        /// <summary>
        /// Rebuilds the alarm list from the alarm grid. It reads the fixed columns 0 to 13, then
        /// the circuit columns 14 to 18 when they apply, and then one description column per
        /// language starting at m_AlarmFirstLanguageCol. It also works out each alarm's Modbus
        /// register and bit from a running counter.
        /// </summary>
        private void GetMcxData_Alarms()
        {
            Alarm alarm;
            LanguageDescription alarmLanguageDescr;
            // Counts only the alarms that pass the dependence check. Its value decides each such
            // alarm's Modbus index and bit mask.
            int packableAlarmIndex = 0;

            // Column 12 (dependence) is made visible because its cells are made current below. Its
            // visibility is set again at the end.
            this.dataGridViewAlarms.Columns[12].Visible = true;
            mcxData.AlarmList.Clear();
            for (int i = 0; i < this.dataGridViewAlarms.RowCount; i++)
            {
                alarm = new Alarm();
                this.dataGridViewAlarms.CurrentCell = this.dataGridViewAlarms[0, i];
                alarm.Label = (string)this.dataGridViewAlarms.CurrentCell.Value;
                this.dataGridViewAlarms.CurrentCell = this.dataGridViewAlarms[1, i];
                alarm.Description = (string)this.dataGridViewAlarms.CurrentCell.Value;
                string strValue = string.Empty;
                this.dataGridViewAlarms.CurrentCell = this.dataGridViewAlarms[2, i];
                strValue = (string)this.dataGridViewAlarms.CurrentCell.Value;
                // Columns 2 to 6 are read as text and each value is passed through
                // CheckIntegerValue before it is stored.
                alarm.AlarmEnabled = CheckIntegerValue(strValue);
                this.dataGridViewAlarms.CurrentCell = this.dataGridViewAlarms[3, i];
                strValue = (string)this.dataGridViewAlarms.CurrentCell.Value;
                alarm.ResetType = CheckIntegerValue(strValue);
                this.dataGridViewAlarms.CurrentCell = this.dataGridViewAlarms[4, i];
                strValue = (string)this.dataGridViewAlarms.CurrentCell.Value;
                alarm.SemiAutoPeriod = CheckIntegerValue(strValue);
                this.dataGridViewAlarms.CurrentCell = this.dataGridViewAlarms[5, i];
                strValue = (string)this.dataGridViewAlarms.CurrentCell.Value;
                alarm.StartupDelay = CheckIntegerValue(strValue);
                this.dataGridViewAlarms.CurrentCell = this.dataGridViewAlarms[6, i];
                strValue = (string)this.dataGridViewAlarms.CurrentCell.Value;
                alarm.SteadyDelay = CheckIntegerValue(strValue);
                this.dataGridViewAlarms.CurrentCell = this.dataGridViewAlarms[7, i];
                alarm.ActiveWithUnitOff = Convert.ToBoolean(this.dataGridViewAlarms.CurrentCell.Value);
                this.dataGridViewAlarms.CurrentCell = this.dataGridViewAlarms[8, i];
                alarm.AlarmRele = Convert.ToBoolean(this.dataGridViewAlarms.CurrentCell.Value);
                this.dataGridViewAlarms.CurrentCell = this.dataGridViewAlarms[9, i];
                alarm.WarningRele = Convert.ToBoolean(this.dataGridViewAlarms.CurrentCell.Value);
                this.dataGridViewAlarms.CurrentCell = this.dataGridViewAlarms[10, i];
                alarm.Buzzer = Convert.ToBoolean(this.dataGridViewAlarms.CurrentCell.Value);

                // Manage Alarm ModbusIndex
                this.dataGridViewAlarms.CurrentCell = this.dataGridViewAlarms[12, i];
                alarm.Dependence = (string)this.dataGridViewAlarms.CurrentCell.Value;
                this.dataGridViewAlarms.CurrentCell = this.dataGridViewAlarms[11, i];
                // Only alarms whose dependence is valid against DefineList receive a Modbus index
                // and advance the counter. The others get index 0 and an empty mask, so they leave
                // no gap in the numbering.
                if (UsefulFunctions.IsValidForDependence(mcxData.DefineList, alarm.Dependence))
                {
                    if (mcxData.ExportAlarmsAsPackedArray)
                    {
                        // Packs 16 alarms per register and swaps each pair of registers. Counters
                        // 0 to 15 go to Base+2, 16 to 31 to Base+1, 32 to 47 to Base+4, and so on.
                        // The bit is the counter modulo 16, so counter 17 gives Base+1 with mask
                        // "01".
                        if (mcxData.ExportAlarmsAsPackedArrayRBit)
                        {
                            int shiftedPackableAlarmIndex = packableAlarmIndex / 16;
                            switch (shiftedPackableAlarmIndex % 2)
                            {
                                case 0:
                                    shiftedPackableAlarmIndex += 1; // index 0 -> 1
                                    break;
                                case 1:
                                    shiftedPackableAlarmIndex -= 1; // index 1 -> 0
                                    break;
                            }
                            alarm.ModbusIndex = mcxData.BaseAlarmIndex + shiftedPackableAlarmIndex + 1; // +1 -> start from 1
                            int varMask = packableAlarmIndex % 16;
                            // The "00" format always writes two digits, so bit 5 becomes "05".
                            alarm.VarMask = varMask.ToString("00");
                        }
                        else
                        {
                            // Packs 16 alarms per register at Base + counter/16 + 1, shifting the
                            // bit by 8 so the two bytes trade places. Counter 3 gives bit 11, and
                            // counter 10 gives 18, which wraps to bit 2.
                            alarm.ModbusIndex = mcxData.BaseAlarmIndex + packableAlarmIndex / 16 + 1;
                            int varMask = (packableAlarmIndex % 16) + 8;
                            if (varMask > 15)
                                varMask = varMask % 16;
                            alarm.VarMask = varMask.ToString("00");
                        }
                    }
                    else
                    {
                        // Without packing, each valid alarm gets its own register, numbered from
                        // Base+1, and no bit mask.
                        alarm.ModbusIndex = mcxData.BaseAlarmIndex + packableAlarmIndex + 1;
                        alarm.VarMask = string.Empty;
                    }
                    packableAlarmIndex++;
                }
                else
                {
                    alarm.ModbusIndex = 0;
                    alarm.VarMask = string.Empty;
                }

                this.dataGridViewAlarms.CurrentCell = this.dataGridViewAlarms[13, i];
                alarm.VariableName = (string)this.dataGridViewAlarms.CurrentCell.Value;

                // Circuit Management
                if (mcxData.ApplicationType != 2)
                {
                    // Outside application type 2, each circuit column is read only while it is
                    // visible, because a hidden cell cannot be made current. A hidden column gives
                    // 0 or "-" instead.
                    if (this.dataGridViewAlarms.Columns[14].Visible)
                    {
                        this.dataGridViewAlarms.CurrentCell = this.dataGridViewAlarms[14, i];
                        string circuitDescr = (string)this.dataGridViewAlarms.CurrentCell.Value;
                        // A null cell counts as "NO". The text is compared trimmed and
                        // upper-cased, and maps "NO" to 0, "SYSTEM" to 1, "CIRCUIT" to 2 and
                        // "CIRCUIT 1" to "CIRCUIT 8" to 3 to 10. For example, "circuit 3" gives 5.
                        // Any other text leaves CircuitOrSystem unassigned here.
                        if (circuitDescr == null) circuitDescr = "NO";
                        if (circuitDescr.ToUpper().Trim() == "NO")
                            alarm.CircuitOrSystem = 0;
                        else if (circuitDescr.ToUpper().Trim() == "SYSTEM")
                            alarm.CircuitOrSystem = 1;
                        else if (circuitDescr.ToUpper().Trim() == "CIRCUIT")
                            alarm.CircuitOrSystem = 2;
                        else if (circuitDescr.ToUpper().Trim() == "CIRCUIT 1")
                            alarm.CircuitOrSystem = 3;
                        else if (circuitDescr.ToUpper().Trim() == "CIRCUIT 2")
                            alarm.CircuitOrSystem = 4;
                        else if (circuitDescr.ToUpper().Trim() == "CIRCUIT 3")
                            alarm.CircuitOrSystem = 5;
                        else if (circuitDescr.ToUpper().Trim() == "CIRCUIT 4")
                            alarm.CircuitOrSystem = 6;
                        else if (circuitDescr.ToUpper().Trim() == "CIRCUIT 5")
                            alarm.CircuitOrSystem = 7;
                        else if (circuitDescr.ToUpper().Trim() == "CIRCUIT 6")
                            alarm.CircuitOrSystem = 8;
                        else if (circuitDescr.ToUpper().Trim() == "CIRCUIT 7")
                            alarm.CircuitOrSystem = 9;
                        else if (circuitDescr.ToUpper().Trim() == "CIRCUIT 8")
                            alarm.CircuitOrSystem = 10;
                    }
                    else
                    {
                        alarm.CircuitOrSystem = 0;
                    }

                    if (this.dataGridViewAlarms.Columns[15].Visible)
                    {
                        this.dataGridViewAlarms.CurrentCell = this.dataGridViewAlarms[15, i];
                        alarm.Compressors = (string)this.dataGridViewAlarms.CurrentCell.Value;
                        // An empty compressors cell is stored as "-", the same value used when the
                        // column is hidden.
                        if (alarm.Compressors == null) alarm.Compressors = "-";
                    }
                    else
                    {
                        alarm.Compressors = "-";
                    }

                    if (this.dataGridViewAlarms.Columns[16].Visible)
                    {
                        this.dataGridViewAlarms.CurrentCell = this.dataGridViewAlarms[16, i];
                        alarm.FanOrPumpEvap = (string)this.dataGridViewAlarms.CurrentCell.Value;
                        if (alarm.FanOrPumpEvap == null) alarm.FanOrPumpEvap = "-";
                    }
                    else
                    {
                        alarm.FanOrPumpEvap = "-";
                    }

                    if (this.dataGridViewAlarms.Columns[17].Visible)
                    {
                        this.dataGridViewAlarms.CurrentCell = this.dataGridViewAlarms[17, i];
                        alarm.FanOrPumpCond = (string)this.dataGridViewAlarms.CurrentCell.Value;
                        if (alarm.FanOrPumpCond == null) alarm.FanOrPumpCond = "-";
                    }
                    else
                    {
                        alarm.FanOrPumpCond = "-";
                    }

                    if (this.dataGridViewAlarms.Columns[18].Visible)
                    {
                        this.dataGridViewAlarms.CurrentCell = this.dataGridViewAlarms[18, i];
                        alarm.Heaters = (string)this.dataGridViewAlarms.CurrentCell.Value;
                        if (alarm.Heaters == null) alarm.Heaters = "-";
                    }
                    else
                    {
                        alarm.Heaters = "-";
                    }
                }
                else
                {
                    // For application type 2 the circuit fields are set to 0 and to empty strings,
                    // not to "-".
                    alarm.CircuitOrSystem = 0;
                    alarm.Compressors = string.Empty;
                    alarm.FanOrPumpEvap = string.Empty;
                    alarm.FanOrPumpCond = string.Empty;
                    alarm.Heaters = string.Empty;
                }

                // Language descriptions begin at m_AlarmFirstLanguageCol, with one column for each
                // LanguageList entry in list order.
                for (int j = 0; j < mcxData.LanguageList.Count; j++)
                {
                    alarmLanguageDescr = new LanguageDescription();
                    alarmLanguageDescr.LanguageID = GetLanguageCode(j);
                    this.dataGridViewAlarms.CurrentCell = this.dataGridViewAlarms[m_AlarmFirstLanguageCol + j, i];
                    alarmLanguageDescr.Description = (string)this.dataGridViewAlarms.CurrentCell.Value;
                    alarm.LanguageDescriptionList.Add(alarmLanguageDescr);
                }
                mcxData.AlarmList.Add(alarm);
            }

            // The dependence column is restored: visible only at permission level 4 and hidden
            // otherwise.
            if (m_PermissionLevel == 4)
                this.dataGridViewAlarms.Columns[12].Visible = true;
            else
                this.dataGridViewAlarms.Columns[12].Visible = false;
        }
        #endregion
    }
}
