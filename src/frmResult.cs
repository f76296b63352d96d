/*
 * Builds a two-column dialog: each check becomes a row with a coloured status label followed by
 * its description, then a question spanning both columns, then the Continue and Stop buttons.
 * InitializeComponent has to run before any row is added, since the rows go into the table it
 * creates. Rows appear in the order they are added.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MCXShape
{
    /// <summary>
    /// Shows the results of the I/O checks made before compiling. OK continues the compile,
    /// Cancel (or closing the window) stops it.
    /// </summary>
    public class frmResult : Form
    {
        private TableLayoutPanel tableLayout;
        private Button buttonOK;
        private Button buttonCancel;

        /// <summary>
        /// Each argument is true when its check found a problem.
        /// </summary>
        public frmResult(bool checkAI1, bool checkAI2, bool checkAO1, bool checkAO2, bool checkDI, bool checkDO)
        {
            // This must come first, because AddResult and AddButtons add to tableLayout, which is
            // null until this call creates it.
            InitializeComponent();

            AddResult("Analog inputs not on the device are set to NO", checkAI1);
            AddResult("Analog input types are supported by the device", checkAI2);
            AddResult("Analog outputs not on the device are set to NO", checkAO1);
            AddResult("Analog output types are supported by the device", checkAO2);
            AddResult("Digital inputs not on the device have no function", checkDI);
            AddResult("Digital outputs not on the device have no function", checkDO);
            AddButtons();
        }

        private void AddResult(string text, bool failed)
        {
            Label labelResult = new Label();
            labelResult.AutoSize = true;
            labelResult.Text = failed ? "FAILED" : "OK";
            labelResult.ForeColor = failed ? Color.Red : Color.Green;
            Label labelText = new Label();
            labelText.AutoSize = true;
            labelText.Text = text;
            // The status is added before the text because the two columns fill row by row, so each
            // status lands on the left beside its description; the third call, for example, fills
            // the third row.
            tableLayout.Controls.Add(labelResult);
            tableLayout.Controls.Add(labelText);
        }

        private void AddButtons()
        {
            Label question = new Label();
            question.AutoSize = true;
            question.Text = "Continue the compile?";
            question.Margin = new Padding(3, 12, 3, 3);
            tableLayout.Controls.Add(question);
            // Spanning both columns keeps the question on a row of its own, so the controls added
            // after it start on a new row.
            tableLayout.SetColumnSpan(question, 2);

            DialogLayout.AddButtons(this.tableLayout, this.buttonOK, this.buttonCancel, 2);
        }

        private void InitializeComponent()
        {
            this.tableLayout = new TableLayoutPanel();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();

            this.tableLayout.ColumnCount = 2;
            this.tableLayout.AutoSize = true;
            this.tableLayout.Location = new Point(8, 8);
            this.tableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));

            this.buttonOK.Text = "Continue";
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonCancel.Text = "Stop";
            this.buttonCancel.DialogResult = DialogResult.Cancel;

            this.Text = "I/O check";
            DialogLayout.Finish(this, this.tableLayout, this.buttonOK, this.buttonCancel);
        }
    }
}
