using System;
using System.Drawing;
using System.Windows.Forms;

namespace MCXShape
{
    /// <summary>
    /// Project options: the MyK files path on the device and the multilanguage switch. Turning
    /// multilanguage off or on changes the whole project, so, like the other expert-only fields of
    /// the main window, it can be changed only at permission level 4.
    /// </summary>
    public class frmProjectOptions : Form
    {
        private TableLayoutPanel tableLayout;
        private TextBox textBoxMyKFilesPath;
        private CheckBox checkBoxDisableMultilanguage;
        private Button buttonOK;
        private Button buttonCancel;

        public frmProjectOptions(string myKFilesPath, bool disableMultilanguage, int permissionLevel)
        {
            InitializeComponent();
            textBoxMyKFilesPath.Text = myKFilesPath;
            checkBoxDisableMultilanguage.Checked = disableMultilanguage;
            checkBoxDisableMultilanguage.Enabled = (permissionLevel == 4);
        }

        public string MyKFilesPath
        {
            get { return textBoxMyKFilesPath.Text.Trim(); }
        }

        public bool DisableMultilanguage
        {
            get { return checkBoxDisableMultilanguage.Checked; }
        }

        private void InitializeComponent()
        {
            this.tableLayout = new TableLayoutPanel();
            this.textBoxMyKFilesPath = new TextBox();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();

            DialogLayout.SetUpTable(this.tableLayout, 260F);

            DialogLayout.AddRow(this.tableLayout, "MyK files path", this.textBoxMyKFilesPath);
            this.checkBoxDisableMultilanguage = DialogLayout.AddCheckBox(this.tableLayout, "Disable multilanguage", 2);

            this.buttonOK.Text = "OK";
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            DialogLayout.AddButtons(this.tableLayout, this.buttonOK, this.buttonCancel, 2);

            this.Text = "Project options";
            DialogLayout.Finish(this, this.tableLayout, this.buttonOK, this.buttonCancel);
        }
    }
}
