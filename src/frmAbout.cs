/*
 * A fixed-size About box that shows the program name and the version from Program.AppVer; its one
 * OK button is both accept and cancel button, so Enter and Esc both close it with DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MCXShape
{
    /// <summary>
    /// Shows the program name and version.
    /// </summary>
    public class frmAbout : Form
    {
        private Label labelName;
        private Label labelVersion;
        private Button buttonOK;

        public frmAbout()
        {
            InitializeComponent();
            labelVersion.Text = "Version " + Program.AppVer;
        }

        private void InitializeComponent()
        {
            this.labelName = new Label();
            this.labelVersion = new Label();
            this.buttonOK = new Button();

            this.labelName.AutoSize = true;
            this.labelName.Font = new Font(this.Font.FontFamily, 14F, FontStyle.Bold);
            this.labelName.Location = new Point(16, 16);
            this.labelName.Text = "MCX Shape";

            this.labelVersion.AutoSize = true;
            this.labelVersion.Location = new Point(18, 52);

            this.buttonOK.Text = "OK";
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new Point(150, 84);

            this.Controls.Add(this.labelName);
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.buttonOK);
            this.Text = "About";
            this.ClientSize = new Size(240, 120);
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonOK;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
        }
    }
}
