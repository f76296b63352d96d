/*
 * Holds the state and startup sequence of a WinForms editor for MCX project data. That state
 * covers three separate Excel interop chains, grid copy/paste indices, counters, row limits and
 * flags for each IO kind, change and merge-overwrite flags, and the controls created by the
 * designer. The constructor builds the controls first, then runs a fixed chain of setup calls, and
 * ends with LoadLastLoadedFileToMenu, which copies five paths from m_LastFilePathList into the
 * File menu and hides the empty ones. LoadLanguagesToListView reads mcxData, fills the language
 * list, can rewrite the project's MultilanguagesConversionType, and shows or hides the language
 * panel to match. All these methods share instance fields that they read and write with no
 * locking.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using Microsoft.Office.Interop.Excel;
using System.Linq;

using System.Xml.Serialization;

namespace MCXShape
{
    public partial class frmOne : Form
    {
        // Excel objects
        private Microsoft.Office.Interop.Excel.Application objExcel;
        /// <summary>
        /// Each Excel chain has four levels: an Application, then a Workbook, its Sheets collection
        /// and one Worksheet. As fields, these references outlive any single method and stay set
        /// until they are overwritten.
        /// </summary>
        private Microsoft.Office.Interop.Excel.Workbook theWorkbook;
        private Microsoft.Office.Interop.Excel.Sheets theSheets;
        private Microsoft.Office.Interop.Excel.Worksheet worksheet;
        /// <summary>
        /// The Language chain keeps the same four levels in its own fields, so assigning it never
        /// overwrites objExcel or theWorkbook, and both workbooks can be referenced at the same
        /// time.
        /// </summary>
        private Microsoft.Office.Interop.Excel.Application objExcelLanguage;
        private Microsoft.Office.Interop.Excel.Workbook theWorkbookLanguage;
        private Microsoft.Office.Interop.Excel.Sheets theSheetsLanguage;
        private Microsoft.Office.Interop.Excel.Worksheet worksheetLanguage;
        /// <summary>
        /// The Merge chain is a third independent set of fields. With all three chains assigned,
        /// the form holds three Excel Application references side by side.
        /// </summary>
        private Microsoft.Office.Interop.Excel.Application objExcelMerge;
        private Microsoft.Office.Interop.Excel.Workbook theWorkbookMerge;
        private Microsoft.Office.Interop.Excel.Sheets theSheetsMerge;
        private Microsoft.Office.Interop.Excel.Worksheet worksheetMerge;

        // Grid copy/paste functions variables
        private int p_RowToCopy;
        /// <summary>
        /// The copy and paste row indices are plain ints that start at 0, which is also a valid
        /// DataGridView row index. The default value alone therefore cannot tell "row 0 copied"
        /// apart from "nothing copied yet".
        /// </summary>
        private int p_RowToPaste;
        /// <summary>
        /// This row and column pair is 0,0 by default. DataGridView rows and columns are indexed
        /// from zero, so that pair names the top-left cell.
        /// </summary>
        private int p_CurrRowParam;
        private int p_CurrColParam;

        // Initialize list for last autosaved temp files processed...
        private System.Collections.Generic.List<string> m_LastFilePathList = new System.Collections.Generic.List<string>();

        // Sets containing the AnalogInput/AnalogOutput Type Selections
        public List<AnalogIOType> AITypeList = new List<AnalogIOType>();
        /// <summary>
        /// Both lists are public and created at declaration. They are never null, even before
        /// InitializeIOTypeList runs in the constructor, and code outside the form can read or
        /// change them directly.
        /// </summary>
        public List<AnalogIOType> AOTypeList = new List<AnalogIOType>();

        // MCX data class
        MCXShapeData mcxData;

        // SAVE FILES
        // CurrentStream
        private System.IO.MemoryStream mcxMemoryCurr;
        // LastSavedStream
        private System.IO.MemoryStream mcxMemoryLast;

        // MCX merge data class
        MCXShapeData mcxMerge;

        // AppCfg data
        MCXShapeAppCfg mcxAppCfg;

        // Application Subtype
        private byte m_ApplicationSubtype;

        // Import File Type
        private byte m_CurrentImportType;

        // Selected Parent menu ID
        private int m_SelectedParentID;

        // Currently selected parameter ID
        private int m_SelectedParamID;

        /// <summary>
        /// These path and name fields start as String.Empty rather than null, so calls such as
        /// Length, or comparisons with String.Empty, work on them before any file is chosen.
        /// </summary>
        private string m_XlsImportFilename = String.Empty;
        /// <summary>
        /// The constructor overwrites this with Application.StartupPath before any other setup
        /// call. After construction it holds the folder of the running executable rather than empty
        /// text.
        /// </summary>
        private string m_CurrentWorkDirectory = String.Empty;
        private string m_CurrentLanguage = String.Empty;
        private string m_CurrentXmlFile = String.Empty;
        private string m_CurrentCompilePath = String.Empty;
        /// <summary>
        /// The merge file name is kept apart from m_CurrentXmlFile, so setting a merge source
        /// leaves the current project path unchanged.
        /// </summary>
        private string m_MergeXmlFile = String.Empty;

        // Current Import MCX
        private string m_CurrentImportMCX = "MCX20";

        // Current Import Expansion
        private string m_CurrentImportExpansion = "NO";

        /// <summary>
        /// Running totals for each IO kind (AI, AO, DI and DO), all starting at 0.
        /// </summary>
        private int m_numTotAI = 0;
        private int m_numTotAO = 0;
        private int m_numTotDI = 0;
        private int m_numTotDO = 0;

        /// <summary>
        /// Row limits for each IO kind: 26 for AI, 16 for AO, and 32 each for DI and DO. They are
        /// ordinary fields rather than const, so they can be reassigned at run time.
        /// </summary>
        private int m_maxRowAI = 26;
        private int m_maxRowAO = 16;
        private int m_maxRowDI = 32;
        private int m_maxRowDO = 32;

        /// <summary>
        /// One flag per IO group, all starting false. AI and AO each have two flags (1 and 2),
        /// while DI and DO have one each.
        /// </summary>
        private bool m_IOCheckAI1 = false;
        private bool m_IOCheckAI2 = false;
        private bool m_IOCheckAO1 = false;
        private bool m_IOCheckAO2 = false;
        private bool m_IOCheckDI = false;
        private bool m_IOCheckDO = false;

        /// <summary>
        /// The name of the batch file for compile options stays empty until it is assigned.
        /// </summary>
        private string m_OptionsCompileBatchFileName = String.Empty;

        /// <summary>
        /// This is a plain bool, like m_IsLoadingDeviceCombo and m_IsLoadingExpansionCombo below.
        /// Once set to true, it stays true for the life of the form unless it is set back to false,
        /// including after an exception.
        /// </summary>
        private bool m_IsLoadingParamCombo = false;

        // Variable to trace if we're drawing or not the settings according to changes in menus
        private bool m_IsRunningDrawFunctionalities;

        /// <summary>
        /// Highest IDs for menus, parameters and status variables. They have no initializer, so all
        /// three start at 0.
        /// </summary>
        private int m_MaxMenuID;
        private int m_MaxParamID;
        private int m_MaxStatusVarID;

        /// <summary>
        /// Change flags for the parameter, alarm and string grids. Bool fields default to false, so
        /// each grid starts as unchanged.
        /// </summary>
        private bool m_ChangeValueGridParameters;
        private bool m_ChangeValueGridAlarms;
        private bool m_ChangeValueGridStrings;

        /// <summary>
        /// The same default-false change flags, one for each of the four IO configuration grids.
        /// </summary>
        private bool m_ChangeValueGridConfigDI;
        private bool m_ChangeValueGridConfigAI;
        private bool m_ChangeValueGridConfigDO;
        private bool m_ChangeValueGridConfigAO;

        // Permission level
        private int m_PermissionLevel;

        /// <summary>
        /// The user code starts empty. m_PermissionLevel above has no initializer and starts at 0.
        /// </summary>
        private string m_PermissionsUserCode = String.Empty;

        // Variable indicating standard or multilanguage strings
        private byte m_CurrentDescriptionLanguage;

        // MCX code needed variable
        private byte m_CurrentImageMCX;

        // Device settings list
        private List<DeviceSettings> m_DeviceSettingList = new List<DeviceSettings>();

        // Expansions settings list
        private List<DeviceSettings> m_ExpansionSettingList = new List<DeviceSettings>();

        private bool m_ProjectToSave = false;

        // Variable to store column counter for parameters first language
        private int m_ParamFirstLanguageCol = 18;
        // Variable to store column counter for alarms first language
        private int m_AlarmFirstLanguageCol = 19;

        /// <summary>
        /// The list is created at declaration, so it is empty but never null.
        /// </summary>
        private List<int> m_MenuParameterList = new List<int>();

        // Boolean variables to trace which descriptions are overwritten on merge
        bool m_MergeOverwriteMenuDescriptions = false;
        /// <summary>
        /// Overwrite choices for each kind of description, all starting false. They are private,
        /// unlike the four flags below.
        /// </summary>
        bool m_MergeOverwriteParamsDescriptions = false;
        bool m_MergeOverwriteAlarmsDescriptions = false;
        bool m_MergeOverwriteStringsDescriptions = false;
        bool m_MergeOverwriteIODescriptions = false;

        // Boolean variable to trace if we want to overwrite also Labels
        bool m_MergeOverwriteLabels = false;

        /// <summary>
        /// These four flags are public, so a class holding a reference to the form can set them
        /// directly. All start false.
        /// </summary>
        public bool m_MergeOverwriteLevel = false;
        public bool m_MergeOverwriteKappa = false;
        public bool m_MergeOverwriteVisibility = false;
        public bool m_MergeOverwriteRW = false;

        /// <summary>
        /// Loading flags for the device and expansion combos, both false when the form is
        /// constructed.
        /// </summary>
        bool m_IsLoadingDeviceCombo = false;
        bool m_IsLoadingExpansionCombo = false;

        /// <summary>
        /// The destination index starts at 0.
        /// </summary>
        int m_indexDest = 0;

        // Command line arguments
        public string[] args = new string[] { };

        // Public variable for settings return code
        public int RetCode = 0;

        // Form controls
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Each control field is null until InitializeComponent assigns it, which is why that call
        /// comes first in the constructor.
        /// </summary>
        private System.Windows.Forms.ImageList imgLstAlbero;
        private System.Windows.Forms.MenuStrip menuStripMain;
        private System.Windows.Forms.ToolStrip toolStripMainMenu;
        private System.Windows.Forms.ToolStripButton toolStripButtonOpen;
        private System.Windows.Forms.ToolStripButton toolStripButtonAbout;
        private System.Windows.Forms.ToolStripButton toolStripButtonHelp;
        private System.Windows.Forms.StatusStrip statusStripOne;
        private System.Windows.Forms.TabPage tabPageDO;
        private System.Windows.Forms.TabPage tabPageAI;
        private System.Windows.Forms.TabPage tabPageDI;
        private System.Windows.Forms.Button btnSaveToC;
        private System.Windows.Forms.TabControl tabControlMcx;
        private System.Windows.Forms.TabPage tabPageCompile;
        private System.Windows.Forms.TabPage tabPageAO;
        private System.Windows.Forms.TabPage tabPageAlm;
        private System.Windows.Forms.TabPage tabPageMenu;
        private System.Windows.Forms.DataGridView dataGridViewParam;
        private System.Windows.Forms.TreeView treeViewMenu;
        private System.Windows.Forms.GroupBox groupBoxApp;
        private System.Windows.Forms.DataGridView dataGridViewAIFunctions;
        private System.Windows.Forms.DataGridView dataGridViewAIConfig;
        private System.Windows.Forms.DataGridView dataGridViewAOConfig;
        private System.Windows.Forms.DataGridView dataGridViewAOFunctions;
        private System.Windows.Forms.DataGridView dataGridViewAlarms;
        private System.Windows.Forms.DataGridView dataGridViewDIFunctions;
        private System.Windows.Forms.DataGridView dataGridViewDIConfig;
        private System.Windows.Forms.DataGridView dataGridViewDOConfig;
        private System.Windows.Forms.DataGridView dataGridViewDOFunctions;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripTree;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAddMenu;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemRemove;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAddParam;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripGrid;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAdd;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCopy;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemPaste;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemRem;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comboBoxMcxModel;
        private System.Windows.Forms.TextBox textBoxAppName;
        private System.Windows.Forms.TextBox textBoxAppDescription;
        private System.Windows.Forms.TextBox textBoxAppVersion;
        private System.Windows.Forms.PictureBox pictureBoxLogo;
        private System.Windows.Forms.TabPage tabPageAppStrings;
        private System.Windows.Forms.DataGridView dataGridViewAppStrings;
        private System.Windows.Forms.ToolStripButton toolStripButtonSave;
        private System.Windows.Forms.ToolStripMenuItem MenuFile;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripStrings;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuStringsAdd;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuStringsCopy;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuStringsPaste;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuStringsRemove;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox comboBoxMcxExpansion;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem newProjectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemUpdate;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemEspandi;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemComprimi;
        private System.Windows.Forms.ComboBox comboBoxLanguages;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripAlarms;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuAlarmsAdd;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuAlarmsCopy;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuAlarmsPaste;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuAlarmsRemove;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemEditMenu;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemExpandNode;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCollapseNode;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
        private System.Windows.Forms.Label labelCodeMissing;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAddSubMenu;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem ImportFiletoolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ExportFiletoolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemInsert;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuAlarmsInsert;
        private System.Windows.Forms.ComboBox comboBoxParam;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuCopyFirstElement;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuAlarmsCopyDesc;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem ExportMenutoolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mergeToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorMerge;
        private System.Windows.Forms.PictureBox pictureBoxMCX;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBarImport;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelImport;
        private System.Windows.Forms.ToolStripMenuItem ImportToolStripMenuItem;
        private System.Windows.Forms.Label labelMCX;
        private System.Windows.Forms.Timer timerMCX;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripMenuItem GatewayConfigtoolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripButtonPrint;
        private System.Windows.Forms.ToolStripMenuItem printToolStripMenu;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripMenuItem PrintD_toolStripMenu;
        private System.Windows.Forms.ToolStripMenuItem PrintE_toolStripMenu;
        private System.Windows.Forms.ToolStripMenuItem PrintF_toolStripMenu;
        private System.Windows.Forms.TabPage tabPageFunc;
        private System.Windows.Forms.DataGridView dataGridViewFunctionalities;
        private System.Windows.Forms.Button btn_Upload;
        private System.Windows.Forms.Button btn_Simulator;
        private System.Windows.Forms.Button btn_Myk;
        private System.Windows.Forms.ToolStripMenuItem ProjectOptionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem MyKManagerToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
        private System.Windows.Forms.ToolStripButton toolStripButtonMyKManager;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnName;
        private System.Windows.Forms.TabControl tabControlParamVar;
        private System.Windows.Forms.TabPage tabPageParam;
        private System.Windows.Forms.TabPage tabPageStatusVar;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripStatusVar;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemStatusVarAdd;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemStatusVarInsert;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemStatusVarRemove;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemStatusVarAddToNewGroup;
        private System.Windows.Forms.ToolStripMenuItem mergeXLStoolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorXLS;
        private System.Windows.Forms.DataGridView dataGridViewStatusVar;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewComboBoxColumn2;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewComboBoxColumn4;
        private System.Windows.Forms.ContextMenuStrip contextMenuParameters;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSearchParam;
        private System.Windows.Forms.ToolStripTextBox toolStripTextBoxParamLabel;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemApplySearch;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCancelSearch;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemInitMenuVar;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn22;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewComboBoxColumn7;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewComboBoxColumn8;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn18;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewComboBoxColumn5;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewComboBoxColumn6;
        private System.Windows.Forms.ToolStripMenuItem PrintG_toolStripMenu;
        private System.Windows.Forms.ToolStripMenuItem PrintC_toolStripMenu;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxDescription;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxEnabled;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxName;
        private System.Windows.Forms.DataGridViewTextBoxColumn DefineListDepends;
        private System.Windows.Forms.ToolStripMenuItem PrintV_toolStripMenu;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.DataGridViewTextBoxColumn AlarmGridColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn AlarmGridColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn AlarmGridColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn AlarmGridColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn AlarmGridColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn AlarmGridColumn6;
        private System.Windows.Forms.DataGridViewTextBoxColumn AlarmGridColumn7;
        private System.Windows.Forms.DataGridViewCheckBoxColumn AlarmGridColumn8;
        private System.Windows.Forms.DataGridViewCheckBoxColumn AlarmGridColumn9;
        private System.Windows.Forms.DataGridViewCheckBoxColumn AlarmGridColumn10;
        private System.Windows.Forms.DataGridViewCheckBoxColumn AlarmGridColumn11;
        private System.Windows.Forms.DataGridViewTextBoxColumn AlarmGridColumn19;
        private System.Windows.Forms.DataGridViewTextBoxColumn AlarmGridColumn18;
        private System.Windows.Forms.DataGridViewTextBoxColumn AlarmGridColumn12;
        private System.Windows.Forms.DataGridViewComboBoxColumn AlarmGridColumn13;
        private System.Windows.Forms.DataGridViewComboBoxColumn AlarmGridColumn14;
        private System.Windows.Forms.DataGridViewComboBoxColumn AlarmGridColumn15;
        private System.Windows.Forms.DataGridViewComboBoxColumn AlarmGridColumn16;
        private System.Windows.Forms.DataGridViewComboBoxColumn AlarmGridColumn17;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSortParam;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private System.Windows.Forms.SplitContainer splitContainerMenu;
        private System.Windows.Forms.ToolStripMenuItem MenuInfo;
        private System.Windows.Forms.ToolStripMenuItem MenuItemVersionHistory;
        private System.Windows.Forms.ToolStripMenuItem MenuItemInformation;
        private System.Windows.Forms.DataGridViewTextBoxColumn DIGridLabelColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn DIGridDescriptionColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn DIGridVariableNameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn DIGridFunctionalityColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn DOGridLabelColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn DOGridDescriptionColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn DOGridVariableNameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn DOGridFunctionalityColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn AOGridLabelColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn AOGridDescriptionColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn AOGridVariableNameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn AOGridFunctionalityColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewComboBoxColumn1;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewComboBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn12;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn13;
        private System.Windows.Forms.DataGridViewComboBoxColumn ColumnDec;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxOffset;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column29;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column30;
        private System.Windows.Forms.DataGridViewTextBoxColumn AIGridLabelColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn AIGridDescriptionColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn AIGridVariableNameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn AIGridFunctionalityColumn;
        /// <summary>
        /// LoadLanguagesToListView fills this list with one item per entry of mcxData.LanguageList,
        /// in list order, and hides its column header.
        /// </summary>
        private System.Windows.Forms.ListView listViewLanguages;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.Label labelLanguageList;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// The panel and labelLanguageList are only shown together, and only when Multilanguages is
        /// true and MultilanguagesConversionType ends up as 3.
        /// </summary>
        private System.Windows.Forms.Panel panelLanguageList;
        /// <summary>
        /// LoadLanguagesToListView sets this box from mcxData.Multilanguages and then disables it,
        /// so it mirrors the project setting but cannot be clicked afterwards.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxMultiLang;
        private System.Windows.Forms.ToolStripButton toolStripButtonCompile;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator16;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator17;
        /// <summary>
        /// These are the five recent-file items. LoadLastLoadedFileToMenu reaches them through
        /// MenuFile.DropDownItems by string keys matched against each item's Name property, not
        /// through these fields. Changing an item's Name therefore breaks that lookup even if the
        /// field is renamed to match.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemPath1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemPath2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemPath3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemPath4;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemPath5;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator18;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        private System.Windows.Forms.DataGridViewComboBoxColumn Column7;
        private System.Windows.Forms.DataGridViewComboBoxColumn Column8;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Column9;
        private System.Windows.Forms.DataGridViewComboBoxColumn Column10;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column11;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column12;
        private System.Windows.Forms.DataGridViewComboBoxColumn Column31;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnNotes;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column15;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Column14;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column16;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column13;
        private System.Windows.Forms.DataGridViewTextBoxColumn StatusVarColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn StatusVarColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn StatusVarColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn StatusVarColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn StatusVarColumn5;
        private System.Windows.Forms.DataGridViewComboBoxColumn StatusVarColumn6;
        private System.Windows.Forms.DataGridViewComboBoxColumn StatusVarColumn7;
        private System.Windows.Forms.DataGridViewComboBoxColumn StatusVarColumn8;
        private System.Windows.Forms.DataGridViewCheckBoxColumn StatusVarColumn9;
        private System.Windows.Forms.DataGridViewComboBoxColumn StausVarColumn10;
        private System.Windows.Forms.DataGridViewTextBoxColumn StausVarColumn11;
        private System.Windows.Forms.DataGridViewTextBoxColumn StausVarColumn12;
        private System.Windows.Forms.DataGridViewTextBoxColumn StausVarColumn13;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn StausVarColumn14;
        private System.Windows.Forms.DataGridViewTextBoxColumn StausVarColumn15;
        private System.Windows.Forms.DataGridViewCheckBoxColumn StausVarColumn16;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator19;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSelectAllVar;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemUnselectAllVar;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator20;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSelectAllParam;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemUnselectAllParam;

        /// <summary>
        /// m_CurrentWorkDirectory is set before any Initialize or Read call, so each of them
        /// already sees the startup folder instead of an empty string. LoadLastLoadedFileToMenu
        /// runs last and indexes m_LastFilePathList from 0 to 4. InitializeLastFilePathList, called
        /// earlier, has to leave at least five entries for that step to succeed.
        /// </summary>
        public frmOne()
        {
          // This call must stay first: every control field is null until it runs, and later steps
          // such as LoadLastLoadedFileToMenu write to menu items.
          InitializeComponent();
          // Retrieve application startup folder
          m_CurrentWorkDirectory = System.Windows.Forms.Application.StartupPath;
          // Initialize Last Files Processed
          InitializeLastFilePathList();
          // Initialize Device Settings and assorted combos
          ReadDeviceSettingsFromIni();
          // This runs once the controls exist and right after ReadDeviceSettingsFromIni, ahead of
          // the IO, configuration, project and permission steps.
          LoadDeviceAndExpansionCombo();
          // Initialize IO lists and contents
          InitializeIOTypeList();
          // Initialize appCfg
          InitializeAppCfg();
          // Initialize project
          InitializeNewProject();

          // If the app is installed on a machine with a License Code, apply permissions
          ReadKeyLocalMachine();

          // Apply Limits from Permission Levels
          GetLevelPermissions();
          
          // Provide string translations
          ApplyStringsForLanguage();
              
          // If user code is for trying program, disallow certain operations
          ApplyUserPermissions();

          // Select actual image
          m_CurrentImageMCX = 2;
          // The field is assigned first and then passed in, so after this call m_CurrentImageMCX
          // and the argument agree at 2.
          SelectImageMCX(m_CurrentImageMCX);

          // Load Last Loaded File
          LoadLastLoadedFileToMenu();
        }
        /// <summary>
        /// Fills the five recent-file menu slots from m_LastFilePathList. The list must hold at
        /// least five entries, or the index [4] throws ArgumentOutOfRangeException. The keys are
        /// looked up by name in MenuFile.DropDownItems, with the items' exact names, since the
        /// lookup ignores case on .NET but not on Mono. If no item has that name, the indexer
        /// returns null and the next access throws NullReferenceException.
        /// </summary>
        private void LoadLastLoadedFileToMenu()
        {
            // *** Load last MCX file loaded (if any)
          MenuFile.DropDownItems["toolStripMenuItemPath1"].Text = m_LastFilePathList[0];
          // The text is assigned before the test, so it always matches the list entry whether or
          // not the item is shown. For example, "" gives a hidden item with empty text, while
          // "proj.xml" gives a visible item reading proj.xml. A null entry compares unequal to
          // String.Empty, so it would make the item visible with no text.
          if (m_LastFilePathList[0] != String.Empty)
          {
            MenuFile.DropDownItems["toolStripMenuItemPath1"].Visible = true;
          }
          else
          {
            MenuFile.DropDownItems["toolStripMenuItemPath1"].Visible = false;
          }
          // The second slot reads index 1 and follows the same rule as the first: set the text,
          // then show or hide the item.
          MenuFile.DropDownItems["toolStripMenuItemPath2"].Text = m_LastFilePathList[1];
          if (m_LastFilePathList[1] != String.Empty)
          {
            MenuFile.DropDownItems["toolStripMenuItemPath2"].Visible = true;
          }
          else
          {
            MenuFile.DropDownItems["toolStripMenuItemPath2"].Visible = false;
          }
          // The third slot reads index 2 with the same set-then-show-or-hide rule.
          MenuFile.DropDownItems["toolStripMenuItemPath3"].Text = m_LastFilePathList[2];
          if (m_LastFilePathList[2] != String.Empty)
          {
            MenuFile.DropDownItems["toolStripMenuItemPath3"].Visible = true;
          }
          else
          {
            MenuFile.DropDownItems["toolStripMenuItemPath3"].Visible = false;
          }
          // The fourth slot reads index 3 with the same rule.
          MenuFile.DropDownItems["toolStripMenuItemPath4"].Text = m_LastFilePathList[3];
          if (m_LastFilePathList[3] != String.Empty)
          {
            MenuFile.DropDownItems["toolStripMenuItemPath4"].Visible = true;
          }
          else
          {
            MenuFile.DropDownItems["toolStripMenuItemPath4"].Visible = false;
          }
          // The fifth slot reads index 4, the last one this method reads. Any entries after index
          // 4 never reach the menu.
          MenuFile.DropDownItems["toolStripMenuItemPath5"].Text = m_LastFilePathList[4];
          if (m_LastFilePathList[4] != String.Empty)
          {
            MenuFile.DropDownItems["toolStripMenuItemPath5"].Visible = true;
          }
          else
          {
            MenuFile.DropDownItems["toolStripMenuItemPath5"].Visible = false;
          }
        }
        /// <summary>
        /// Rebuilds the language list and the multilanguage controls from mcxData. Both mcxData and
        /// its LanguageList must be non-null. Items are created in list order, so right after the
        /// call, list entry i matches ListView item i. The method can change
        /// mcxData.MultilanguagesConversionType, so calling it alters project data as well as the
        /// view.
        /// </summary>
        private void LoadLanguagesToListView()
        {
          // Hiding the header leaves only the item rows visible; the column itself still exists
          // and holds the item text.
          listViewLanguages.HeaderStyle = ColumnHeaderStyle.None;
          // Clearing first means a second call replaces the items instead of adding another copy
          // of each language.
          listViewLanguages.Items.Clear();
          for (int i = 0; i < mcxData.LanguageList.Count; i++)
          {
            ListViewItem itm;
            // Each language's Name becomes the item text, and image index 0 selects the first
            // image in the list view's image list.
            itm = new ListViewItem(mcxData.LanguageList[i].Name, 0);
            // Checked is set while the item is not yet in the list view, and the state goes in
            // with the item on Add.
            itm.Checked = mcxData.LanguageList[i].Checked;
            listViewLanguages.Items.Add(itm);
          }

          // Enable Language Multilanguage Management if needed
          if (mcxData.Multilanguages)
          {
            // Force conversion to wrong value if Standard Strings and Multilanguage
            if (mcxData.MultilanguagesConversionType == 2 && mcxData.CompileData.FirstLanguageID != 0)
            {
              // Worked case: with Multilanguages true, type 2 and FirstLanguageID 5, the type
              // becomes 3 and the panel below is shown. With FirstLanguageID 0, the type stays 2
              // and the panel stays hidden. The write goes to mcxData itself, so it remains after
              // the method returns.
              mcxData.MultilanguagesConversionType = 3;
            }
            // Only type 3 shows the label and panel. Any other value hides both, while the
            // checkbox is still checked.
            if (mcxData.MultilanguagesConversionType == 3)
            {
              labelLanguageList.Visible = true;
              panelLanguageList.Visible = true;
            }
            else
            {
              labelLanguageList.Visible = false;
              panelLanguageList.Visible = false;
            }
            // The checkbox follows mcxData.Multilanguages in both branches: checked here,
            // unchecked in the else branch.
            checkBoxMultiLang.Checked = true;
          }
          else
          {
            // With Multilanguages false, the conversion type is neither read nor changed, and both
            // language controls are hidden whatever its value.
            labelLanguageList.Visible = false;
            panelLanguageList.Visible = false;
            checkBoxMultiLang.Checked = false;
          }
          // The box is disabled in both branches, so after this call it shows the project's
          // setting but cannot be toggled from the form.
          checkBoxMultiLang.Enabled = false;
        }
    }
}
