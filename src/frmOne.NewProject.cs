/*
 * Sets up the form's default data for a new project and for an Excel import, and resets the four
 * I/O configuration grids to match. InitializeAppCfg fills mcxAppCfg with a fixed language list
 * and lists of available analog types, and InitializeNewProject then takes its language and type
 * lists from mcxAppCfg, so it needs mcxAppCfg populated first. A new project holds a single root
 * menu entry, and the toolbar handlers treat a menu list of one or fewer entries as no project.
 * SetNumberIOConfig sizes and colors the grids before InitializeGridIO writes default values into
 * every row. DecodeXlsFile builds a project from the open workbook by running the sheet decoders
 * in a fixed order while advancing the progress bar.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Cryptography;
using Excel = Microsoft.Office.Interop.Excel;
using Microsoft.Office.Interop.Excel;

namespace MCXShape
{
    public partial class frmOne : Form
    {
        /// <summary>
        /// Asks for an .XLS file and passes the chosen path to MergeWithExcelFile, showing the wait
        /// cursor for the length of the merge; cancelling the dialog leaves everything unchanged.
        /// </summary>
        private void mergeXLStoolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A project created by InitializeNewProject holds only its root "MAIN MENU" entry, so
            // a count of 0 or 1 means no menus were ever added and there is nothing to merge into.
            if (mcxData.MenuList.Count <= 1)
            {
                MessageBox.Show("No valid project!", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
       
            OpenFileDialog file1 = new OpenFileDialog();
            file1.InitialDirectory = m_CurrentCompilePath;
            file1.Filter = "XLS files (*.XLS)|*.XLS";
            file1.FilterIndex = 2;
            file1.RestoreDirectory = true;

            if (file1.ShowDialog() != DialogResult.OK)
            {
                return;
            }
			// Refresh repaints the form with the wait cursor before the merge runs on the UI
			// thread, because the form cannot repaint while MergeWithExcelFile is running.
			this.Cursor = Cursors.WaitCursor;
            this.Refresh();
            System.Threading.Thread.Sleep(1);
            MergeWithExcelFile(file1.FileName);
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Pads s on the right with spaces until it is len characters long, changing the caller's
        /// variable through ref; a string already len or longer is returned untouched and never
        /// truncated. For example, "AB" with len 5 has rem = 3, so three spaces are appended and
        /// the result is "AB   ". A null s throws on the Length check.
        /// </summary>
        private void FillString(ref string s, int len)
        {
            int rem;
            int i;
            if (s.Length >= len)
            {
                return;
            }
            rem = len;
            rem -= (byte)s.Length;
            for (i = 0; i < rem; i++)
            {
                s += " ";
            }
        }

        private void toolStripButtonOpen_Click(object sender, EventArgs e)
        {
            OpenXmlFile();
        }

        /// <summary>
        /// Uses the same guard as the merge command, so a project holding only the root menu is
        /// never written to XML.
        /// </summary>
        private void toolStripButtonSave_Click(object sender, EventArgs e)
        {
            if (mcxData.MenuList.Count <= 1)
            {
                MessageBox.Show("No valid project!", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // Moving focus to the application name box takes it away from whatever control was
            // being edited, so that control's leave handling finishes before SaveXmlFile reads the
            // data.
            textBoxAppName.Select();
            SaveXmlFile();
        }

        private void toolStripButtonAbout_Click(object sender, EventArgs e)
        {
            var frmAbout = new frmAbout();
            frmAbout.ShowDialog();
        }

        private void toolStripButtonHelp_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Help: work in progress...");
        }

        private void toolStripButtonPrint_Click(object sender, EventArgs e)
        {
            ReportPrintProcedure(5, 0, false);
        }

        /// <summary>
        /// Appends the fixed analog input and analog output type tables to AITypeList and
        /// AOTypeList without clearing them first, so it must run once only; a second call would
        /// add every entry again. Each entry pairs a display code with a define name, and when the
        /// lists start empty, TypeID equals the entry's position: 0 to 12 for the 13 input types
        /// and 0 to 8 for the 9 output types.
        /// </summary>
        private void InitializeIOTypeList()
        {
            AnalogIOType typeListItem = new AnalogIOType();
            typeListItem.TypeID = 0;
            typeListItem.TypeCode = "NO";
            typeListItem.DefineName = "IOMNG_AI_NO";
            AITypeList.Add(typeListItem);
           
            typeListItem = new AnalogIOType();
            typeListItem.TypeID = 1;
            typeListItem.TypeCode = "NTC-10K";
            typeListItem.DefineName = "IOMNG_AI_NTC_10K";
            AITypeList.Add(typeListItem);

            typeListItem = new AnalogIOType();
            typeListItem.TypeID = 2;
            typeListItem.TypeCode = "0-5 V";
            typeListItem.DefineName = "IOMNG_AI_0_5V";
            AITypeList.Add(typeListItem);

            typeListItem = new AnalogIOType();
            typeListItem.TypeID = 3;
            typeListItem.TypeCode = "0-1 V";
            typeListItem.DefineName = "IOMNG_AI_0_1V";
            AITypeList.Add(typeListItem);

            typeListItem = new AnalogIOType();
            typeListItem.TypeID = 4;
            typeListItem.TypeCode = "0-10 V";
            typeListItem.DefineName = "IOMNG_AI_0_10V";
            AITypeList.Add(typeListItem);

            typeListItem = new AnalogIOType();
            typeListItem.TypeID = 5;
            typeListItem.TypeCode = "0-20 mA";
            typeListItem.DefineName = "IOMNG_AI_0_20mA";
            AITypeList.Add(typeListItem);

            typeListItem = new AnalogIOType();
            typeListItem.TypeID = 6;
            typeListItem.TypeCode = "4-20 mA";
            typeListItem.DefineName = "IOMNG_AI_4_20mA";
            AITypeList.Add(typeListItem);

            typeListItem = new AnalogIOType();
            typeListItem.TypeID = 7;
            typeListItem.TypeCode = "PT1000";
            typeListItem.DefineName = "IOMNG_AI_PT1000";
            AITypeList.Add(typeListItem);

            typeListItem = new AnalogIOType();
            typeListItem.TypeID = 8;
            typeListItem.TypeCode = "ONOFF";
            typeListItem.DefineName = "IOMNG_AI_ONOFF";
            AITypeList.Add(typeListItem);

            typeListItem = new AnalogIOType();
            typeListItem.TypeID = 9;
            typeListItem.TypeCode = "NTC-100K";
            typeListItem.DefineName = "IOMNG_AI_NTC_100K";
            AITypeList.Add(typeListItem);

            typeListItem = new AnalogIOType();
            typeListItem.TypeID = 10;
            typeListItem.TypeCode = "NI1000TK5";
            typeListItem.DefineName = "IOMNG_AI_NI1000TK5";
            AITypeList.Add(typeListItem);

            typeListItem = new AnalogIOType();
            typeListItem.TypeID = 11;
            typeListItem.TypeCode = "0-5 V NOP";
            typeListItem.DefineName = "IOMNG_AI_0_5V_NOP";
            AITypeList.Add(typeListItem);

            typeListItem = new AnalogIOType();
            typeListItem.TypeID = 12;
            typeListItem.TypeCode = "NTC-2K";
            typeListItem.DefineName = "IOMNG_AI_NTC_2K";
            AITypeList.Add(typeListItem);

            // ANALOG OUTPUT
            typeListItem = new AnalogIOType();
            // The output TypeIDs restart at 0, so an ID is unique only within its own list and has
            // to be read together with which list it came from.
            typeListItem.TypeID = 0;
            typeListItem.TypeCode = "NO";
            typeListItem.DefineName = "IOMNG_AO_NO";
            AOTypeList.Add(typeListItem);

            typeListItem = new AnalogIOType();
            typeListItem.TypeID = 1;
            typeListItem.TypeCode = "0-1 V";
            typeListItem.DefineName = "IOMNG_AO_0_1V";
            AOTypeList.Add(typeListItem);

            typeListItem = new AnalogIOType();
            typeListItem.TypeID = 2;
            typeListItem.TypeCode = "0-5 V";
            typeListItem.DefineName = "IOMNG_AO_0_5V";
            AOTypeList.Add(typeListItem);

            typeListItem = new AnalogIOType();
            typeListItem.TypeID = 3;
            typeListItem.TypeCode = "0-10 V";
            typeListItem.DefineName = "IOMNG_AO_0_10V";
            AOTypeList.Add(typeListItem);

            typeListItem = new AnalogIOType();
            typeListItem.TypeID = 4;
            typeListItem.TypeCode = "PPM";
            typeListItem.DefineName = "IOMNG_AO_PPM";
            AOTypeList.Add(typeListItem);

            typeListItem = new AnalogIOType();
            typeListItem.TypeID = 5;
            typeListItem.TypeCode = "PWM";
            typeListItem.DefineName = "IOMNG_AO_PWM";
            AOTypeList.Add(typeListItem);

            typeListItem = new AnalogIOType();
            typeListItem.TypeID = 6;
            typeListItem.TypeCode = "FREQ";
            typeListItem.DefineName = "IOMNG_AO_FREQ";
            AOTypeList.Add(typeListItem);

            typeListItem = new AnalogIOType();
            typeListItem.TypeID = 7;
            typeListItem.TypeCode = "DIGOUT";
            typeListItem.DefineName = "IOMNG_AO_DIGOUT";
            AOTypeList.Add(typeListItem);

            typeListItem = new AnalogIOType();
            typeListItem.TypeID = 8;
            typeListItem.TypeCode = "EXV";
            typeListItem.DefineName = "IOMNG_AO_EXV";
            AOTypeList.Add(typeListItem);
        }

        /// <summary>
        /// Replaces mcxData with a new project and fills it with defaults, including one root menu
        /// and one "not used" function for each I/O kind, then redraws every view from it. Values
        /// such as the language list and the available types come from mcxAppCfg, so that object
        /// and its language list must already be filled.
        /// </summary>
        private void InitializeNewProject()
        {
            mcxData = new MCXShapeData();
            mcxData.McxShapeVersion = Program.AppVer;
            mcxData.AppName = "MCXApp";
            mcxData.AppVersion = "1.0.0";
            mcxData.AppID = "0";
            mcxData.AppDescription = "New application";
            mcxData.MCXModel = "MCX06C";
            mcxData.MCXExpansion = "NO";
            mcxData.ApplicationType = 0;        // 0=INDUSTRIAL
            mcxData.ApplicationSubtype = 0;     // 0= GENERIC
            mcxData.Multilanguages = true;
            mcxData.MultilanguagesConversionType = 3;   // 3 = menu alt
            mcxData.SelectedLanguage = 0;
            // The language used for editing descriptions starts at the project's selected
            // language, which is index 0 here.
            m_CurrentDescriptionLanguage = mcxData.SelectedLanguage;

            // -- assegnazione della microSD di default
            mcxData.MyKFilesPath = "0:/MyKFiles";
            // Every gateway output is disabled, and the BACnet serial link starts at the fixed
            // defaults of 19200 baud, "8;N;1" and MSTP, with multi-unit lists empty.
            mcxData.GatewayData = new GatewayConfig();
            // Default inviando il DIF/XLS non ci puo' essere connection gateway
            mcxData.GatewayData.EnableNetBiterFileSaving = false;
            mcxData.GatewayData.EnableLonWorksFileSaving = false;
            mcxData.GatewayData.EnableEWONFileSaving = false;
            mcxData.GatewayData.EnableCanRs485FileSaving = false;
            mcxData.GatewayData.EnableBACnetFileSaving = false;
            mcxData.GatewayData.EnableBACnetEdeFileSaving = false;
            mcxData.GatewayData.BacnetSerialNumberEDE = "";
            mcxData.GatewayData.EnableWebFileSaving = false;
            mcxData.GatewayData.BacnetSerialBaudrate = "19200";
            mcxData.GatewayData.BacnetSerialSettings = "8;N;1";
            mcxData.GatewayData.BacnetTypeOfConnection = "MSTP";
            mcxData.GatewayData.BacnetEnableMultiUnit = false;
            mcxData.GatewayData.BacnetUnitList = string.Empty;
            mcxData.GatewayData.LonWorksEnableMultiUnit = false;
            mcxData.GatewayData.LonWorksUnitList = string.Empty;
            mcxData.GatewayData.SWeWonSelection = 0;


            // Indexing [0] on the next line throws if mcxAppCfg.LanguageList is empty;
            // InitializeAppCfg fills it with eight languages, and DecodeXlsFile refills it if it
            // is empty, but this method does not check.
            mcxData.LanguageList = mcxAppCfg.LanguageList;
            mcxData.LanguageList[0].Checked = true;     // always first selected

            mcxData.AvailableAITypeList = mcxAppCfg.AvailableAITypeList;
            mcxData.AvailableAOTypeList = mcxAppCfg.AvailableAOTypeList;

            // The root menu gets MenuID 1 and ParentID 0, which makes it the single top of the
            // menu tree, and it is the one entry that the count checks in the toolbar handlers
            // look past.
            mcxData.MenuList.Clear();
            MenuElement menuItem = new MenuElement();
            menuItem.Label = "---";
            menuItem.Description = "MAIN MENU";
            menuItem.MenuID = 1;
            menuItem.ParentID = 0;
            menuItem.LanguageDescriptionList.Clear();
            int i;
            // Adds one description per project language, all with the same "MAIN MENU" text and
            // with language IDs taken from GetLanguageCode by position; with the eight default
            // languages the root menu gets eight entries.
            for (i = 0; i < mcxData.LanguageList.Count; i++)
            {
                LanguageDescription languageDescription = new LanguageDescription();
                languageDescription.LanguageID = GetLanguageCode(i);
                languageDescription.Description = menuItem.Description;
                menuItem.LanguageDescriptionList.Add(languageDescription);
            }
            mcxData.MenuList.Add(menuItem);

            mcxData.ParamList.Clear();
            mcxData.AlarmList.Clear();
            
            // Each of the four I/O kinds starts with a function list holding a single "NO"
            // placeholder and an empty configuration list, so the grids' function columns have an
            // entry to offer before any real function is defined.
            IOFunction aiFunctionItem = new IOFunction();
            aiFunctionItem.FunctionCode = "NO";
            aiFunctionItem.FunctionDescription = "----------------";
            aiFunctionItem.FunctionDefine = "AI_Not_Used";
            mcxData.AnalogInputInstance.AIFunctionList.Clear();
            mcxData.AnalogInputInstance.AIFunctionList.Add(aiFunctionItem);
            mcxData.AnalogInputInstance.AIConfigList.Clear();

            IOFunction diFunctionItem = new IOFunction();
            diFunctionItem.FunctionCode = "NO";
            diFunctionItem.FunctionDescription = "----------------";
            diFunctionItem.FunctionDefine = "DI_Not_Used";
            mcxData.DigitalInputInstance.DIFunctionList.Clear();
            mcxData.DigitalInputInstance.DIFunctionList.Add(diFunctionItem);
            mcxData.DigitalInputInstance.DIConfigList.Clear();

            IOFunction aoFunctionItem = new IOFunction();
            aoFunctionItem.FunctionCode = "NO";
            aoFunctionItem.FunctionDescription = "----------------";
            aoFunctionItem.FunctionDefine = "AO_Not_Used";
            mcxData.AnalogOutputInstance.AOFunctionList.Clear();
            mcxData.AnalogOutputInstance.AOFunctionList.Add(aoFunctionItem);
            mcxData.AnalogOutputInstance.AOConfigList.Clear();

            IOFunction doFunctionItem = new IOFunction();
            doFunctionItem.FunctionCode = "NO";
            doFunctionItem.FunctionDescription = "----------------";
            doFunctionItem.FunctionDefine = "DO_Not_Used";
            mcxData.DigitalOutputInstance.DOFunctionList.Clear();
            mcxData.DigitalOutputInstance.DOFunctionList.Add(doFunctionItem);
            mcxData.DigitalOutputInstance.DOConfigList.Clear();

            mcxData.GeneralStringsInstance.AppStringList.Clear();

            // The order matters: SetNumberIOConfig sets the grid row counts from the selected
            // model and expansion, and InitializeGridIO loops over RowCount, so running it first
            // would fill rows that are about to be resized.
            DrawMcxData();
            SetNumberIOConfig();
            InitializeGridIO();
            LoadLanguagesToListView();
        }

        /// <summary>
        /// Clears mcxAppCfg.LanguageList and refills it with eight fixed languages, English first,
        /// so calling it again does not add duplicates. The position of each entry is its index in
        /// the list, and index 0 is the one InitializeNewProject marks as checked.
        /// </summary>
        private void InitializeLanguageListAppCfg()
        {
            mcxAppCfg.LanguageList.Clear();
            LanguageElement lan = new LanguageElement();
            lan.Code = "EN";
            lan.Name = "English";
            mcxAppCfg.LanguageList.Add(lan);
            lan = new LanguageElement();
            lan.Code = "IT";
            lan.Name = "Italian";
            mcxAppCfg.LanguageList.Add(lan);
            lan = new LanguageElement();
            lan.Code = "DE";
            lan.Name = "German";
            mcxAppCfg.LanguageList.Add(lan);
            lan = new LanguageElement();
            lan.Code = "FR";
            lan.Name = "French";
            mcxAppCfg.LanguageList.Add(lan);
            lan = new LanguageElement();
            lan.Code = "ES";
            lan.Name = "Spanish";
            mcxAppCfg.LanguageList.Add(lan);
            lan = new LanguageElement();
            lan.Code = "NL";
            lan.Name = "Dutch";
            mcxAppCfg.LanguageList.Add(lan);
            lan = new LanguageElement();
            lan.Code = "RU";
            lan.Name = "Russian";
            mcxAppCfg.LanguageList.Add(lan);
            lan = new LanguageElement();
            lan.Code = "PL";
            lan.Name = "Polish";
            mcxAppCfg.LanguageList.Add(lan);
        }

        /// <summary>
        /// Replaces mcxAppCfg with a generic configuration: model, expansion, application type and
        /// language defaults, the eight-language list, and the analog input and output type codes a
        /// project may offer.
        /// </summary>
        private void InitializeAppCfg()
        {
            mcxAppCfg = new MCXShapeAppCfg();
            // Unlike the project data, which takes Program.AppVer, the configuration's version is
            // a fixed string.
            mcxAppCfg.McxShapeVersion = "1.2.9";
            mcxAppCfg.AppName = "GENERIC";
            mcxAppCfg.MCXModel = "MCX06C";
            mcxAppCfg.MCXExpansion = "NO";
            mcxAppCfg.DecodeXlsType = 2;
            mcxAppCfg.DecodeXlsSubType = 0;
            // Type 2 is the value InitializeGridIO treats as generic and leaves AI columns 7 and 9
            // visible for; a new project from InitializeNewProject uses type 0 instead.
            mcxAppCfg.ApplicationType = 2;  // 2 = GENERIC(generic application)
            mcxAppCfg.ApplicationSubtype = 0; // 0= GENERIC
            mcxAppCfg.Multilanguages = false;
            mcxAppCfg.SelectedLanguage = 0;
            InitializeLanguageListAppCfg();
 

            // The codes match TypeCode strings from InitializeIOTypeList. Nine of the thirteen
            // input types are offered; NTC-100K, NI1000TK5, "0-5 V NOP" and NTC-2K are left out.
            mcxAppCfg.AvailableAITypeList.Clear();
            AvailableAIType avAIType = new AvailableAIType();
            avAIType.TypeCode = "NO"; mcxAppCfg.AvailableAITypeList.Add(avAIType);
            avAIType = new AvailableAIType();
            avAIType.TypeCode = "NTC-10K"; mcxAppCfg.AvailableAITypeList.Add(avAIType);
            avAIType = new AvailableAIType();
            avAIType.TypeCode = "0-5 V"; mcxAppCfg.AvailableAITypeList.Add(avAIType);
            avAIType = new AvailableAIType();
            avAIType.TypeCode = "0-1 V"; mcxAppCfg.AvailableAITypeList.Add(avAIType);
            avAIType = new AvailableAIType();
            avAIType.TypeCode = "0-10 V"; mcxAppCfg.AvailableAITypeList.Add(avAIType);
            avAIType = new AvailableAIType();
            avAIType.TypeCode = "0-20 mA"; mcxAppCfg.AvailableAITypeList.Add(avAIType);
            avAIType = new AvailableAIType();
            avAIType.TypeCode = "4-20 mA"; mcxAppCfg.AvailableAITypeList.Add(avAIType);
            avAIType = new AvailableAIType();
            avAIType.TypeCode = "PT1000"; mcxAppCfg.AvailableAITypeList.Add(avAIType);
            avAIType = new AvailableAIType();
            avAIType.TypeCode = "ONOFF"; mcxAppCfg.AvailableAITypeList.Add(avAIType);

            // Six of the nine output codes are offered; "0-1 V", "0-5 V" and DIGOUT are left out.
            mcxAppCfg.AvailableAOTypeList.Clear();
            AvailableAOType avAOType = new AvailableAOType();
            avAOType.TypeCode = "NO"; mcxAppCfg.AvailableAOTypeList.Add(avAOType);
            avAOType = new AvailableAOType();
            avAOType.TypeCode = "0-10 V"; mcxAppCfg.AvailableAOTypeList.Add(avAOType);
            avAOType = new AvailableAOType();
            avAOType.TypeCode = "PPM"; mcxAppCfg.AvailableAOTypeList.Add(avAOType);
            avAOType = new AvailableAOType();
            avAOType.TypeCode = "PWM"; mcxAppCfg.AvailableAOTypeList.Add(avAOType);
            avAOType = new AvailableAOType();
            avAOType.TypeCode = "FREQ"; mcxAppCfg.AvailableAOTypeList.Add(avAOType);
            avAOType = new AvailableAOType();
            avAOType.TypeCode = "EXV"; mcxAppCfg.AvailableAOTypeList.Add(avAOType);
        }

        /// <summary>
        /// Writes default values into every row of the AI, AO, DI and DO configuration grids, then
        /// hides AI columns depending on the application type. Every combo cell it touches must
        /// contain at least one item, because Items[0] throws on an empty list.
        /// </summary>
        private void InitializeGridIO()
        {
            int i = 0;
            int idx = 0;
            // all column visible
            dataGridViewAIConfig.Columns[7].Visible = true;
            // Both columns are made visible first so that a grid left over from a non-generic
            // project shows them again before the type check below decides afresh.
            dataGridViewAIConfig.Columns[9].Visible = true;

            DataGridViewComboBoxCell dataGridTypeCellAI;
            DataGridViewComboBoxCell dataGridCalibrCellAI;
            DataGridViewComboBoxCell dataGridComboCellAI;
            DataGridViewComboBoxCell dataGridTypeCellAO;
            DataGridViewComboBoxCell dataGridTypeCellDI;
            DataGridViewComboBoxCell dataGridTypeCellDO;
            
            // Held false while the defaults are written, as SetNumberIOConfig does: the change
            // handler would re-read the half-filled grid and hide columns 7 and 9 again.
            m_ChangeValueGridConfigAI = false;
            // The loop runs i from 1 to RowCount and addresses row idx - 1, so the value in column
            // 0 is the 1-based channel number; with 26 rows, row 0 shows 1 and row 25 shows 26.
            for (i = 1; i <= dataGridViewAIConfig.RowCount; i++)
            {
                idx = i;

                // Each value is written through CurrentCell, which moves the grid's selection cell
                // by cell as the row is filled.
                dataGridViewAIConfig.CurrentCell = dataGridViewAIConfig[0, idx - 1];
                dataGridViewAIConfig.CurrentCell.Value = idx;
                dataGridTypeCellAI = (DataGridViewComboBoxCell)dataGridViewAIConfig[1, idx - 1];
                dataGridTypeCellAI.Value = dataGridTypeCellAI.Items[0];

                dataGridCalibrCellAI = (DataGridViewComboBoxCell)dataGridViewAIConfig[2, idx - 1];
                dataGridCalibrCellAI.Value = dataGridCalibrCellAI.Items[0];

                dataGridViewAIConfig.CurrentCell = dataGridViewAIConfig[3, idx - 1];
                // Columns 3 and 4 receive the strings "0" and "100", while columns 6 to 9 receive
                // integers, so code that reads these cells back has to allow for both kinds of
                // value.
                dataGridViewAIConfig.CurrentCell.Value = "0";
                dataGridViewAIConfig.CurrentCell = dataGridViewAIConfig[4, idx - 1];
                dataGridViewAIConfig.CurrentCell.Value = "100";
                dataGridComboCellAI = (DataGridViewComboBoxCell)dataGridViewAIConfig[5, idx - 1];
                dataGridComboCellAI.Value = dataGridComboCellAI.Items[0];
                dataGridViewAIConfig.CurrentCell = dataGridViewAIConfig[6, idx - 1];
                dataGridViewAIConfig.CurrentCell.Value = 0;

                dataGridViewAIConfig.CurrentCell = dataGridViewAIConfig[7, idx - 1];
                dataGridViewAIConfig.CurrentCell.Value = 100;
                dataGridViewAIConfig.CurrentCell = dataGridViewAIConfig[8, idx - 1];
                dataGridViewAIConfig.CurrentCell.Value = 0;
                dataGridViewAIConfig.CurrentCell = dataGridViewAIConfig[9, idx - 1];
                dataGridViewAIConfig.CurrentCell.Value = 1;
            }
            m_ChangeValueGridConfigAI = true;
            //-- in base all'application type, abilito/disabilito colonne
            if (mcxData.ApplicationType != 2)
            {   // NOT GENERIC
                dataGridViewAIConfig.Columns[7].Visible = false;
                if (mcxData.FilteredAnalogInputs == false)
                {
                    dataGridViewAIConfig.Columns[9].Visible = false;
                }
            }

            // Moves the selection back to the top-left cell after the fill; the check skips a grid
            // with no rows, where [0, 0] would be out of range.
            if (dataGridViewAIConfig.RowCount > 0)
            {
                dataGridViewAIConfig.CurrentCell = dataGridViewAIConfig[0, 0];
            }

            // Output, digital input and digital output rows have no numeric defaults: only the
            // channel number and the first item of the two combo columns are set.
            for (i = 1; i <= dataGridViewAOConfig.RowCount; i++)
            {
                idx = i;
                dataGridViewAOConfig.CurrentCell = dataGridViewAOConfig[0, idx - 1];
                dataGridViewAOConfig.CurrentCell.Value = idx;
                dataGridTypeCellAO = (DataGridViewComboBoxCell)dataGridViewAOConfig[1, idx - 1];
                dataGridTypeCellAO.Value = dataGridTypeCellAO.Items[0];
                dataGridTypeCellAO = (DataGridViewComboBoxCell)dataGridViewAOConfig[2, idx - 1];
                dataGridTypeCellAO.Value = dataGridTypeCellAO.Items[0];
            }
            if (dataGridViewAOConfig.RowCount > 0)
            {
                dataGridViewAOConfig.CurrentCell = dataGridViewAOConfig[0, 0];
            }

            for (i = 1; i <= dataGridViewDIConfig.RowCount; i++)
            {
                idx = i;
                dataGridViewDIConfig.CurrentCell = dataGridViewDIConfig[0, idx - 1];
                dataGridViewDIConfig.CurrentCell.Value = idx;
                dataGridTypeCellDI = (DataGridViewComboBoxCell)dataGridViewDIConfig[1, idx - 1];
                dataGridTypeCellDI.Value = dataGridTypeCellDI.Items[0];
                dataGridTypeCellDI = (DataGridViewComboBoxCell)dataGridViewDIConfig[2, idx - 1];
                dataGridTypeCellDI.Value = dataGridTypeCellDI.Items[0];
            }
            if (dataGridViewDIConfig.RowCount > 0)
            {
                dataGridViewDIConfig.CurrentCell = dataGridViewDIConfig[0, 0];
            }

            for (i = 1; i <= dataGridViewDOConfig.RowCount; i++)
            {
                idx = i;
                dataGridViewDOConfig.CurrentCell = dataGridViewDOConfig[0, idx - 1];
                dataGridViewDOConfig.CurrentCell.Value = idx;
                dataGridTypeCellDO = (DataGridViewComboBoxCell)dataGridViewDOConfig[1, idx - 1];
                dataGridTypeCellDO.Value = dataGridTypeCellDO.Items[0];
                dataGridTypeCellDO = (DataGridViewComboBoxCell)dataGridViewDOConfig[2, idx - 1];
                dataGridTypeCellDO.Value = dataGridTypeCellDO.Items[0];
            }
            if (dataGridViewDOConfig.RowCount > 0)
            {
                dataGridViewDOConfig.CurrentCell = dataGridViewDOConfig[0, 0];
            }
        }

        /// <summary>
        /// Reads the I/O counts of the selected model and expansion, sets each grid's row count to
        /// its maximum, stores the usable totals in the m_numTot fields, and colors rows as on the
        /// base unit, on the expansion, or unused. A combo with no selection gives index -1 and the
        /// list lookup throws.
        /// </summary>
        private void SetNumberIOConfig()
        {
            int i = 0;
            int numAI = 0;
            int numAO = 0;
            int numDI = 0;
            int numDO = 0;
            int numExpAI = 0;
            int numExpAO = 0;
            int numExpDI = 0;
            int numExpDO = 0;

            int idx = comboBoxMcxModel.SelectedIndex;

            numAI = m_DeviceSettingList[idx].AINumber;
            numAO = m_DeviceSettingList[idx].AONumber;
            numDI = m_DeviceSettingList[idx].DINumber;
            numDO = m_DeviceSettingList[idx].DONumber;

            idx = comboBoxMcxExpansion.SelectedIndex;

            numExpAI = m_ExpansionSettingList[idx].AINumber;
            numExpAO = m_ExpansionSettingList[idx].AONumber;
            numExpDI = m_ExpansionSettingList[idx].DINumber;
            numExpDO = m_ExpansionSettingList[idx].DONumber;

            // A zero maximum in CompileData means it was not set, and the fixed defaults apply: 26
            // AI, 16 AO, 32 DI and 32 DO rows.
            if (mcxData.CompileData.MaxNumberOfAnalogInputs != 0)
            {
                m_maxRowAI = mcxData.CompileData.MaxNumberOfAnalogInputs;
            }
            else
            {
                m_maxRowAI = 26;
            }
            if (mcxData.CompileData.MaxNumberOfAnalogOutputs != 0)
            {
                m_maxRowAO = mcxData.CompileData.MaxNumberOfAnalogOutputs;
            }
            else
            {
                m_maxRowAO = 16;
            }
            if (mcxData.CompileData.MaxNumberOfDigitalInputs != 0)
            {
                m_maxRowDI = mcxData.CompileData.MaxNumberOfDigitalInputs;
            }
            else
            {
                m_maxRowDI = 32;
            }
            if (mcxData.CompileData.MaxNumberOfDigitalOutputs != 0)
            {
                m_maxRowDO = mcxData.CompileData.MaxNumberOfDigitalOutputs;
            }
            else
            {
                m_maxRowDO = 32;
            }

            dataGridViewAIConfig.RowCount = m_maxRowAI;
            dataGridViewAOConfig.RowCount = m_maxRowAO;
            dataGridViewDIConfig.RowCount = m_maxRowDI;
            dataGridViewDOConfig.RowCount = m_maxRowDO;

            // The usable total is capped at the grid size: for example, 6 base plus 4 expansion
            // inputs with 26 rows gives 10, while 20 plus 10 gives 26.
            m_numTotAI = Math.Min(numAI + numExpAI, m_maxRowAI);
            m_numTotAO = Math.Min(numAO + numExpAO, m_maxRowAO);
            m_numTotDI = Math.Min(numDI + numExpDI, m_maxRowDI);
            m_numTotDO = Math.Min(numDO + numExpDO, m_maxRowDO);

            m_ChangeValueGridConfigAI = false;
            // The coloring loops cover every row up to the maximum, not only the usable total.
            // With numAI = 6 and numExpAI = 4, rows 0 to 5 are PowderBlue (base unit), rows 6 to 9
            // are Khaki (expansion), and rows 10 to 25 are LightGray; ranges that run past the row
            // count are simply never reached.
            for (i = 0; i < m_maxRowAI; i++)
            {
                if (i < numAI)
                {
                    dataGridViewAIConfig.Rows[i].DefaultCellStyle.BackColor = Color.PowderBlue;
                    // A cell's own style color takes precedence over the row's default style, so
                    // an AI type cell left LightGray by an earlier unused-row pass would stay
                    // gray. The color is carried over only when no XML file is loaded, in which
                    // case the cell takes the row's color.
                    if (m_CurrentXmlFile == String.Empty)
                    {   //-- per primo import xml
                        DataGridViewComboBoxCell GridAIType = (DataGridViewComboBoxCell)dataGridViewAIConfig[1, i];
                        if (GridAIType.Style.BackColor == Color.LightGray)
                        {
                            GridAIType.Style.BackColor = Color.PowderBlue;
                        }
                    }
                }
                else if ((numExpAI > 0) && (i >= numAI) && (i < numAI + numExpAI))
                {
                    dataGridViewAIConfig.Rows[i].DefaultCellStyle.BackColor = Color.Khaki;
                    if (m_CurrentXmlFile == String.Empty)
                    {   //-- per primo import xml
                        DataGridViewComboBoxCell GridAIType = (DataGridViewComboBoxCell)dataGridViewAIConfig[1, i];
                        if (GridAIType.Style.BackColor == Color.LightGray)
                        {
                            GridAIType.Style.BackColor = Color.Khaki;
                        }
                    }
                }
                else
                {
                    // Unused rows set the type cell's own color as well, which is the LightGray
                    // that the branches above look for when a row later becomes used.
                    dataGridViewAIConfig.Rows[i].DefaultCellStyle.BackColor = Color.LightGray;
                    DataGridViewComboBoxCell GridAIType = (DataGridViewComboBoxCell)dataGridViewAIConfig[1, i];
                    GridAIType.Style.BackColor = Color.LightGray;
                }
            }
            m_ChangeValueGridConfigAI = true;
            // The output grid gets the same three-band coloring and type-cell handling as the
            // input grid, but without clearing m_ChangeValueGridConfigAI.
            for (i = 0; i < m_maxRowAO; i++)
            {
                if (i < numAO)
                {
                    dataGridViewAOConfig.Rows[i].DefaultCellStyle.BackColor = Color.PowderBlue;
                    if (m_CurrentXmlFile == String.Empty)
                    {   //-- per primo import xml
                        DataGridViewComboBoxCell GridAOType = (DataGridViewComboBoxCell)dataGridViewAOConfig[1, i];
                        if (GridAOType.Style.BackColor == Color.LightGray)
                        {
                            GridAOType.Style.BackColor = Color.PowderBlue;
                        }
                    }
                }
                else if ((numExpAO > 0) && (i >= numAO) && (i < numAO + numExpAO))
                {
                    dataGridViewAOConfig.Rows[i].DefaultCellStyle.BackColor = Color.Khaki;
                    if (m_CurrentXmlFile == String.Empty)
                    {   //-- per primo import xml
                        DataGridViewComboBoxCell GridAOType = (DataGridViewComboBoxCell)dataGridViewAOConfig[1, i];
                        if (GridAOType.Style.BackColor == Color.LightGray)
                        {
                            GridAOType.Style.BackColor = Color.Khaki;
                        }
                    }
                }
                else
                {
                    dataGridViewAOConfig.Rows[i].DefaultCellStyle.BackColor = Color.LightGray;
                    DataGridViewComboBoxCell GridAOType = (DataGridViewComboBoxCell)dataGridViewAOConfig[1, i];
                    GridAOType.Style.BackColor = Color.LightGray;
                }
            }
            // Digital grids only get row colors; their cells have no per-cell color to carry over.
            for (i = 0; i < m_maxRowDI; i++)
            {
                if (i < numDI)
                {
                    dataGridViewDIConfig.Rows[i].DefaultCellStyle.BackColor = Color.PowderBlue;
                }
                else if ((numExpDI > 0) && (i >= numDI) && (i < numDI + numExpDI))
                {
                    dataGridViewDIConfig.Rows[i].DefaultCellStyle.BackColor = Color.Khaki;
                }
                else
                {
                    dataGridViewDIConfig.Rows[i].DefaultCellStyle.BackColor = Color.LightGray;
                }
            }
            for (i = 0; i < m_maxRowDO; i++)
            {
                if (i < numDO)
                {
                    dataGridViewDOConfig.Rows[i].DefaultCellStyle.BackColor = Color.PowderBlue;
                }
                else if ((numExpDO > 0) && (i >= numDO) && (i < numDO + numExpDO))
                {
                    dataGridViewDOConfig.Rows[i].DefaultCellStyle.BackColor = Color.Khaki;
                }
                else
                {
                    dataGridViewDOConfig.Rows[i].DefaultCellStyle.BackColor = Color.LightGray;
                }
            }

        }

        /// <summary>
        /// Builds a new project from the workbook already held in theSheets: header fields come
        /// from mcxAppCfg, gateway outputs are disabled, and then each sheet decoder fills its part
        /// of mcxData in turn. XlsImportType is passed to every decoder except the menu and
        /// parameter one.
        /// </summary>
        private void DecodeXlsFile(int XlsImportType)
        {
            toolStripStatusLabelImport.Visible = true;
            // Show the progress status bar.
            toolStripProgressBarImport.Visible = true;
            statusStripOne.Refresh();

            // The shared worksheet field is pointed at the sheet named "Generate" before any
            // decode step runs.
            worksheet = (Microsoft.Office.Interop.Excel.Worksheet)theSheets["Generate"];

            // The previous project is discarded here; unlike InitializeNewProject, the model, type
            // and language settings come from mcxAppCfg, and the menu list is left for
            // DecodeMenuParameterSheet to fill.
            mcxData = new MCXShapeData();
            mcxData.McxShapeVersion = Program.AppVer;
            mcxData.AppName = mcxAppCfg.AppName;
            mcxData.AppVersion = "1.00";
            // The description is the import file's name in upper case, taken from
            // m_XlsImportFilename, which has to be set before this call.
            mcxData.AppDescription = GetFileFromFileDirPath(m_XlsImportFilename).ToUpper();
            mcxData.MCXModel = mcxAppCfg.MCXModel;
            mcxData.MCXExpansion = mcxAppCfg.MCXExpansion;
            mcxData.ApplicationType = mcxAppCfg.ApplicationType;
            mcxData.ApplicationSubtype = mcxAppCfg.ApplicationSubtype;
            mcxData.Multilanguages = mcxAppCfg.Multilanguages;
            mcxData.SelectedLanguage = mcxAppCfg.SelectedLanguage;
            // Default inviando il DIF/XLS non ci puo' essere connection gateway
            mcxData.GatewayData = new GatewayConfig();
            mcxData.GatewayData.EnableNetBiterFileSaving = false;
            mcxData.GatewayData.EnableLonWorksFileSaving = false;
            mcxData.GatewayData.EnableEWONFileSaving = false;
            mcxData.GatewayData.EnableCanRs485FileSaving = false;
            mcxData.GatewayData.EnableBACnetFileSaving = false;
            mcxData.GatewayData.EnableBACnetEdeFileSaving = false;
            mcxData.GatewayData.BacnetSerialNumberEDE = "";
            mcxData.GatewayData.EnableWebFileSaving = false;
            mcxData.GatewayData.BacnetSerialBaudrate = "19200";
            mcxData.GatewayData.BacnetSerialSettings = "8;N;1";
            mcxData.GatewayData.BacnetTypeOfConnection = "MSTP";
            mcxData.GatewayData.BacnetEnableMultiUnit = false;
            mcxData.GatewayData.BacnetUnitList = string.Empty;
            mcxData.GatewayData.LonWorksEnableMultiUnit = false;
            mcxData.GatewayData.LonWorksUnitList = string.Empty;
            mcxData.GatewayData.SWeWonSelection = 0;
            
            mcxData.DefineList = mcxAppCfg.DefineList;
            mcxData.OptionList = mcxAppCfg.OptionList;
            // An empty configuration language list is filled with the eight defaults, so the
            // project never starts with no languages.
            if (mcxAppCfg.LanguageList.Count == 0)
            {
                InitializeLanguageListAppCfg();
            }
            mcxData.LanguageList = mcxAppCfg.LanguageList;
            mcxData.AvailableAITypeList = mcxAppCfg.AvailableAITypeList;
            mcxData.AvailableAOTypeList = mcxAppCfg.AvailableAOTypeList;

            // The progress bar moves after each decoder (10, 30, 50, 60, 70, 80, 90, then 100),
            // and each short Sleep yields between steps. The menu and parameter sheet is decoded
            // first, followed by alarms, the four I/O sheets and the general strings.
            toolStripProgressBarImport.Value = 10;
            System.Threading.Thread.Sleep(1);
            DecodeMenuParameterSheet();
            toolStripProgressBarImport.Value = 30;
            System.Threading.Thread.Sleep(1);
            DecodeAlarmSheet(XlsImportType);
            toolStripProgressBarImport.Value = 50;
            System.Threading.Thread.Sleep(1);
            DecodeAnalogInputSheet(XlsImportType);
            toolStripProgressBarImport.Value = 60;
            System.Threading.Thread.Sleep(1);
            DecodeAnalogOutputSheet(XlsImportType);
            toolStripProgressBarImport.Value = 70;
            System.Threading.Thread.Sleep(1);
            DecodeDigitalInputSheet(XlsImportType);
            toolStripProgressBarImport.Value = 80;
            System.Threading.Thread.Sleep(1);
            DecodeDigitalOutputSheet(XlsImportType);
            toolStripProgressBarImport.Value = 90;
            System.Threading.Thread.Sleep(1);
            DecodeGeneralStringsSheet(XlsImportType);
            toolStripProgressBarImport.Value = 100;
            System.Threading.Thread.Sleep(1);

            // Hide the progress status bar.
            toolStripProgressBarImport.Visible = false;
            toolStripStatusLabelImport.Visible = false; 
            statusStripOne.Refresh();
        }
    }
}
