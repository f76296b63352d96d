/*
 * Collects the fields of one new parameter and returns them through read-only properties that read
 * the controls directly. The constructor builds the layout, then puts zeros in Min, Max and
 * default value, selects the first entry of each list and checks Enabled. OK returns
 * DialogResult.OK only once the label is not blank, while Cancel closes with Cancel at once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MCXShape
{
    /// <summary>
    /// Dialog for a new parameter. Min, Max and the default value are returned as typed: the
    /// caller converts them (a number or the label of another parameter).
    /// </summary>
    public class frmParam : Form
    {
        private TableLayoutPanel tableLayout;
        private TextBox textBoxLabel;
        private TextBox textBoxDescription;
        private TextBox textBoxMin;
        private TextBox textBoxMax;
        private TextBox textBoxDefaultValue;
        private TextBox textBoxUnit;
        private ComboBox comboBoxDecimals;
        private ComboBox comboBoxLevel;
        private CheckBox checkBoxEnabled;
        private ComboBox comboBoxRW;
        private TextBox textBoxVisibility;
        private TextBox textBoxTextValues;
        private TextBox textBoxVariableName;
        private TextBox textBoxNote;
        private Button buttonOK;
        private Button buttonCancel;

        public frmParam(int idParam)
        {
            InitializeComponent();

            // The ID is only shown in the title; no property returns it.
            this.Text = "New parameter - ID " + idParam.ToString();
            textBoxMin.Text = "0";
            textBoxMax.Text = "0";
            textBoxDefaultValue.Text = "0";
            // Selecting index 0 matters here: the byte properties cast SelectedIndex, so an empty
            // selection (-1) would come back as 255.
            comboBoxDecimals.SelectedIndex = 0;
            comboBoxLevel.SelectedIndex = 0;
            comboBoxRW.SelectedIndex = 0;
            checkBoxEnabled.Checked = true;
        }

        public string Label
        {
            get { return textBoxLabel.Text.Trim(); }
        }

        /// <summary>
        /// Unlike most fields, Description and the note keep their leading and trailing spaces.
        /// </summary>
        public string Description
        {
            get { return textBoxDescription.Text; }
        }

        public string Min
        {
            get { return textBoxMin.Text.Trim(); }
        }

        public string Max
        {
            get { return textBoxMax.Text.Trim(); }
        }

        public string DefaultValue
        {
            get { return textBoxDefaultValue.Text.Trim(); }
        }

        public string Unit
        {
            get { return textBoxUnit.Text.Trim(); }
        }

        public byte Decimals
        {
            // The items are "0", "1", "2", so the index equals the value: picking "2" gives 2.
            // Level works the same way with "0" to "3".
            get { return (byte)comboBoxDecimals.SelectedIndex; }
        }

        public byte Level
        {
            get { return (byte)comboBoxLevel.SelectedIndex; }
        }

        public bool ParamEnabled
        {
            get { return checkBoxEnabled.Checked; }
        }

        /// <summary>
        /// 0 = R/W, 1 = Read, 2 = Other, as in the parameter grid.
        /// </summary>
        public byte RW
        {
            get { return (byte)comboBoxRW.SelectedIndex; }
        }

        public string Visibility
        {
            get { return textBoxVisibility.Text.Trim(); }
        }

        /// <summary>
        /// Texts shown for the values 0, 1, 2..., separated by ';'. Empty for a numeric parameter.
        /// </summary>
        public string TextValues
        {
            get { return textBoxTextValues.Text.Trim(); }
        }

        public string VariableName
        {
            get { return textBoxVariableName.Text.Trim(); }
        }

        public string ParamNote
        {
            get { return textBoxNote.Text; }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // A label of only spaces counts as empty. The OK button has no DialogResult of its
            // own, so returning here keeps the dialog open with the cursor in the label box.
            if (textBoxLabel.Text.Trim() == string.Empty)
            {
                MessageBox.Show("The label cannot be empty!", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                textBoxLabel.Select();
                return;
            }
            this.DialogResult = DialogResult.OK;
        }

        private static ComboBox NewList(params object[] items)
        {
            ComboBox combo = new ComboBox();
            // DropDownList accepts only listed items, so each index stays within its list: 0 to 2
            // for decimals and mode, 0 to 3 for level.
            combo.DropDownStyle = ComboBoxStyle.DropDownList;
            combo.Items.AddRange(items);
            return combo;
        }

        private void InitializeComponent()
        {
            this.tableLayout = new TableLayoutPanel();
            this.textBoxLabel = new TextBox();
            this.textBoxDescription = new TextBox();
            this.textBoxMin = new TextBox();
            this.textBoxMax = new TextBox();
            this.textBoxDefaultValue = new TextBox();
            this.textBoxUnit = new TextBox();
            this.comboBoxDecimals = NewList("0", "1", "2");
            this.comboBoxLevel = NewList("0", "1", "2", "3");
            this.checkBoxEnabled = new CheckBox();
            this.comboBoxRW = NewList("R/W", "Read", "Other");
            this.textBoxVisibility = new TextBox();
            this.textBoxTextValues = new TextBox();
            this.textBoxVariableName = new TextBox();
            this.textBoxNote = new TextBox();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();

            DialogLayout.SetUpTable(this.tableLayout, 320F);

            this.checkBoxEnabled.Text = "Enabled";
            this.checkBoxEnabled.AutoSize = true;

            DialogLayout.AddRow(this.tableLayout, "Label", this.textBoxLabel);
            DialogLayout.AddRow(this.tableLayout, "Description", this.textBoxDescription);
            DialogLayout.AddRow(this.tableLayout, "Min", this.textBoxMin);
            DialogLayout.AddRow(this.tableLayout, "Max", this.textBoxMax);
            DialogLayout.AddRow(this.tableLayout, "Default value", this.textBoxDefaultValue);
            DialogLayout.AddRow(this.tableLayout, "Unit", this.textBoxUnit);
            DialogLayout.AddRow(this.tableLayout, "Decimals", this.comboBoxDecimals);
            DialogLayout.AddRow(this.tableLayout, "Level", this.comboBoxLevel);
            DialogLayout.AddRow(this.tableLayout, string.Empty, this.checkBoxEnabled);
            DialogLayout.AddRow(this.tableLayout, "Mode", this.comboBoxRW);
            DialogLayout.AddRow(this.tableLayout, "Visibility", this.textBoxVisibility);
            DialogLayout.AddRow(this.tableLayout, "Text values (a;b;...)", this.textBoxTextValues);
            DialogLayout.AddRow(this.tableLayout, "Variable name", this.textBoxVariableName);
            DialogLayout.AddRow(this.tableLayout, "Notes", this.textBoxNote);

            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            DialogLayout.AddButtons(this.tableLayout, this.buttonOK, this.buttonCancel, 2);

            DialogLayout.Finish(this, this.tableLayout, this.buttonOK, this.buttonCancel);
        }
    }
}
