/*
 * Handles the main form's file work: it reads the device and expansion catalogue from Devices.ini
 * in the work directory into m_DeviceSettingList and m_ExpansionSettingList, then fills the model
 * and expansion combo boxes from those lists. Projects are opened through LoadProjectFile, which
 * resets the project, loads the file, checks its version and may save a converted result at once.
 * Saving goes through SaveXmlFile, which hands over to SaveAsXmlFile when no current path is
 * known; both record m_CurrentXmlFile and m_CurrentCompilePath. Import, merge and the options
 * dialog write their results into the shared mcxData state and form fields. On close, the
 * serialized project is compared byte by byte with a stored snapshot to decide whether to offer
 * saving, and a five-slot list of recent paths is kept most recent first.
 */
using System;
using System.IO;
using System.Xml;
using System.Drawing;
using System.Threading;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Windows.Forms;


namespace MCXShape
{
    public partial class frmOne : Form
    {
        /// <summary>
        /// Rebuilds both catalogue lists from Devices.ini. The MCXSHAPE section's Devices and
        /// Expansions keys hold ';'-separated codes, with the defaults below passed as fallbacks.
        /// Each code, uppercased, names the section that holds that entry's counts and type lists.
        /// Numeric keys go through Convert.ToInt32, so a non-numeric value throws FormatException
        /// and stops the load partway, leaving the lists partly filled.
        /// </summary>
        private void ReadDeviceSettingsFromIni()
        {
            string dirpath = m_CurrentWorkDirectory;
            string iniSection = string.Empty;
            string iniKey = string.Empty; ;
            string config_string = string.Empty;
            DeviceSettings ds;
            string[] array_devices;
            string[] array_expansions;

            // These are the fallback code lists passed to the reads of the Devices and Expansions
            // keys below.
            string default_devices = "mcx20b;mcx15b;mcx08m;mcx06d;mcx06c;lcx06c;lcx06d;mcx061v;mcx152v;cstfr1;cstpmc;cstpcc";
            string default_expansions = "exc06d;mcx08m;mcx15b;mcx20b";


            // Both lists are cleared first, so a second call replaces the entries instead of
            // appending to them. This also drops any entry FindDeviceInIni appended earlier.
            m_DeviceSettingList.Clear();
            m_ExpansionSettingList.Clear();
                        
            INIFile iniMcx = new INIFile(dirpath + @"\Devices.ini");

            iniSection = "MCXSHAPE";
            iniKey = "Devices";
            config_string = iniMcx.Read(iniSection, iniKey, default_devices);
            // Split keeps empty items, so "a;;b" or a trailing ';' yields an entry whose code is
            // the empty string.
            array_devices = config_string.Split(';');
            for (int i = 0; i < array_devices.Length; i++)
            {
                ds = new DeviceSettings();

                // The uppercased code is both the stored code and the section name read below; for
                // example, "abc" in the list reads section "ABC".
                ds.Code = array_devices[i].ToUpper();
                iniSection = ds.Code;

                iniKey = "numai";
                config_string = iniMcx.Read(iniSection, iniKey, "0");
                ds.AINumber = Convert.ToInt32(config_string);

                iniKey = "numao";
                config_string = iniMcx.Read(iniSection, iniKey, "0");
                ds.AONumber = Convert.ToInt32(config_string);

                iniKey = "numdi";
                config_string = iniMcx.Read(iniSection, iniKey, "0");
                ds.DINumber = Convert.ToInt32(config_string);

                iniKey = "numdo";
                config_string = iniMcx.Read(iniSection, iniKey, "0");
                ds.DONumber = Convert.ToInt32(config_string);

                iniKey = "descr";
                config_string = iniMcx.Read(iniSection, iniKey, "");
                ds.Description = config_string.ToUpper();


                iniKey = "upload";
                config_string = iniMcx.Read(iniSection, iniKey, "0");
                // When the upload key gives 0, including its "0" fallback, the rom key becomes the
                // source instead. For example, upload=0 and rom=32768 gives a PkFileMaxLength of
                // 32768.
                ds.PkFileMaxLength = Convert.ToInt32(config_string);
                if (ds.PkFileMaxLength == 0)
                {
                    iniKey = "rom";
                    config_string = iniMcx.Read(iniSection, iniKey, "0");
                    ds.PkFileMaxLength = Convert.ToInt32(config_string);
                }

                iniKey = "e2p";
                config_string = iniMcx.Read(iniSection, iniKey, "0");
                ds.E2Prom = Convert.ToInt32(config_string);

                // One type-list string is read per analog input, keyed AI1Type, AI2Type and so on
                // up to AINumber, and it is stored as read, still ';'-separated. With numai=3, the
                // keys AI1Type to AI3Type are read and the list ends with three entries.
                ds.AIAvailableTypeList.Clear();
                for (int j = 0; j < ds.AINumber; j++)
                {
                    iniKey = "AI" + (j + 1).ToString() + "Type";
                    config_string = iniMcx.Read(iniSection, iniKey, "1;2;3;6;7;8;9;10");
                    ds.AIAvailableTypeList.Add(config_string);
                }

                // Analog outputs use the same scheme with keys AO1Type to AO{AONumber}Type, each
                // with its own default type string.
                ds.AOAvailableTypeList.Clear();
                for (int j = 0; j < ds.AONumber; j++)
                {
                    iniKey = "AO" + (j + 1).ToString() + "Type";
                    config_string = iniMcx.Read(iniSection, iniKey, "2;4;5;7;8;20");
                    ds.AOAvailableTypeList.Add(config_string);
                }

                m_DeviceSettingList.Add(ds);
            }

            iniSection = "MCXSHAPE";
            iniKey = "Expansions";
            config_string = iniMcx.Read(iniSection, iniKey, default_expansions);
            // A placeholder entry with code and description "NO" and zero channels goes in first.
            // As a result, index 0 of the expansion list, and of the expansion combo filled from
            // it, means no expansion.
            ds = new DeviceSettings();
            ds.Code = "NO";
            ds.AINumber = 0;
            ds.AONumber = 0;
            ds.DINumber = 0;
            ds.DONumber = 0;
            ds.Description = "NO";
            m_ExpansionSettingList.Add(ds);

            array_expansions = config_string.Split(';');
            for (int i = 0; i < array_expansions.Length; i++)
            {
                // Expansion entries read the same channel counts, description and AI/AO type lists
                // as devices. They read no upload, rom or e2p keys, so those members keep whatever
                // a new DeviceSettings starts with.
                ds = new DeviceSettings();

                ds.Code = array_expansions[i].ToUpper();
                iniSection = ds.Code;

                iniKey = "numai";
                config_string = iniMcx.Read(iniSection, iniKey, "0");
                ds.AINumber = Convert.ToInt32(config_string);

                iniKey = "numao";
                config_string = iniMcx.Read(iniSection, iniKey, "0");
                ds.AONumber = Convert.ToInt32(config_string);

                iniKey = "numdi";
                config_string = iniMcx.Read(iniSection, iniKey, "0");
                ds.DINumber = Convert.ToInt32(config_string);

                iniKey = "numdo";
                config_string = iniMcx.Read(iniSection, iniKey, "0");
                ds.DONumber = Convert.ToInt32(config_string);

                iniKey = "descr";
                config_string = iniMcx.Read(iniSection, iniKey, "");
                ds.Description = config_string.ToUpper();
                                
                ds.AIAvailableTypeList.Clear();
                for (int j = 0; j < ds.AINumber; j++)
                {
                    iniKey = "AI" + (j + 1).ToString() + "Type";
                    config_string = iniMcx.Read(iniSection, iniKey, "1;2;3;6;7;8;9;10");
                    ds.AIAvailableTypeList.Add(config_string);
                }

                ds.AOAvailableTypeList.Clear();
                for (int j = 0; j < ds.AONumber; j++)
                {
                    iniKey = "AO" + (j + 1).ToString() + "Type";
                    config_string = iniMcx.Read(iniSection, iniKey, "2;4;5;7;8;20");
                    ds.AOAvailableTypeList.Add(config_string);
                }

                m_ExpansionSettingList.Add(ds);
            }            
        }
        /// <summary>
        /// Looks up a single model code directly in Devices.ini; it is called when a loaded project
        /// names a model absent from the Devices list. The ram key is the existence test: a read
        /// that yields the "-1" fallback means the model is treated as unknown and nothing is
        /// added. Otherwise the entry is read with the same keys and defaults as
        /// ReadDeviceSettingsFromIni, appended to m_DeviceSettingList, and true is returned.
        /// </summary>
        private bool FindDeviceInIni(string modelcode)
        {
            string dirpath = m_CurrentWorkDirectory;
            string iniSection = string.Empty;
            string iniKey = string.Empty; ;
            string config_string = string.Empty;
            DeviceSettings ds = new DeviceSettings(); ;

            INIFile iniMcx = new INIFile(dirpath + @"\Devices.ini");

            iniSection = modelcode;

            iniKey = "ram";
            config_string = iniMcx.Read(iniSection, iniKey, "-1");
            if (config_string == "-1")
            {
                return false;
            }

            // The code is stored as passed, not uppercased as entries from the Devices list are,
            // so it stays equal to the project's model string.
            ds.Code = modelcode;

            iniKey = "numai";
            config_string = iniMcx.Read(iniSection, iniKey, "0");
            ds.AINumber = Convert.ToInt32(config_string);

            iniKey = "numao";
            config_string = iniMcx.Read(iniSection, iniKey, "0");
            ds.AONumber = Convert.ToInt32(config_string);

            iniKey = "numdi";
            config_string = iniMcx.Read(iniSection, iniKey, "0");
            ds.DINumber = Convert.ToInt32(config_string);

            iniKey = "numdo";
            config_string = iniMcx.Read(iniSection, iniKey, "0");
            ds.DONumber = Convert.ToInt32(config_string);

            iniKey = "descr";
            config_string = iniMcx.Read(iniSection, iniKey, "");
            ds.Description = config_string.ToUpper();

            iniKey = "upload";
            config_string = iniMcx.Read(iniSection, iniKey, "0");
            ds.PkFileMaxLength = Convert.ToInt32(config_string);
            if (ds.PkFileMaxLength == 0)
            {
                iniKey = "rom";
                config_string = iniMcx.Read(iniSection, iniKey, "0");
                ds.PkFileMaxLength = Convert.ToInt32(config_string);
            }

            iniKey = "e2p";
            config_string = iniMcx.Read(iniSection, iniKey, "0");
            ds.E2Prom = Convert.ToInt32(config_string);

            ds.AIAvailableTypeList.Clear();
            for (int j = 0; j < ds.AINumber; j++)
            {
                iniKey = "AI" + (j + 1).ToString() + "Type";
                config_string = iniMcx.Read(iniSection, iniKey, "1;2;3;6;7;8;9;10");
                ds.AIAvailableTypeList.Add(config_string);
            }

            ds.AOAvailableTypeList.Clear();
            for (int j = 0; j < ds.AONumber; j++)
            {
                iniKey = "AO" + (j + 1).ToString() + "Type";
                config_string = iniMcx.Read(iniSection, iniKey, "2;4;5;7;8;20");
                ds.AOAvailableTypeList.Add(config_string);
            }

            m_DeviceSettingList.Add(ds);
            return true;
        }
        
        /// <summary>
        /// Refills both combo boxes from the catalogue lists, keeping each combo's item indices
        /// aligned with its list's indices. Each loading flag is true only while its combo's items
        /// and SelectedIndex are being changed, so code that checks the flag can tell these changes
        /// from user choices.
        /// </summary>
        private void LoadDeviceAndExpansionCombo()
        {            
            m_IsLoadingDeviceCombo = true;
            comboBoxMcxModel.Items.Clear();
            if (m_DeviceSettingList.Count > 0)
            {
                bool exist = false;
                for (int i = 0; i < m_DeviceSettingList.Count; i++)
                {
                    comboBoxMcxModel.Items.Add(m_DeviceSettingList[i].Code);
                    // With no project loaded, the model check is skipped by marking the model as
                    // found.
                    if (mcxData != null)
                    {
                        if (m_DeviceSettingList[i].Code == mcxData.MCXModel)
                        {
                            exist = true;
                        }
                    }
                    else
                    {
                        exist = true;
                    }
                }

                // If device is not found, exists the possibility to add new devices in the Device.ini file
                if (!exist)
                {
                    // FindDeviceInIni appends to m_DeviceSettingList, and this adds the same code
                    // to the end of the combo, so combo index and list index still refer to the
                    // same entry. If the model is missing from Devices.ini as well, the combo gets
                    // no item for it.
                    if (FindDeviceInIni(mcxData.MCXModel))
                    {
                        comboBoxMcxModel.Items.Add(mcxData.MCXModel);
                    }
                }
                
                // The selection is reset to the first item, not to the project's model.
                comboBoxMcxModel.SelectedIndex = 0;
            }
            m_IsLoadingDeviceCombo = false;

            m_IsLoadingExpansionCombo = true;
            comboBoxMcxExpansion.Items.Clear();
            if (m_ExpansionSettingList.Count > 0)
            {
                for (int i = 0; i < m_ExpansionSettingList.Count; i++)
                {
                    comboBoxMcxExpansion.Items.Add(m_ExpansionSettingList[i].Code);
                }
                // Index 0 is the "NO" placeholder added by ReadDeviceSettingsFromIni, so the
                // expansion combo starts at no expansion.
                comboBoxMcxExpansion.SelectedIndex = 0;
            }
            m_IsLoadingExpansionCombo = false;
        }

        /// <summary>
        /// Enforces a minimum form size of 1020 by 728, then sizes the tab control and each tab's
        /// grids from the form size. The tab control is 24 pixels narrower than the form; for
        /// example, a 1200-wide form gives a 1176-wide tab control and a 1162-wide alarm grid.
        /// Changing Width or Height here raises Resize again, and that second pass finds the size
        /// within bounds.
        /// </summary>
        private void frmOne_Resize(object sender, EventArgs e)
        {
            // Resize the main tab
            if (this.Width < 1020)
            {
                this.Width = 1020;
            }
            if (this.Height < 728)
            {
                this.Height = 728;
            }

            tabControlMcx.Width = this.Width - 24;
            // The height leaves room for the tab control's Top offset above it plus 64 pixels
            // below.
            tabControlMcx.Height = this.Height - tabControlMcx.Top - 64;

            // Resize the MENU / PARAMETERS tab
            splitContainerMenu.Width = tabControlMcx.Width - 10;
            splitContainerMenu.Height = tabControlMcx.Height - 28;

            // MenuAndParamTabResize lays out the menu/parameter tab's contents after its split
            // container has its new size.
            MenuAndParamTabResize();

            // Resize the ALARM tab
            dataGridViewAlarms.Width = tabControlMcx.Width - 14;
            dataGridViewAlarms.Height = tabControlMcx.Height - 32;

            // Resize the FUNCTIONALITY tab
            dataGridViewFunctionalities.Width = tabControlMcx.Width - 14;
            dataGridViewFunctionalities.Height = tabControlMcx.Height - 32;

            // Resize the AI SETUP tab            
            dataGridViewAIConfig.Width = tabControlMcx.Width - dataGridViewAIConfig.Left - 14;
            dataGridViewAIConfig.Height = tabControlMcx.Height - dataGridViewAIConfig.Top - 32;
            dataGridViewAIFunctions.Height = tabControlMcx.Height - dataGridViewAIFunctions.Top - 32;

            // Resize the AO SETUP tab            
            dataGridViewAOConfig.Height = tabControlMcx.Height - dataGridViewAOConfig.Top - 32;
            dataGridViewAOFunctions.Height = tabControlMcx.Height - dataGridViewAOFunctions.Top - 32;

            // Resize the DI SETUP tab            
            dataGridViewDIConfig.Height = tabControlMcx.Height - dataGridViewDIConfig.Top - 32;
            dataGridViewDIFunctions.Height = tabControlMcx.Height - dataGridViewDIFunctions.Top - 32;

            // Resize the DO SETUP tab            
            dataGridViewDOConfig.Height = tabControlMcx.Height - dataGridViewDOConfig.Top - 32;
            dataGridViewDOFunctions.Height = tabControlMcx.Height - dataGridViewDOFunctions.Top - 32;

            // Resize the APP. STRINGS tab            
            dataGridViewAppStrings.Width = tabControlMcx.Width - 14;
            dataGridViewAppStrings.Height = tabControlMcx.Height - 32;
        }
        /// <summary>
        /// Decides whether to prompt before closing. Only projects with more than one menu entry
        /// are checked: the current data is serialized to mcxMemoryCurr and compared with the
        /// snapshot in mcxMemoryLast. Yes saves and No closes without saving; SaveKeyLocalMachine
        /// then runs, as it also does when no prompt was needed. Cancel sets e.Cancel to keep the
        /// form open and skips SaveKeyLocalMachine.
        /// </summary>
        private void frmOne_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Batch mode (-auto) ends through Application.Exit in frmOne_Load, which raises this
            // event too: its grids were never drawn and no one is there to answer, so it closes
            // without the save check.
            if (args.Length > 0 && args[0] == "-auto") return;
            m_ProjectToSave = false;
            if (mcxData.MenuList.Count > 1)
            {
                // GetMcxDataClass runs before serializing, as it does before each save in this
                // file, so the comparison sees the same data a save would write.
                GetMcxDataClass();

                XmlSerializer settingsSerializer = new XmlSerializer(typeof(MCXShapeData));
                mcxMemoryCurr = new MemoryStream();
                settingsSerializer.Serialize(mcxMemoryCurr, mcxData);

                // A length mismatch or any differing byte between the two buffers marks the
                // project as changed. Equal buffers leave m_ProjectToSave false, and no prompt is
                // shown.
                byte[] b1 = mcxMemoryCurr.GetBuffer();
                byte[] b2 = mcxMemoryLast.GetBuffer();

                if (b1.Length == b2.Length)
                {
                    for (int i = 0; i < b1.Length; i++)
                    {
                        if (b1[i] != b2[i])
                        {
                            m_ProjectToSave = true;
                            break;
                        }
                    }
                }
                else
                {
                    m_ProjectToSave = true;
                }
            }

            if (mcxData.MenuList.Count > 1 && m_ProjectToSave)
            {
                DialogResult drslt = MessageBox.Show("Do you want to save before exiting?", "MCXShape", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (drslt == DialogResult.Yes)
                {
                    SaveXmlFile();
                }
                else if (drslt == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }
            }
            SaveKeyLocalMachine();
        }

        /// <summary>
        /// Shows the picture and caption for image index 0 to 6. Any other index leaves the current
        /// picture and caption as they were.
        /// </summary>
        private void SelectImageMCX(byte index)
        {
            switch (index)
            {
                case 0:
                    pictureBoxMCX.Image = MCXShape.Properties.Resources.MCX06C1;
                    labelMCX.Text = "- MCX06C -";
                    break;
                case 1:
                    pictureBoxMCX.Image = MCXShape.Properties.Resources.MCX06D1;
                    labelMCX.Text = "- MCX06D -";
                    break;
                case 2:
                    pictureBoxMCX.Image = MCXShape.Properties.Resources.MCX08M;
                    labelMCX.Text = "- MCX08 -";
                    break;
                case 3:
                    pictureBoxMCX.Image = MCXShape.Properties.Resources.MCX15B;
                    labelMCX.Text = "- MCX15 -";
                    break;
                case 4:
                    pictureBoxMCX.Image = MCXShape.Properties.Resources.MCX20B;
                    labelMCX.Text = "- MCX20 -";
                    break;
                case 5:
                    pictureBoxMCX.Image = MCXShape.Properties.Resources.LCX06C1;
                    labelMCX.Text = "- LCX06C -";
                    break;
                case 6:
                    pictureBoxMCX.Image = MCXShape.Properties.Resources.MCX061V;
                    labelMCX.Text = "- MCX061V -";
                    break;
                default:
                    break;
            }
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenXmlFile();
        }

        /// <summary>
        /// A project whose MenuList holds at most one entry is treated as empty throughout this
        /// file: saving and merging refuse it, and closing skips the change check.
        /// </summary>
        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (mcxData.MenuList.Count <= 1)
            {   // invalid project: nothing to save
                MessageBox.Show("No valid project!", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            SaveXmlFile();
        }

        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveAsXmlFile();
        }

        private void mergeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (mcxData.MenuList.Count <= 1)
            {   // invalid project: nothing to merge from
                MessageBox.Show("No valid project!", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            MergeXmlFile();
        }

        /// <summary>
        /// After confirmation, the first tab is shown and the form repainted before the reset.
        /// Clearing m_CurrentXmlFile makes the next Save go through the Save As dialog.
        /// </summary>
        private void newProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DialogResult rslt = MessageBox.Show("Do you want to create a new project?", "MCXShape", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (rslt == DialogResult.No)
            {
                return;
            }

            tabControlMcx.SelectedIndex = 0;
            // Refresh followed by a 1 ms sleep is used throughout this file to paint the form, and
            // any wait cursor, before long work holds the UI thread.
            this.Refresh();
            Thread.Sleep(1);

            InitializeNewProject();
            m_CurrentXmlFile = string.Empty;

            ApplyStringsForLanguage();
        }

        /// <summary>
        /// The options dialog receives the current batch file name and user code. The fields change
        /// only when the dialog closes with OK, so Cancel keeps the old values.
        /// </summary>
        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {

            frmOptions optionForm = new frmOptions(m_OptionsCompileBatchFileName, m_PermissionsUserCode);
            DialogResult result = optionForm.ShowDialog(this);

            if (result == DialogResult.OK)
            {
                m_OptionsCompileBatchFileName = optionForm.CompileBatchFileName;
                m_PermissionsUserCode = optionForm.PermissionsUserCode;
            }
        }

        /// <summary>
        /// Imports an XLS sheet into the project. ImportXls returns a negative code on failure: -1
        /// and -2 each have their own message, and any other negative value just restores the
        /// cursor and returns. On success the data is checked and converted and written to
        /// m_CurrentXmlFile. The form is then redrawn, with language strings applied before drawing
        /// and the I/O counts set after it.
        /// </summary>
        private void ImportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();

            openFileDialog.InitialDirectory = m_CurrentCompilePath;
            openFileDialog.Filter = "XLS files (*.XLS)|*.XLS";
            openFileDialog.FilterIndex = 2;
            openFileDialog.RestoreDirectory = true;

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                this.Cursor = Cursors.WaitCursor;

                this.Refresh();
                Thread.Sleep(1);

                int esito = ImportXls(openFileDialog.FileName);
                
                if (esito < 0)
                {
                    this.Cursor = Cursors.Default;

                    if (esito == -1)
                    {
                        MessageBox.Show("Import is not successful!", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    else if (esito == -2)
                    {
                        MessageBox.Show("File MCXShapAppCfg.xml not found: import is not possible!", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }

                    return;
                }
                
                CheckAndConvertMcxData();
                SaveClassToXml(m_CurrentXmlFile);

                ApplyStringsForLanguage();
                DrawMcxData();                
                SetNumberIOConfig();
                
                this.Cursor = Cursors.Default;
                MessageBox.Show("Import successfully completed!");
            }
        }

        /// <summary>
        /// Opens a project chosen in the dialog, with mcxs files listed by default and XML allowed.
        /// After LoadProjectFile, the path goes to the top of the recent list and the recent-files
        /// menu is rebuilt, whatever the outcome of the load.
        /// </summary>
        private void OpenXmlFile()
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();

            openFileDialog.InitialDirectory = m_CurrentCompilePath;
            openFileDialog.Filter = "MCX Shape files (*.mcxs)|*.mcxs|XML files (*.XML)|*.XML";
            openFileDialog.FilterIndex = 1;
            openFileDialog.RestoreDirectory = true;

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                string fullPathFile = openFileDialog.FileName;
                LoadProjectFile(fullPathFile);                
                AddToLastFilePathList(fullPathFile);
                LoadLastLoadedFileToMenu();
            }
        }        
        #region Last file selected management
        /// <summary>
        /// Fills the recent list with five empty strings, so it has exactly five slots before
        /// AddToLastFilePathList first trims it.
        /// </summary>
        private void InitializeLastFilePathList()
        {
            m_LastFilePathList.Clear();

            for (int i = 0; i < 5; i++)
            {
                m_LastFilePathList.Add(string.Empty);
            }            
        }
        /// <summary>
        /// Moves or inserts a path at the front, then trims back to five, most recent first. Remove
        /// drops the first equal entry, so a repeated path moves instead of appearing twice. For
        /// example, with [a,b,c,d,e], adding c gives [c,a,b,d,e]; adding f gives six items, and the
        /// last one, e, is removed. Starting from five empty slots, each new path pushes one empty
        /// slot out.
        /// </summary>
        private void AddToLastFilePathList(string filepath)
        {
            m_LastFilePathList.Remove(filepath);
            m_LastFilePathList.Insert(0, filepath);
            if (m_LastFilePathList.Count > 5)
            {
                m_LastFilePathList.RemoveAt(5);
            }
        }
        #endregion

        /// <summary>
        /// Loads a project file into a freshly reset project and always returns 0. If
        /// CheckMcxShapeVersion rejects the file's version, the project is reset again and the
        /// current file and compile paths are cleared, so the rejected data is not kept and the
        /// next save asks for a path. A file that passes the gateway template check is saved
        /// straight away through SaveXmlFile.
        /// </summary>
        public int LoadProjectFile(string filename)
        {
            tabControlMcx.SelectedIndex = 0;
            this.Cursor = Cursors.WaitCursor;

            this.Refresh();
            Thread.Sleep(1);

            InitializeNewProject();
            LoadXmlFile(filename);
            if (CheckMcxShapeVersion(mcxData.McxShapeVersion)) // is compatible
            {
                m_CurrentXmlFile = filename;
                // The compile path becomes the file's folder, which the open and import dialogs
                // use as their starting directory.
                m_CurrentCompilePath = GetDirPathFromFilePath(m_CurrentXmlFile);
            }
            else
            {
                InitializeNewProject();
                m_CurrentXmlFile = string.Empty;//empty if file is incompatible..
                m_CurrentCompilePath = string.Empty;//empty if file is incompatible..

                MessageBox.Show("File is not compatible whit the current version of MCXShape! Please, install a newer version of MCXShape. Download it from www.devicevendor.example/mcx.", "Attention!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            // Check if the open file is a valid "Gateway Template" config file: if valid, then automatically transform it to a mcx shape file and save it
            if (CheckGatewayTemplateConfigFile(filename))
            {
                // If the path was cleared above because the version was rejected, SaveXmlFile
                // falls through to the Save As dialog instead of writing to the source file.
                SaveXmlFile();
            }
            
            ApplyStringsForLanguage();

            this.Cursor = Cursors.Default;

            return 0;
        }
        /// <summary>
        /// Saves to m_CurrentXmlFile, or hands over to SaveAsXmlFile when no path is set. A source
        /// with an XML extension is saved under the same name with an mcxs extension, and the old
        /// file is deleted afterwards.
        /// </summary>
        private void SaveXmlFile()
        {
            if (m_CurrentXmlFile == string.Empty)
            {
                SaveAsXmlFile();
                return;
            }

            bool GotFileXmlAsSource = false;
            string filenametmp = string.Empty;

            this.Cursor = Cursors.WaitCursor;

            this.Refresh();
            Thread.Sleep(1);

            if (GetExtFromFileDirPath(m_CurrentXmlFile).ToUpper() == "XML")
            {
                GotFileXmlAsSource = true;
                filenametmp = m_CurrentXmlFile;
                // The last three characters are replaced. For example, "C:\p\a.xml" (length 10)
                // keeps its first 7 characters, "C:\p\a.", and becomes "C:\p\a.mcxs".
                int istb = m_CurrentXmlFile.Length;
                m_CurrentXmlFile = m_CurrentXmlFile.Substring(0, istb - 3) + "mcxs";
                MessageBox.Show("The current file (xml type) has been renamed to MCX Shape file (mcxs type)!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            GetMcxDataClass();
            SaveClassToXml(m_CurrentXmlFile);

            // The delete comes after SaveClassToXml has written the new file, so the data exists
            // under the new name before the old file goes.
            if (GotFileXmlAsSource)
            {   // delete the old XML file renamed as MCXS
                FileInfo fi = new FileInfo(filenametmp);
                fi.Delete();
            }

            ApplyStringsForLanguage();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Asks for a target mcxs file and, only on OK, saves there and makes it the current file
        /// and compile folder. Cancel changes nothing.
        /// </summary>
        private void SaveAsXmlFile()
        {
            string filename;

            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "MCX Shape files (*.mcxs)|*.mcxs";
            saveFileDialog.FilterIndex = 2;
            saveFileDialog.RestoreDirectory = true;

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                this.Cursor = Cursors.WaitCursor;

                this.Refresh();
                Thread.Sleep(1);

                filename = saveFileDialog.FileName;

                GetMcxDataClass();
                SaveClassToXml(filename);
                m_CurrentXmlFile = filename;
                m_CurrentCompilePath = GetDirPathFromFilePath(m_CurrentXmlFile);
                ApplyStringsForLanguage();

                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Opens the version history HTML file from the work directory. Any exception from starting
        /// it, such as one for a missing file, is shown as a message instead of propagating.
        /// </summary>
        private void MenuItemVersionHistory_Click(object sender, EventArgs e)
        {
            try
            {
                Process p = new Process();

                p.StartInfo.FileName = m_CurrentWorkDirectory + @"\MCXShapeVersionHistory.html";
                p.StartInfo.Arguments = "";
                p.EnableRaisingEvents = false;
                p.Start();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Attention", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void MenuItemInformation_Click(object sender, EventArgs e)
        {
            Form aboutForm = new frmAbout();
            aboutForm.ShowDialog();
        }

        /// <summary>
        /// Runs the merge dialog and, on OK, stores its file name and overwrite choices in the
        /// m_Merge fields before loading, so they are set by the time MergeProcedure runs. The
        /// chosen file is deserialized into mcxMerge and then merged. Nothing is merged if the
        /// dialog is cancelled or the file fails to load.
        /// </summary>
        private void MergeXmlFile()
        {
            frmMerge mergeForm = new frmMerge(m_CurrentCompilePath);
            DialogResult result = mergeForm.ShowDialog(this);

            if (result == DialogResult.OK )
            {
                m_MergeXmlFile = mergeForm.MergeFileName;
                m_MergeOverwriteMenuDescriptions = mergeForm.OverwriteMenuDescriptions;
                m_MergeOverwriteParamsDescriptions = mergeForm.OverwriteParamsDescriptions;
                m_MergeOverwriteAlarmsDescriptions = mergeForm.OverwriteAlarmsDescriptions;
                m_MergeOverwriteStringsDescriptions = mergeForm.OverwriteStringsDescriptions;
                m_MergeOverwriteIODescriptions = mergeForm.OverwriteIODescriptions;
                m_MergeOverwriteLabels = mergeForm.OverwriteLabels;
                m_MergeOverwriteLevel = mergeForm.OverwriteLevel;
                m_MergeOverwriteKappa = mergeForm.OverwriteKappa;
                m_MergeOverwriteVisibility = mergeForm.OverwriteVisibility;
                m_MergeOverwriteRW = mergeForm.OverwriteRW;

                XmlTextReader reader = null;
                try
                {
                    // Load the reader with the data file.
                    reader = new XmlTextReader(m_MergeXmlFile);// open the file stream
                    // A null XmlResolver stops the reader from resolving external resources, such
                    // as DTDs, referenced in the file.
                    reader.XmlResolver = null;

                    XmlSerializer xmlmr = new XmlSerializer((typeof(MCXShapeData)));

                    // CanDeserialize checks that the root element matches MCXShapeData. A file
                    // with another root shows the not-compatible message without being read
                    // further.
                    if (xmlmr.CanDeserialize(reader))
                    {
                        mcxMerge = (MCXShapeData)xmlmr.Deserialize(reader);

                        MergeProcedure();
                    }
                    else
                    {
                        MessageBox.Show("File not found or not compatible", "Attention!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
                catch (FileNotFoundException)
                {
                    // A missing file surfaces here once the reader first reads from it.
                    MessageBox.Show("File not found", "Attention!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                catch (InvalidOperationException)
                {
                    // Deserialize reports malformed or mismatched content as
                    // InvalidOperationException, and this shows the same message as an
                    // unrecognised root.
                    MessageBox.Show("File not found or not compatible", "Attention!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                finally
                {

                    reader.Close();
                }
                
            }
        }

               
    }//class
}//namespace
