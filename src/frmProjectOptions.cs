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
            this.checkBoxDisableMultilanguage = new CheckBox();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();

            this.tableLayout.ColumnCount = 2;
            this.tableLayout.AutoSize = true;
            this.tableLayout.Location = new Point(8, 8);
            this.tableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 260F));

            Label label = new Label();
            label.Text = "MyK files path";
            label.AutoSize = true;
            label.Anchor = AnchorStyles.Left;
            this.textBoxMyKFilesPath.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.tableLayout.Controls.Add(label);
            this.tableLayout.Controls.Add(this.textBoxMyKFilesPath);

            this.checkBoxDisableMultilanguage.Text = "Disable multilanguage";
            this.checkBoxDisableMultilanguage.AutoSize = true;
            this.tableLayout.Controls.Add(this.checkBoxDisableMultilanguage);
            this.tableLayout.SetColumnSpan(this.checkBoxDisableMultilanguage, 2);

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
            this.Text = "Project options";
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
