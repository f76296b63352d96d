/*
 * Creates or edits one menu entry in a dialog. The constructor fills the controls from a
 * MenuElement when editing, or sets defaults for a new menu. The caller reads the edited values
 * through the properties after DialogResult.OK. InitializeComponent depends on m_LanguageList and
 * m_SelectedLanguage already being set, because it builds one description row per language and
 * picks the Description box from them. OK closes the dialog only when the label is not blank.
 * Dependence and variable name are read-only below level 4 but are still returned.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace MCXShape
{
    /// <summary>
    /// Dialog that creates a new menu or edits an existing one. It holds one description box per
    /// project language; the box of the selected language is also the menu's Description.
    /// Dependence and variable name can be changed only at permission level 4, as in the main
    /// window's grids.
    /// </summary>
    public class frmMenu : Form
    {
        /// <summary>
        /// Never null: a null argument becomes an empty list.
        /// </summary>
        private readonly List<LanguageElement> m_LanguageList;
        /// <summary>
        /// May lie beyond the list; InitializeComponent then uses the first language's box as the
        /// Description box.
        /// </summary>
        private readonly int m_SelectedLanguage;

        private TableLayoutPanel tableLayout;
        private TextBox textBoxLabel;
        /// <summary>
        /// One box per language in list order; an empty array when there are no languages.
        /// </summary>
        private TextBox[] textBoxLangDesc;
        // The selected language's box, or a box of its own when the project has no language.
        private TextBox textBoxDescription;
        private NumericUpDown numericOutCode;
        private TextBox textBoxOutCodeRef;
        private ComboBox comboBoxLevel;
        private CheckBox checkBoxEnabled;
        private TextBox textBoxDependence;
        private TextBox textBoxVariableName;
        private Button buttonOK;
        private Button buttonCancel;

        /// <summary>
        /// New menu with the given ID: empty texts, level 0, enabled.
        /// </summary>
        public frmMenu(int idMenu, List<LanguageElement> languageList, byte selectedLanguage, int permissionLevel)
            : this(idMenu, false, null, languageList, selectedLanguage, permissionLevel)
        {
        }

        /// <summary>
        /// Edits menuItem when edit is true (its values are shown); otherwise behaves as a new menu.
        /// The dialog does not change menuItem: the caller reads the values back on OK.
        /// </summary>
        public frmMenu(int idMenu, bool edit, MenuElement menuItem, List<LanguageElement> languageList, byte selectedLanguage, int permissionLevel)
        {
            m_LanguageList = languageList ?? new List<LanguageElement>();
            m_SelectedLanguage = selectedLanguage;

            // Must run after both fields are set, since it reads them to build the language rows.
            InitializeComponent();

            this.Text = (edit ? "Edit menu" : "New menu") + " - ID " + idMenu.ToString();

            // Only exactly 4 unlocks the two fields; any other level, higher ones included, leaves
            // them read-only.
            bool expert = (permissionLevel == 4);
            textBoxDependence.ReadOnly = !expert;
            textBoxVariableName.ReadOnly = !expert;

            if (edit && menuItem != null)
            {
                textBoxLabel.Text = menuItem.Label;
                // Example: with 3 languages and a menu holding 2 language descriptions, boxes 0
                // and 1 get those descriptions and box 2 gets menuItem.Description.
                for (int i = 0; i < textBoxLangDesc.Length; i++)
                {
                    // Languages missing from the menu's list start from its current description.
                    if (i < menuItem.LanguageDescriptionList.Count)
                        textBoxLangDesc[i].Text = menuItem.LanguageDescriptionList[i].Description;
                    else
                        textBoxLangDesc[i].Text = menuItem.Description;
                }
                // When languages exist this box is one of the language boxes, so the selected
                // language's box ends up showing menuItem.Description instead of its entry from
                // LanguageDescriptionList.
                textBoxDescription.Text = menuItem.Description;
                // Clamped to 0..255 because NumericUpDown.Value throws outside its range.
                numericOutCode.Value = Math.Max(numericOutCode.Minimum, Math.Min(numericOutCode.Maximum, menuItem.OutCodeID));
                textBoxOutCodeRef.Text = menuItem.OutCodeRef;
                // Levels above the last item are shown as 3; for example, 7 selects index 3.
                comboBoxLevel.SelectedIndex = Math.Min((int)menuItem.Level, comboBoxLevel.Items.Count - 1);
                checkBoxEnabled.Checked = menuItem.Enabled;
                textBoxDependence.Text = menuItem.Dependence;
                textBoxVariableName.Text = menuItem.VariableName;
            }
            else
            {
                comboBoxLevel.SelectedIndex = 0;
                checkBoxEnabled.Checked = true;
            }
        }

        public string Label
        {
            get { return textBoxLabel.Text.Trim(); }
        }

        public string Description
        {
            // Not trimmed, unlike Label.
            get { return textBoxDescription.Text; }
        }

        /// <summary>
        /// One description per language, in the order of the language list given to the dialog.
        /// </summary>
        public string[] LangDesc
        {
            // Builds a new, untrimmed array on each call; it is empty when the project has no
            // languages.
            get
            {
                string[] result = new string[textBoxLangDesc.Length];
                for (int i = 0; i < textBoxLangDesc.Length; i++)
                {
                    result[i] = textBoxLangDesc[i].Text;
                }
                return result;
            }
        }

        public int OutCode
        {
            get { return (int)numericOutCode.Value; }
        }

        public string OutCodeRef
        {
            get { return textBoxOutCodeRef.Text.Trim(); }
        }

        public byte Level
        {
            // Item i has the text "i", so the selected index equals the level, 0 to 3.
            get { return (byte)comboBoxLevel.SelectedIndex; }
        }

        public bool MenuEnabled
        {
            get { return checkBoxEnabled.Checked; }
        }

        public string Dependence
        {
            get { return textBoxDependence.Text.Trim(); }
        }

        public string VariableName
        {
            get { return textBoxVariableName.Text.Trim(); }
        }

        /// <summary>
        /// OK has no DialogResult of its own, so this handler decides. A blank or whitespace-only
        /// label keeps the dialog open and focuses the label box; otherwise setting DialogResult
        /// closes the modal dialog.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (textBoxLabel.Text.Trim() == string.Empty)
            {
                MessageBox.Show("The label cannot be empty!", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                textBoxLabel.Select();
                return;
            }
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The label accepts at most 64 characters. The selected language's caption gets " *", and
        /// an out-of-range selection falls back to box 0 as the Description box. Without languages,
        /// a single Description row is added instead.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayout = new TableLayoutPanel();
            this.textBoxLabel = new TextBox();
            this.numericOutCode = new NumericUpDown();
            this.textBoxOutCodeRef = new TextBox();
            this.comboBoxLevel = new ComboBox();
            this.checkBoxEnabled = new CheckBox();
            this.textBoxDependence = new TextBox();
            this.textBoxVariableName = new TextBox();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();

            DialogLayout.SetUpTable(this.tableLayout, 320F);

            this.textBoxLabel.MaxLength = 64;
            DialogLayout.AddRow(this.tableLayout, "Label", this.textBoxLabel);

            if (m_LanguageList.Count > 0)
            {
                textBoxLangDesc = new TextBox[m_LanguageList.Count];
                for (int i = 0; i < m_LanguageList.Count; i++)
                {
                    textBoxLangDesc[i] = new TextBox();
                    string caption = "Description (" + m_LanguageList[i].Name + ")";
                    if (i == m_SelectedLanguage)
                        caption += " *";
                    DialogLayout.AddRow(this.tableLayout, caption, textBoxLangDesc[i]);
                }
                textBoxDescription = textBoxLangDesc[m_SelectedLanguage < m_LanguageList.Count ? m_SelectedLanguage : 0];
            }
            else
            {
                textBoxLangDesc = new TextBox[0];
                textBoxDescription = new TextBox();
                DialogLayout.AddRow(this.tableLayout, "Description", textBoxDescription);
            }

            this.numericOutCode.Minimum = 0;
            this.numericOutCode.Maximum = 255;
            DialogLayout.AddRow(this.tableLayout, "Out code", this.numericOutCode);
            DialogLayout.AddRow(this.tableLayout, "Out code reference", this.textBoxOutCodeRef);

            this.comboBoxLevel.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxLevel.Items.AddRange(new object[] { "0", "1", "2", "3" });
            DialogLayout.AddRow(this.tableLayout, "Level", this.comboBoxLevel);

            this.checkBoxEnabled.Text = "Enabled";
            this.checkBoxEnabled.AutoSize = true;
            DialogLayout.AddRow(this.tableLayout, string.Empty, this.checkBoxEnabled);

            DialogLayout.AddRow(this.tableLayout, "Dependence", this.textBoxDependence);
            DialogLayout.AddRow(this.tableLayout, "Variable name", this.textBoxVariableName);

            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            DialogLayout.AddButtons(this.tableLayout, this.buttonOK, this.buttonCancel, 2);

            DialogLayout.Finish(this, this.tableLayout, this.buttonOK, this.buttonCancel);
        }
    }
}
