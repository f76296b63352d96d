/*
 * Picks a project file (*.mcxs) to merge and sets the overwrite flags; the caller reads
 * MergeFileName and the Overwrite properties after OK. Browse opens an OpenFileDialog in the
 * folder given to the constructor and copies the chosen path into the file box. OK only requires
 * that the file box is not blank, not that the file exists.
 */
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
        /// <summary>
        /// Given to the OpenFileDialog on each Browse.
        /// </summary>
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
            // Typed or browsed path, trimmed only; nothing here checks that it exists.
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
                // RestoreDirectory puts the process's current directory back after the dialog
                // closes.
                openFileDialog.RestoreDirectory = true;
                // Cancelling the file dialog leaves any path already typed unchanged.
                if (openFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    textBoxFileName.Text = openFileDialog.FileName;
                }
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Whitespace-only text counts as empty; a nonexistent path still passes.
            if (textBoxFileName.Text.Trim() == string.Empty)
            {
                MessageBox.Show("Select the file to merge!", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                textBoxFileName.Select();
                return;
            }
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// A third AutoSize column holds the Browse button, added right after the file row's
        /// controls. The check boxes and the button row span all three columns.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayout = new TableLayoutPanel();
            this.textBoxFileName = new TextBox();
            this.buttonBrowse = new Button();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();

            // The table's two columns and a third for the Browse button.
            DialogLayout.SetUpTable(this.tableLayout, 300F);
            this.tableLayout.ColumnCount = 3;
            this.tableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));

            this.buttonBrowse.Text = "Browse...";
            this.buttonBrowse.Click += new EventHandler(this.buttonBrowse_Click);
            DialogLayout.AddRow(this.tableLayout, "File to merge", this.textBoxFileName);
            this.tableLayout.Controls.Add(this.buttonBrowse);

            this.checkBoxMenuDescriptions = DialogLayout.AddCheckBox(this.tableLayout, "Overwrite menu descriptions", 3);
            this.checkBoxParamsDescriptions = DialogLayout.AddCheckBox(this.tableLayout, "Overwrite parameter descriptions", 3);
            this.checkBoxAlarmsDescriptions = DialogLayout.AddCheckBox(this.tableLayout, "Overwrite alarm descriptions", 3);
            this.checkBoxStringsDescriptions = DialogLayout.AddCheckBox(this.tableLayout, "Overwrite string descriptions", 3);
            this.checkBoxIODescriptions = DialogLayout.AddCheckBox(this.tableLayout, "Overwrite I/O descriptions", 3);
            this.checkBoxLabels = DialogLayout.AddCheckBox(this.tableLayout, "Overwrite labels", 3);
            this.checkBoxLevel = DialogLayout.AddCheckBox(this.tableLayout, "Overwrite levels", 3);
            this.checkBoxKappa = DialogLayout.AddCheckBox(this.tableLayout, "Overwrite parameter enabling", 3);
            this.checkBoxVisibility = DialogLayout.AddCheckBox(this.tableLayout, "Overwrite visibility", 3);
            this.checkBoxRW = DialogLayout.AddCheckBox(this.tableLayout, "Overwrite R/W mode", 3);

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
