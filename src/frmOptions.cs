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

        private void AddRow(string caption, Control control)
        {
            Label label = new Label();
            label.Text = caption;
            label.AutoSize = true;
            label.Anchor = AnchorStyles.Left;
            control.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            tableLayout.Controls.Add(label);
            tableLayout.Controls.Add(control);
        }

        private void InitializeComponent()
        {
            this.tableLayout = new TableLayoutPanel();
            this.textBoxCompileBatchFileName = new TextBox();
            this.textBoxUserCode = new TextBox();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();

            this.tableLayout.ColumnCount = 2;
            this.tableLayout.AutoSize = true;
            this.tableLayout.Location = new Point(8, 8);
            this.tableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 260F));

            this.textBoxUserCode.UseSystemPasswordChar = true;
            AddRow("Compile script", this.textBoxCompileBatchFileName);
            AddRow("User code", this.textBoxUserCode);

            this.buttonOK.Text = "OK";
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.AutoSize = true;
            buttons.Anchor = AnchorStyles.Right;
            buttons.Controls.Add(this.buttonCancel);
            buttons.Controls.Add(this.buttonOK);
            this.tableLayout.Controls.Add(buttons);
            this.tableLayout.SetColumnSpan(buttons, 2);

            this.Controls.Add(this.tableLayout);
            this.Text = "Options";
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.Padding = new Padding(0, 0, 8, 8);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
        }
    }
}
