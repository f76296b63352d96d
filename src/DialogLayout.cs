using System;
using System.Drawing;
using System.Windows.Forms;

namespace MCXShape
{
    /// <summary>
    /// The layout the program's dialogs share: a table of fields with OK and Cancel under it.
    /// </summary>
    static class DialogLayout
    {
        /// <summary>
        /// Sets up a table of two columns, the captions and then fields of the given width.
        /// </summary>
        public static void SetUpTable(TableLayoutPanel table, float fieldWidth)
        {
            table.ColumnCount = 2;
            table.AutoSize = true;
            table.Location = new Point(8, 8);
            table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, fieldWidth));
        }

        /// <summary>
        /// Adds a row of the table: the caption on the left, the field stretched on the right.
        /// </summary>
        public static void AddRow(TableLayoutPanel table, string caption, Control control)
        {
            Label label = new Label();
            label.Text = caption;
            label.AutoSize = true;
            label.Anchor = AnchorStyles.Left;
            control.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            table.Controls.Add(label);
            table.Controls.Add(control);
        }

        /// <summary>
        /// Adds a check box on a row of its own, across the given number of columns.
        /// </summary>
        public static CheckBox AddCheckBox(TableLayoutPanel table, string text, int columnSpan)
        {
            CheckBox checkBox = new CheckBox();
            checkBox.Text = text;
            checkBox.AutoSize = true;
            table.Controls.Add(checkBox);
            table.SetColumnSpan(checkBox, columnSpan);
            return checkBox;
        }

        /// <summary>
        /// Puts the two buttons, right-aligned, in a row of their own at the end of the table.
        /// </summary>
        public static void AddButtons(TableLayoutPanel table, Button ok, Button cancel, int columnSpan)
        {
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.AutoSize = true;
            buttons.Anchor = AnchorStyles.Right;
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            table.Controls.Add(buttons);
            table.SetColumnSpan(buttons, columnSpan);
        }

        /// <summary>
        /// Sizes the dialog to its table; Enter presses ok and Escape presses cancel.
        /// </summary>
        public static void Finish(Form dialog, TableLayoutPanel table, Button ok, Button cancel)
        {
            dialog.Controls.Add(table);
            dialog.AcceptButton = ok;
            dialog.CancelButton = cancel;
            dialog.AutoSize = true;
            dialog.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            dialog.Padding = new Padding(0, 0, 8, 8);
            dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
            dialog.MaximizeBox = false;
            dialog.MinimizeBox = false;
            dialog.ShowInTaskbar = false;
            dialog.StartPosition = FormStartPosition.CenterParent;
        }
    }
}
