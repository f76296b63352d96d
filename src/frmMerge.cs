using System;
using System.Drawing;
using System.Windows.Forms;

namespace MCXShape
{
    /// <summary>
    /// Chooses the older project file to merge into the current one and which of its values
    /// overwrite the current ones.
    /// </summary>
    public class frmMerge : Form
    {
        private readonly string m_InitialDirectory;

        private TableLayoutPanel tableLayout;
        private TextBox textBoxFileName;
        private Button buttonBrowse;
        private CheckBox checkBoxMenuDescriptions;
        private CheckBox checkBoxParamsDescriptions;
        private CheckBox checkBoxAlarmsDescriptions;
        private CheckBox checkBoxStringsDescriptions;
        private CheckBox checkBoxIODescriptions;
        private CheckBox checkBoxLabels;
        private CheckBox checkBoxLevel;
        private CheckBox checkBoxKappa;
        private CheckBox checkBoxVisibility;
        private CheckBox checkBoxRW;
        private Button buttonOK;
        private Button buttonCancel;

        /// <param name="initialDirectory">Folder the Browse dialog starts in.</param>
        public frmMerge(string initialDirectory)
        {
            m_InitialDirectory = initialDirectory;
            InitializeComponent();
        }

        public string MergeFileName
        {
            get { return textBoxFileName.Text.Trim(); }
        }

        public bool OverwriteMenuDescriptions
        {
            get { return checkBoxMenuDescriptions.Checked; }
        }

        public bool OverwriteParamsDescriptions
        {
            get { return checkBoxParamsDescriptions.Checked; }
        }

        public bool OverwriteAlarmsDescriptions
        {
            get { return checkBoxAlarmsDescriptions.Checked; }
        }

        public bool OverwriteStringsDescriptions
        {
            get { return checkBoxStringsDescriptions.Checked; }
        }

        public bool OverwriteIODescriptions
        {
            get { return checkBoxIODescriptions.Checked; }
        }

        public bool OverwriteLabels
        {
            get { return checkBoxLabels.Checked; }
        }

        public bool OverwriteLevel
        {
            get { return checkBoxLevel.Checked; }
        }

        /// <summary>
        /// Parameters' enabled flag.
        /// </summary>
        public bool OverwriteKappa
        {
            get { return checkBoxKappa.Checked; }
        }

        public bool OverwriteVisibility
        {
            get { return checkBoxVisibility.Checked; }
        }

        public bool OverwriteRW
        {
            get { return checkBoxRW.Checked; }
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.InitialDirectory = m_InitialDirectory;
                openFileDialog.Filter = "MCX Shape files (*.mcxs)|*.mcxs";
                openFileDialog.RestoreDirectory = true;
                if (openFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    textBoxFileName.Text = openFileDialog.FileName;
                }
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (textBoxFileName.Text.Trim() == string.Empty)
            {
                MessageBox.Show("Select the file to merge!", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                textBoxFileName.Select();
                return;
            }
            this.DialogResult = DialogResult.OK;
        }

        private CheckBox AddCheckBox(string text)
        {
            CheckBox checkBox = new CheckBox();
            checkBox.Text = text;
            checkBox.AutoSize = true;
            tableLayout.Controls.Add(checkBox);
            tableLayout.SetColumnSpan(checkBox, 3);
            return checkBox;
        }

        private void InitializeComponent()
        {
            this.tableLayout = new TableLayoutPanel();
            this.textBoxFileName = new TextBox();
            this.buttonBrowse = new Button();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();

            this.tableLayout.ColumnCount = 3;
            this.tableLayout.AutoSize = true;
            this.tableLayout.Location = new Point(8, 8);
            this.tableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 300F));
            this.tableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));

            Label label = new Label();
            label.Text = "File to merge";
            label.AutoSize = true;
            label.Anchor = AnchorStyles.Left;
            this.textBoxFileName.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.buttonBrowse.Text = "Browse...";
            this.buttonBrowse.Click += new EventHandler(this.buttonBrowse_Click);
            this.tableLayout.Controls.Add(label);
            this.tableLayout.Controls.Add(this.textBoxFileName);
            this.tableLayout.Controls.Add(this.buttonBrowse);

            this.checkBoxMenuDescriptions = AddCheckBox("Overwrite menu descriptions");
            this.checkBoxParamsDescriptions = AddCheckBox("Overwrite parameter descriptions");
            this.checkBoxAlarmsDescriptions = AddCheckBox("Overwrite alarm descriptions");
            this.checkBoxStringsDescriptions = AddCheckBox("Overwrite string descriptions");
            this.checkBoxIODescriptions = AddCheckBox("Overwrite I/O descriptions");
            this.checkBoxLabels = AddCheckBox("Overwrite labels");
            this.checkBoxLevel = AddCheckBox("Overwrite levels");
            this.checkBoxKappa = AddCheckBox("Overwrite parameter enabling");
            this.checkBoxVisibility = AddCheckBox("Overwrite visibility");
            this.checkBoxRW = AddCheckBox("Overwrite R/W mode");

            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            DialogLayout.AddButtons(this.tableLayout, this.buttonOK, this.buttonCancel, 3);

            this.Text = "Merge project";
            DialogLayout.Finish(this, this.tableLayout, this.buttonOK, this.buttonCancel);
        }
    }
}
