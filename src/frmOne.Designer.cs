namespace MCXShape
{
  public partial class frmOne : System.Windows.Forms.Form
  {
    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOne));
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle21 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle22 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle23 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle24 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle25 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle26 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle27 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle28 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle29 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle30 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle31 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle32 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle33 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle34 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle35 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle36 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle37 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle38 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle39 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle40 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle41 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle42 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle43 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle44 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle45 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle46 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle47 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle48 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle49 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle50 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle51 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle52 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle53 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle54 = new System.Windows.Forms.DataGridViewCellStyle();
      this.imgLstAlbero = new System.Windows.Forms.ImageList(this.components);
      this.menuStripMain = new System.Windows.Forms.MenuStrip();
      this.MenuFile = new System.Windows.Forms.ToolStripMenuItem();
      this.newProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
      this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.printToolStripMenu = new System.Windows.Forms.ToolStripMenuItem();
      this.PrintV_toolStripMenu = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
      this.PrintD_toolStripMenu = new System.Windows.Forms.ToolStripMenuItem();
      this.PrintC_toolStripMenu = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
      this.PrintE_toolStripMenu = new System.Windows.Forms.ToolStripMenuItem();
      this.PrintF_toolStripMenu = new System.Windows.Forms.ToolStripMenuItem();
      this.PrintG_toolStripMenu = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
      this.mergeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparatorMerge = new System.Windows.Forms.ToolStripSeparator();
      this.ImportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mergeXLStoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparatorXLS = new System.Windows.Forms.ToolStripSeparator();
      this.toolStripMenuItemPath1 = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemPath2 = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemPath3 = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemPath4 = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemPath5 = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
      this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.MyKManagerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
      this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
      this.ImportFiletoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.ExportFiletoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
      this.ExportMenutoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
      this.ProjectOptionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.GatewayConfigtoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.MenuInfo = new System.Windows.Forms.ToolStripMenuItem();
      this.MenuItemVersionHistory = new System.Windows.Forms.ToolStripMenuItem();
      this.MenuItemInformation = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMainMenu = new System.Windows.Forms.ToolStrip();
      this.toolStripButtonOpen = new System.Windows.Forms.ToolStripButton();
      this.toolStripButtonSave = new System.Windows.Forms.ToolStripButton();
      this.toolStripButtonPrint = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
      this.toolStripButtonCompile = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
      this.toolStripButtonMyKManager = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
      this.toolStripButtonAbout = new System.Windows.Forms.ToolStripButton();
      this.toolStripButtonHelp = new System.Windows.Forms.ToolStripButton();
      this.statusStripOne = new System.Windows.Forms.StatusStrip();
      this.toolStripStatusLabelImport = new System.Windows.Forms.ToolStripStatusLabel();
      this.toolStripProgressBarImport = new System.Windows.Forms.ToolStripProgressBar();
      this.tabPageDO = new System.Windows.Forms.TabPage();
      this.dataGridViewDOConfig = new System.Windows.Forms.DataGridView();
      this.dataGridViewTextBoxColumn22 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.dataGridViewComboBoxColumn7 = new System.Windows.Forms.DataGridViewComboBoxColumn();
      this.dataGridViewComboBoxColumn8 = new System.Windows.Forms.DataGridViewComboBoxColumn();
      this.dataGridViewDOFunctions = new System.Windows.Forms.DataGridView();
      this.DOGridLabelColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.DOGridDescriptionColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.DOGridVariableNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.DOGridFunctionalityColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.contextMenuStripGrid = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.toolStripMenuItemAdd = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemInsert = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemCopy = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemPaste = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemRem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemUpdate = new System.Windows.Forms.ToolStripMenuItem();
      this.tabPageAI = new System.Windows.Forms.TabPage();
      this.dataGridViewAIConfig = new System.Windows.Forms.DataGridView();
      this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.dataGridViewComboBoxColumn1 = new System.Windows.Forms.DataGridViewComboBoxColumn();
      this.dataGridViewComboBoxColumn3 = new System.Windows.Forms.DataGridViewComboBoxColumn();
      this.dataGridViewTextBoxColumn12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.dataGridViewTextBoxColumn13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.ColumnDec = new System.Windows.Forms.DataGridViewComboBoxColumn();
      this.dataGridViewTextBoxOffset = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Column29 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.dataGridViewCheckBoxColumn1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
      this.Column30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.dataGridViewAIFunctions = new System.Windows.Forms.DataGridView();
      this.AIGridLabelColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.AIGridDescriptionColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.AIGridVariableNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.AIGridFunctionalityColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.tabPageDI = new System.Windows.Forms.TabPage();
      this.dataGridViewDIConfig = new System.Windows.Forms.DataGridView();
      this.dataGridViewTextBoxColumn18 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.dataGridViewComboBoxColumn5 = new System.Windows.Forms.DataGridViewComboBoxColumn();
      this.dataGridViewComboBoxColumn6 = new System.Windows.Forms.DataGridViewComboBoxColumn();
      this.dataGridViewDIFunctions = new System.Windows.Forms.DataGridView();
      this.DIGridLabelColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.DIGridDescriptionColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.DIGridVariableNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.DIGridFunctionalityColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.btnSaveToC = new System.Windows.Forms.Button();
      this.tabControlMcx = new System.Windows.Forms.TabControl();
      this.tabPageCompile = new System.Windows.Forms.TabPage();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.checkBoxMultiLang = new System.Windows.Forms.CheckBox();
      this.label9 = new System.Windows.Forms.Label();
      this.panelLanguageList = new System.Windows.Forms.Panel();
      this.listViewLanguages = new System.Windows.Forms.ListView();
      this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
      this.btn_Myk = new System.Windows.Forms.Button();
      this.labelLanguageList = new System.Windows.Forms.Label();
      this.btn_Upload = new System.Windows.Forms.Button();
      this.btn_Simulator = new System.Windows.Forms.Button();
      this.comboBoxLanguages = new System.Windows.Forms.ComboBox();
      this.labelMCX = new System.Windows.Forms.Label();
      this.pictureBoxMCX = new System.Windows.Forms.PictureBox();
      this.labelCodeMissing = new System.Windows.Forms.Label();
      this.pictureBox2 = new System.Windows.Forms.PictureBox();
      this.tabPageMenu = new System.Windows.Forms.TabPage();
      this.splitContainerMenu = new System.Windows.Forms.SplitContainer();
      this.treeViewMenu = new System.Windows.Forms.TreeView();
      this.contextMenuStripTree = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.toolStripMenuItemAddMenu = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemAddSubMenu = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemEditMenu = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
      this.toolStripMenuItemAddParam = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
      this.toolStripMenuItemRemove = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
      this.toolStripMenuItemExpandNode = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemCollapseNode = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemEspandi = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemComprimi = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
      this.toolStripMenuItemSortParam = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
      this.toolStripMenuItemInitMenuVar = new System.Windows.Forms.ToolStripMenuItem();
      this.tabControlParamVar = new System.Windows.Forms.TabControl();
      this.tabPageParam = new System.Windows.Forms.TabPage();
      this.comboBoxParam = new System.Windows.Forms.ComboBox();
      this.dataGridViewParam = new System.Windows.Forms.DataGridView();
      this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Column7 = new System.Windows.Forms.DataGridViewComboBoxColumn();
      this.Column8 = new System.Windows.Forms.DataGridViewComboBoxColumn();
      this.Column9 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
      this.Column10 = new System.Windows.Forms.DataGridViewComboBoxColumn();
      this.Column11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Column12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Column31 = new System.Windows.Forms.DataGridViewComboBoxColumn();
      this.ColumnNotes = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Column15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Column14 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
      this.Column16 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Column13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.contextMenuParameters = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.toolStripMenuItemSearchParam = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripTextBoxParamLabel = new System.Windows.Forms.ToolStripTextBox();
      this.toolStripMenuItemApplySearch = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemCancelSearch = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator20 = new System.Windows.Forms.ToolStripSeparator();
      this.toolStripMenuItemSelectAllParam = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemUnselectAllParam = new System.Windows.Forms.ToolStripMenuItem();
      this.tabPageStatusVar = new System.Windows.Forms.TabPage();
      this.dataGridViewStatusVar = new System.Windows.Forms.DataGridView();
      this.StatusVarColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.StatusVarColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.StatusVarColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.StatusVarColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.StatusVarColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.StatusVarColumn6 = new System.Windows.Forms.DataGridViewComboBoxColumn();
      this.StatusVarColumn7 = new System.Windows.Forms.DataGridViewComboBoxColumn();
      this.StatusVarColumn8 = new System.Windows.Forms.DataGridViewComboBoxColumn();
      this.StatusVarColumn9 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
      this.StausVarColumn10 = new System.Windows.Forms.DataGridViewComboBoxColumn();
      this.StausVarColumn11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.StausVarColumn12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.StausVarColumn13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.dataGridViewCheckBoxColumn2 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
      this.StausVarColumn14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.StausVarColumn15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.StausVarColumn16 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
      this.contextMenuStripStatusVar = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.toolStripMenuItemStatusVarAdd = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemStatusVarAddToNewGroup = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemStatusVarInsert = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemStatusVarRemove = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
      this.toolStripMenuItemSelectAllVar = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItemUnselectAllVar = new System.Windows.Forms.ToolStripMenuItem();
      this.tabPageAlm = new System.Windows.Forms.TabPage();
      this.dataGridViewAlarms = new System.Windows.Forms.DataGridView();
      this.AlarmGridColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.AlarmGridColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.AlarmGridColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.AlarmGridColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.AlarmGridColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.AlarmGridColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.AlarmGridColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.AlarmGridColumn8 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
      this.AlarmGridColumn9 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
      this.AlarmGridColumn10 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
      this.AlarmGridColumn11 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
      this.AlarmGridColumn19 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.AlarmGridColumn18 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.AlarmGridColumn12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.AlarmGridColumn13 = new System.Windows.Forms.DataGridViewComboBoxColumn();
      this.AlarmGridColumn14 = new System.Windows.Forms.DataGridViewComboBoxColumn();
      this.AlarmGridColumn15 = new System.Windows.Forms.DataGridViewComboBoxColumn();
      this.AlarmGridColumn16 = new System.Windows.Forms.DataGridViewComboBoxColumn();
      this.AlarmGridColumn17 = new System.Windows.Forms.DataGridViewComboBoxColumn();
      this.contextMenuStripAlarms = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.toolStripMenuAlarmsAdd = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuAlarmsInsert = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuAlarmsCopy = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuAlarmsPaste = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuAlarmsRemove = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuAlarmsCopyDesc = new System.Windows.Forms.ToolStripMenuItem();
      this.tabPageAO = new System.Windows.Forms.TabPage();
      this.dataGridViewAOConfig = new System.Windows.Forms.DataGridView();
      this.dataGridViewTextBoxColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.dataGridViewComboBoxColumn2 = new System.Windows.Forms.DataGridViewComboBoxColumn();
      this.dataGridViewComboBoxColumn4 = new System.Windows.Forms.DataGridViewComboBoxColumn();
      this.dataGridViewAOFunctions = new System.Windows.Forms.DataGridView();
      this.AOGridLabelColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.AOGridDescriptionColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.AOGridVariableNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.AOGridFunctionalityColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.tabPageAppStrings = new System.Windows.Forms.TabPage();
      this.dataGridViewAppStrings = new System.Windows.Forms.DataGridView();
      this.ColumnCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.ColumnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.contextMenuStripStrings = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.toolStripMenuStringsAdd = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuStringsCopy = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuStringsPaste = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuStringsRemove = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuCopyFirstElement = new System.Windows.Forms.ToolStripMenuItem();
      this.tabPageFunc = new System.Windows.Forms.TabPage();
      this.dataGridViewFunctionalities = new System.Windows.Forms.DataGridView();
      this.dataGridViewTextBoxDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.dataGridViewCheckBoxEnabled = new System.Windows.Forms.DataGridViewCheckBoxColumn();
      this.dataGridViewTextBoxValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.dataGridViewTextBoxName = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.DefineListDepends = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.pictureBoxLogo = new System.Windows.Forms.PictureBox();
      this.groupBoxApp = new System.Windows.Forms.GroupBox();
      this.label5 = new System.Windows.Forms.Label();
      this.comboBoxMcxExpansion = new System.Windows.Forms.ComboBox();
      this.textBoxAppDescription = new System.Windows.Forms.TextBox();
      this.textBoxAppVersion = new System.Windows.Forms.TextBox();
      this.textBoxAppName = new System.Windows.Forms.TextBox();
      this.label8 = new System.Windows.Forms.Label();
      this.label7 = new System.Windows.Forms.Label();
      this.label4 = new System.Windows.Forms.Label();
      this.label3 = new System.Windows.Forms.Label();
      this.comboBoxMcxModel = new System.Windows.Forms.ComboBox();
      this.timerMCX = new System.Windows.Forms.Timer(this.components);
      this.menuStripMain.SuspendLayout();
      this.toolStripMainMenu.SuspendLayout();
      this.statusStripOne.SuspendLayout();
      this.tabPageDO.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDOConfig)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDOFunctions)).BeginInit();
      this.contextMenuStripGrid.SuspendLayout();
      this.tabPageAI.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAIConfig)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAIFunctions)).BeginInit();
      this.tabPageDI.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDIConfig)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDIFunctions)).BeginInit();
      this.tabControlMcx.SuspendLayout();
      this.tabPageCompile.SuspendLayout();
      this.groupBox1.SuspendLayout();
      this.panelLanguageList.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMCX)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
      this.tabPageMenu.SuspendLayout();
      this.splitContainerMenu.Panel1.SuspendLayout();
      this.splitContainerMenu.Panel2.SuspendLayout();
      this.splitContainerMenu.SuspendLayout();
      this.contextMenuStripTree.SuspendLayout();
      this.tabControlParamVar.SuspendLayout();
      this.tabPageParam.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dataGridViewParam)).BeginInit();
      this.contextMenuParameters.SuspendLayout();
      this.tabPageStatusVar.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dataGridViewStatusVar)).BeginInit();
      this.contextMenuStripStatusVar.SuspendLayout();
      this.tabPageAlm.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAlarms)).BeginInit();
      this.contextMenuStripAlarms.SuspendLayout();
      this.tabPageAO.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAOConfig)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAOFunctions)).BeginInit();
      this.tabPageAppStrings.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAppStrings)).BeginInit();
      this.contextMenuStripStrings.SuspendLayout();
      this.tabPageFunc.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dataGridViewFunctionalities)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).BeginInit();
      this.groupBoxApp.SuspendLayout();
      this.SuspendLayout();
      // 
      // imgLstAlbero
      // 
      this.imgLstAlbero.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgLstAlbero.ImageStream")));
      this.imgLstAlbero.TransparentColor = System.Drawing.Color.Transparent;
      this.imgLstAlbero.Images.SetKeyName(0, "Mondo.ico");
      this.imgLstAlbero.Images.SetKeyName(1, "Casa.ico");
      this.imgLstAlbero.Images.SetKeyName(2, "Strada.ICO");
      this.imgLstAlbero.Images.SetKeyName(3, "Archivio.ICO");
      this.imgLstAlbero.Images.SetKeyName(4, "UtilityText.ico");
      this.imgLstAlbero.Images.SetKeyName(5, "repair.ico");
      this.imgLstAlbero.Images.SetKeyName(6, "otheroptions.ico");
      this.imgLstAlbero.Images.SetKeyName(7, "ITDE - GD - Icona MCXShape 16x16.ico");
      this.imgLstAlbero.Images.SetKeyName(8, "ITDE - GD - Icona menu 16x16..ico");
      this.imgLstAlbero.Images.SetKeyName(9, "ITDE - GD - Icona parametro 16x16.ico");
      this.imgLstAlbero.Images.SetKeyName(10, "MainMenuSphere.ico");
      this.imgLstAlbero.Images.SetKeyName(11, "MenuBlue.ico");
      this.imgLstAlbero.Images.SetKeyName(12, "ParamViolet.ico");
      // 
      // menuStripMain
      // 
      this.menuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuFile,
            this.toolsToolStripMenuItem,
            this.MenuInfo});
      this.menuStripMain.Location = new System.Drawing.Point(0, 0);
      this.menuStripMain.Name = "menuStripMain";
      this.menuStripMain.Size = new System.Drawing.Size(1004, 24);
      this.menuStripMain.TabIndex = 1;
      this.menuStripMain.Text = "menuStrip1";
      // 
      // MenuFile
      // 
      this.MenuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newProjectToolStripMenuItem,
            this.toolStripSeparator2,
            this.openToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.toolStripSeparator1,
            this.printToolStripMenu,
            this.toolStripSeparator12,
            this.mergeToolStripMenuItem,
            this.toolStripSeparatorMerge,
            this.ImportToolStripMenuItem,
            this.mergeXLStoolStripMenuItem,
            this.toolStripSeparatorXLS,
            this.toolStripMenuItemPath1,
            this.toolStripMenuItemPath2,
            this.toolStripMenuItemPath3,
            this.toolStripMenuItemPath4,
            this.toolStripMenuItemPath5,
            this.toolStripSeparator18,
            this.exitToolStripMenuItem});
      this.MenuFile.Name = "MenuFile";
      this.MenuFile.Size = new System.Drawing.Size(37, 20);
      this.MenuFile.Text = "File";
      // 
      // newProjectToolStripMenuItem
      // 
      this.newProjectToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("newProjectToolStripMenuItem.Image")));
      this.newProjectToolStripMenuItem.Name = "newProjectToolStripMenuItem";
      this.newProjectToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
      this.newProjectToolStripMenuItem.Text = "New Project";
      this.newProjectToolStripMenuItem.Click += new System.EventHandler(this.newProjectToolStripMenuItem_Click);
      // 
      // toolStripSeparator2
      // 
      this.toolStripSeparator2.Name = "toolStripSeparator2";
      this.toolStripSeparator2.Size = new System.Drawing.Size(183, 6);
      // 
      // openToolStripMenuItem
      // 
      this.openToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("openToolStripMenuItem.Image")));
      this.openToolStripMenuItem.Name = "openToolStripMenuItem";
      this.openToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
      this.openToolStripMenuItem.Text = "Open...";
      this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
      // 
      // saveToolStripMenuItem
      // 
      this.saveToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("saveToolStripMenuItem.Image")));
      this.saveToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
      this.saveToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
      this.saveToolStripMenuItem.Text = "Save";
      this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
      // 
      // saveAsToolStripMenuItem
      // 
      this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
      this.saveAsToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
      this.saveAsToolStripMenuItem.Text = "Save as...";
      this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
      // 
      // toolStripSeparator1
      // 
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      this.toolStripSeparator1.Size = new System.Drawing.Size(183, 6);
      // 
      // printToolStripMenu
      // 
      this.printToolStripMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.PrintV_toolStripMenu,
            this.toolStripSeparator13,
            this.PrintD_toolStripMenu,
            this.PrintC_toolStripMenu,
            this.toolStripSeparator10,
            this.PrintE_toolStripMenu,
            this.PrintF_toolStripMenu,
            this.PrintG_toolStripMenu});
      this.printToolStripMenu.Image = ((System.Drawing.Image)(resources.GetObject("printToolStripMenu.Image")));
      this.printToolStripMenu.Name = "printToolStripMenu";
      this.printToolStripMenu.Size = new System.Drawing.Size(186, 22);
      this.printToolStripMenu.Text = "Print";
      // 
      // PrintV_toolStripMenu
      // 
      this.PrintV_toolStripMenu.Name = "PrintV_toolStripMenu";
      this.PrintV_toolStripMenu.Size = new System.Drawing.Size(370, 22);
      this.PrintV_toolStripMenu.Text = "Print Variable List";
      this.PrintV_toolStripMenu.Click += new System.EventHandler(this.PrintV_toolStripMenu_Click);
      // 
      // toolStripSeparator13
      // 
      this.toolStripSeparator13.Name = "toolStripSeparator13";
      this.toolStripSeparator13.Size = new System.Drawing.Size(367, 6);
      // 
      // PrintD_toolStripMenu
      // 
      this.PrintD_toolStripMenu.Name = "PrintD_toolStripMenu";
      this.PrintD_toolStripMenu.Size = new System.Drawing.Size(370, 22);
      this.PrintD_toolStripMenu.Text = "Print Parameter List...";
      this.PrintD_toolStripMenu.Click += new System.EventHandler(this.PrintD_toolStripMenu_Click);
      // 
      // PrintC_toolStripMenu
      // 
      this.PrintC_toolStripMenu.Name = "PrintC_toolStripMenu";
      this.PrintC_toolStripMenu.Size = new System.Drawing.Size(370, 22);
      this.PrintC_toolStripMenu.Text = "Print Parameter List Without Modbus Address Column...";
      this.PrintC_toolStripMenu.Click += new System.EventHandler(this.PrintC_toolStripMenu_Click);
      // 
      // toolStripSeparator10
      // 
      this.toolStripSeparator10.Name = "toolStripSeparator10";
      this.toolStripSeparator10.Size = new System.Drawing.Size(367, 6);
      // 
      // PrintE_toolStripMenu
      // 
      this.PrintE_toolStripMenu.Name = "PrintE_toolStripMenu";
      this.PrintE_toolStripMenu.Size = new System.Drawing.Size(370, 22);
      this.PrintE_toolStripMenu.Text = "Print Input/Output Configuration...";
      this.PrintE_toolStripMenu.Click += new System.EventHandler(this.PrintE_toolStripMenu_Click);
      // 
      // PrintF_toolStripMenu
      // 
      this.PrintF_toolStripMenu.Name = "PrintF_toolStripMenu";
      this.PrintF_toolStripMenu.Size = new System.Drawing.Size(370, 22);
      this.PrintF_toolStripMenu.Text = "Print Alarm List...";
      this.PrintF_toolStripMenu.Click += new System.EventHandler(this.PrintF_toolStripMenu_Click);
      // 
      // PrintG_toolStripMenu
      // 
      this.PrintG_toolStripMenu.Name = "PrintG_toolStripMenu";
      this.PrintG_toolStripMenu.Size = new System.Drawing.Size(370, 22);
      this.PrintG_toolStripMenu.Text = "Print Status Variable List...";
      this.PrintG_toolStripMenu.Click += new System.EventHandler(this.PrintG_toolStripMenu_Click);
      // 
      // toolStripSeparator12
      // 
      this.toolStripSeparator12.Name = "toolStripSeparator12";
      this.toolStripSeparator12.Size = new System.Drawing.Size(183, 6);
      // 
      // mergeToolStripMenuItem
      // 
      this.mergeToolStripMenuItem.Name = "mergeToolStripMenuItem";
      this.mergeToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
      this.mergeToolStripMenuItem.Text = "Merge...";
      this.mergeToolStripMenuItem.Click += new System.EventHandler(this.mergeToolStripMenuItem_Click);
      // 
      // toolStripSeparatorMerge
      // 
      this.toolStripSeparatorMerge.Name = "toolStripSeparatorMerge";
      this.toolStripSeparatorMerge.Size = new System.Drawing.Size(183, 6);
      // 
      // ImportToolStripMenuItem
      // 
      this.ImportToolStripMenuItem.Name = "ImportToolStripMenuItem";
      this.ImportToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
      this.ImportToolStripMenuItem.Text = "Import XLS File...";
      this.ImportToolStripMenuItem.Click += new System.EventHandler(this.ImportToolStripMenuItem_Click);
      // 
      // mergeXLStoolStripMenuItem
      // 
      this.mergeXLStoolStripMenuItem.Name = "mergeXLStoolStripMenuItem";
      this.mergeXLStoolStripMenuItem.Size = new System.Drawing.Size(186, 22);
      this.mergeXLStoolStripMenuItem.Text = "Merge with XLS File...";
      this.mergeXLStoolStripMenuItem.Click += new System.EventHandler(this.mergeXLStoolStripMenuItem_Click);
      // 
      // toolStripSeparatorXLS
      // 
      this.toolStripSeparatorXLS.Name = "toolStripSeparatorXLS";
      this.toolStripSeparatorXLS.Size = new System.Drawing.Size(183, 6);
      // 
      // toolStripMenuItemPath1
      // 
      this.toolStripMenuItemPath1.Name = "toolStripMenuItemPath1";
      this.toolStripMenuItemPath1.Size = new System.Drawing.Size(186, 22);
      this.toolStripMenuItemPath1.Text = "File 1";
      this.toolStripMenuItemPath1.Click += new System.EventHandler(this.toolStripMenuItemPath1_Click);
      // 
      // toolStripMenuItemPath2
      // 
      this.toolStripMenuItemPath2.Name = "toolStripMenuItemPath2";
      this.toolStripMenuItemPath2.Size = new System.Drawing.Size(186, 22);
      this.toolStripMenuItemPath2.Text = "File 2";
      this.toolStripMenuItemPath2.Click += new System.EventHandler(this.toolStripMenuItemPath2_Click);
      // 
      // toolStripMenuItemPath3
      // 
      this.toolStripMenuItemPath3.Name = "toolStripMenuItemPath3";
      this.toolStripMenuItemPath3.Size = new System.Drawing.Size(186, 22);
      this.toolStripMenuItemPath3.Text = "File 3";
      this.toolStripMenuItemPath3.Click += new System.EventHandler(this.toolStripMenuItemPath3_Click);
      // 
      // toolStripMenuItemPath4
      // 
      this.toolStripMenuItemPath4.Name = "toolStripMenuItemPath4";
      this.toolStripMenuItemPath4.Size = new System.Drawing.Size(186, 22);
      this.toolStripMenuItemPath4.Text = "File 4";
      this.toolStripMenuItemPath4.Click += new System.EventHandler(this.toolStripMenuItemPath4_Click);
      // 
      // toolStripMenuItemPath5
      // 
      this.toolStripMenuItemPath5.Name = "toolStripMenuItemPath5";
      this.toolStripMenuItemPath5.Size = new System.Drawing.Size(186, 22);
      this.toolStripMenuItemPath5.Text = "File 5";
      this.toolStripMenuItemPath5.Click += new System.EventHandler(this.toolStripMenuItemPath5_Click);
      // 
      // toolStripSeparator18
      // 
      this.toolStripSeparator18.Name = "toolStripSeparator18";
      this.toolStripSeparator18.Size = new System.Drawing.Size(183, 6);
      // 
      // exitToolStripMenuItem
      // 
      this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
      this.exitToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
      this.exitToolStripMenuItem.Text = "Exit";
      this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
      // 
      // toolsToolStripMenuItem
      // 
      this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MyKManagerToolStripMenuItem,
            this.toolStripSeparator6,
            this.optionsToolStripMenuItem,
            this.toolStripSeparator7,
            this.ImportFiletoolStripMenuItem,
            this.ExportFiletoolStripMenuItem,
            this.toolStripSeparator8,
            this.ExportMenutoolStripMenuItem,
            this.toolStripSeparator11,
            this.ProjectOptionsToolStripMenuItem,
            this.GatewayConfigtoolStripMenuItem});
      this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
      this.toolsToolStripMenuItem.Size = new System.Drawing.Size(48, 20);
      this.toolsToolStripMenuItem.Text = "Tools";
      // 
      // MyKManagerToolStripMenuItem
      // 
      this.MyKManagerToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("MyKManagerToolStripMenuItem.Image")));
      this.MyKManagerToolStripMenuItem.Name = "MyKManagerToolStripMenuItem";
      this.MyKManagerToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
      this.MyKManagerToolStripMenuItem.Text = "Launch MyK Manager";
      this.MyKManagerToolStripMenuItem.Click += new System.EventHandler(this.MyKManagerToolStripMenuItem_Click);
      // 
      // toolStripSeparator6
      // 
      this.toolStripSeparator6.Name = "toolStripSeparator6";
      this.toolStripSeparator6.Size = new System.Drawing.Size(197, 6);
      // 
      // optionsToolStripMenuItem
      // 
      this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
      this.optionsToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
      this.optionsToolStripMenuItem.Text = "Options";
      this.optionsToolStripMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
      // 
      // toolStripSeparator7
      // 
      this.toolStripSeparator7.Name = "toolStripSeparator7";
      this.toolStripSeparator7.Size = new System.Drawing.Size(197, 6);
      // 
      // ImportFiletoolStripMenuItem
      // 
      this.ImportFiletoolStripMenuItem.Name = "ImportFiletoolStripMenuItem";
      this.ImportFiletoolStripMenuItem.Size = new System.Drawing.Size(200, 22);
      this.ImportFiletoolStripMenuItem.Text = "Import Language File ...";
      this.ImportFiletoolStripMenuItem.Click += new System.EventHandler(this.ImportFiletoolStripMenuItem_Click);
      // 
      // ExportFiletoolStripMenuItem
      // 
      this.ExportFiletoolStripMenuItem.Name = "ExportFiletoolStripMenuItem";
      this.ExportFiletoolStripMenuItem.Size = new System.Drawing.Size(200, 22);
      this.ExportFiletoolStripMenuItem.Text = "Export Language File...";
      this.ExportFiletoolStripMenuItem.Click += new System.EventHandler(this.ExportFiletoolStripMenuItem_Click);
      // 
      // toolStripSeparator8
      // 
      this.toolStripSeparator8.Name = "toolStripSeparator8";
      this.toolStripSeparator8.Size = new System.Drawing.Size(197, 6);
      // 
      // ExportMenutoolStripMenuItem
      // 
      this.ExportMenutoolStripMenuItem.Name = "ExportMenutoolStripMenuItem";
      this.ExportMenutoolStripMenuItem.Size = new System.Drawing.Size(200, 22);
      this.ExportMenutoolStripMenuItem.Text = "Export menu structure...";
      this.ExportMenutoolStripMenuItem.Click += new System.EventHandler(this.ExportMenutoolStripMenuItem_Click);
      // 
      // toolStripSeparator11
      // 
      this.toolStripSeparator11.Name = "toolStripSeparator11";
      this.toolStripSeparator11.Size = new System.Drawing.Size(197, 6);
      // 
      // ProjectOptionsToolStripMenuItem
      // 
      this.ProjectOptionsToolStripMenuItem.Name = "ProjectOptionsToolStripMenuItem";
      this.ProjectOptionsToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
      this.ProjectOptionsToolStripMenuItem.Text = "Project Options";
      this.ProjectOptionsToolStripMenuItem.Click += new System.EventHandler(this.ProjectOptionsToolStripMenuItem_Click);
      // 
      // GatewayConfigtoolStripMenuItem
      // 
      this.GatewayConfigtoolStripMenuItem.Name = "GatewayConfigtoolStripMenuItem";
      this.GatewayConfigtoolStripMenuItem.Size = new System.Drawing.Size(200, 22);
      this.GatewayConfigtoolStripMenuItem.Text = "Gateway Configuration";
      this.GatewayConfigtoolStripMenuItem.Click += new System.EventHandler(this.GatewayConfigtoolStripMenuItem_Click);
      // 
      // MenuInfo
      // 
      this.MenuInfo.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItemVersionHistory,
            this.MenuItemInformation});
      this.MenuInfo.Name = "MenuInfo";
      this.MenuInfo.Size = new System.Drawing.Size(24, 20);
      this.MenuInfo.Text = "?";
      // 
      // MenuItemVersionHistory
      // 
      this.MenuItemVersionHistory.Name = "MenuItemVersionHistory";
      this.MenuItemVersionHistory.Size = new System.Drawing.Size(154, 22);
      this.MenuItemVersionHistory.Text = "Version History";
      this.MenuItemVersionHistory.Click += new System.EventHandler(this.MenuItemVersionHistory_Click);
      // 
      // MenuItemInformation
      // 
      this.MenuItemInformation.Image = ((System.Drawing.Image)(resources.GetObject("MenuItemInformation.Image")));
      this.MenuItemInformation.Name = "MenuItemInformation";
      this.MenuItemInformation.Size = new System.Drawing.Size(154, 22);
      this.MenuItemInformation.Text = "Information";
      this.MenuItemInformation.Click += new System.EventHandler(this.MenuItemInformation_Click);
      // 
      // toolStripMainMenu
      // 
      this.toolStripMainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonOpen,
            this.toolStripButtonSave,
            this.toolStripButtonPrint,
            this.toolStripSeparator15,
            this.toolStripButtonCompile,
            this.toolStripSeparator16,
            this.toolStripButtonMyKManager,
            this.toolStripSeparator17,
            this.toolStripButtonAbout,
            this.toolStripButtonHelp});
      this.toolStripMainMenu.Location = new System.Drawing.Point(0, 24);
      this.toolStripMainMenu.Name = "toolStripMainMenu";
      this.toolStripMainMenu.Size = new System.Drawing.Size(1004, 25);
      this.toolStripMainMenu.TabIndex = 2;
      this.toolStripMainMenu.Text = "toolStrip1";
      // 
      // toolStripButtonOpen
      // 
      this.toolStripButtonOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolStripButtonOpen.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonOpen.Image")));
      this.toolStripButtonOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolStripButtonOpen.Name = "toolStripButtonOpen";
      this.toolStripButtonOpen.Size = new System.Drawing.Size(23, 22);
      this.toolStripButtonOpen.Text = "toolStripButton1";
      this.toolStripButtonOpen.ToolTipText = "Open Configuration File";
      this.toolStripButtonOpen.Click += new System.EventHandler(this.toolStripButtonOpen_Click);
      // 
      // toolStripButtonSave
      // 
      this.toolStripButtonSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolStripButtonSave.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonSave.Image")));
      this.toolStripButtonSave.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolStripButtonSave.Name = "toolStripButtonSave";
      this.toolStripButtonSave.Size = new System.Drawing.Size(23, 22);
      this.toolStripButtonSave.Text = "toolStripButtonSave";
      this.toolStripButtonSave.ToolTipText = "Save Configuration File";
      this.toolStripButtonSave.Click += new System.EventHandler(this.toolStripButtonSave_Click);
      // 
      // toolStripButtonPrint
      // 
      this.toolStripButtonPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolStripButtonPrint.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonPrint.Image")));
      this.toolStripButtonPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolStripButtonPrint.Name = "toolStripButtonPrint";
      this.toolStripButtonPrint.Size = new System.Drawing.Size(23, 22);
      this.toolStripButtonPrint.Text = "toolStripButton1";
      this.toolStripButtonPrint.ToolTipText = "Print Variable List";
      this.toolStripButtonPrint.Click += new System.EventHandler(this.toolStripButtonPrint_Click);
      // 
      // toolStripSeparator15
      // 
      this.toolStripSeparator15.Name = "toolStripSeparator15";
      this.toolStripSeparator15.Size = new System.Drawing.Size(6, 25);
      // 
      // toolStripButtonCompile
      // 
      this.toolStripButtonCompile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolStripButtonCompile.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonCompile.Image")));
      this.toolStripButtonCompile.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolStripButtonCompile.Name = "toolStripButtonCompile";
      this.toolStripButtonCompile.Size = new System.Drawing.Size(23, 22);
      this.toolStripButtonCompile.Text = "Generate and Compile";
      this.toolStripButtonCompile.Click += new System.EventHandler(this.toolStripButtonCompile_Click);
      // 
      // toolStripSeparator16
      // 
      this.toolStripSeparator16.Name = "toolStripSeparator16";
      this.toolStripSeparator16.Size = new System.Drawing.Size(6, 25);
      // 
      // toolStripButtonMyKManager
      // 
      this.toolStripButtonMyKManager.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolStripButtonMyKManager.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonMyKManager.Image")));
      this.toolStripButtonMyKManager.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolStripButtonMyKManager.Name = "toolStripButtonMyKManager";
      this.toolStripButtonMyKManager.Size = new System.Drawing.Size(23, 22);
      this.toolStripButtonMyKManager.Text = "Launch MyK Manager";
      this.toolStripButtonMyKManager.Click += new System.EventHandler(this.toolStripButtonMyKManager_Click);
      // 
      // toolStripSeparator17
      // 
      this.toolStripSeparator17.Name = "toolStripSeparator17";
      this.toolStripSeparator17.Size = new System.Drawing.Size(6, 25);
      // 
      // toolStripButtonAbout
      // 
      this.toolStripButtonAbout.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolStripButtonAbout.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonAbout.Image")));
      this.toolStripButtonAbout.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolStripButtonAbout.Name = "toolStripButtonAbout";
      this.toolStripButtonAbout.Size = new System.Drawing.Size(23, 22);
      this.toolStripButtonAbout.Text = "toolStripButton2";
      this.toolStripButtonAbout.ToolTipText = "Information";
      this.toolStripButtonAbout.Click += new System.EventHandler(this.toolStripButtonAbout_Click);
      // 
      // toolStripButtonHelp
      // 
      this.toolStripButtonHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolStripButtonHelp.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonHelp.Image")));
      this.toolStripButtonHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolStripButtonHelp.Name = "toolStripButtonHelp";
      this.toolStripButtonHelp.Size = new System.Drawing.Size(23, 22);
      this.toolStripButtonHelp.Text = "toolStripButton3";
      this.toolStripButtonHelp.ToolTipText = "Help";
      this.toolStripButtonHelp.Visible = false;
      this.toolStripButtonHelp.Click += new System.EventHandler(this.toolStripButtonHelp_Click);
      // 
      // statusStripOne
      // 
      this.statusStripOne.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelImport,
            this.toolStripProgressBarImport});
      this.statusStripOne.Location = new System.Drawing.Point(0, 672);
      this.statusStripOne.Name = "statusStripOne";
      this.statusStripOne.Size = new System.Drawing.Size(1004, 22);
      this.statusStripOne.TabIndex = 3;
      this.statusStripOne.Text = "statusStrip1";
      // 
      // toolStripStatusLabelImport
      // 
      this.toolStripStatusLabelImport.BackColor = System.Drawing.Color.Transparent;
      this.toolStripStatusLabelImport.Name = "toolStripStatusLabelImport";
      this.toolStripStatusLabelImport.Size = new System.Drawing.Size(84, 17);
      this.toolStripStatusLabelImport.Text = "Import Status: ";
      this.toolStripStatusLabelImport.Visible = false;
      // 
      // toolStripProgressBarImport
      // 
      this.toolStripProgressBarImport.BackColor = System.Drawing.SystemColors.ButtonFace;
      this.toolStripProgressBarImport.Name = "toolStripProgressBarImport";
      this.toolStripProgressBarImport.Size = new System.Drawing.Size(200, 16);
      this.toolStripProgressBarImport.Visible = false;
      // 
      // tabPageDO
      // 
      this.tabPageDO.Controls.Add(this.dataGridViewDOConfig);
      this.tabPageDO.Controls.Add(this.dataGridViewDOFunctions);
      this.tabPageDO.Location = new System.Drawing.Point(4, 22);
      this.tabPageDO.Name = "tabPageDO";
      this.tabPageDO.Size = new System.Drawing.Size(986, 475);
      this.tabPageDO.TabIndex = 3;
      this.tabPageDO.Text = "Digital Output";
      this.tabPageDO.UseVisualStyleBackColor = true;
      // 
      // dataGridViewDOConfig
      // 
      this.dataGridViewDOConfig.AllowUserToAddRows = false;
      this.dataGridViewDOConfig.AllowUserToDeleteRows = false;
      this.dataGridViewDOConfig.AllowUserToResizeRows = false;
      this.dataGridViewDOConfig.BackgroundColor = System.Drawing.Color.Honeydew;
      this.dataGridViewDOConfig.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
      this.dataGridViewDOConfig.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
      this.dataGridViewDOConfig.ColumnHeadersHeight = 20;
      this.dataGridViewDOConfig.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
      this.dataGridViewDOConfig.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn22,
            this.dataGridViewComboBoxColumn7,
            this.dataGridViewComboBoxColumn8});
      this.dataGridViewDOConfig.Location = new System.Drawing.Point(566, 6);
      this.dataGridViewDOConfig.Name = "dataGridViewDOConfig";
      this.dataGridViewDOConfig.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
      this.dataGridViewDOConfig.RowHeadersVisible = false;
      this.dataGridViewDOConfig.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
      this.dataGridViewDOConfig.RowTemplate.Height = 18;
      this.dataGridViewDOConfig.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
      this.dataGridViewDOConfig.Size = new System.Drawing.Size(420, 469);
      this.dataGridViewDOConfig.TabIndex = 19;
      this.dataGridViewDOConfig.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewDOConfig_CellValueChanged);
      // 
      // dataGridViewTextBoxColumn22
      // 
      this.dataGridViewTextBoxColumn22.HeaderText = "Number";
      this.dataGridViewTextBoxColumn22.Name = "dataGridViewTextBoxColumn22";
      this.dataGridViewTextBoxColumn22.ReadOnly = true;
      this.dataGridViewTextBoxColumn22.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.dataGridViewTextBoxColumn22.Width = 60;
      // 
      // dataGridViewComboBoxColumn7
      // 
      this.dataGridViewComboBoxColumn7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.dataGridViewComboBoxColumn7.HeaderText = "Polarity";
      this.dataGridViewComboBoxColumn7.Items.AddRange(new object[] {
            "N.O.",
            "N.C."});
      this.dataGridViewComboBoxColumn7.Name = "dataGridViewComboBoxColumn7";
      // 
      // dataGridViewComboBoxColumn8
      // 
      this.dataGridViewComboBoxColumn8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.dataGridViewComboBoxColumn8.HeaderText = "Function";
      this.dataGridViewComboBoxColumn8.Name = "dataGridViewComboBoxColumn8";
      this.dataGridViewComboBoxColumn8.Width = 240;
      // 
      // dataGridViewDOFunctions
      // 
      this.dataGridViewDOFunctions.AllowUserToAddRows = false;
      this.dataGridViewDOFunctions.AllowUserToDeleteRows = false;
      this.dataGridViewDOFunctions.AllowUserToResizeRows = false;
      this.dataGridViewDOFunctions.BackgroundColor = System.Drawing.Color.Ivory;
      this.dataGridViewDOFunctions.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
      this.dataGridViewDOFunctions.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
      dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.dataGridViewDOFunctions.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
      this.dataGridViewDOFunctions.ColumnHeadersHeight = 20;
      this.dataGridViewDOFunctions.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
      this.dataGridViewDOFunctions.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DOGridLabelColumn,
            this.DOGridDescriptionColumn,
            this.DOGridVariableNameColumn,
            this.DOGridFunctionalityColumn});
      this.dataGridViewDOFunctions.ContextMenuStrip = this.contextMenuStripGrid;
      dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
      dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
      dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
      this.dataGridViewDOFunctions.DefaultCellStyle = dataGridViewCellStyle2;
      this.dataGridViewDOFunctions.Location = new System.Drawing.Point(6, 6);
      this.dataGridViewDOFunctions.Name = "dataGridViewDOFunctions";
      this.dataGridViewDOFunctions.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
      dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.dataGridViewDOFunctions.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
      this.dataGridViewDOFunctions.RowHeadersVisible = false;
      this.dataGridViewDOFunctions.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
      this.dataGridViewDOFunctions.RowTemplate.Height = 18;
      this.dataGridViewDOFunctions.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
      this.dataGridViewDOFunctions.Size = new System.Drawing.Size(554, 469);
      this.dataGridViewDOFunctions.TabIndex = 18;
      // 
      // DOGridLabelColumn
      // 
      this.DOGridLabelColumn.Frozen = true;
      this.DOGridLabelColumn.HeaderText = "Label";
      this.DOGridLabelColumn.Name = "DOGridLabelColumn";
      this.DOGridLabelColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.DOGridLabelColumn.Width = 50;
      // 
      // DOGridDescriptionColumn
      // 
      this.DOGridDescriptionColumn.HeaderText = "Description";
      this.DOGridDescriptionColumn.Name = "DOGridDescriptionColumn";
      this.DOGridDescriptionColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.DOGridDescriptionColumn.Width = 200;
      // 
      // DOGridVariableNameColumn
      // 
      this.DOGridVariableNameColumn.HeaderText = "Variable Name";
      this.DOGridVariableNameColumn.Name = "DOGridVariableNameColumn";
      this.DOGridVariableNameColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.DOGridVariableNameColumn.Width = 130;
      // 
      // DOGridFunctionalityColumn
      // 
      this.DOGridFunctionalityColumn.HeaderText = "Functionality";
      this.DOGridFunctionalityColumn.Name = "DOGridFunctionalityColumn";
      this.DOGridFunctionalityColumn.Width = 150;
      // 
      // contextMenuStripGrid
      // 
      this.contextMenuStripGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemAdd,
            this.toolStripMenuItemInsert,
            this.toolStripMenuItemCopy,
            this.toolStripMenuItemPaste,
            this.toolStripMenuItemRem,
            this.toolStripMenuItemUpdate});
      this.contextMenuStripGrid.Name = "contextMenuStripGrid";
      this.contextMenuStripGrid.Size = new System.Drawing.Size(174, 136);
      // 
      // toolStripMenuItemAdd
      // 
      this.toolStripMenuItemAdd.Name = "toolStripMenuItemAdd";
      this.toolStripMenuItemAdd.Size = new System.Drawing.Size(173, 22);
      this.toolStripMenuItemAdd.Text = "Add Row";
      this.toolStripMenuItemAdd.Click += new System.EventHandler(this.toolStripMenuItemAdd_Click);
      // 
      // toolStripMenuItemInsert
      // 
      this.toolStripMenuItemInsert.Name = "toolStripMenuItemInsert";
      this.toolStripMenuItemInsert.Size = new System.Drawing.Size(173, 22);
      this.toolStripMenuItemInsert.Text = "Insert && Copy Row";
      this.toolStripMenuItemInsert.Click += new System.EventHandler(this.toolStripMenuItemInsert_Click);
      // 
      // toolStripMenuItemCopy
      // 
      this.toolStripMenuItemCopy.Name = "toolStripMenuItemCopy";
      this.toolStripMenuItemCopy.Size = new System.Drawing.Size(173, 22);
      this.toolStripMenuItemCopy.Text = "Copy Row";
      this.toolStripMenuItemCopy.Click += new System.EventHandler(this.toolStripMenuItemCopy_Click);
      // 
      // toolStripMenuItemPaste
      // 
      this.toolStripMenuItemPaste.Name = "toolStripMenuItemPaste";
      this.toolStripMenuItemPaste.Size = new System.Drawing.Size(173, 22);
      this.toolStripMenuItemPaste.Text = "Paste Row";
      this.toolStripMenuItemPaste.Click += new System.EventHandler(this.toolStripMenuItemPaste_Click);
      // 
      // toolStripMenuItemRem
      // 
      this.toolStripMenuItemRem.Name = "toolStripMenuItemRem";
      this.toolStripMenuItemRem.Size = new System.Drawing.Size(173, 22);
      this.toolStripMenuItemRem.Text = "Remove Row";
      this.toolStripMenuItemRem.Click += new System.EventHandler(this.toolStripMenuItemRem_Click);
      // 
      // toolStripMenuItemUpdate
      // 
      this.toolStripMenuItemUpdate.Name = "toolStripMenuItemUpdate";
      this.toolStripMenuItemUpdate.Size = new System.Drawing.Size(173, 22);
      this.toolStripMenuItemUpdate.Text = "Update";
      this.toolStripMenuItemUpdate.Click += new System.EventHandler(this.toolStripMenuItemUpdate_Click);
      // 
      // tabPageAI
      // 
      this.tabPageAI.Controls.Add(this.dataGridViewAIConfig);
      this.tabPageAI.Controls.Add(this.dataGridViewAIFunctions);
      this.tabPageAI.Location = new System.Drawing.Point(4, 22);
      this.tabPageAI.Name = "tabPageAI";
      this.tabPageAI.Size = new System.Drawing.Size(986, 475);
      this.tabPageAI.TabIndex = 2;
      this.tabPageAI.Text = "Analog Input";
      this.tabPageAI.UseVisualStyleBackColor = true;
      // 
      // dataGridViewAIConfig
      // 
      this.dataGridViewAIConfig.AllowUserToAddRows = false;
      this.dataGridViewAIConfig.AllowUserToDeleteRows = false;
      this.dataGridViewAIConfig.AllowUserToResizeRows = false;
      this.dataGridViewAIConfig.BackgroundColor = System.Drawing.Color.Honeydew;
      this.dataGridViewAIConfig.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
      this.dataGridViewAIConfig.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
      this.dataGridViewAIConfig.ColumnHeadersHeight = 20;
      this.dataGridViewAIConfig.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
      this.dataGridViewAIConfig.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn5,
            this.dataGridViewComboBoxColumn1,
            this.dataGridViewComboBoxColumn3,
            this.dataGridViewTextBoxColumn12,
            this.dataGridViewTextBoxColumn13,
            this.ColumnDec,
            this.dataGridViewTextBoxOffset,
            this.Column29,
            this.dataGridViewCheckBoxColumn1,
            this.Column30});
      this.dataGridViewAIConfig.Location = new System.Drawing.Point(524, 4);
      this.dataGridViewAIConfig.Name = "dataGridViewAIConfig";
      this.dataGridViewAIConfig.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
      this.dataGridViewAIConfig.RowHeadersVisible = false;
      this.dataGridViewAIConfig.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
      this.dataGridViewAIConfig.RowTemplate.Height = 18;
      this.dataGridViewAIConfig.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
      this.dataGridViewAIConfig.Size = new System.Drawing.Size(566, 468);
      this.dataGridViewAIConfig.TabIndex = 16;
      this.dataGridViewAIConfig.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewAIConfig_CellValueChanged);
      // 
      // dataGridViewTextBoxColumn5
      // 
      dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      this.dataGridViewTextBoxColumn5.DefaultCellStyle = dataGridViewCellStyle4;
      this.dataGridViewTextBoxColumn5.HeaderText = "Number";
      this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
      this.dataGridViewTextBoxColumn5.ReadOnly = true;
      this.dataGridViewTextBoxColumn5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.dataGridViewTextBoxColumn5.Width = 50;
      // 
      // dataGridViewComboBoxColumn1
      // 
      dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      this.dataGridViewComboBoxColumn1.DefaultCellStyle = dataGridViewCellStyle5;
      this.dataGridViewComboBoxColumn1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.dataGridViewComboBoxColumn1.HeaderText = "Type";
      this.dataGridViewComboBoxColumn1.Items.AddRange(new object[] {
            "NO",
            "NTC-10K",
            "0-5 V",
            "0-1 V",
            "0-10 V",
            "0-20 mA",
            "4-20 mA",
            "PT1000",
            "ONOFF",
            "NTC-100K",
            "NI1000TK5",
            "0-5 V NOP",
            "NTC-2K"});
      this.dataGridViewComboBoxColumn1.Name = "dataGridViewComboBoxColumn1";
      this.dataGridViewComboBoxColumn1.Width = 90;
      // 
      // dataGridViewComboBoxColumn3
      // 
      this.dataGridViewComboBoxColumn3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.dataGridViewComboBoxColumn3.HeaderText = "Function";
      this.dataGridViewComboBoxColumn3.Name = "dataGridViewComboBoxColumn3";
      this.dataGridViewComboBoxColumn3.Width = 150;
      // 
      // dataGridViewTextBoxColumn12
      // 
      dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      this.dataGridViewTextBoxColumn12.DefaultCellStyle = dataGridViewCellStyle6;
      this.dataGridViewTextBoxColumn12.HeaderText = "Min";
      this.dataGridViewTextBoxColumn12.Name = "dataGridViewTextBoxColumn12";
      this.dataGridViewTextBoxColumn12.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.dataGridViewTextBoxColumn12.Width = 50;
      // 
      // dataGridViewTextBoxColumn13
      // 
      dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      this.dataGridViewTextBoxColumn13.DefaultCellStyle = dataGridViewCellStyle7;
      this.dataGridViewTextBoxColumn13.HeaderText = "Max";
      this.dataGridViewTextBoxColumn13.Name = "dataGridViewTextBoxColumn13";
      this.dataGridViewTextBoxColumn13.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.dataGridViewTextBoxColumn13.Width = 50;
      // 
      // ColumnDec
      // 
      dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      this.ColumnDec.DefaultCellStyle = dataGridViewCellStyle8;
      this.ColumnDec.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.ColumnDec.HeaderText = "Decimals";
      this.ColumnDec.Items.AddRange(new object[] {
            "0",
            "1",
            "2"});
      this.ColumnDec.Name = "ColumnDec";
      this.ColumnDec.Width = 60;
      // 
      // dataGridViewTextBoxOffset
      // 
      dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      this.dataGridViewTextBoxOffset.DefaultCellStyle = dataGridViewCellStyle9;
      this.dataGridViewTextBoxOffset.HeaderText = "Range Min%";
      this.dataGridViewTextBoxOffset.Name = "dataGridViewTextBoxOffset";
      this.dataGridViewTextBoxOffset.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.dataGridViewTextBoxOffset.Width = 75;
      // 
      // Column29
      // 
      dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      this.Column29.DefaultCellStyle = dataGridViewCellStyle10;
      this.Column29.HeaderText = "Range Max%";
      this.Column29.Name = "Column29";
      this.Column29.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.Column29.Width = 80;
      // 
      // dataGridViewCheckBoxColumn1
      // 
      this.dataGridViewCheckBoxColumn1.HeaderText = "Over Range";
      this.dataGridViewCheckBoxColumn1.Name = "dataGridViewCheckBoxColumn1";
      this.dataGridViewCheckBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      this.dataGridViewCheckBoxColumn1.Width = 80;
      // 
      // Column30
      // 
      dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      this.Column30.DefaultCellStyle = dataGridViewCellStyle11;
      this.Column30.HeaderText = "Filter";
      this.Column30.Name = "Column30";
      this.Column30.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.Column30.Width = 40;
      // 
      // dataGridViewAIFunctions
      // 
      this.dataGridViewAIFunctions.AllowUserToAddRows = false;
      this.dataGridViewAIFunctions.AllowUserToDeleteRows = false;
      this.dataGridViewAIFunctions.AllowUserToResizeRows = false;
      this.dataGridViewAIFunctions.BackgroundColor = System.Drawing.Color.Ivory;
      this.dataGridViewAIFunctions.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
      this.dataGridViewAIFunctions.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
      dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle12.BackColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle12.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle12.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle12.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle12.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.dataGridViewAIFunctions.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle12;
      this.dataGridViewAIFunctions.ColumnHeadersHeight = 20;
      this.dataGridViewAIFunctions.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
      this.dataGridViewAIFunctions.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.AIGridLabelColumn,
            this.AIGridDescriptionColumn,
            this.AIGridVariableNameColumn,
            this.AIGridFunctionalityColumn});
      this.dataGridViewAIFunctions.ContextMenuStrip = this.contextMenuStripGrid;
      dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle13.BackColor = System.Drawing.SystemColors.Window;
      dataGridViewCellStyle13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle13.ForeColor = System.Drawing.SystemColors.ControlText;
      dataGridViewCellStyle13.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle13.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle13.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
      this.dataGridViewAIFunctions.DefaultCellStyle = dataGridViewCellStyle13;
      this.dataGridViewAIFunctions.Location = new System.Drawing.Point(3, 4);
      this.dataGridViewAIFunctions.Name = "dataGridViewAIFunctions";
      this.dataGridViewAIFunctions.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
      dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle14.BackColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle14.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle14.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle14.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle14.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.dataGridViewAIFunctions.RowHeadersDefaultCellStyle = dataGridViewCellStyle14;
      this.dataGridViewAIFunctions.RowHeadersVisible = false;
      this.dataGridViewAIFunctions.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
      this.dataGridViewAIFunctions.RowTemplate.Height = 18;
      this.dataGridViewAIFunctions.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
      this.dataGridViewAIFunctions.Size = new System.Drawing.Size(517, 468);
      this.dataGridViewAIFunctions.TabIndex = 15;
      // 
      // AIGridLabelColumn
      // 
      this.AIGridLabelColumn.Frozen = true;
      this.AIGridLabelColumn.HeaderText = "Label";
      this.AIGridLabelColumn.Name = "AIGridLabelColumn";
      this.AIGridLabelColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.AIGridLabelColumn.Width = 50;
      // 
      // AIGridDescriptionColumn
      // 
      this.AIGridDescriptionColumn.HeaderText = "Description";
      this.AIGridDescriptionColumn.Name = "AIGridDescriptionColumn";
      this.AIGridDescriptionColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.AIGridDescriptionColumn.Width = 200;
      // 
      // AIGridVariableNameColumn
      // 
      this.AIGridVariableNameColumn.HeaderText = "Variable Name";
      this.AIGridVariableNameColumn.Name = "AIGridVariableNameColumn";
      this.AIGridVariableNameColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.AIGridVariableNameColumn.Width = 120;
      // 
      // AIGridFunctionalityColumn
      // 
      this.AIGridFunctionalityColumn.HeaderText = "Functionality";
      this.AIGridFunctionalityColumn.Name = "AIGridFunctionalityColumn";
      this.AIGridFunctionalityColumn.Width = 120;
      // 
      // tabPageDI
      // 
      this.tabPageDI.Controls.Add(this.dataGridViewDIConfig);
      this.tabPageDI.Controls.Add(this.dataGridViewDIFunctions);
      this.tabPageDI.Location = new System.Drawing.Point(4, 22);
      this.tabPageDI.Name = "tabPageDI";
      this.tabPageDI.Padding = new System.Windows.Forms.Padding(3);
      this.tabPageDI.Size = new System.Drawing.Size(986, 475);
      this.tabPageDI.TabIndex = 1;
      this.tabPageDI.Text = "Digital Input";
      this.tabPageDI.UseVisualStyleBackColor = true;
      // 
      // dataGridViewDIConfig
      // 
      this.dataGridViewDIConfig.AllowUserToAddRows = false;
      this.dataGridViewDIConfig.AllowUserToDeleteRows = false;
      this.dataGridViewDIConfig.AllowUserToResizeRows = false;
      this.dataGridViewDIConfig.BackgroundColor = System.Drawing.Color.Honeydew;
      this.dataGridViewDIConfig.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
      this.dataGridViewDIConfig.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
      this.dataGridViewDIConfig.ColumnHeadersHeight = 20;
      this.dataGridViewDIConfig.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
      this.dataGridViewDIConfig.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn18,
            this.dataGridViewComboBoxColumn5,
            this.dataGridViewComboBoxColumn6});
      this.dataGridViewDIConfig.Location = new System.Drawing.Point(566, 6);
      this.dataGridViewDIConfig.Name = "dataGridViewDIConfig";
      this.dataGridViewDIConfig.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
      this.dataGridViewDIConfig.RowHeadersVisible = false;
      this.dataGridViewDIConfig.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
      this.dataGridViewDIConfig.RowTemplate.Height = 18;
      this.dataGridViewDIConfig.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
      this.dataGridViewDIConfig.Size = new System.Drawing.Size(420, 463);
      this.dataGridViewDIConfig.TabIndex = 18;
      this.dataGridViewDIConfig.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewDIConfig_CellValueChanged);
      // 
      // dataGridViewTextBoxColumn18
      // 
      this.dataGridViewTextBoxColumn18.HeaderText = "Number";
      this.dataGridViewTextBoxColumn18.Name = "dataGridViewTextBoxColumn18";
      this.dataGridViewTextBoxColumn18.ReadOnly = true;
      this.dataGridViewTextBoxColumn18.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.dataGridViewTextBoxColumn18.Width = 60;
      // 
      // dataGridViewComboBoxColumn5
      // 
      this.dataGridViewComboBoxColumn5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.dataGridViewComboBoxColumn5.HeaderText = "Polarity";
      this.dataGridViewComboBoxColumn5.Items.AddRange(new object[] {
            "N.C.",
            "N.O."});
      this.dataGridViewComboBoxColumn5.Name = "dataGridViewComboBoxColumn5";
      // 
      // dataGridViewComboBoxColumn6
      // 
      this.dataGridViewComboBoxColumn6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.dataGridViewComboBoxColumn6.HeaderText = "Function";
      this.dataGridViewComboBoxColumn6.Name = "dataGridViewComboBoxColumn6";
      this.dataGridViewComboBoxColumn6.Width = 240;
      // 
      // dataGridViewDIFunctions
      // 
      this.dataGridViewDIFunctions.AllowUserToAddRows = false;
      this.dataGridViewDIFunctions.AllowUserToDeleteRows = false;
      this.dataGridViewDIFunctions.AllowUserToResizeRows = false;
      this.dataGridViewDIFunctions.BackgroundColor = System.Drawing.Color.Ivory;
      this.dataGridViewDIFunctions.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
      this.dataGridViewDIFunctions.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
      dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle15.BackColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle15.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle15.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle15.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle15.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.dataGridViewDIFunctions.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle15;
      this.dataGridViewDIFunctions.ColumnHeadersHeight = 20;
      this.dataGridViewDIFunctions.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
      this.dataGridViewDIFunctions.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DIGridLabelColumn,
            this.DIGridDescriptionColumn,
            this.DIGridVariableNameColumn,
            this.DIGridFunctionalityColumn});
      this.dataGridViewDIFunctions.ContextMenuStrip = this.contextMenuStripGrid;
      dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle16.BackColor = System.Drawing.SystemColors.Window;
      dataGridViewCellStyle16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle16.ForeColor = System.Drawing.SystemColors.ControlText;
      dataGridViewCellStyle16.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle16.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle16.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
      this.dataGridViewDIFunctions.DefaultCellStyle = dataGridViewCellStyle16;
      this.dataGridViewDIFunctions.Location = new System.Drawing.Point(6, 6);
      this.dataGridViewDIFunctions.Name = "dataGridViewDIFunctions";
      this.dataGridViewDIFunctions.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
      dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle17.BackColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle17.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle17.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle17.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle17.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.dataGridViewDIFunctions.RowHeadersDefaultCellStyle = dataGridViewCellStyle17;
      this.dataGridViewDIFunctions.RowHeadersVisible = false;
      this.dataGridViewDIFunctions.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
      this.dataGridViewDIFunctions.RowTemplate.Height = 18;
      this.dataGridViewDIFunctions.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
      this.dataGridViewDIFunctions.Size = new System.Drawing.Size(554, 463);
      this.dataGridViewDIFunctions.TabIndex = 17;
      // 
      // DIGridLabelColumn
      // 
      this.DIGridLabelColumn.Frozen = true;
      this.DIGridLabelColumn.HeaderText = "Label";
      this.DIGridLabelColumn.Name = "DIGridLabelColumn";
      this.DIGridLabelColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.DIGridLabelColumn.Width = 50;
      // 
      // DIGridDescriptionColumn
      // 
      this.DIGridDescriptionColumn.HeaderText = "Description";
      this.DIGridDescriptionColumn.Name = "DIGridDescriptionColumn";
      this.DIGridDescriptionColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.DIGridDescriptionColumn.Width = 200;
      // 
      // DIGridVariableNameColumn
      // 
      this.DIGridVariableNameColumn.HeaderText = "Variable Name";
      this.DIGridVariableNameColumn.Name = "DIGridVariableNameColumn";
      this.DIGridVariableNameColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.DIGridVariableNameColumn.Width = 130;
      // 
      // DIGridFunctionalityColumn
      // 
      this.DIGridFunctionalityColumn.HeaderText = "Functionality";
      this.DIGridFunctionalityColumn.Name = "DIGridFunctionalityColumn";
      this.DIGridFunctionalityColumn.Width = 150;
      // 
      // btnSaveToC
      // 
      this.btnSaveToC.Image = ((System.Drawing.Image)(resources.GetObject("btnSaveToC.Image")));
      this.btnSaveToC.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.btnSaveToC.Location = new System.Drawing.Point(256, 51);
      this.btnSaveToC.Name = "btnSaveToC";
      this.btnSaveToC.Size = new System.Drawing.Size(187, 42);
      this.btnSaveToC.TabIndex = 28;
      this.btnSaveToC.Text = "Generate  &&  Compile";
      this.btnSaveToC.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.btnSaveToC.UseVisualStyleBackColor = true;
      this.btnSaveToC.Click += new System.EventHandler(this.btnSaveToC_Click);
      // 
      // tabControlMcx
      // 
      this.tabControlMcx.Controls.Add(this.tabPageCompile);
      this.tabControlMcx.Controls.Add(this.tabPageMenu);
      this.tabControlMcx.Controls.Add(this.tabPageAlm);
      this.tabControlMcx.Controls.Add(this.tabPageDI);
      this.tabControlMcx.Controls.Add(this.tabPageAI);
      this.tabControlMcx.Controls.Add(this.tabPageDO);
      this.tabControlMcx.Controls.Add(this.tabPageAO);
      this.tabControlMcx.Controls.Add(this.tabPageAppStrings);
      this.tabControlMcx.Controls.Add(this.tabPageFunc);
      this.tabControlMcx.Location = new System.Drawing.Point(6, 160);
      this.tabControlMcx.Name = "tabControlMcx";
      this.tabControlMcx.SelectedIndex = 0;
      this.tabControlMcx.Size = new System.Drawing.Size(994, 501);
      this.tabControlMcx.TabIndex = 0;
      // 
      // tabPageCompile
      // 
      this.tabPageCompile.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
      this.tabPageCompile.Controls.Add(this.groupBox1);
      this.tabPageCompile.Controls.Add(this.labelMCX);
      this.tabPageCompile.Controls.Add(this.pictureBoxMCX);
      this.tabPageCompile.Controls.Add(this.labelCodeMissing);
      this.tabPageCompile.Controls.Add(this.pictureBox2);
      this.tabPageCompile.Location = new System.Drawing.Point(4, 22);
      this.tabPageCompile.Name = "tabPageCompile";
      this.tabPageCompile.Padding = new System.Windows.Forms.Padding(3);
      this.tabPageCompile.Size = new System.Drawing.Size(986, 475);
      this.tabPageCompile.TabIndex = 6;
      this.tabPageCompile.Text = "Compile & Upload";
      this.tabPageCompile.UseVisualStyleBackColor = true;
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.Add(this.checkBoxMultiLang);
      this.groupBox1.Controls.Add(this.label9);
      this.groupBox1.Controls.Add(this.panelLanguageList);
      this.groupBox1.Controls.Add(this.btnSaveToC);
      this.groupBox1.Controls.Add(this.btn_Myk);
      this.groupBox1.Controls.Add(this.labelLanguageList);
      this.groupBox1.Controls.Add(this.btn_Upload);
      this.groupBox1.Controls.Add(this.btn_Simulator);
      this.groupBox1.Controls.Add(this.comboBoxLanguages);
      this.groupBox1.Location = new System.Drawing.Point(508, 2);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(464, 287);
      this.groupBox1.TabIndex = 51;
      this.groupBox1.TabStop = false;
      // 
      // checkBoxMultiLang
      // 
      this.checkBoxMultiLang.AutoSize = true;
      this.checkBoxMultiLang.Checked = true;
      this.checkBoxMultiLang.CheckState = System.Windows.Forms.CheckState.Checked;
      this.checkBoxMultiLang.Location = new System.Drawing.Point(31, 56);
      this.checkBoxMultiLang.Name = "checkBoxMultiLang";
      this.checkBoxMultiLang.Size = new System.Drawing.Size(92, 17);
      this.checkBoxMultiLang.TabIndex = 52;
      this.checkBoxMultiLang.Text = "Multilanguage";
      this.checkBoxMultiLang.UseVisualStyleBackColor = true;
      // 
      // label9
      // 
      this.label9.Location = new System.Drawing.Point(29, 12);
      this.label9.Name = "label9";
      this.label9.Size = new System.Drawing.Size(170, 13);
      this.label9.TabIndex = 42;
      this.label9.Text = "Select working language";
      this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // panelLanguageList
      // 
      this.panelLanguageList.BackColor = System.Drawing.Color.Gainsboro;
      this.panelLanguageList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.panelLanguageList.Controls.Add(this.listViewLanguages);
      this.panelLanguageList.Location = new System.Drawing.Point(31, 90);
      this.panelLanguageList.Name = "panelLanguageList";
      this.panelLanguageList.Size = new System.Drawing.Size(170, 191);
      this.panelLanguageList.TabIndex = 51;
      // 
      // listViewLanguages
      // 
      this.listViewLanguages.BackColor = System.Drawing.Color.Beige;
      this.listViewLanguages.CheckBoxes = true;
      this.listViewLanguages.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
      this.listViewLanguages.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.listViewLanguages.Location = new System.Drawing.Point(3, 3);
      this.listViewLanguages.Name = "listViewLanguages";
      this.listViewLanguages.Size = new System.Drawing.Size(162, 183);
      this.listViewLanguages.TabIndex = 49;
      this.listViewLanguages.UseCompatibleStateImageBehavior = false;
      this.listViewLanguages.View = System.Windows.Forms.View.Details;
      // 
      // columnHeader1
      // 
      this.columnHeader1.Text = "Language";
      this.columnHeader1.Width = 130;
      // 
      // btn_Myk
      // 
      this.btn_Myk.Image = ((System.Drawing.Image)(resources.GetObject("btn_Myk.Image")));
      this.btn_Myk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.btn_Myk.Location = new System.Drawing.Point(256, 195);
      this.btn_Myk.Name = "btn_Myk";
      this.btn_Myk.Size = new System.Drawing.Size(187, 42);
      this.btn_Myk.TabIndex = 46;
      this.btn_Myk.TabStop = false;
      this.btn_Myk.Text = "Copy Application To MyK";
      this.btn_Myk.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.btn_Myk.UseVisualStyleBackColor = true;
      this.btn_Myk.Click += new System.EventHandler(this.btn_Myk_Click);
      // 
      // labelLanguageList
      // 
      this.labelLanguageList.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelLanguageList.Location = new System.Drawing.Point(29, 74);
      this.labelLanguageList.Name = "labelLanguageList";
      this.labelLanguageList.Size = new System.Drawing.Size(169, 16);
      this.labelLanguageList.TabIndex = 50;
      this.labelLanguageList.Text = "Select one or more languages";
      this.labelLanguageList.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // btn_Upload
      // 
      this.btn_Upload.Image = ((System.Drawing.Image)(resources.GetObject("btn_Upload.Image")));
      this.btn_Upload.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.btn_Upload.Location = new System.Drawing.Point(256, 147);
      this.btn_Upload.Name = "btn_Upload";
      this.btn_Upload.Size = new System.Drawing.Size(187, 42);
      this.btn_Upload.TabIndex = 45;
      this.btn_Upload.TabStop = false;
      this.btn_Upload.Text = "Upload Into Device";
      this.btn_Upload.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.btn_Upload.UseVisualStyleBackColor = true;
      this.btn_Upload.Click += new System.EventHandler(this.btn_Upload_Click);
      // 
      // btn_Simulator
      // 
      this.btn_Simulator.Image = ((System.Drawing.Image)(resources.GetObject("btn_Simulator.Image")));
      this.btn_Simulator.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.btn_Simulator.Location = new System.Drawing.Point(256, 99);
      this.btn_Simulator.Name = "btn_Simulator";
      this.btn_Simulator.Size = new System.Drawing.Size(187, 42);
      this.btn_Simulator.TabIndex = 44;
      this.btn_Simulator.Text = "Start PC Simulator";
      this.btn_Simulator.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.btn_Simulator.UseVisualStyleBackColor = true;
      this.btn_Simulator.Click += new System.EventHandler(this.btn_Simulator_Click);
      // 
      // comboBoxLanguages
      // 
      this.comboBoxLanguages.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBoxLanguages.FormattingEnabled = true;
      this.comboBoxLanguages.Location = new System.Drawing.Point(31, 27);
      this.comboBoxLanguages.Name = "comboBoxLanguages";
      this.comboBoxLanguages.Size = new System.Drawing.Size(170, 21);
      this.comboBoxLanguages.TabIndex = 40;
      this.comboBoxLanguages.SelectedIndexChanged += new System.EventHandler(this.comboBoxLanguages_SelectedIndexChanged);
      // 
      // labelMCX
      // 
      this.labelMCX.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelMCX.Location = new System.Drawing.Point(380, 442);
      this.labelMCX.Name = "labelMCX";
      this.labelMCX.Size = new System.Drawing.Size(211, 11);
      this.labelMCX.TabIndex = 43;
      this.labelMCX.Text = "- MCX08 -";
      this.labelMCX.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // pictureBoxMCX
      // 
      this.pictureBoxMCX.Image = MCXShape.Properties.Resources.MCX06C1;
      this.pictureBoxMCX.Location = new System.Drawing.Point(380, 295);
      this.pictureBoxMCX.Name = "pictureBoxMCX";
      this.pictureBoxMCX.Size = new System.Drawing.Size(211, 141);
      this.pictureBoxMCX.TabIndex = 40;
      this.pictureBoxMCX.TabStop = false;
      // 
      // labelCodeMissing
      // 
      this.labelCodeMissing.BackColor = System.Drawing.Color.Beige;
      this.labelCodeMissing.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.labelCodeMissing.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelCodeMissing.ForeColor = System.Drawing.Color.Red;
      this.labelCodeMissing.Location = new System.Drawing.Point(94, 322);
      this.labelCodeMissing.Name = "labelCodeMissing";
      this.labelCodeMissing.Size = new System.Drawing.Size(213, 77);
      this.labelCodeMissing.TabIndex = 43;
      this.labelCodeMissing.Text = "        ATTENTION PLEASE!              You must insert your user code and reload the" +
          " program!";
      this.labelCodeMissing.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.labelCodeMissing.Visible = false;
      // 
      // pictureBox2
      // 
      this.pictureBox2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.pictureBox2.ErrorImage = null;
      this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
      this.pictureBox2.Location = new System.Drawing.Point(6, 8);
      this.pictureBox2.Name = "pictureBox2";
      this.pictureBox2.Size = new System.Drawing.Size(496, 281);
      this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.pictureBox2.TabIndex = 39;
      this.pictureBox2.TabStop = false;
      // 
      // tabPageMenu
      // 
      this.tabPageMenu.Controls.Add(this.splitContainerMenu);
      this.tabPageMenu.Location = new System.Drawing.Point(4, 22);
      this.tabPageMenu.Name = "tabPageMenu";
      this.tabPageMenu.Padding = new System.Windows.Forms.Padding(3);
      this.tabPageMenu.Size = new System.Drawing.Size(986, 475);
      this.tabPageMenu.TabIndex = 0;
      this.tabPageMenu.Text = "Menu & Parameters";
      this.tabPageMenu.UseVisualStyleBackColor = true;
      // 
      // splitContainerMenu
      // 
      this.splitContainerMenu.Location = new System.Drawing.Point(0, 0);
      this.splitContainerMenu.Name = "splitContainerMenu";
      // 
      // splitContainerMenu.Panel1
      // 
      this.splitContainerMenu.Panel1.Controls.Add(this.treeViewMenu);
      // 
      // splitContainerMenu.Panel2
      // 
      this.splitContainerMenu.Panel2.Controls.Add(this.tabControlParamVar);
      this.splitContainerMenu.Size = new System.Drawing.Size(992, 475);
      this.splitContainerMenu.SplitterDistance = 330;
      this.splitContainerMenu.TabIndex = 17;
      this.splitContainerMenu.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainerMenu_SplitterMoved);
      // 
      // treeViewMenu
      // 
      this.treeViewMenu.AllowDrop = true;
      this.treeViewMenu.BackColor = System.Drawing.Color.LavenderBlush;
      this.treeViewMenu.ContextMenuStrip = this.contextMenuStripTree;
      this.treeViewMenu.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.treeViewMenu.ForeColor = System.Drawing.Color.Black;
      this.treeViewMenu.ImageIndex = 0;
      this.treeViewMenu.ImageList = this.imgLstAlbero;
      this.treeViewMenu.Location = new System.Drawing.Point(3, 3);
      this.treeViewMenu.Name = "treeViewMenu";
      this.treeViewMenu.SelectedImageIndex = 0;
      this.treeViewMenu.ShowNodeToolTips = true;
      this.treeViewMenu.Size = new System.Drawing.Size(324, 469);
      this.treeViewMenu.TabIndex = 13;
      this.treeViewMenu.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeViewMenu_DragDrop);
      this.treeViewMenu.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewMenu_AfterSelect);
      this.treeViewMenu.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewMenu_NodeMouseClick);
      this.treeViewMenu.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeViewMenu_ItemDrag);
      this.treeViewMenu.DragOver += new System.Windows.Forms.DragEventHandler(this.treeViewMenu_DragOver);
      // 
      // contextMenuStripTree
      // 
      this.contextMenuStripTree.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemAddMenu,
            this.toolStripMenuItemAddSubMenu,
            this.toolStripMenuItemEditMenu,
            this.toolStripSeparator4,
            this.toolStripMenuItemAddParam,
            this.toolStripSeparator5,
            this.toolStripMenuItemRemove,
            this.toolStripSeparator3,
            this.toolStripMenuItemExpandNode,
            this.toolStripMenuItemCollapseNode,
            this.toolStripMenuItemEspandi,
            this.toolStripMenuItemComprimi,
            this.toolStripSeparator9,
            this.toolStripMenuItemSortParam,
            this.toolStripSeparator14,
            this.toolStripMenuItemInitMenuVar});
      this.contextMenuStripTree.Name = "contextMenuStripTree";
      this.contextMenuStripTree.Size = new System.Drawing.Size(211, 276);
      // 
      // toolStripMenuItemAddMenu
      // 
      this.toolStripMenuItemAddMenu.Name = "toolStripMenuItemAddMenu";
      this.toolStripMenuItemAddMenu.Size = new System.Drawing.Size(210, 22);
      this.toolStripMenuItemAddMenu.Text = "Add menu";
      this.toolStripMenuItemAddMenu.Click += new System.EventHandler(this.toolStripMenuItemAddMenu_Click);
      // 
      // toolStripMenuItemAddSubMenu
      // 
      this.toolStripMenuItemAddSubMenu.Name = "toolStripMenuItemAddSubMenu";
      this.toolStripMenuItemAddSubMenu.Size = new System.Drawing.Size(210, 22);
      this.toolStripMenuItemAddSubMenu.Text = "Add submenu";
      this.toolStripMenuItemAddSubMenu.Click += new System.EventHandler(this.toolStripMenuItemAddSubMenu_Click);
      // 
      // toolStripMenuItemEditMenu
      // 
      this.toolStripMenuItemEditMenu.Name = "toolStripMenuItemEditMenu";
      this.toolStripMenuItemEditMenu.Size = new System.Drawing.Size(210, 22);
      this.toolStripMenuItemEditMenu.Text = "Edit menu";
      this.toolStripMenuItemEditMenu.Click += new System.EventHandler(this.toolStripMenuItemEditMenu_Click);
      // 
      // toolStripSeparator4
      // 
      this.toolStripSeparator4.Name = "toolStripSeparator4";
      this.toolStripSeparator4.Size = new System.Drawing.Size(207, 6);
      // 
      // toolStripMenuItemAddParam
      // 
      this.toolStripMenuItemAddParam.Name = "toolStripMenuItemAddParam";
      this.toolStripMenuItemAddParam.Size = new System.Drawing.Size(210, 22);
      this.toolStripMenuItemAddParam.Text = "Add Parameter";
      this.toolStripMenuItemAddParam.Click += new System.EventHandler(this.toolStripMenuItemAddParam_Click);
      // 
      // toolStripSeparator5
      // 
      this.toolStripSeparator5.Name = "toolStripSeparator5";
      this.toolStripSeparator5.Size = new System.Drawing.Size(207, 6);
      // 
      // toolStripMenuItemRemove
      // 
      this.toolStripMenuItemRemove.Name = "toolStripMenuItemRemove";
      this.toolStripMenuItemRemove.Size = new System.Drawing.Size(210, 22);
      this.toolStripMenuItemRemove.Text = "Remove menu/parameter";
      this.toolStripMenuItemRemove.Click += new System.EventHandler(this.toolStripMenuItemRemove_Click);
      // 
      // toolStripSeparator3
      // 
      this.toolStripSeparator3.Name = "toolStripSeparator3";
      this.toolStripSeparator3.Size = new System.Drawing.Size(207, 6);
      // 
      // toolStripMenuItemExpandNode
      // 
      this.toolStripMenuItemExpandNode.Name = "toolStripMenuItemExpandNode";
      this.toolStripMenuItemExpandNode.Size = new System.Drawing.Size(210, 22);
      this.toolStripMenuItemExpandNode.Text = "Expand Selected Node";
      this.toolStripMenuItemExpandNode.Click += new System.EventHandler(this.toolStripMenuItemExpandNode_Click);
      // 
      // toolStripMenuItemCollapseNode
      // 
      this.toolStripMenuItemCollapseNode.Name = "toolStripMenuItemCollapseNode";
      this.toolStripMenuItemCollapseNode.Size = new System.Drawing.Size(210, 22);
      this.toolStripMenuItemCollapseNode.Text = "Collapse Selected Node";
      this.toolStripMenuItemCollapseNode.Click += new System.EventHandler(this.toolStripMenuItemCollapseNode_Click);
      // 
      // toolStripMenuItemEspandi
      // 
      this.toolStripMenuItemEspandi.Name = "toolStripMenuItemEspandi";
      this.toolStripMenuItemEspandi.Size = new System.Drawing.Size(210, 22);
      this.toolStripMenuItemEspandi.Text = "Expand all";
      this.toolStripMenuItemEspandi.Click += new System.EventHandler(this.toolStripMenuItemEspandi_Click);
      // 
      // toolStripMenuItemComprimi
      // 
      this.toolStripMenuItemComprimi.Name = "toolStripMenuItemComprimi";
      this.toolStripMenuItemComprimi.Size = new System.Drawing.Size(210, 22);
      this.toolStripMenuItemComprimi.Text = "Collapse all";
      this.toolStripMenuItemComprimi.Click += new System.EventHandler(this.toolStripMenuItemComprimi_Click);
      // 
      // toolStripSeparator9
      // 
      this.toolStripSeparator9.Name = "toolStripSeparator9";
      this.toolStripSeparator9.Size = new System.Drawing.Size(207, 6);
      // 
      // toolStripMenuItemSortParam
      // 
      this.toolStripMenuItemSortParam.Name = "toolStripMenuItemSortParam";
      this.toolStripMenuItemSortParam.Size = new System.Drawing.Size(210, 22);
      this.toolStripMenuItemSortParam.Text = "Sort Parameter List";
      this.toolStripMenuItemSortParam.Click += new System.EventHandler(this.toolStripMenuItemSortParam_Click);
      // 
      // toolStripSeparator14
      // 
      this.toolStripSeparator14.Name = "toolStripSeparator14";
      this.toolStripSeparator14.Size = new System.Drawing.Size(207, 6);
      // 
      // toolStripMenuItemInitMenuVar
      // 
      this.toolStripMenuItemInitMenuVar.Name = "toolStripMenuItemInitMenuVar";
      this.toolStripMenuItemInitMenuVar.Size = new System.Drawing.Size(210, 22);
      this.toolStripMenuItemInitMenuVar.Text = "Initialize Menu Variables";
      this.toolStripMenuItemInitMenuVar.Click += new System.EventHandler(this.toolStripMenuItemInitMenuVar_Click);
      // 
      // tabControlParamVar
      // 
      this.tabControlParamVar.Controls.Add(this.tabPageParam);
      this.tabControlParamVar.Controls.Add(this.tabPageStatusVar);
      this.tabControlParamVar.Location = new System.Drawing.Point(3, 3);
      this.tabControlParamVar.Name = "tabControlParamVar";
      this.tabControlParamVar.SelectedIndex = 0;
      this.tabControlParamVar.Size = new System.Drawing.Size(334, 285);
      this.tabControlParamVar.TabIndex = 16;
      // 
      // tabPageParam
      // 
      this.tabPageParam.Controls.Add(this.comboBoxParam);
      this.tabPageParam.Controls.Add(this.dataGridViewParam);
      this.tabPageParam.Location = new System.Drawing.Point(4, 22);
      this.tabPageParam.Name = "tabPageParam";
      this.tabPageParam.Padding = new System.Windows.Forms.Padding(3);
      this.tabPageParam.Size = new System.Drawing.Size(326, 259);
      this.tabPageParam.TabIndex = 0;
      this.tabPageParam.Text = "Parameters";
      this.tabPageParam.UseVisualStyleBackColor = true;
      // 
      // comboBoxParam
      // 
      this.comboBoxParam.BackColor = System.Drawing.Color.White;
      this.comboBoxParam.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBoxParam.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
      this.comboBoxParam.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.comboBoxParam.ForeColor = System.Drawing.Color.Red;
      this.comboBoxParam.FormattingEnabled = true;
      this.comboBoxParam.Location = new System.Drawing.Point(114, 74);
      this.comboBoxParam.Name = "comboBoxParam";
      this.comboBoxParam.Size = new System.Drawing.Size(95, 21);
      this.comboBoxParam.TabIndex = 15;
      this.comboBoxParam.Visible = false;
      this.comboBoxParam.SelectedIndexChanged += new System.EventHandler(this.comboBoxParam_SelectedIndexChanged);
      // 
      // dataGridViewParam
      // 
      this.dataGridViewParam.AllowUserToAddRows = false;
      this.dataGridViewParam.AllowUserToDeleteRows = false;
      this.dataGridViewParam.AllowUserToResizeRows = false;
      this.dataGridViewParam.BackgroundColor = System.Drawing.Color.MintCream;
      this.dataGridViewParam.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
      this.dataGridViewParam.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
      dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle18.BackColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle18.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle18.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle18.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle18.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle18.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.dataGridViewParam.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle18;
      this.dataGridViewParam.ColumnHeadersHeight = 20;
      this.dataGridViewParam.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
      this.dataGridViewParam.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column5,
            this.Column6,
            this.Column7,
            this.Column8,
            this.Column9,
            this.Column10,
            this.Column11,
            this.Column12,
            this.Column31,
            this.ColumnNotes,
            this.Column15,
            this.Column14,
            this.Column16,
            this.Column13});
      this.dataGridViewParam.ContextMenuStrip = this.contextMenuParameters;
      dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle19.BackColor = System.Drawing.SystemColors.Window;
      dataGridViewCellStyle19.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle19.ForeColor = System.Drawing.SystemColors.ControlText;
      dataGridViewCellStyle19.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle19.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle19.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
      this.dataGridViewParam.DefaultCellStyle = dataGridViewCellStyle19;
      this.dataGridViewParam.Location = new System.Drawing.Point(2, 3);
      this.dataGridViewParam.Name = "dataGridViewParam";
      this.dataGridViewParam.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
      dataGridViewCellStyle20.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle20.BackColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle20.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle20.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle20.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle20.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle20.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.dataGridViewParam.RowHeadersDefaultCellStyle = dataGridViewCellStyle20;
      this.dataGridViewParam.RowHeadersVisible = false;
      this.dataGridViewParam.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
      this.dataGridViewParam.RowTemplate.Height = 18;
      this.dataGridViewParam.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
      this.dataGridViewParam.Size = new System.Drawing.Size(252, 224);
      this.dataGridViewParam.TabIndex = 14;
      this.dataGridViewParam.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewParam_CellValueChanged);
      this.dataGridViewParam.Scroll += new System.Windows.Forms.ScrollEventHandler(this.dataGridViewParam_Scroll);
      this.dataGridViewParam.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewParam_CellMouseDown);
      this.dataGridViewParam.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewParam_CellClick);
      this.dataGridViewParam.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewParam_CellMouseDoubleClick);
      this.dataGridViewParam.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewParam_CellEnter);
      this.dataGridViewParam.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridViewParam_ColumnWidthChanged);
      // 
      // Column1
      // 
      dataGridViewCellStyle21.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      this.Column1.DefaultCellStyle = dataGridViewCellStyle21;
      this.Column1.Frozen = true;
      this.Column1.HeaderText = "Label";
      this.Column1.MaxInputLength = 4;
      this.Column1.Name = "Column1";
      this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.Column1.Width = 50;
      // 
      // Column2
      // 
      this.Column2.Frozen = true;
      this.Column2.HeaderText = "Description";
      this.Column2.Name = "Column2";
      this.Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.Column2.Width = 210;
      // 
      // Column3
      // 
      dataGridViewCellStyle22.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      this.Column3.DefaultCellStyle = dataGridViewCellStyle22;
      this.Column3.HeaderText = "Min";
      this.Column3.Name = "Column3";
      this.Column3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.Column3.Width = 50;
      // 
      // Column4
      // 
      dataGridViewCellStyle23.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      this.Column4.DefaultCellStyle = dataGridViewCellStyle23;
      this.Column4.HeaderText = "Max";
      this.Column4.Name = "Column4";
      this.Column4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.Column4.Width = 50;
      // 
      // Column5
      // 
      dataGridViewCellStyle24.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      this.Column5.DefaultCellStyle = dataGridViewCellStyle24;
      this.Column5.HeaderText = "Value";
      this.Column5.Name = "Column5";
      this.Column5.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      this.Column5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.Column5.Width = 90;
      // 
      // Column6
      // 
      dataGridViewCellStyle25.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      this.Column6.DefaultCellStyle = dataGridViewCellStyle25;
      this.Column6.HeaderText = "Unit";
      this.Column6.Name = "Column6";
      this.Column6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.Column6.Width = 50;
      // 
      // Column7
      // 
      dataGridViewCellStyle26.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      this.Column7.DefaultCellStyle = dataGridViewCellStyle26;
      this.Column7.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
      this.Column7.HeaderText = "Decimals";
      this.Column7.Items.AddRange(new object[] {
            "0",
            "1",
            "2"});
      this.Column7.Name = "Column7";
      this.Column7.Width = 60;
      // 
      // Column8
      // 
      dataGridViewCellStyle27.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      this.Column8.DefaultCellStyle = dataGridViewCellStyle27;
      this.Column8.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
      this.Column8.HeaderText = "Level";
      this.Column8.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3"});
      this.Column8.Name = "Column8";
      this.Column8.Width = 50;
      // 
      // Column9
      // 
      this.Column9.HeaderText = "Enabled";
      this.Column9.Name = "Column9";
      this.Column9.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      this.Column9.Width = 50;
      // 
      // Column10
      // 
      this.Column10.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.Column10.HeaderText = "Mode";
      this.Column10.Items.AddRange(new object[] {
            "R/W",
            "Read",
            "Other"});
      this.Column10.Name = "Column10";
      this.Column10.Width = 60;
      // 
      // Column11
      // 
      this.Column11.HeaderText = "Visibility";
      this.Column11.Name = "Column11";
      this.Column11.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      // 
      // Column12
      // 
      this.Column12.HeaderText = "Text Values";
      this.Column12.Name = "Column12";
      this.Column12.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      this.Column12.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.Column12.Width = 150;
      // 
      // Column31
      // 
      this.Column31.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.Column31.HeaderText = "Broadcast";
      this.Column31.Items.AddRange(new object[] {
            "0",
            "1"});
      this.Column31.Name = "Column31";
      this.Column31.Width = 60;
      // 
      // ColumnNotes
      // 
      this.ColumnNotes.HeaderText = "Notes";
      this.ColumnNotes.Name = "ColumnNotes";
      this.ColumnNotes.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.ColumnNotes.Width = 200;
      // 
      // Column15
      // 
      dataGridViewCellStyle28.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      this.Column15.DefaultCellStyle = dataGridViewCellStyle28;
      this.Column15.HeaderText = "Modbus Address (ADU)";
      this.Column15.Name = "Column15";
      this.Column15.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.Column15.Width = 130;
      // 
      // Column14
      // 
      this.Column14.HeaderText = "Gateway";
      this.Column14.Name = "Column14";
      // 
      // Column16
      // 
      dataGridViewCellStyle29.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      this.Column16.DefaultCellStyle = dataGridViewCellStyle29;
      this.Column16.HeaderText = "Functionality";
      this.Column16.Name = "Column16";
      this.Column16.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.Column16.Width = 160;
      // 
      // Column13
      // 
      this.Column13.HeaderText = "Variable Name";
      this.Column13.Name = "Column13";
      this.Column13.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.Column13.Width = 160;
      // 
      // contextMenuParameters
      // 
      this.contextMenuParameters.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemSearchParam,
            this.toolStripSeparator20,
            this.toolStripMenuItemSelectAllParam,
            this.toolStripMenuItemUnselectAllParam});
      this.contextMenuParameters.Name = "contextMenuParameters";
      this.contextMenuParameters.Size = new System.Drawing.Size(265, 76);
      // 
      // toolStripMenuItemSearchParam
      // 
      this.toolStripMenuItemSearchParam.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripTextBoxParamLabel,
            this.toolStripMenuItemApplySearch,
            this.toolStripMenuItemCancelSearch});
      this.toolStripMenuItemSearchParam.Name = "toolStripMenuItemSearchParam";
      this.toolStripMenuItemSearchParam.Size = new System.Drawing.Size(264, 22);
      this.toolStripMenuItemSearchParam.Text = "Search Parameter by Label";
      // 
      // toolStripTextBoxParamLabel
      // 
      this.toolStripTextBoxParamLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.toolStripTextBoxParamLabel.MaxLength = 4;
      this.toolStripTextBoxParamLabel.Name = "toolStripTextBoxParamLabel";
      this.toolStripTextBoxParamLabel.Size = new System.Drawing.Size(100, 23);
      this.toolStripTextBoxParamLabel.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.toolStripTextBoxParamLabel.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.toolStripTextBoxParamLabel_KeyPress);
      // 
      // toolStripMenuItemApplySearch
      // 
      this.toolStripMenuItemApplySearch.Name = "toolStripMenuItemApplySearch";
      this.toolStripMenuItemApplySearch.Size = new System.Drawing.Size(160, 22);
      this.toolStripMenuItemApplySearch.Text = "Search";
      this.toolStripMenuItemApplySearch.Click += new System.EventHandler(this.toolStripMenuItemApplySearch_Click);
      // 
      // toolStripMenuItemCancelSearch
      // 
      this.toolStripMenuItemCancelSearch.Name = "toolStripMenuItemCancelSearch";
      this.toolStripMenuItemCancelSearch.Size = new System.Drawing.Size(160, 22);
      this.toolStripMenuItemCancelSearch.Text = "Cancel";
      this.toolStripMenuItemCancelSearch.Click += new System.EventHandler(this.toolStripMenuItemCancelSearch_Click);
      // 
      // toolStripSeparator20
      // 
      this.toolStripSeparator20.Name = "toolStripSeparator20";
      this.toolStripSeparator20.Size = new System.Drawing.Size(261, 6);
      // 
      // toolStripMenuItemSelectAllParam
      // 
      this.toolStripMenuItemSelectAllParam.Name = "toolStripMenuItemSelectAllParam";
      this.toolStripMenuItemSelectAllParam.Size = new System.Drawing.Size(264, 22);
      this.toolStripMenuItemSelectAllParam.Text = "Select All Parameters for Gateway";
      this.toolStripMenuItemSelectAllParam.Click += new System.EventHandler(this.toolStripMenuItemSelectAllParam_Click);
      // 
      // toolStripMenuItemUnselectAllParam
      // 
      this.toolStripMenuItemUnselectAllParam.Name = "toolStripMenuItemUnselectAllParam";
      this.toolStripMenuItemUnselectAllParam.Size = new System.Drawing.Size(264, 22);
      this.toolStripMenuItemUnselectAllParam.Text = "Unselect All Parameters for Gateway";
      this.toolStripMenuItemUnselectAllParam.Click += new System.EventHandler(this.toolStripMenuItemUnselectAllParam_Click);
      // 
      // tabPageStatusVar
      // 
      this.tabPageStatusVar.Controls.Add(this.dataGridViewStatusVar);
      this.tabPageStatusVar.Location = new System.Drawing.Point(4, 22);
      this.tabPageStatusVar.Name = "tabPageStatusVar";
      this.tabPageStatusVar.Padding = new System.Windows.Forms.Padding(3);
      this.tabPageStatusVar.Size = new System.Drawing.Size(326, 259);
      this.tabPageStatusVar.TabIndex = 1;
      this.tabPageStatusVar.Text = "Status Variables";
      this.tabPageStatusVar.UseVisualStyleBackColor = true;
      // 
      // dataGridViewStatusVar
      // 
      this.dataGridViewStatusVar.AllowUserToAddRows = false;
      this.dataGridViewStatusVar.AllowUserToDeleteRows = false;
      this.dataGridViewStatusVar.AllowUserToResizeRows = false;
      this.dataGridViewStatusVar.BackgroundColor = System.Drawing.Color.MintCream;
      this.dataGridViewStatusVar.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
      this.dataGridViewStatusVar.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
      dataGridViewCellStyle30.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle30.BackColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle30.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle30.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle30.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle30.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle30.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.dataGridViewStatusVar.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle30;
      this.dataGridViewStatusVar.ColumnHeadersHeight = 20;
      this.dataGridViewStatusVar.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
      this.dataGridViewStatusVar.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.StatusVarColumn1,
            this.StatusVarColumn2,
            this.StatusVarColumn3,
            this.StatusVarColumn4,
            this.StatusVarColumn5,
            this.StatusVarColumn6,
            this.StatusVarColumn7,
            this.StatusVarColumn8,
            this.StatusVarColumn9,
            this.StausVarColumn10,
            this.StausVarColumn11,
            this.StausVarColumn12,
            this.StausVarColumn13,
            this.dataGridViewCheckBoxColumn2,
            this.StausVarColumn14,
            this.StausVarColumn15,
            this.StausVarColumn16});
      this.dataGridViewStatusVar.ContextMenuStrip = this.contextMenuStripStatusVar;
      dataGridViewCellStyle31.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle31.BackColor = System.Drawing.SystemColors.Window;
      dataGridViewCellStyle31.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle31.ForeColor = System.Drawing.SystemColors.ControlText;
      dataGridViewCellStyle31.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle31.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle31.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
      this.dataGridViewStatusVar.DefaultCellStyle = dataGridViewCellStyle31;
      this.dataGridViewStatusVar.Location = new System.Drawing.Point(3, 3);
      this.dataGridViewStatusVar.Name = "dataGridViewStatusVar";
      this.dataGridViewStatusVar.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
      dataGridViewCellStyle32.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle32.BackColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle32.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle32.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle32.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle32.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle32.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.dataGridViewStatusVar.RowHeadersDefaultCellStyle = dataGridViewCellStyle32;
      this.dataGridViewStatusVar.RowHeadersVisible = false;
      this.dataGridViewStatusVar.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
      this.dataGridViewStatusVar.RowTemplate.Height = 18;
      this.dataGridViewStatusVar.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
      this.dataGridViewStatusVar.Size = new System.Drawing.Size(305, 233);
      this.dataGridViewStatusVar.TabIndex = 16;
      // 
      // StatusVarColumn1
      // 
      this.StatusVarColumn1.Frozen = true;
      this.StatusVarColumn1.HeaderText = "Label";
      this.StatusVarColumn1.Name = "StatusVarColumn1";
      this.StatusVarColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.StatusVarColumn1.Width = 50;
      // 
      // StatusVarColumn2
      // 
      this.StatusVarColumn2.Frozen = true;
      this.StatusVarColumn2.HeaderText = "Description";
      this.StatusVarColumn2.Name = "StatusVarColumn2";
      this.StatusVarColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.StatusVarColumn2.Width = 150;
      // 
      // StatusVarColumn3
      // 
      dataGridViewCellStyle33.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      this.StatusVarColumn3.DefaultCellStyle = dataGridViewCellStyle33;
      this.StatusVarColumn3.HeaderText = "Min";
      this.StatusVarColumn3.Name = "StatusVarColumn3";
      this.StatusVarColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.StatusVarColumn3.Width = 50;
      // 
      // StatusVarColumn4
      // 
      dataGridViewCellStyle34.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      this.StatusVarColumn4.DefaultCellStyle = dataGridViewCellStyle34;
      this.StatusVarColumn4.HeaderText = "Max";
      this.StatusVarColumn4.Name = "StatusVarColumn4";
      this.StatusVarColumn4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.StatusVarColumn4.Width = 50;
      // 
      // StatusVarColumn5
      // 
      dataGridViewCellStyle35.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      this.StatusVarColumn5.DefaultCellStyle = dataGridViewCellStyle35;
      this.StatusVarColumn5.HeaderText = "Unit";
      this.StatusVarColumn5.Name = "StatusVarColumn5";
      this.StatusVarColumn5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      // 
      // StatusVarColumn6
      // 
      this.StatusVarColumn6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.StatusVarColumn6.HeaderText = "Decimals";
      this.StatusVarColumn6.Items.AddRange(new object[] {
            "0",
            "1",
            "2"});
      this.StatusVarColumn6.Name = "StatusVarColumn6";
      this.StatusVarColumn6.Width = 60;
      // 
      // StatusVarColumn7
      // 
      this.StatusVarColumn7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.StatusVarColumn7.HeaderText = "Data Type";
      this.StatusVarColumn7.Items.AddRange(new object[] {
            "S16",
            "U16",
            "S32",
            "U32",
            "F32"});
      this.StatusVarColumn7.Name = "StatusVarColumn7";
      this.StatusVarColumn7.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      this.StatusVarColumn7.Width = 70;
      // 
      // StatusVarColumn8
      // 
      this.StatusVarColumn8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.StatusVarColumn8.HeaderText = "Level";
      this.StatusVarColumn8.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3"});
      this.StatusVarColumn8.Name = "StatusVarColumn8";
      this.StatusVarColumn8.Width = 50;
      // 
      // StatusVarColumn9
      // 
      this.StatusVarColumn9.HeaderText = "Enabled";
      this.StatusVarColumn9.Name = "StatusVarColumn9";
      this.StatusVarColumn9.Width = 50;
      // 
      // StausVarColumn10
      // 
      this.StausVarColumn10.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.StausVarColumn10.HeaderText = "Mode";
      this.StausVarColumn10.Items.AddRange(new object[] {
            "R/W",
            "Read",
            "Other"});
      this.StausVarColumn10.Name = "StausVarColumn10";
      this.StausVarColumn10.Width = 60;
      // 
      // StausVarColumn11
      // 
      this.StausVarColumn11.HeaderText = "Text Values";
      this.StausVarColumn11.Name = "StausVarColumn11";
      this.StausVarColumn11.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      // 
      // StausVarColumn12
      // 
      this.StausVarColumn12.HeaderText = "Notes";
      this.StausVarColumn12.Name = "StausVarColumn12";
      this.StausVarColumn12.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      // 
      // StausVarColumn13
      // 
      dataGridViewCellStyle36.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      this.StausVarColumn13.DefaultCellStyle = dataGridViewCellStyle36;
      this.StausVarColumn13.HeaderText = "Modbus Address (ADU)";
      this.StausVarColumn13.Name = "StausVarColumn13";
      this.StausVarColumn13.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.StausVarColumn13.Width = 130;
      // 
      // dataGridViewCheckBoxColumn2
      // 
      this.dataGridViewCheckBoxColumn2.HeaderText = "Gateway";
      this.dataGridViewCheckBoxColumn2.Name = "dataGridViewCheckBoxColumn2";
      // 
      // StausVarColumn14
      // 
      this.StausVarColumn14.HeaderText = "Functionality";
      this.StausVarColumn14.Name = "StausVarColumn14";
      this.StausVarColumn14.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.StausVarColumn14.Width = 150;
      // 
      // StausVarColumn15
      // 
      this.StausVarColumn15.HeaderText = "Variable Name";
      this.StausVarColumn15.Name = "StausVarColumn15";
      this.StausVarColumn15.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.StausVarColumn15.Width = 150;
      // 
      // StausVarColumn16
      // 
      this.StausVarColumn16.HeaderText = "Sampling Time";
      this.StausVarColumn16.Name = "StausVarColumn16";
      this.StausVarColumn16.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      this.StausVarColumn16.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
      // 
      // contextMenuStripStatusVar
      // 
      this.contextMenuStripStatusVar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemStatusVarAdd,
            this.toolStripMenuItemStatusVarAddToNewGroup,
            this.toolStripMenuItemStatusVarInsert,
            this.toolStripMenuItemStatusVarRemove,
            this.toolStripSeparator19,
            this.toolStripMenuItemSelectAllVar,
            this.toolStripMenuItemUnselectAllVar});
      this.contextMenuStripStatusVar.Name = "contextMenuStripStatusVar";
      this.contextMenuStripStatusVar.Size = new System.Drawing.Size(253, 142);
      // 
      // toolStripMenuItemStatusVarAdd
      // 
      this.toolStripMenuItemStatusVarAdd.Name = "toolStripMenuItemStatusVarAdd";
      this.toolStripMenuItemStatusVarAdd.Size = new System.Drawing.Size(252, 22);
      this.toolStripMenuItemStatusVarAdd.Text = "Add Status Variable";
      this.toolStripMenuItemStatusVarAdd.Click += new System.EventHandler(this.toolStripMenuItemStatusVarAdd_Click);
      // 
      // toolStripMenuItemStatusVarAddToNewGroup
      // 
      this.toolStripMenuItemStatusVarAddToNewGroup.Name = "toolStripMenuItemStatusVarAddToNewGroup";
      this.toolStripMenuItemStatusVarAddToNewGroup.Size = new System.Drawing.Size(252, 22);
      this.toolStripMenuItemStatusVarAddToNewGroup.Text = "Add Status Variable to new Group";
      this.toolStripMenuItemStatusVarAddToNewGroup.Click += new System.EventHandler(this.toolStripMenuItemStatusVarAddToNewGroup_Click);
      // 
      // toolStripMenuItemStatusVarInsert
      // 
      this.toolStripMenuItemStatusVarInsert.Name = "toolStripMenuItemStatusVarInsert";
      this.toolStripMenuItemStatusVarInsert.Size = new System.Drawing.Size(252, 22);
      this.toolStripMenuItemStatusVarInsert.Text = "Insert Status Variable";
      this.toolStripMenuItemStatusVarInsert.Click += new System.EventHandler(this.toolStripMenuItemStatusVarInsert_Click);
      // 
      // toolStripMenuItemStatusVarRemove
      // 
      this.toolStripMenuItemStatusVarRemove.Name = "toolStripMenuItemStatusVarRemove";
      this.toolStripMenuItemStatusVarRemove.Size = new System.Drawing.Size(252, 22);
      this.toolStripMenuItemStatusVarRemove.Text = "Remove Selected Row";
      this.toolStripMenuItemStatusVarRemove.Click += new System.EventHandler(this.toolStripMenuItemStatusVarRemove_Click);
      // 
      // toolStripSeparator19
      // 
      this.toolStripSeparator19.Name = "toolStripSeparator19";
      this.toolStripSeparator19.Size = new System.Drawing.Size(249, 6);
      // 
      // toolStripMenuItemSelectAllVar
      // 
      this.toolStripMenuItemSelectAllVar.Name = "toolStripMenuItemSelectAllVar";
      this.toolStripMenuItemSelectAllVar.Size = new System.Drawing.Size(252, 22);
      this.toolStripMenuItemSelectAllVar.Text = "Select All Variables for Gateway";
      this.toolStripMenuItemSelectAllVar.Click += new System.EventHandler(this.toolStripMenuItemSelectAllVar_Click);
      // 
      // toolStripMenuItemUnselectAllVar
      // 
      this.toolStripMenuItemUnselectAllVar.Name = "toolStripMenuItemUnselectAllVar";
      this.toolStripMenuItemUnselectAllVar.Size = new System.Drawing.Size(252, 22);
      this.toolStripMenuItemUnselectAllVar.Text = "Unselect All Variables for Gateway";
      this.toolStripMenuItemUnselectAllVar.Click += new System.EventHandler(this.toolStripMenuItemUnselectAllVar_Click);
      // 
      // tabPageAlm
      // 
      this.tabPageAlm.Controls.Add(this.dataGridViewAlarms);
      this.tabPageAlm.Location = new System.Drawing.Point(4, 22);
      this.tabPageAlm.Name = "tabPageAlm";
      this.tabPageAlm.Size = new System.Drawing.Size(986, 475);
      this.tabPageAlm.TabIndex = 8;
      this.tabPageAlm.Text = "Alarms";
      this.tabPageAlm.UseVisualStyleBackColor = true;
      // 
      // dataGridViewAlarms
      // 
      this.dataGridViewAlarms.AllowDrop = true;
      this.dataGridViewAlarms.AllowUserToAddRows = false;
      this.dataGridViewAlarms.AllowUserToDeleteRows = false;
      this.dataGridViewAlarms.AllowUserToResizeRows = false;
      this.dataGridViewAlarms.BackgroundColor = System.Drawing.Color.MintCream;
      this.dataGridViewAlarms.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
      this.dataGridViewAlarms.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
      dataGridViewCellStyle37.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle37.BackColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle37.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle37.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle37.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle37.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle37.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.dataGridViewAlarms.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle37;
      this.dataGridViewAlarms.ColumnHeadersHeight = 20;
      this.dataGridViewAlarms.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
      this.dataGridViewAlarms.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.AlarmGridColumn1,
            this.AlarmGridColumn2,
            this.AlarmGridColumn3,
            this.AlarmGridColumn4,
            this.AlarmGridColumn5,
            this.AlarmGridColumn6,
            this.AlarmGridColumn7,
            this.AlarmGridColumn8,
            this.AlarmGridColumn9,
            this.AlarmGridColumn10,
            this.AlarmGridColumn11,
            this.AlarmGridColumn19,
            this.AlarmGridColumn18,
            this.AlarmGridColumn12,
            this.AlarmGridColumn13,
            this.AlarmGridColumn14,
            this.AlarmGridColumn15,
            this.AlarmGridColumn16,
            this.AlarmGridColumn17});
      this.dataGridViewAlarms.ContextMenuStrip = this.contextMenuStripAlarms;
      dataGridViewCellStyle38.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle38.BackColor = System.Drawing.SystemColors.Window;
      dataGridViewCellStyle38.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle38.ForeColor = System.Drawing.SystemColors.ControlText;
      dataGridViewCellStyle38.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle38.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle38.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
      this.dataGridViewAlarms.DefaultCellStyle = dataGridViewCellStyle38;
      this.dataGridViewAlarms.Location = new System.Drawing.Point(1, 2);
      this.dataGridViewAlarms.Name = "dataGridViewAlarms";
      this.dataGridViewAlarms.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
      dataGridViewCellStyle39.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle39.BackColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle39.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle39.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle39.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle39.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle39.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.dataGridViewAlarms.RowHeadersDefaultCellStyle = dataGridViewCellStyle39;
      this.dataGridViewAlarms.RowHeadersVisible = false;
      this.dataGridViewAlarms.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
      this.dataGridViewAlarms.RowTemplate.Height = 18;
      this.dataGridViewAlarms.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
      this.dataGridViewAlarms.Size = new System.Drawing.Size(986, 469);
      this.dataGridViewAlarms.TabIndex = 17;
      this.dataGridViewAlarms.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewAlarms_CellValueChanged);
      // 
      // AlarmGridColumn1
      // 
      this.AlarmGridColumn1.Frozen = true;
      this.AlarmGridColumn1.HeaderText = "Code";
      this.AlarmGridColumn1.Name = "AlarmGridColumn1";
      this.AlarmGridColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.AlarmGridColumn1.Width = 50;
      // 
      // AlarmGridColumn2
      // 
      this.AlarmGridColumn2.HeaderText = "Description";
      this.AlarmGridColumn2.Name = "AlarmGridColumn2";
      this.AlarmGridColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.AlarmGridColumn2.Width = 230;
      // 
      // AlarmGridColumn3
      // 
      this.AlarmGridColumn3.HeaderText = "Enable";
      this.AlarmGridColumn3.Name = "AlarmGridColumn3";
      this.AlarmGridColumn3.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      this.AlarmGridColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.AlarmGridColumn3.Width = 60;
      // 
      // AlarmGridColumn4
      // 
      this.AlarmGridColumn4.HeaderText = "Reset Type";
      this.AlarmGridColumn4.Name = "AlarmGridColumn4";
      this.AlarmGridColumn4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.AlarmGridColumn4.Width = 60;
      // 
      // AlarmGridColumn5
      // 
      this.AlarmGridColumn5.HeaderText = "Period";
      this.AlarmGridColumn5.Name = "AlarmGridColumn5";
      this.AlarmGridColumn5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.AlarmGridColumn5.Width = 60;
      // 
      // AlarmGridColumn6
      // 
      this.AlarmGridColumn6.HeaderText = "Startup Delay";
      this.AlarmGridColumn6.Name = "AlarmGridColumn6";
      this.AlarmGridColumn6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.AlarmGridColumn6.Width = 60;
      // 
      // AlarmGridColumn7
      // 
      this.AlarmGridColumn7.HeaderText = "Steady Delay";
      this.AlarmGridColumn7.Name = "AlarmGridColumn7";
      this.AlarmGridColumn7.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.AlarmGridColumn7.Width = 60;
      // 
      // AlarmGridColumn8
      // 
      this.AlarmGridColumn8.HeaderText = "Active in OFF";
      this.AlarmGridColumn8.Name = "AlarmGridColumn8";
      this.AlarmGridColumn8.Width = 80;
      // 
      // AlarmGridColumn9
      // 
      this.AlarmGridColumn9.HeaderText = "Alarm Relay";
      this.AlarmGridColumn9.Name = "AlarmGridColumn9";
      this.AlarmGridColumn9.Width = 80;
      // 
      // AlarmGridColumn10
      // 
      this.AlarmGridColumn10.HeaderText = "Warning Relay";
      this.AlarmGridColumn10.Name = "AlarmGridColumn10";
      this.AlarmGridColumn10.Width = 80;
      // 
      // AlarmGridColumn11
      // 
      this.AlarmGridColumn11.HeaderText = "Buzzer";
      this.AlarmGridColumn11.Name = "AlarmGridColumn11";
      this.AlarmGridColumn11.Width = 80;
      // 
      // AlarmGridColumn19
      // 
      dataGridViewCellStyle40.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      this.AlarmGridColumn19.DefaultCellStyle = dataGridViewCellStyle40;
      this.AlarmGridColumn19.HeaderText = "Modbus Address (ADU)";
      this.AlarmGridColumn19.Name = "AlarmGridColumn19";
      this.AlarmGridColumn19.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.AlarmGridColumn19.Width = 160;
      // 
      // AlarmGridColumn18
      // 
      dataGridViewCellStyle41.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      this.AlarmGridColumn18.DefaultCellStyle = dataGridViewCellStyle41;
      this.AlarmGridColumn18.HeaderText = "Functionality";
      this.AlarmGridColumn18.Name = "AlarmGridColumn18";
      this.AlarmGridColumn18.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.AlarmGridColumn18.Width = 160;
      // 
      // AlarmGridColumn12
      // 
      this.AlarmGridColumn12.HeaderText = "Variable Name";
      this.AlarmGridColumn12.Name = "AlarmGridColumn12";
      this.AlarmGridColumn12.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.AlarmGridColumn12.Width = 160;
      // 
      // AlarmGridColumn13
      // 
      dataGridViewCellStyle42.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      dataGridViewCellStyle42.BackColor = System.Drawing.Color.Lavender;
      this.AlarmGridColumn13.DefaultCellStyle = dataGridViewCellStyle42;
      this.AlarmGridColumn13.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.AlarmGridColumn13.HeaderText = "Circuit/System";
      this.AlarmGridColumn13.Items.AddRange(new object[] {
            "NO",
            "SYSTEM",
            "CIRCUIT",
            "CIRCUIT 1",
            "CIRCUIT 2",
            "CIRCUIT 3",
            "CIRCUIT 4",
            "CIRCUIT 5",
            "CIRCUIT 6",
            "CIRCUIT 7",
            "CIRCUIT 8"});
      this.AlarmGridColumn13.Name = "AlarmGridColumn13";
      this.AlarmGridColumn13.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      this.AlarmGridColumn13.Width = 110;
      // 
      // AlarmGridColumn14
      // 
      dataGridViewCellStyle43.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      dataGridViewCellStyle43.BackColor = System.Drawing.Color.Lavender;
      this.AlarmGridColumn14.DefaultCellStyle = dataGridViewCellStyle43;
      this.AlarmGridColumn14.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.AlarmGridColumn14.HeaderText = "Compressors";
      this.AlarmGridColumn14.Items.AddRange(new object[] {
            "-",
            "OFF",
            "INTERLOCK"});
      this.AlarmGridColumn14.Name = "AlarmGridColumn14";
      this.AlarmGridColumn14.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      this.AlarmGridColumn14.Width = 110;
      // 
      // AlarmGridColumn15
      // 
      dataGridViewCellStyle44.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      dataGridViewCellStyle44.BackColor = System.Drawing.Color.Lavender;
      this.AlarmGridColumn15.DefaultCellStyle = dataGridViewCellStyle44;
      this.AlarmGridColumn15.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.AlarmGridColumn15.HeaderText = "Fan/Pump Evap.";
      this.AlarmGridColumn15.Items.AddRange(new object[] {
            "-",
            "OFF"});
      this.AlarmGridColumn15.Name = "AlarmGridColumn15";
      this.AlarmGridColumn15.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      this.AlarmGridColumn15.Width = 110;
      // 
      // AlarmGridColumn16
      // 
      dataGridViewCellStyle45.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      dataGridViewCellStyle45.BackColor = System.Drawing.Color.Lavender;
      this.AlarmGridColumn16.DefaultCellStyle = dataGridViewCellStyle45;
      this.AlarmGridColumn16.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.AlarmGridColumn16.HeaderText = "Fan/Pump Cond.";
      this.AlarmGridColumn16.Items.AddRange(new object[] {
            "-",
            "OFF"});
      this.AlarmGridColumn16.Name = "AlarmGridColumn16";
      this.AlarmGridColumn16.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      this.AlarmGridColumn16.Width = 110;
      // 
      // AlarmGridColumn17
      // 
      dataGridViewCellStyle46.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      dataGridViewCellStyle46.BackColor = System.Drawing.Color.Lavender;
      this.AlarmGridColumn17.DefaultCellStyle = dataGridViewCellStyle46;
      this.AlarmGridColumn17.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.AlarmGridColumn17.HeaderText = "Heaters";
      this.AlarmGridColumn17.Items.AddRange(new object[] {
            "-",
            "OFF"});
      this.AlarmGridColumn17.Name = "AlarmGridColumn17";
      this.AlarmGridColumn17.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      this.AlarmGridColumn17.Width = 110;
      // 
      // contextMenuStripAlarms
      // 
      this.contextMenuStripAlarms.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuAlarmsAdd,
            this.toolStripMenuAlarmsInsert,
            this.toolStripMenuAlarmsCopy,
            this.toolStripMenuAlarmsPaste,
            this.toolStripMenuAlarmsRemove,
            this.toolStripMenuAlarmsCopyDesc});
      this.contextMenuStripAlarms.Name = "contextMenuStripGrid";
      this.contextMenuStripAlarms.Size = new System.Drawing.Size(216, 136);
      this.contextMenuStripAlarms.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripAlarms_Opening);
      // 
      // toolStripMenuAlarmsAdd
      // 
      this.toolStripMenuAlarmsAdd.Name = "toolStripMenuAlarmsAdd";
      this.toolStripMenuAlarmsAdd.Size = new System.Drawing.Size(215, 22);
      this.toolStripMenuAlarmsAdd.Text = "Add Row";
      this.toolStripMenuAlarmsAdd.Click += new System.EventHandler(this.toolStripMenuAlarmsAdd_Click);
      // 
      // toolStripMenuAlarmsInsert
      // 
      this.toolStripMenuAlarmsInsert.Name = "toolStripMenuAlarmsInsert";
      this.toolStripMenuAlarmsInsert.Size = new System.Drawing.Size(215, 22);
      this.toolStripMenuAlarmsInsert.Text = "Insert && Copy Row";
      this.toolStripMenuAlarmsInsert.Click += new System.EventHandler(this.toolStripMenuAlarmsInsert_Click);
      // 
      // toolStripMenuAlarmsCopy
      // 
      this.toolStripMenuAlarmsCopy.Name = "toolStripMenuAlarmsCopy";
      this.toolStripMenuAlarmsCopy.Size = new System.Drawing.Size(215, 22);
      this.toolStripMenuAlarmsCopy.Text = "Copy Row";
      this.toolStripMenuAlarmsCopy.Click += new System.EventHandler(this.toolStripMenuAlarmsCopy_Click);
      // 
      // toolStripMenuAlarmsPaste
      // 
      this.toolStripMenuAlarmsPaste.Name = "toolStripMenuAlarmsPaste";
      this.toolStripMenuAlarmsPaste.Size = new System.Drawing.Size(215, 22);
      this.toolStripMenuAlarmsPaste.Text = "Paste Row";
      this.toolStripMenuAlarmsPaste.Click += new System.EventHandler(this.toolStripMenuAlarmsPaste_Click);
      // 
      // toolStripMenuAlarmsRemove
      // 
      this.toolStripMenuAlarmsRemove.Name = "toolStripMenuAlarmsRemove";
      this.toolStripMenuAlarmsRemove.Size = new System.Drawing.Size(215, 22);
      this.toolStripMenuAlarmsRemove.Text = "Remove Row";
      this.toolStripMenuAlarmsRemove.Click += new System.EventHandler(this.toolStripMenuAlarmsRemove_Click);
      // 
      // toolStripMenuAlarmsCopyDesc
      // 
      this.toolStripMenuAlarmsCopyDesc.Name = "toolStripMenuAlarmsCopyDesc";
      this.toolStripMenuAlarmsCopyDesc.Size = new System.Drawing.Size(215, 22);
      this.toolStripMenuAlarmsCopyDesc.Text = "Copy Description To Fields";
      this.toolStripMenuAlarmsCopyDesc.Click += new System.EventHandler(this.toolStripMenuAlarmsCopyDesc_Click);
      // 
      // tabPageAO
      // 
      this.tabPageAO.Controls.Add(this.dataGridViewAOConfig);
      this.tabPageAO.Controls.Add(this.dataGridViewAOFunctions);
      this.tabPageAO.Location = new System.Drawing.Point(4, 22);
      this.tabPageAO.Name = "tabPageAO";
      this.tabPageAO.Padding = new System.Windows.Forms.Padding(3);
      this.tabPageAO.Size = new System.Drawing.Size(986, 475);
      this.tabPageAO.TabIndex = 7;
      this.tabPageAO.Text = "Analog Output";
      this.tabPageAO.UseVisualStyleBackColor = true;
      // 
      // dataGridViewAOConfig
      // 
      this.dataGridViewAOConfig.AllowUserToAddRows = false;
      this.dataGridViewAOConfig.AllowUserToDeleteRows = false;
      this.dataGridViewAOConfig.AllowUserToResizeRows = false;
      this.dataGridViewAOConfig.BackgroundColor = System.Drawing.Color.Honeydew;
      this.dataGridViewAOConfig.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
      this.dataGridViewAOConfig.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
      this.dataGridViewAOConfig.ColumnHeadersHeight = 20;
      this.dataGridViewAOConfig.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
      this.dataGridViewAOConfig.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn10,
            this.dataGridViewComboBoxColumn2,
            this.dataGridViewComboBoxColumn4});
      this.dataGridViewAOConfig.Location = new System.Drawing.Point(566, 6);
      this.dataGridViewAOConfig.Name = "dataGridViewAOConfig";
      this.dataGridViewAOConfig.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
      this.dataGridViewAOConfig.RowHeadersVisible = false;
      this.dataGridViewAOConfig.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
      this.dataGridViewAOConfig.RowTemplate.Height = 18;
      this.dataGridViewAOConfig.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
      this.dataGridViewAOConfig.Size = new System.Drawing.Size(420, 463);
      this.dataGridViewAOConfig.TabIndex = 17;
      this.dataGridViewAOConfig.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewAOConfig_CellValueChanged);
      // 
      // dataGridViewTextBoxColumn10
      // 
      this.dataGridViewTextBoxColumn10.HeaderText = "Number";
      this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
      this.dataGridViewTextBoxColumn10.ReadOnly = true;
      this.dataGridViewTextBoxColumn10.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.dataGridViewTextBoxColumn10.Width = 60;
      // 
      // dataGridViewComboBoxColumn2
      // 
      this.dataGridViewComboBoxColumn2.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
      this.dataGridViewComboBoxColumn2.HeaderText = "Type";
      this.dataGridViewComboBoxColumn2.Items.AddRange(new object[] {
            "NO",
            "0-1 V",
            "0-5 V",
            "0-10 V",
            "PPM",
            "PWM",
            "FREQ",
            "DIGOUT",
            "EXV"});
      this.dataGridViewComboBoxColumn2.Name = "dataGridViewComboBoxColumn2";
      // 
      // dataGridViewComboBoxColumn4
      // 
      this.dataGridViewComboBoxColumn4.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
      this.dataGridViewComboBoxColumn4.HeaderText = "Function";
      this.dataGridViewComboBoxColumn4.Name = "dataGridViewComboBoxColumn4";
      this.dataGridViewComboBoxColumn4.Width = 255;
      // 
      // dataGridViewAOFunctions
      // 
      this.dataGridViewAOFunctions.AllowUserToAddRows = false;
      this.dataGridViewAOFunctions.AllowUserToDeleteRows = false;
      this.dataGridViewAOFunctions.AllowUserToResizeRows = false;
      this.dataGridViewAOFunctions.BackgroundColor = System.Drawing.Color.Ivory;
      this.dataGridViewAOFunctions.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
      this.dataGridViewAOFunctions.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
      dataGridViewCellStyle47.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle47.BackColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle47.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle47.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle47.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle47.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle47.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.dataGridViewAOFunctions.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle47;
      this.dataGridViewAOFunctions.ColumnHeadersHeight = 20;
      this.dataGridViewAOFunctions.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
      this.dataGridViewAOFunctions.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.AOGridLabelColumn,
            this.AOGridDescriptionColumn,
            this.AOGridVariableNameColumn,
            this.AOGridFunctionalityColumn});
      this.dataGridViewAOFunctions.ContextMenuStrip = this.contextMenuStripGrid;
      dataGridViewCellStyle48.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle48.BackColor = System.Drawing.SystemColors.Window;
      dataGridViewCellStyle48.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle48.ForeColor = System.Drawing.SystemColors.ControlText;
      dataGridViewCellStyle48.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle48.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle48.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
      this.dataGridViewAOFunctions.DefaultCellStyle = dataGridViewCellStyle48;
      this.dataGridViewAOFunctions.Location = new System.Drawing.Point(6, 6);
      this.dataGridViewAOFunctions.Name = "dataGridViewAOFunctions";
      this.dataGridViewAOFunctions.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
      dataGridViewCellStyle49.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle49.BackColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle49.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle49.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle49.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle49.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle49.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.dataGridViewAOFunctions.RowHeadersDefaultCellStyle = dataGridViewCellStyle49;
      this.dataGridViewAOFunctions.RowHeadersVisible = false;
      this.dataGridViewAOFunctions.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
      this.dataGridViewAOFunctions.RowTemplate.Height = 18;
      this.dataGridViewAOFunctions.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
      this.dataGridViewAOFunctions.Size = new System.Drawing.Size(554, 463);
      this.dataGridViewAOFunctions.TabIndex = 16;
      // 
      // AOGridLabelColumn
      // 
      this.AOGridLabelColumn.Frozen = true;
      this.AOGridLabelColumn.HeaderText = "Label";
      this.AOGridLabelColumn.Name = "AOGridLabelColumn";
      this.AOGridLabelColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.AOGridLabelColumn.Width = 50;
      // 
      // AOGridDescriptionColumn
      // 
      this.AOGridDescriptionColumn.HeaderText = "Description";
      this.AOGridDescriptionColumn.Name = "AOGridDescriptionColumn";
      this.AOGridDescriptionColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.AOGridDescriptionColumn.Width = 210;
      // 
      // AOGridVariableNameColumn
      // 
      this.AOGridVariableNameColumn.HeaderText = "Variable Name";
      this.AOGridVariableNameColumn.Name = "AOGridVariableNameColumn";
      this.AOGridVariableNameColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.AOGridVariableNameColumn.Width = 140;
      // 
      // AOGridFunctionalityColumn
      // 
      this.AOGridFunctionalityColumn.HeaderText = "Functionality";
      this.AOGridFunctionalityColumn.Name = "AOGridFunctionalityColumn";
      this.AOGridFunctionalityColumn.Width = 130;
      // 
      // tabPageAppStrings
      // 
      this.tabPageAppStrings.Controls.Add(this.dataGridViewAppStrings);
      this.tabPageAppStrings.Location = new System.Drawing.Point(4, 22);
      this.tabPageAppStrings.Name = "tabPageAppStrings";
      this.tabPageAppStrings.Size = new System.Drawing.Size(986, 475);
      this.tabPageAppStrings.TabIndex = 9;
      this.tabPageAppStrings.Text = "Application Strings";
      this.tabPageAppStrings.UseVisualStyleBackColor = true;
      // 
      // dataGridViewAppStrings
      // 
      this.dataGridViewAppStrings.AllowUserToAddRows = false;
      this.dataGridViewAppStrings.AllowUserToDeleteRows = false;
      this.dataGridViewAppStrings.AllowUserToResizeRows = false;
      this.dataGridViewAppStrings.BackgroundColor = System.Drawing.Color.Ivory;
      this.dataGridViewAppStrings.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
      this.dataGridViewAppStrings.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
      dataGridViewCellStyle50.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle50.BackColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle50.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle50.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle50.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle50.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle50.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.dataGridViewAppStrings.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle50;
      this.dataGridViewAppStrings.ColumnHeadersHeight = 20;
      this.dataGridViewAppStrings.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
      this.dataGridViewAppStrings.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnCode,
            this.ColumnName});
      this.dataGridViewAppStrings.ContextMenuStrip = this.contextMenuStripStrings;
      dataGridViewCellStyle51.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle51.BackColor = System.Drawing.SystemColors.Window;
      dataGridViewCellStyle51.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle51.ForeColor = System.Drawing.SystemColors.ControlText;
      dataGridViewCellStyle51.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle51.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle51.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
      this.dataGridViewAppStrings.DefaultCellStyle = dataGridViewCellStyle51;
      this.dataGridViewAppStrings.Location = new System.Drawing.Point(3, 3);
      this.dataGridViewAppStrings.Name = "dataGridViewAppStrings";
      this.dataGridViewAppStrings.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
      dataGridViewCellStyle52.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle52.BackColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle52.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle52.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle52.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle52.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle52.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.dataGridViewAppStrings.RowHeadersDefaultCellStyle = dataGridViewCellStyle52;
      this.dataGridViewAppStrings.RowHeadersVisible = false;
      this.dataGridViewAppStrings.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
      this.dataGridViewAppStrings.RowTemplate.Height = 18;
      this.dataGridViewAppStrings.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
      this.dataGridViewAppStrings.Size = new System.Drawing.Size(986, 469);
      this.dataGridViewAppStrings.TabIndex = 19;
      this.dataGridViewAppStrings.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewAppStrings_CellValueChanged);
      // 
      // ColumnCode
      // 
      this.ColumnCode.Frozen = true;
      this.ColumnCode.HeaderText = "Code";
      this.ColumnCode.Name = "ColumnCode";
      this.ColumnCode.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.ColumnCode.Width = 50;
      // 
      // ColumnName
      // 
      this.ColumnName.HeaderText = "Description";
      this.ColumnName.Name = "ColumnName";
      this.ColumnName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.ColumnName.Width = 210;
      // 
      // contextMenuStripStrings
      // 
      this.contextMenuStripStrings.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuStringsAdd,
            this.toolStripMenuStringsCopy,
            this.toolStripMenuStringsPaste,
            this.toolStripMenuStringsRemove,
            this.toolStripMenuCopyFirstElement});
      this.contextMenuStripStrings.Name = "contextMenuStripGrid";
      this.contextMenuStripStrings.Size = new System.Drawing.Size(172, 114);
      // 
      // toolStripMenuStringsAdd
      // 
      this.toolStripMenuStringsAdd.Name = "toolStripMenuStringsAdd";
      this.toolStripMenuStringsAdd.Size = new System.Drawing.Size(171, 22);
      this.toolStripMenuStringsAdd.Text = "Add Row";
      this.toolStripMenuStringsAdd.Click += new System.EventHandler(this.toolStripMenuStringsAdd_Click);
      // 
      // toolStripMenuStringsCopy
      // 
      this.toolStripMenuStringsCopy.Name = "toolStripMenuStringsCopy";
      this.toolStripMenuStringsCopy.Size = new System.Drawing.Size(171, 22);
      this.toolStripMenuStringsCopy.Text = "Copy Row";
      this.toolStripMenuStringsCopy.Click += new System.EventHandler(this.toolStripMenuStringsCopy_Click);
      // 
      // toolStripMenuStringsPaste
      // 
      this.toolStripMenuStringsPaste.Name = "toolStripMenuStringsPaste";
      this.toolStripMenuStringsPaste.Size = new System.Drawing.Size(171, 22);
      this.toolStripMenuStringsPaste.Text = "Paste Row";
      this.toolStripMenuStringsPaste.Click += new System.EventHandler(this.toolStripMenuStringsPaste_Click);
      // 
      // toolStripMenuStringsRemove
      // 
      this.toolStripMenuStringsRemove.Name = "toolStripMenuStringsRemove";
      this.toolStripMenuStringsRemove.Size = new System.Drawing.Size(171, 22);
      this.toolStripMenuStringsRemove.Text = "Remove Row";
      this.toolStripMenuStringsRemove.Click += new System.EventHandler(this.toolStripMenuStringsRemove_Click);
      // 
      // toolStripMenuCopyFirstElement
      // 
      this.toolStripMenuCopyFirstElement.Name = "toolStripMenuCopyFirstElement";
      this.toolStripMenuCopyFirstElement.Size = new System.Drawing.Size(171, 22);
      this.toolStripMenuCopyFirstElement.Text = "Copy first element";
      this.toolStripMenuCopyFirstElement.Click += new System.EventHandler(this.toolStripMenuCopyFirstElement_Click);
      // 
      // tabPageFunc
      // 
      this.tabPageFunc.Controls.Add(this.dataGridViewFunctionalities);
      this.tabPageFunc.Location = new System.Drawing.Point(4, 22);
      this.tabPageFunc.Name = "tabPageFunc";
      this.tabPageFunc.Size = new System.Drawing.Size(986, 475);
      this.tabPageFunc.TabIndex = 10;
      this.tabPageFunc.Text = "Functionalities";
      this.tabPageFunc.UseVisualStyleBackColor = true;
      // 
      // dataGridViewFunctionalities
      // 
      this.dataGridViewFunctionalities.AllowDrop = true;
      this.dataGridViewFunctionalities.AllowUserToAddRows = false;
      this.dataGridViewFunctionalities.AllowUserToDeleteRows = false;
      this.dataGridViewFunctionalities.AllowUserToResizeRows = false;
      this.dataGridViewFunctionalities.BackgroundColor = System.Drawing.Color.Ivory;
      this.dataGridViewFunctionalities.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
      this.dataGridViewFunctionalities.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
      this.dataGridViewFunctionalities.ColumnHeadersHeight = 20;
      this.dataGridViewFunctionalities.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
      this.dataGridViewFunctionalities.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxDescription,
            this.dataGridViewCheckBoxEnabled,
            this.dataGridViewTextBoxValue,
            this.dataGridViewTextBoxName,
            this.DefineListDepends});
      this.dataGridViewFunctionalities.Location = new System.Drawing.Point(3, 3);
      this.dataGridViewFunctionalities.Name = "dataGridViewFunctionalities";
      this.dataGridViewFunctionalities.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
      this.dataGridViewFunctionalities.RowHeadersVisible = false;
      this.dataGridViewFunctionalities.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
      // 20, not 18: Mono draws no text that does not fit the row whole, and the 9 pt fonts
      // DrawFuctionalitiesPage gives every cell need more than 18 pixels.
      this.dataGridViewFunctionalities.RowTemplate.Height = 20;
      this.dataGridViewFunctionalities.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
      this.dataGridViewFunctionalities.Size = new System.Drawing.Size(986, 415);
      this.dataGridViewFunctionalities.TabIndex = 18;
      this.dataGridViewFunctionalities.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewFunctionalities_CellContentClick);
      // 
      // dataGridViewTextBoxDescription
      // 
      this.dataGridViewTextBoxDescription.HeaderText = "Description";
      this.dataGridViewTextBoxDescription.Name = "dataGridViewTextBoxDescription";
      this.dataGridViewTextBoxDescription.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.dataGridViewTextBoxDescription.Width = 400;
      // 
      // dataGridViewCheckBoxEnabled
      // 
      this.dataGridViewCheckBoxEnabled.HeaderText = "Selected";
      this.dataGridViewCheckBoxEnabled.Name = "dataGridViewCheckBoxEnabled";
      this.dataGridViewCheckBoxEnabled.Width = 80;
      // 
      // dataGridViewTextBoxValue
      // 
      this.dataGridViewTextBoxValue.HeaderText = "Value";
      this.dataGridViewTextBoxValue.Name = "dataGridViewTextBoxValue";
      this.dataGridViewTextBoxValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.dataGridViewTextBoxValue.Width = 200;
      // 
      // dataGridViewTextBoxName
      // 
      dataGridViewCellStyle53.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      this.dataGridViewTextBoxName.DefaultCellStyle = dataGridViewCellStyle53;
      this.dataGridViewTextBoxName.HeaderText = "Functionality Define";
      this.dataGridViewTextBoxName.Name = "dataGridViewTextBoxName";
      this.dataGridViewTextBoxName.ReadOnly = true;
      this.dataGridViewTextBoxName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      this.dataGridViewTextBoxName.Width = 250;
      // 
      // DefineListDepends
      // 
      dataGridViewCellStyle54.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      this.DefineListDepends.DefaultCellStyle = dataGridViewCellStyle54;
      this.DefineListDepends.HeaderText = "Depends on the functionality";
      this.DefineListDepends.Name = "DefineListDepends";
      this.DefineListDepends.Width = 250;
      // 
      // pictureBoxLogo
      // 
      this.pictureBoxLogo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.pictureBoxLogo.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxLogo.Image")));
      this.pictureBoxLogo.Location = new System.Drawing.Point(7, 55);
      this.pictureBoxLogo.Name = "pictureBoxLogo";
      this.pictureBoxLogo.Size = new System.Drawing.Size(95, 99);
      this.pictureBoxLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
      this.pictureBoxLogo.TabIndex = 4;
      this.pictureBoxLogo.TabStop = false;
      // 
      // groupBoxApp
      // 
      this.groupBoxApp.Controls.Add(this.label5);
      this.groupBoxApp.Controls.Add(this.comboBoxMcxExpansion);
      this.groupBoxApp.Controls.Add(this.textBoxAppDescription);
      this.groupBoxApp.Controls.Add(this.textBoxAppVersion);
      this.groupBoxApp.Controls.Add(this.textBoxAppName);
      this.groupBoxApp.Controls.Add(this.label8);
      this.groupBoxApp.Controls.Add(this.label7);
      this.groupBoxApp.Controls.Add(this.label4);
      this.groupBoxApp.Controls.Add(this.label3);
      this.groupBoxApp.Controls.Add(this.comboBoxMcxModel);
      this.groupBoxApp.Location = new System.Drawing.Point(109, 64);
      this.groupBoxApp.Name = "groupBoxApp";
      this.groupBoxApp.Size = new System.Drawing.Size(887, 81);
      this.groupBoxApp.TabIndex = 36;
      this.groupBoxApp.TabStop = false;
      this.groupBoxApp.Text = "Application Data";
      // 
      // label5
      // 
      this.label5.AutoSize = true;
      this.label5.Location = new System.Drawing.Point(356, 19);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(56, 13);
      this.label5.TabIndex = 50;
      this.label5.Text = "Expansion";
      // 
      // comboBoxMcxExpansion
      // 
      this.comboBoxMcxExpansion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBoxMcxExpansion.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.comboBoxMcxExpansion.FormattingEnabled = true;
      this.comboBoxMcxExpansion.Items.AddRange(new object[] {
            "NO",
            "EXC06D",
            "EXC12M",
            "MCX08M",
            "MCX15B",
            "MCX20B"});
      this.comboBoxMcxExpansion.Location = new System.Drawing.Point(359, 37);
      this.comboBoxMcxExpansion.Name = "comboBoxMcxExpansion";
      this.comboBoxMcxExpansion.Size = new System.Drawing.Size(88, 22);
      this.comboBoxMcxExpansion.TabIndex = 49;
      this.comboBoxMcxExpansion.SelectedIndexChanged += new System.EventHandler(this.comboBoxMcxExpansion_SelectedIndexChanged);
      // 
      // textBoxAppDescription
      // 
      this.textBoxAppDescription.BackColor = System.Drawing.Color.White;
      this.textBoxAppDescription.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.textBoxAppDescription.Location = new System.Drawing.Point(453, 37);
      this.textBoxAppDescription.Name = "textBoxAppDescription";
      this.textBoxAppDescription.Size = new System.Drawing.Size(428, 22);
      this.textBoxAppDescription.TabIndex = 48;
      // 
      // textBoxAppVersion
      // 
      this.textBoxAppVersion.BackColor = System.Drawing.Color.White;
      this.textBoxAppVersion.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.textBoxAppVersion.Location = new System.Drawing.Point(186, 37);
      this.textBoxAppVersion.Name = "textBoxAppVersion";
      this.textBoxAppVersion.Size = new System.Drawing.Size(71, 22);
      this.textBoxAppVersion.TabIndex = 47;
      // 
      // textBoxAppName
      // 
      this.textBoxAppName.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.textBoxAppName.Location = new System.Drawing.Point(9, 37);
      this.textBoxAppName.Name = "textBoxAppName";
      this.textBoxAppName.Size = new System.Drawing.Size(172, 22);
      this.textBoxAppName.TabIndex = 46;
      // 
      // label8
      // 
      this.label8.AutoSize = true;
      this.label8.Location = new System.Drawing.Point(450, 19);
      this.label8.Name = "label8";
      this.label8.Size = new System.Drawing.Size(60, 13);
      this.label8.TabIndex = 45;
      this.label8.Text = "Description";
      // 
      // label7
      // 
      this.label7.AutoSize = true;
      this.label7.ForeColor = System.Drawing.Color.Black;
      this.label7.Location = new System.Drawing.Point(183, 19);
      this.label7.Name = "label7";
      this.label7.Size = new System.Drawing.Size(42, 13);
      this.label7.TabIndex = 44;
      this.label7.Text = "Version";
      // 
      // label4
      // 
      this.label4.AutoSize = true;
      this.label4.Location = new System.Drawing.Point(6, 21);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(35, 13);
      this.label4.TabIndex = 40;
      this.label4.Text = "Name";
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.Location = new System.Drawing.Point(260, 21);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(62, 13);
      this.label3.TabIndex = 39;
      this.label3.Text = "MCX Model";
      // 
      // comboBoxMcxModel
      // 
      this.comboBoxMcxModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBoxMcxModel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.comboBoxMcxModel.FormattingEnabled = true;
      this.comboBoxMcxModel.Items.AddRange(new object[] {
            "MCX20",
            "MCX15",
            "MCX08",
            "MCX06D",
            "MCX06C",
            "LCX06C",
            "CSTFR1",
            "MCX061V"});
      this.comboBoxMcxModel.Location = new System.Drawing.Point(263, 37);
      this.comboBoxMcxModel.Name = "comboBoxMcxModel";
      this.comboBoxMcxModel.Size = new System.Drawing.Size(90, 22);
      this.comboBoxMcxModel.TabIndex = 38;
      this.comboBoxMcxModel.SelectedIndexChanged += new System.EventHandler(this.comboBoxMcxModel_SelectedIndexChanged);
      // 
      // timerMCX
      // 
      this.timerMCX.Enabled = true;
      this.timerMCX.Interval = 3000;
      this.timerMCX.Tick += new System.EventHandler(this.timerMCX_Tick);
      // 
      // frmOne
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.White;
      this.ClientSize = new System.Drawing.Size(1004, 694);
      this.Controls.Add(this.statusStripOne);
      this.Controls.Add(this.toolStripMainMenu);
      this.Controls.Add(this.menuStripMain);
      this.Controls.Add(this.pictureBoxLogo);
      this.Controls.Add(this.tabControlMcx);
      this.Controls.Add(this.groupBoxApp);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MainMenuStrip = this.menuStripMain;
      this.Name = "frmOne";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "MCX Shape";
      this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
      this.Load += new System.EventHandler(this.frmOne_Load);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmOne_FormClosing);
      this.Resize += new System.EventHandler(this.frmOne_Resize);
      this.menuStripMain.ResumeLayout(false);
      this.menuStripMain.PerformLayout();
      this.toolStripMainMenu.ResumeLayout(false);
      this.toolStripMainMenu.PerformLayout();
      this.statusStripOne.ResumeLayout(false);
      this.statusStripOne.PerformLayout();
      this.tabPageDO.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDOConfig)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDOFunctions)).EndInit();
      this.contextMenuStripGrid.ResumeLayout(false);
      this.tabPageAI.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAIConfig)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAIFunctions)).EndInit();
      this.tabPageDI.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDIConfig)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDIFunctions)).EndInit();
      this.tabControlMcx.ResumeLayout(false);
      this.tabPageCompile.ResumeLayout(false);
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      this.panelLanguageList.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMCX)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
      this.tabPageMenu.ResumeLayout(false);
      this.splitContainerMenu.Panel1.ResumeLayout(false);
      this.splitContainerMenu.Panel2.ResumeLayout(false);
      this.splitContainerMenu.ResumeLayout(false);
      this.contextMenuStripTree.ResumeLayout(false);
      this.tabControlParamVar.ResumeLayout(false);
      this.tabPageParam.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.dataGridViewParam)).EndInit();
      this.contextMenuParameters.ResumeLayout(false);
      this.tabPageStatusVar.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.dataGridViewStatusVar)).EndInit();
      this.contextMenuStripStatusVar.ResumeLayout(false);
      this.tabPageAlm.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAlarms)).EndInit();
      this.contextMenuStripAlarms.ResumeLayout(false);
      this.tabPageAO.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAOConfig)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAOFunctions)).EndInit();
      this.tabPageAppStrings.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAppStrings)).EndInit();
      this.contextMenuStripStrings.ResumeLayout(false);
      this.tabPageFunc.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.dataGridViewFunctionalities)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).EndInit();
      this.groupBoxApp.ResumeLayout(false);
      this.groupBoxApp.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion
  }
}
