using System;
using System.Drawing;
using System.Windows.Forms;

namespace MCXShape
{
    /// <summary>
    /// Program options: the compile script run in the project folder and the user code. The user
    /// code is only typed and handed back; the main window decides what it allows.
    /// </summary>
    public class frmOptions : Form
    {
        private TableLayoutPanel tableLayout;
        private TextBox textBoxCompileBatchFileName;
        private TextBox textBoxUserCode;
        private Button buttonOK;
        private Button buttonCancel;

        public frmOptions(string compileBatchFileName, string permissionsUserCode)
        {
            InitializeComponent();
            textBoxCompileBatchFileName.Text = compileBatchFileName;
            textBoxUserCode.Text = permissionsUserCode;
        }

        /// <summary>
        /// File name of the compile script, relative to the project's compile folder.
        /// </summary>
        public string CompileBatchFileName
        {
            get { return textBoxCompileBatchFileName.Text.Trim(); }
        }

        public string PermissionsUserCode
        {
            get { return textBoxUserCode.Text.Trim(); }
        }

        private void InitializeComponent()
        {
            this.tableLayout = new TableLayoutPanel();
            this.textBoxCompileBatchFileName = new TextBox();
            this.textBoxUserCode = new TextBox();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();

            DialogLayout.SetUpTable(this.tableLayout, 260F);

            this.textBoxUserCode.UseSystemPasswordChar = true;
            DialogLayout.AddRow(this.tableLayout, "Compile script", this.textBoxCompileBatchFileName);
            DialogLayout.AddRow(this.tableLayout, "User code", this.textBoxUserCode);

            this.buttonOK.Text = "OK";
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            DialogLayout.AddButtons(this.tableLayout, this.buttonOK, this.buttonCancel, 2);

            this.Text = "Options";
            DialogLayout.Finish(this, this.tableLayout, this.buttonOK, this.buttonCancel);
        }
    }
}
