/*
 * Holds the main form's tool-menu handlers, the Excel import, the batch mode driven by
 * command-line arguments, report printing and the drawing of the status-variable grid. All of
 * these read and write the shared project model mcxData, together with the form's path fields
 * m_CurrentCompilePath, m_CurrentXmlFile and m_CurrentWorkDirectory. frmOne_Load runs
 * CheckAndExecuteAuto before anything else. A "-auto" first argument therefore loads or imports a
 * project, converts and exports it with the window hidden, and then exits the application. Every
 * action that needs a project first checks that mcxData.MenuList holds more than one entry, and
 * otherwise shows "No valid project!".
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;
using System.Web;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Diagnostics;
namespace MCXShape
{
    public partial class frmOne : Form
    {
        #region private Methods
        /// <summary>
        /// Copies the text for the selected language into the working Description, TextValues or
        /// Name field of every menu, parameter, alarm and application string. The index is
        /// (int)mcxData.SelectedLanguage, so every item's language list must have an entry at that
        /// index or the indexer throws.
        /// </summary>
        private void SetAllDescriptionForLanguage()
        {
            // Menus are refreshed only when there is more than one entry, which is the same test
            // the rest of the form uses for a valid project.
            if (mcxData.MenuList.Count > 1)
            {
                for (int i = 0; i < mcxData.MenuList.Count; i++)
                {
                    mcxData.MenuList[i].Description = mcxData.MenuList[i].LanguageDescriptionList[(int)mcxData.SelectedLanguage].Description;
                }
            }

            if (mcxData.ParamList.Count > 0)
            {
                for (int i = 0; i < mcxData.ParamList.Count; i++)
                {
                    mcxData.ParamList[i].Description = mcxData.ParamList[i].LanguageDescriptionList[(int)mcxData.SelectedLanguage].Description;
                    // Per-language text values replace TextValues only in multilanguage projects,
                    // so a single-language project keeps the text values it has.
                    if (mcxData.Multilanguages)
                    {
                        mcxData.ParamList[i].TextValues = mcxData.ParamList[i].LanguageTextValueList[(int)mcxData.SelectedLanguage].Description;
                    } 
                }
            }

            if (mcxData.AlarmList.Count > 0)
            {
                for (int i = 0; i < mcxData.AlarmList.Count; i++)
                {
                    mcxData.AlarmList[i].Description = mcxData.AlarmList[i].LanguageDescriptionList[(int)mcxData.SelectedLanguage].Description;
                }
            }

            // Application strings keep their translated text in Name, not in Description.
            if (mcxData.GeneralStringsInstance.AppStringList.Count > 0)
            {
                for (int i = 0; i < mcxData.GeneralStringsInstance.AppStringList.Count; i++)
                {
                    mcxData.GeneralStringsInstance.AppStringList[i].Name = mcxData.GeneralStringsInstance.AppStringList[i].LanguageDescriptionList[(int)mcxData.SelectedLanguage].Description;
                }
            }
        }
        #endregion


        #region tools functions

        /// <summary>
        /// Opens the gateway settings dialog on a copy of the project's gateway settings and writes
        /// the edited values back only when the user confirms.
        /// </summary>
        private void GatewayConfigtoolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (mcxData.MenuList.Count > 1)
            {
                // Each gateway setting is copied one field at a time into a fresh GatewayConfig
                // that seeds the dialog; a new setting must be added both here and in the
                // copy-back block, or it is lost.
                GatewayConfig gatewayConfig = new GatewayConfig();
                gatewayConfig.EnableNetBiterFileSaving = mcxData.GatewayData.EnableNetBiterFileSaving;
                gatewayConfig.EnableLonWorksFileSaving = mcxData.GatewayData.EnableLonWorksFileSaving;
                gatewayConfig.EnableEWONFileSaving = mcxData.GatewayData.EnableEWONFileSaving;
                gatewayConfig.EnableCanRs485FileSaving = mcxData.GatewayData.EnableCanRs485FileSaving;
                gatewayConfig.EnableBACnetFileSaving = mcxData.GatewayData.EnableBACnetFileSaving;
                gatewayConfig.EnableBACnetEdeFileSaving = mcxData.GatewayData.EnableBACnetEdeFileSaving;
                gatewayConfig.EnableWebFileSaving = mcxData.GatewayData.EnableWebFileSaving;
                gatewayConfig.BacnetSerialNumberEDE = mcxData.GatewayData.BacnetSerialNumberEDE;
                gatewayConfig.SWeWonSelection = mcxData.GatewayData.SWeWonSelection;
                gatewayConfig.BacnetTypeOfConnection =  mcxData.GatewayData.BacnetTypeOfConnection;
                gatewayConfig.BacnetSerialBaudrate = mcxData.GatewayData.BacnetSerialBaudrate;
                gatewayConfig.BacnetSerialSettings = mcxData.GatewayData.BacnetSerialSettings;
                gatewayConfig.BacnetEnableMultiUnit = mcxData.GatewayData.BacnetEnableMultiUnit;
                gatewayConfig.BacnetUnitList = mcxData.GatewayData.BacnetUnitList;


                gatewayConfig.LonWorksEnableMultiUnit = mcxData.GatewayData.LonWorksEnableMultiUnit;
                gatewayConfig.LonWorksUnitList = mcxData.GatewayData.LonWorksUnitList;

                frmGateway gatewayConfigDlg = new frmGateway(gatewayConfig);
                DialogResult dlgResultGatewayConfig = gatewayConfigDlg.ShowDialog(this);
                // Cancel or close leaves mcxData.GatewayData exactly as it was.
                if (dlgResultGatewayConfig == DialogResult.OK)
                {
                    mcxData.GatewayData.EnableNetBiterFileSaving = gatewayConfigDlg.EnableNetBiterFileSaving;
                    mcxData.GatewayData.EnableLonWorksFileSaving = gatewayConfigDlg.EnableLonWorksFileSaving;
                    mcxData.GatewayData.EnableEWONFileSaving = gatewayConfigDlg.EnableEWONFileSaving;
                    mcxData.GatewayData.EnableCanRs485FileSaving = gatewayConfigDlg.EnableCanRs485FileSaving;
                    mcxData.GatewayData.EnableBACnetFileSaving = gatewayConfigDlg.EnableBACnetFileSaving;
                    mcxData.GatewayData.EnableBACnetEdeFileSaving = gatewayConfigDlg.EnableBACnetEdeFileSaving;
                    mcxData.GatewayData.EnableWebFileSaving = gatewayConfigDlg.EnableWebFileSaving;
                    mcxData.GatewayData.BacnetSerialNumberEDE = gatewayConfigDlg.BacnetSerialNumberEDE;
                    mcxData.GatewayData.SWeWonSelection = gatewayConfigDlg.SWeWonSelection;
                    mcxData.GatewayData.BacnetTypeOfConnection = gatewayConfigDlg.BacnetTypeOfConnection;
                    mcxData.GatewayData.BacnetSerialBaudrate = gatewayConfigDlg.BacnetSerialBaudrate;
                    mcxData.GatewayData.BacnetSerialSettings = gatewayConfigDlg.BacnetSerialSettings;
                    mcxData.GatewayData.BacnetEnableMultiUnit = gatewayConfigDlg.BacnetEnableMultiUnit;
                    mcxData.GatewayData.BacnetUnitList = gatewayConfigDlg.BacnetUnitList;
                    mcxData.GatewayData.LonWorksEnableMultiUnit = gatewayConfigDlg.LonWorksEnableMultiUnit;
                    mcxData.GatewayData.LonWorksUnitList = gatewayConfigDlg.LonWorksUnitList;
                }
            }
            else
            {
                MessageBox.Show("No valid project!", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Shows the project options dialog for the MyK files path and the multilanguage switch,
        /// and applies the results on OK.
        /// </summary>
        private void ProjectOptionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A null or blank path is replaced by the default before the dialog opens, so the
            // dialog never starts with an empty field.
            if (mcxData.MyKFilesPath == null || mcxData.MyKFilesPath.Trim() == string.Empty)
            {
                mcxData.MyKFilesPath = "0:/MyKFiles";
            }

            bool currentDisableMultilanguage;

            // The model stores Multilanguages, but the dialog works with the inverse "disable"
            // flag; it is converted here and converted back after OK.
            if (mcxData.Multilanguages)
                currentDisableMultilanguage = false;
            else
                currentDisableMultilanguage = true;

            frmProjectOptions projectOptDlg = new frmProjectOptions(mcxData.MyKFilesPath, currentDisableMultilanguage, m_PermissionLevel);
            DialogResult dlgResult = projectOptDlg.ShowDialog(this);
            if (dlgResult == DialogResult.OK)
            {              
                mcxData.MyKFilesPath = projectOptDlg.MyKFilesPath;
                if (projectOptDlg.DisableMultilanguage)
                    mcxData.Multilanguages =  false;
                else
                    mcxData.Multilanguages = true;
                // The language list view is rebuilt after OK because the multilanguage switch may
                // have changed.
                LoadLanguagesToListView();
            }
        }

        /// <summary>
        /// The menu item and the toolbar button both start the same external tool through
        /// LaunchMyKManager.
        /// </summary>
        private void MyKManagerToolStripMenuItem_Click(object sender, EventArgs e)
        {
           LaunchMyKManager();
        }

        private void toolStripButtonMyKManager_Click(object sender, EventArgs e)
        {
            LaunchMyKManager();
        }

        /// <summary>
        /// Starts MyKManager.exe from the application's work directory, with the current project's
        /// compile path as its working directory. The process is not waited on.
        /// </summary>
        private void LaunchMyKManager()
        {
            Process proc = new System.Diagnostics.Process();
            // With shell execution off, FileName is run directly as an executable rather than
            // opened by file association.
            proc.StartInfo.UseShellExecute = false;


            proc.StartInfo.FileName = this.m_CurrentWorkDirectory + "\\MyKManager.exe";
            proc.StartInfo.WorkingDirectory = this.m_CurrentCompilePath;

            // A start failure, such as a missing executable, is shown as a message box instead of
            // being thrown to the menu handler.
            try
            {
                proc.Start();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Attention", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        #endregion

        #region file management
        /// <summary>
        /// Imports an Excel workbook as a new project and returns 0 on success, -2 when the
        /// configuration file in the workbook's folder cannot be loaded, or -1 when opening or
        /// decoding the workbook throws.
        /// </summary>
        private int ImportXls(string filename)
        {
            int retValue = 0;

            // The project file name and compile folder come from the workbook's path, so later
            // saves and exports go next to the workbook.
            m_XlsImportFilename = RemoveExtFromFileDirPath(filename);
            m_CurrentXmlFile = m_XlsImportFilename + ".mcxs";
            m_CurrentCompilePath = GetDirPathFromFilePath(m_CurrentXmlFile);

            // The decode format comes from the configuration loaded here, so this load must
            // succeed before DecodeXlsFile runs.
            if (LoadCfgFile(m_CurrentCompilePath + "\\MCXShapeAppCfg.xml") == 0)
            {
                return -2;
            }

            try
            {
                objExcel = new Microsoft.Office.Interop.Excel.ApplicationClass();
                // The workbook is opened read-only, and it is closed without saving afterwards, so
                // the import never writes to the source file.
                theWorkbook = objExcel.Workbooks.Open(filename, 0, true, 5, "", "", true, Microsoft.Office.Interop.Excel.XlPlatform.xlWindows, "\t", false, false, 0, true, 0, 0);
			        theSheets = theWorkbook.Worksheets;
				    // DecodeXlsFile reads the worksheets while Excel is still open, so the
				    // workbook is closed and Excel quit only after it returns.
				    DecodeXlsFile(mcxAppCfg.DecodeXlsType);

			        theWorkbook.Close(false, "", false);
			        objExcel.Quit();
            }
            catch(Exception e)
            {
                MessageBox.Show(e.ToString(), "MCXShape");
			    // The workbook close and the Excel quit each get their own empty catch, because
			    // the failure may have come before either object existed. A failure in one of them
			    // must not stop the other.
			    try
			    {
			        theWorkbook.Close(false, "", false);
			    }
			    catch(Exception )
			    {}
			    try
			    {
			        objExcel.Quit();
			    }
			    catch(Exception )
			    {}

			    retValue = -1;
            }

            return retValue;
        }
        #endregion

        #region Automatic Creation
        /// <summary>
        /// Runs the batch mode when the first argument is "-auto": it parses options, loads or
        /// imports a project, converts it and writes the selected gateway exports. It returns 0
        /// when batch mode was not requested, 1 after a successful run, -1 when nothing could be
        /// loaded, -2 when no output folder exists and -3 when the project has too few menus.
        /// </summary>
        private int CheckAndExecuteAuto()
        {
            if (args.Length > 0)
            {
                if (args[0] == "-auto")
                {
                    #region Launch_in_command_line_mode
                    // Defaults used when an option is absent or comes last without its value:
                    // BACnet connection "IP", serial baud "9600", XML packing on, and every export
                    // off.
                    int retCode;
                    string argsImport = "";
                    string argsLoad = "";
                    string argsTemplateFile = "";
                    string argsBaconConn = "IP";
                    string argsBaconSerialBaud = "9600";
                    bool generate = false;
                    bool argsUse_netbiter = false;
                    bool argsUse_bacnet = false;
                    bool argsUse_can485gw = false;
                    bool argsUse_lonworks = false;
                    bool argsUse_eWon = false;
                    bool argsUse_mcxweb = false;

                    bool useMultilanguage = false;
                    bool pack = true;

                    // The BACnet connection type is set to "IP" before any project is loaded.
                    this.mcxData.GatewayData.BacnetTypeOfConnection = "IP";

                    // The form stays hidden for the whole batch run, and frmOne_Load exits the
                    // application afterwards.
                    this.Hide();

                    // The scan starts at index 0, so "-auto" itself is read again but matches no
                    // option. Unknown arguments are ignored. An option that takes a value advances
                    // i past it, so for example "-load x.mcxs -generate" reads x.mcxs as the path
                    // and then sees -generate.
                    for (int i = 0; i < args.Length; i++)
                    {
                        if (args[i] == "-generate")
                        {
                            generate = true;
                        }

                        else if (args[i] == "-multilanguage")
                        {
                            useMultilanguage = true;
                        }

                        else if (args[i] == "-netbiter")
                        {
                            argsUse_netbiter = true;
                        }

                        else if (args[i] == "-bacnet")
                        {
                            argsUse_bacnet = true;
                        }

                        else if (args[i] == "-eWon")
                        {
                            argsUse_eWon = true;
                        }

                        else if (args[i] == "-can485gw")
                        {
                            argsUse_can485gw = true;
                        }

                        else if (args[i] == "-mcxweb")
                        {
                            argsUse_mcxweb = true;
                        }

                        else if (args[i] == "-baccon")
                        {
                            // Only when a value follows is it consumed; a trailing "-baccon"
                            // leaves the default untouched.
                            if (i + 1 < args.Length)
                            {
                                i++;
                                argsBaconConn = args[i];
                            }
                        }

                        else if (args[i] == "-bacbaud")
                        {
                            if (i + 1 < args.Length)
                            {
                                i++;
                                argsBaconSerialBaud = args[i];
                            }
                        }

                        else if (args[i] == "-lonworks")
                        {
                            argsUse_lonworks = true;
                        }

                        else if(args[i] == "-nopackxml")
                        {
                        	pack = false;
                        }

                        else if (args[i] == "-import")
                        {
                            if (i + 1 < args.Length)
                            {
                                i++;
                                argsImport = args[i];
                            }
                        }

                        else if (args[i] == "-load")
                        {
                            if (i + 1 < args.Length)
                            {
                                i++;
                                argsLoad = args[i];
                            }
                        }

                        else if (args[i] == "-tcfile")
                        {
                            if (i + 1 < args.Length)
                            {
                                i++;
                                argsTemplateFile = args[i];
                            }
                        }
                    }

                    // "-load" wins over "-import" when both are given. With neither, retCode
                    // becomes -1 and nothing is converted.
                    if (argsLoad != "")
                    {
                        FileInfo fileInfo = new System.IO.FileInfo(argsLoad);
                        retCode = LoadProjectFile(fileInfo.FullName);
                    }
                    else if (argsImport != "")
                    {
                        FileInfo fileInfo = new System.IO.FileInfo(argsImport);
                        retCode = ImportXls(fileInfo.FullName);
                        // The imported data goes through CheckAndConvertMcxData before conversion,
                        // while a loaded project file is used as loaded.
                        CheckAndConvertMcxData();
                    }
                    else
                    {
                        retCode = -1;
                    }

                    //Connversion Phase A
                    if (retCode == 0)
                    {
                        // The conversion runs without user interaction and takes its language
                        // index from the language combo box, which keeps its selection even while
                        // the form is hidden.
                        Conversion project_conversion = new Conversion();
                        project_conversion.CommandlineMode = true;
                        project_conversion.IsMultiLanguages = useMultilanguage;
                        project_conversion.LanguageIndex = comboBoxLanguages.SelectedIndex;

                        string CompilePath = string.Empty;
                        // Output goes to a BIN subfolder when one exists and otherwise to the
                        // project folder. For example, a project folder D:\Proj tries D:\Proj\BIN
                        // first and then D:\Proj; if neither exists the run stops with -2.
                        CompilePath = m_CurrentCompilePath + "\\BIN";
                        if (!DirectoryExist(CompilePath))
                        {
                            CompilePath = m_CurrentCompilePath;
                        }
                        if (!DirectoryExist(CompilePath))
                        {
                            MessageBox.Show("The folder " + CompilePath + " does not exist!", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return -2;
                        }
                        // The valid-project test comes after the folder check, so a missing folder
                        // reports -2 even for an empty project.
                        if (mcxData.MenuList.Count <= 1)
                        {
                            MessageBox.Show("No valid project!", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return -3;
                        }
                        project_conversion.ConversionPath = CompilePath;
                        project_conversion.ConversionType = mcxData.ApplicationType;
                        project_conversion.ConversionSubtype = mcxData.ApplicationSubtype;
                        project_conversion.MultilanguagesConversionType = mcxData.MultilanguagesConversionType;
                        // Only "-generate" runs ConversionA. The gateway exports below run whether
                        // or not it was given.
                        if(generate) project_conversion.ConversionA(mcxData, AITypeList, AOTypeList);

                        //Connversion Phase B
                        CultureInfo myCFO2 = Thread.CurrentThread.CurrentCulture;
                        // The thread culture is saved before the exports and restored after them,
                        // so the thread leaves the batch with the culture it had before, whatever
                        // the exporters set.
                        if (argsUse_netbiter || argsUse_can485gw)
                        {

                            NetBiterTemplate entity = new NetBiterTemplate();
                            // A template name of "MCXS", in any letter case, takes the gateway
                            // template from the project itself; any other "-tcfile" value is
                            // loaded as an XML file from the output folder. The same choice is
                            // repeated for each export below.
                            if (argsTemplateFile.ToUpper() == "MCXS")
                            {
                                entity.Config = GetGatewayTemplateClass();
                            }
                            else
                            {
                                entity.Config = (NetBiterTemplate.NetBiterTemplateConfig)Utils.LoadXMLParams(CompilePath + "\\" + argsTemplateFile, entity.Config);
                            }

                            // "-nopackxml" clears Pack; it is passed on only to this template.
                            entity.Pack = pack;
                            // Pa scale translation is switched on only when ConversionType is 2
                            // and ConversionSubtype is 0. The same test is repeated for every
                            // export.
                            entity.TranslatePaScale = (project_conversion.ConversionType == 2 && project_conversion.ConversionSubtype == 0);
                            // Both output folders are prepared because one SaveToXml call serves
                            // both the "-netbiter" and "-can485gw" flags.
                            DirectoryManager(CompilePath + "\\NetBiter");
                            DirectoryManager(CompilePath + "\\CAN_RS485");
                            entity.SaveToXml(mcxData, CompilePath, mcxData.AppName + "_NetBiter.xml", string.Empty);
                            // After the shared save, the file belonging to a flag that was not
                            // given is deleted. With only "-can485gw", for example, the
                            // _NetBiter.xml file is removed and AGF_ADDRESS.c stays.
                            if (!argsUse_netbiter)
                            {
                                KillFile(CompilePath + "\\NetBiter\\" + mcxData.AppName + "_NetBiter.xml");

                            }
                            if (!argsUse_can485gw)
                            {
                                KillFile(CompilePath + "\\CAN_RS485\\AGF_ADDRESS.c");
                            }
                        }

                        if (argsUse_bacnet)
                        {

                            BACnetTemplate entity = new BACnetTemplate();
                            if (argsTemplateFile.ToUpper() == "MCXS")
                            {
                                entity.Config = GetGatewayTemplateClass();
                            }
                            else
                            {
                                entity.Config = (NetBiterTemplate.NetBiterTemplateConfig)Utils.LoadXMLParams(CompilePath + "\\" + argsTemplateFile, entity.Config);
                            }
                            entity.TranslatePaScale = (project_conversion.ConversionType == 2 && project_conversion.ConversionSubtype == 0);

                            // The connection type and baud from "-baccon" and "-bacbaud", or their
                            // defaults, overwrite the project's stored BACnet settings before the
                            // CSV is written.
                            mcxData.GatewayData.BacnetTypeOfConnection = argsBaconConn;
                            mcxData.GatewayData.BacnetSerialBaudrate = argsBaconSerialBaud;
                            DirectoryManager(CompilePath + "\\BACnet");
                            entity.SaveToBACnet(mcxData, CompilePath + "\\BACnet\\config.csv");
                        }
                        if (argsUse_lonworks)
                        {
                            LonWorksTemplate entity = new LonWorksTemplate();
                            if (argsTemplateFile.ToUpper() == "MCXS")
                            {
                                entity.Config = GetGatewayTemplateClass();
                            }
                            else
                            {
                                entity.Config = (NetBiterTemplate.NetBiterTemplateConfig)Utils.LoadXMLParams(CompilePath + "\\" + argsTemplateFile, entity.Config);
                            }
                            entity.TranslatePaScale = (project_conversion.ConversionType == 2 && project_conversion.ConversionSubtype == 0);

                            DirectoryManager(CompilePath + "\\LonWorks");
                            entity.SaveToLonWorks(mcxData, CompilePath + "\\LonWorks\\config.csv");
                        }
                        if (argsUse_eWon)
                        {
                            eWonTemplate entity = new eWonTemplate();
                            if (argsTemplateFile.ToUpper() == "MCXS")
                            {
                                entity.Config = GetGatewayTemplateClass();
                            }
                            else
                            {
                                entity.Config = (NetBiterTemplate.NetBiterTemplateConfig)Utils.LoadXMLParams(CompilePath + "\\" + argsTemplateFile, entity.Config);
                            }
                            entity.TranslatePaScale = (project_conversion.ConversionType == 2 && project_conversion.ConversionSubtype == 0);
                            
                            DirectoryManager(CompilePath + "\\eWon");
                            // This export is given a folder rather than a file name.
                            entity.SaveToeWon(mcxData, CompilePath + "\\eWon");
                        }
                        if (argsUse_mcxweb)
                        {
                            MCXWebTemplate entity = new MCXWebTemplate();
                            if (argsTemplateFile.ToUpper() == "MCXS")
                            {
                                entity.Config = GetGatewayTemplateClass();
                            }
                            else
                            {
                                entity.Config = (NetBiterTemplate.NetBiterTemplateConfig)Utils.LoadXMLParams(CompilePath + "\\" + argsTemplateFile, entity.Config);
                            }

                            entity.TranslatePaScale = (project_conversion.ConversionType == 2 && project_conversion.ConversionSubtype == 0);
                            DirectoryManager(CompilePath + "\\MCXWeb\\apps");
                            // The exported file takes its name from the project's AppName with a
                            // .tem extension, inside MCXWeb\apps.
                            entity.SaveMCXWeb(mcxData, CompilePath + "\\MCXWeb\\apps", mcxData.AppName + ".tem", string.Empty);
                        }
                        Thread.CurrentThread.CurrentCulture = myCFO2;
                        // Reaching this point means success, which frmOne_Load turns into exit
                        // code 0.
                        return 1;
                    }
                    else
                    {
                        return -1;
                    }
                    #endregion Launch_in_Command_Line_Mode
                }
            }
            return 0;
        }
        #endregion

        /// <summary>
        /// Runs the batch mode first. If batch mode ran, it converts the return code to 0 for
        /// success and 1 for any failure, and exits. Otherwise it opens the project named by the
        /// first argument.
        /// </summary>
        private void frmOne_Load(object sender, EventArgs e)
        {
            RetCode = CheckAndExecuteAuto();
            
            if (RetCode != 0)
            {
                // Positive results, meaning success, become 0; negative results become 1.
                if(RetCode > 0) RetCode = 0; else RetCode = 1;
                // Mono goes on to maximize a form that Application.Exit closed inside Load, and
                // fails on its disposed handle; a normal window state lets Application.Run return.
                this.WindowState = FormWindowState.Normal;
                Application.Exit();
            }
            else
            {
                // Without "-auto", a non-empty first argument is taken as a project path: it is
                // loaded, added to the recent-files list, and the recent-files menu is rebuilt.
                if (args.Length > 0)
                {
                    if (args[0] != string.Empty)
                    {
                        LoadProjectFile(args[0]);
                        AddToLastFilePathList(args[0]);
                        LoadLastLoadedFileToMenu();
                    }
                }
            }
        }

        #region printing functions

        /// <summary>
        /// Each print menu item passes its own report type (0 to 5) and mode to
        /// ReportPrintProcedure; only PrintD uses mode 1, and none of them asks for background
        /// mode.
        /// </summary>
        private void PrintC_toolStripMenu_Click(object sender, EventArgs e)
        {
            ReportPrintProcedure(0, 0, false);
        }

        private void PrintD_toolStripMenu_Click(object sender, EventArgs e)
        {
            ReportPrintProcedure(1, 1, false);
        }

        private void PrintE_toolStripMenu_Click(object sender, EventArgs e)
        {
            ReportPrintProcedure(2, 0, false);
        }

        private void PrintF_toolStripMenu_Click(object sender, EventArgs e)
        {
            ReportPrintProcedure(3, 0, false);
        }

        private void PrintG_toolStripMenu_Click(object sender, EventArgs e)
        {
            ReportPrintProcedure(4, 0, false);
        }

        private void PrintV_toolStripMenu_Click(object sender, EventArgs e)
        {
            ReportPrintProcedure(5, 0, false);
        }     

        /// <summary>
        /// Opens the report form modally for the current project with the given type and mode;
        /// background selects the frmReport(true) constructor.
        /// </summary>
        private void ReportPrintProcedure(byte reportType, byte reportMode, bool background)
        {
            if (mcxData.MenuList.Count > 1)
            {
                frmReport reportDlg;
                if(background)
                {
                    reportDlg = new frmReport(true);
                }
                else
                {
                    reportDlg = new frmReport();
                }
                reportDlg.ReportType = reportType;
                reportDlg.ReportMode = reportMode;
                // The report receives the project file name without its folder, along with the
                // whole project model.
                reportDlg.McxsReportFileName = GetFileFromFileDirPath(m_CurrentXmlFile);
                reportDlg.mcxDataReport = mcxData;
                reportDlg.ShowDialog();
            }
            else
            {
                MessageBox.Show("No valid project!", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            } 
        }
        #endregion

        #region Grids' management

        /// <summary>
        /// Turns row numRow, which is 1-based, into a grey group header. Only column 1 holds text
        /// (the group description, in bold) and stays editable, while every other cell is cleared
        /// where it holds text and made read-only. Each step moves CurrentCell, so the selection
        /// ends on column 12 of the last text cell written, column 15.
        /// </summary>
        void DrawStatusVarGroupRow(int numRow, string desc)
        {
            Color colorFont = Color.Black;
            Color colorBackGround = Color.Gainsboro;

            dataGridViewStatusVar.CurrentCell = dataGridViewStatusVar[0, numRow - 1];
            dataGridViewStatusVar.CurrentCell.Value = string.Empty;
            dataGridViewStatusVar.CurrentCell.Style.BackColor = colorBackGround;
            dataGridViewStatusVar.CurrentCell.Style.ForeColor = colorFont;
            dataGridViewStatusVar.CurrentCell.ReadOnly = true;

            dataGridViewStatusVar.CurrentCell = dataGridViewStatusVar[1, numRow - 1];
            dataGridViewStatusVar.CurrentCell.Value = desc;
            dataGridViewStatusVar.CurrentCell.Style.BackColor = colorBackGround;
            dataGridViewStatusVar.CurrentCell.Style.ForeColor = colorFont;
            dataGridViewStatusVar.CurrentCell.Style.Font = new Font("Tahoma", 8, FontStyle.Bold);
            dataGridViewStatusVar.CurrentCell.ReadOnly = false;

            dataGridViewStatusVar.CurrentCell = dataGridViewStatusVar[2, numRow - 1];
            dataGridViewStatusVar.CurrentCell.Value = string.Empty;
            dataGridViewStatusVar.CurrentCell.Style.BackColor = colorBackGround;
            dataGridViewStatusVar.CurrentCell.Style.ForeColor = colorFont;
            dataGridViewStatusVar.CurrentCell.ReadOnly = true;

            dataGridViewStatusVar.CurrentCell = dataGridViewStatusVar[3, numRow - 1];
            dataGridViewStatusVar.CurrentCell.Value = string.Empty;
            dataGridViewStatusVar.CurrentCell.Style.BackColor = colorBackGround;
            dataGridViewStatusVar.CurrentCell.Style.ForeColor = colorFont;
            dataGridViewStatusVar.CurrentCell.ReadOnly = true;

            dataGridViewStatusVar.CurrentCell = dataGridViewStatusVar[4, numRow - 1];
            dataGridViewStatusVar.CurrentCell.Value = string.Empty;
            dataGridViewStatusVar.CurrentCell.Style.BackColor = colorBackGround;
            dataGridViewStatusVar.CurrentCell.Style.ForeColor = colorFont;
            dataGridViewStatusVar.CurrentCell.ReadOnly = true;


            DataGridViewComboBoxCell comboCell;
            // Combo cells keep their value, but DisplayStyle Nothing hides the drop-down so the
            // header row shows no editor.
            comboCell = (DataGridViewComboBoxCell)dataGridViewStatusVar[5, numRow - 1];
            comboCell.Style.BackColor = colorBackGround;
            comboCell.Style.ForeColor = colorFont;
            comboCell.ReadOnly = true;
            comboCell.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;

            comboCell = (DataGridViewComboBoxCell)dataGridViewStatusVar[6, numRow - 1];
            comboCell.Style.BackColor = colorBackGround;
            comboCell.Style.ForeColor = colorFont;
            comboCell.ReadOnly = true;
            comboCell.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;

            comboCell = (DataGridViewComboBoxCell)dataGridViewStatusVar[7, numRow - 1];
            comboCell.Style.BackColor = colorBackGround;
            comboCell.Style.ForeColor = colorFont;
            comboCell.ReadOnly = true;
            comboCell.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;

            // Check box cells are only greyed and locked, not cleared.
            DataGridViewCheckBoxCell checkCell = (DataGridViewCheckBoxCell)dataGridViewStatusVar[8, numRow - 1];
            checkCell.Style.BackColor = colorBackGround;
            checkCell.Style.ForeColor = colorFont;
            checkCell.ReadOnly = true;

            comboCell = (DataGridViewComboBoxCell)dataGridViewStatusVar[9, numRow - 1];
            comboCell.Style.BackColor = colorBackGround;
            comboCell.Style.ForeColor = colorFont;
            comboCell.ReadOnly = true;
            comboCell.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;

            dataGridViewStatusVar.CurrentCell = dataGridViewStatusVar[10, numRow - 1];
            dataGridViewStatusVar.CurrentCell.Value = string.Empty;
            dataGridViewStatusVar.CurrentCell.Style.BackColor = colorBackGround;
            dataGridViewStatusVar.CurrentCell.Style.ForeColor = colorFont;
            dataGridViewStatusVar.CurrentCell.ReadOnly = true;

            dataGridViewStatusVar.CurrentCell = dataGridViewStatusVar[11, numRow - 1];
            dataGridViewStatusVar.CurrentCell.Value = string.Empty;
            dataGridViewStatusVar.CurrentCell.Style.BackColor = colorBackGround;
            dataGridViewStatusVar.CurrentCell.Style.ForeColor = colorFont;
            dataGridViewStatusVar.CurrentCell.ReadOnly = true;

            dataGridViewStatusVar.CurrentCell = dataGridViewStatusVar[12, numRow - 1];
            dataGridViewStatusVar.CurrentCell.Value = string.Empty;
            dataGridViewStatusVar.CurrentCell.Style.BackColor = colorBackGround;
            dataGridViewStatusVar.CurrentCell.Style.ForeColor = colorFont;
            dataGridViewStatusVar.CurrentCell.ReadOnly = true;

            checkCell = (DataGridViewCheckBoxCell)dataGridViewStatusVar[13, numRow - 1];
            checkCell.Style.BackColor = colorBackGround;
            checkCell.Style.ForeColor = colorFont;
            checkCell.ReadOnly = true;

            dataGridViewStatusVar.CurrentCell = dataGridViewStatusVar[14, numRow - 1];
            dataGridViewStatusVar.CurrentCell.Value = string.Empty;
            dataGridViewStatusVar.CurrentCell.Style.BackColor = colorBackGround;
            dataGridViewStatusVar.CurrentCell.Style.ForeColor = colorFont;
            dataGridViewStatusVar.CurrentCell.ReadOnly = true;

            dataGridViewStatusVar.CurrentCell = dataGridViewStatusVar[15, numRow - 1];
            dataGridViewStatusVar.CurrentCell.Value = string.Empty;
            dataGridViewStatusVar.CurrentCell.Style.BackColor = colorBackGround;
            dataGridViewStatusVar.CurrentCell.Style.ForeColor = colorFont;
            dataGridViewStatusVar.CurrentCell.ReadOnly = true;


            checkCell = (DataGridViewCheckBoxCell)dataGridViewStatusVar[16, numRow - 1];
            checkCell.Style.BackColor = colorBackGround;
            checkCell.Style.ForeColor = colorFont;
            checkCell.ReadOnly = true;
        }
      
        /// <summary>
        /// Rebuilds the status-variable grid from scratch: one header row per group in
        /// StatusVarGroupList, followed by that group's variables in list order. It also works out
        /// m_MaxStatusVarID, the highest ParamID shown.
        /// </summary>
        void DrawStatusVarGrid()
        {
            // Column 14 is made visible before any cell is written, because DataGridView refuses
            // to make a hidden cell current. The rows below set CurrentCell on column 14, and its
            // visibility follows the permission level again at the end.
            dataGridViewStatusVar.Columns[14].Visible = true;

            dataGridViewStatusVar.Columns[13].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            int numRow = 0;
            // Setting RowCount to 0 removes all old rows; rows are then added one at a time as
            // numRow grows.
            dataGridViewStatusVar.RowCount = numRow;

            // Columns 12, 14 and 15 can be edited only at permission level 4.
            if (m_PermissionLevel == 4)
            {
                dataGridViewStatusVar.Columns[12].ReadOnly = false;
                dataGridViewStatusVar.Columns[14].ReadOnly = false;
                dataGridViewStatusVar.Columns[15].ReadOnly = false;
            }
            else
            {
                dataGridViewStatusVar.Columns[12].ReadOnly = true;
                dataGridViewStatusVar.Columns[14].ReadOnly = true;
                dataGridViewStatusVar.Columns[15].ReadOnly = true;
            }

            // Reset before the scan, so a grid with no variables leaves the maximum at 0.
            m_MaxStatusVarID = 0;

            DataGridViewComboBoxCell cell;
            DataGridViewCheckBoxCell checkCell;

            foreach (MenuElement menuItem in mcxData.StatusVarGroupList)
            {

                numRow++;
                dataGridViewStatusVar.RowCount = numRow;
                // Group rows store the negated MenuID as their Tag, and variable rows store
                // ParamID, so the sign of the Tag tells the two kinds apart when IDs are positive.
                dataGridViewStatusVar.Rows[numRow - 1].Tag = - menuItem.MenuID;
                DrawStatusVarGroupRow(numRow, GetGroupDescription(menuItem.MenuID));

                // The whole StatusVarList is scanned for each group. A variable whose ParentID
                // matches no group is never shown, and a group ID that occurs twice shows its
                // variables twice.
                foreach (Parameter paramItem in mcxData.StatusVarList)
                {

                    if (paramItem.ParentID == menuItem.MenuID)
                    {

                        numRow++;
                        dataGridViewStatusVar.RowCount = numRow;
                        dataGridViewStatusVar.Rows[numRow - 1].Tag = paramItem.ParamID;

                        // grisa la row delle variabili non valide per dipendenza
                        bool isValidForDependence = UsefulFunctions.IsValidForDependence(mcxData.DefineList, paramItem.Dependence);
                        if (isValidForDependence)
                        {
                            dataGridViewStatusVar.Rows[numRow - 1].DefaultCellStyle.Font = new Font(Control.DefaultFont, FontStyle.Regular);
                            dataGridViewStatusVar.Rows[numRow - 1].DefaultCellStyle.ForeColor = Color.Black;
                        }
                        else
                        {
                            dataGridViewStatusVar.Rows[numRow - 1].DefaultCellStyle.Font = new Font(Control.DefaultFont, FontStyle.Italic);
                            dataGridViewStatusVar.Rows[numRow - 1].DefaultCellStyle.ForeColor = Color.Silver;
                        }

                        dataGridViewStatusVar.CurrentCell = dataGridViewStatusVar[0, numRow - 1];
                        dataGridViewStatusVar.CurrentCell.Value = paramItem.Label;

                        dataGridViewStatusVar.CurrentCell = dataGridViewStatusVar[1, numRow - 1];
                        dataGridViewStatusVar.CurrentCell.Value = paramItem.Description;

                        // A null Min is replaced by an empty string in the model itself, not only
                        // in the grid. An empty bound is shown as is; any other bound is formatted
                        // with the variable's number of decimals. Max is handled the same way.
                        if (paramItem.Min == null)
                            paramItem.Min = string.Empty;

                        dataGridViewStatusVar.CurrentCell = dataGridViewStatusVar[2, numRow - 1];
                        if (paramItem.Min == string.Empty)
                            dataGridViewStatusVar.CurrentCell.Value = paramItem.Min;
                        else
                            dataGridViewStatusVar.CurrentCell.Value = FormatParameterValue(paramItem.Min, paramItem.Decimals);

                        if (paramItem.Max == null)
                            paramItem.Max = string.Empty;

                        dataGridViewStatusVar.CurrentCell = dataGridViewStatusVar[3, numRow - 1];
                        if (paramItem.Max == string.Empty)
                            dataGridViewStatusVar.CurrentCell.Value = paramItem.Max;
                        else
                            dataGridViewStatusVar.CurrentCell.Value = FormatParameterValue(paramItem.Max, paramItem.Decimals);

                        dataGridViewStatusVar.CurrentCell = dataGridViewStatusVar[4, numRow - 1];
                        dataGridViewStatusVar.CurrentCell.Value = paramItem.Unit;

                        cell = (DataGridViewComboBoxCell)dataGridViewStatusVar[5, numRow - 1];
                        // Decimals, Level and RW are used as indexes into the combo items, so each
                        // value must be below that column's item count or the indexer throws.
                        // VarType is set directly as the value instead.
                        cell.Value = cell.Items[paramItem.Decimals];

                        cell = (DataGridViewComboBoxCell)dataGridViewStatusVar[6, numRow - 1];
                        cell.Value = paramItem.VarType;

                        cell = (DataGridViewComboBoxCell)dataGridViewStatusVar[7, numRow - 1];
                        cell.Value = cell.Items[paramItem.Level];

                        checkCell = (DataGridViewCheckBoxCell)dataGridViewStatusVar[8, numRow - 1];
                        checkCell.Value = paramItem.Enabled;

                        cell = (DataGridViewComboBoxCell)dataGridViewStatusVar[9, numRow - 1];
                        cell.Value = cell.Items[paramItem.RW];

                        dataGridViewStatusVar.CurrentCell = dataGridViewStatusVar[10, numRow - 1];
                        dataGridViewStatusVar.CurrentCell.Value = paramItem.TextValues;

                        dataGridViewStatusVar.CurrentCell = dataGridViewStatusVar[11, numRow - 1];
                        dataGridViewStatusVar.CurrentCell.Value = paramItem.Notes;

                        dataGridViewStatusVar.CurrentCell = dataGridViewStatusVar[12, numRow - 1];
                        // The format "0" writes the Modbus index as a plain whole number, without
                        // group separators.
                        dataGridViewStatusVar.CurrentCell.Value = paramItem.ModbusIndex.ToString("0");

                        checkCell = (DataGridViewCheckBoxCell)dataGridViewStatusVar[13, numRow - 1];
                        checkCell.Value = paramItem.GatewaySelected;

                        dataGridViewStatusVar.CurrentCell = dataGridViewStatusVar[14, numRow - 1];
                        dataGridViewStatusVar.CurrentCell.Value = paramItem.Dependence;

                        dataGridViewStatusVar.CurrentCell = dataGridViewStatusVar[15, numRow - 1];
                        dataGridViewStatusVar.CurrentCell.Value = paramItem.VariableName;

                        // A negative SamplingTime is clamped to 0 in the model. The check box in
                        // column 16 only shows whether sampling is set: -5 becomes 0 and is shown
                        // unchecked, while 200 is shown checked.
                        if (paramItem.SamplingTime < 0)
                            paramItem.SamplingTime = 0;

                        checkCell = (DataGridViewCheckBoxCell)dataGridViewStatusVar[16, numRow - 1];
                        if (paramItem.SamplingTime != 0)
                            checkCell.Value = true;
                        else
                            checkCell.Value = false;

                        if (paramItem.ParamID > m_MaxStatusVarID)
                            m_MaxStatusVarID = paramItem.ParamID;
                    }
                }
            }

            // When rows exist, the selection is put on column 2 of the first row, which is a group
            // header.
            if (dataGridViewStatusVar.RowCount > 0)
            {
                dataGridViewStatusVar.CurrentCell = dataGridViewStatusVar[2, 0];
            }

            if (m_PermissionLevel == 4)
                dataGridViewStatusVar.Columns[14].Visible = true;
            else
                dataGridViewStatusVar.Columns[14].Visible = false;

        }

        /// <summary>
        /// Returns the description of the first status-variable group with the given ID, or an
        /// empty string when there is none.
        /// </summary>
        string GetGroupDescription(int GroupID)
        {
            string descr = string.Empty;
            int index = mcxData.StatusVarGroupList.FindIndex(
                delegate(MenuElement menuItem)
                { return menuItem.MenuID == GroupID; });

            if (index >= 0)
            {
                descr = mcxData.StatusVarGroupList[index].Description;
            }

            return descr;
        }

        /// <summary>
        /// The add command of the status-variable menu passes the grid and false to
        /// AddNewRowStatusVar.
        /// </summary>
        private void toolStripMenuItemStatusVarAdd_Click(object sender, EventArgs e)
        {
            AddNewRowStatusVar(this.dataGridViewStatusVar, false);
        }


        #endregion//-- Grids's management--//
    }
}
