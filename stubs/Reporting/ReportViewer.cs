// Stand-in for the report viewer control of Microsoft.Reporting.WinForms, which is not available
// here and does not run under Mono. It is a plain renderer of our own: it shows a title, column
// headers and rows of text in a read-only list, and prints them through
// System.Drawing.Printing. It does not follow the real library's API.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    /// <summary>
    /// Shows a report made of a title, column headers, heading rows (a label and a description,
    /// drawn bold on grey) and data rows (one text per column), and prints it.
    /// </summary>
    public class ReportViewer : UserControl
    {
        private class ReportLine
        {
            public string[] Cells;
            public bool Heading;
        }

        private readonly Label labelTitle = new Label();
        private readonly ListView listView = new ListView();
        private readonly PrintDocument printDocument = new PrintDocument();

        private string title = string.Empty;
        private string[] columns = new string[0];
        private readonly List<ReportLine> lines = new List<ReportLine>();

        // Where the page being printed starts in the line list, and its number.
        private int printLine;
        private int printPage;

        public ReportViewer()
        {
            labelTitle.Dock = DockStyle.Top;
            labelTitle.Height = 28;
            labelTitle.TextAlign = ContentAlignment.MiddleLeft;
            labelTitle.Font = new Font(Font.FontFamily, 11, FontStyle.Bold);

            listView.Dock = DockStyle.Fill;
            listView.View = View.Details;
            listView.FullRowSelect = true;
            listView.GridLines = true;
            listView.LabelEdit = false;
            listView.HeaderStyle = ColumnHeaderStyle.Nonclickable;

            Controls.Add(listView);
            Controls.Add(labelTitle);

            printDocument.BeginPrint += printDocument_BeginPrint;
            printDocument.PrintPage += printDocument_PrintPage;
        }

        /// <summary>
        /// Empties the report and sets its title and column headers.
        /// </summary>
        public void Clear(string reportTitle, params string[] columnHeaders)
        {
            title = reportTitle ?? string.Empty;
            columns = columnHeaders;
            lines.Clear();
            printDocument.DocumentName = title;
        }

        /// <summary>
        /// Adds a heading row, e.g. the label and the description of a menu or a group. The list
        /// shows them in its first two columns; the printout draws them across the page.
        /// </summary>
        public void AddHeading(string label, string description)
        {
            lines.Add(new ReportLine { Cells = new string[] { label ?? string.Empty, description ?? string.Empty }, Heading = true });
        }

        /// <summary>
        /// Adds a data row; missing cells are left empty.
        /// </summary>
        public void AddRow(params string[] cells)
        {
            string[] row = new string[columns.Length];
            for (int i = 0; i < row.Length; i++)
            {
                row[i] = (i < cells.Length && cells[i] != null) ? cells[i] : string.Empty;
            }
            lines.Add(new ReportLine { Cells = row });
        }

        /// <summary>
        /// Shows the rows added since the last Clear.
        /// </summary>
        public void RefreshReport()
        {
            labelTitle.Text = title;

            listView.BeginUpdate();
            listView.Items.Clear();
            listView.Columns.Clear();

            // Columns go in before the items: Mono's list view fails when they come after.
            int[] widths = new int[columns.Length];
            for (int c = 0; c < columns.Length; c++)
            {
                widths[c] = TextRenderer.MeasureText(columns[c], listView.Font).Width + 16;
                listView.Columns.Add(columns[c], widths[c]);
            }

            Font boldFont = new Font(listView.Font, FontStyle.Bold);
            List<ListViewItem> items = new List<ListViewItem>();
            foreach (ReportLine line in lines)
            {
                ListViewItem item;
                if (line.Heading)
                {
                    item = new ListViewItem(line.Cells[0]);
                    for (int c = 1; c < columns.Length; c++)
                    {
                        item.SubItems.Add(c == 1 ? line.Cells[1] : string.Empty);
                    }
                    item.Font = boldFont;
                    item.BackColor = Color.Gainsboro;
                    if (columns.Length > 1)
                        widths[1] = Math.Max(widths[1], Math.Min(400, TextRenderer.MeasureText(line.Cells[1], boldFont).Width + 16));
                }
                else
                {
                    item = new ListViewItem(line.Cells);
                    for (int c = 0; c < columns.Length; c++)
                    {
                        // Long texts are cut in the list; the whole text is still in the row.
                        widths[c] = Math.Max(widths[c], Math.Min(400, TextRenderer.MeasureText(line.Cells[c], listView.Font).Width + 16));
                    }
                }
                items.Add(item);
            }
            listView.Items.AddRange(items.ToArray());

            for (int c = 0; c < columns.Length; c++)
            {
                listView.Columns[c].Width = widths[c];
            }
            listView.EndUpdate();
        }

        /// <summary>
        /// Asks for a printer with the print dialog, then prints.
        /// </summary>
        public void Print()
        {
            using (PrintDialog dialog = new PrintDialog())
            {
                dialog.Document = printDocument;
                dialog.UseEXDialog = true;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    printDocument.Print();
                }
            }
        }

        /// <summary>
        /// Prints on the default printer without asking.
        /// </summary>
        public void PrintDirect()
        {
            printDocument.Print();
        }

        private void printDocument_BeginPrint(object sender, PrintEventArgs e)
        {
            printLine = 0;
            printPage = 0;
        }

        /// <summary>
        /// Draws one page: the title, the column headers, then as many rows as fit, with the page
        /// number at the bottom. Every page repeats the title and the headers.
        /// </summary>
        private void printDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle bounds = e.MarginBounds;
            printPage++;

            using (Font titleFont = new Font("Arial", 12, FontStyle.Bold))
            using (Font textFont = new Font("Arial", 8))
            using (Font boldFont = new Font("Arial", 8, FontStyle.Bold))
            using (StringFormat cellFormat = new StringFormat(StringFormatFlags.NoWrap))
            using (Pen pen = new Pen(Color.Black, 1))
            {
                cellFormat.Trimming = StringTrimming.EllipsisCharacter;
                cellFormat.LineAlignment = StringAlignment.Center;

                float[] widths = GetPrintColumnWidths(g, textFont, boldFont, bounds.Width);
                float rowHeight = textFont.GetHeight(g) + 4;
                float footerHeight = textFont.GetHeight(g) + 4;
                float y = bounds.Top;

                g.DrawString(title, titleFont, Brushes.Black, new RectangleF(bounds.Left, y, bounds.Width, titleFont.GetHeight(g) + 2), cellFormat);
                y += titleFont.GetHeight(g) + 8;

                float x = bounds.Left;
                for (int c = 0; c < columns.Length; c++)
                {
                    g.DrawString(columns[c], boldFont, Brushes.Black, new RectangleF(x + 2, y, widths[c] - 4, rowHeight), cellFormat);
                    x += widths[c];
                }
                y += rowHeight;
                g.DrawLine(pen, bounds.Left, y, bounds.Right, y);
                y += 2;

                float bottom = bounds.Bottom - footerHeight;
                while (printLine < lines.Count && y + rowHeight <= bottom)
                {
                    ReportLine line = lines[printLine];
                    if (line.Heading)
                    {
                        g.FillRectangle(Brushes.Gainsboro, bounds.Left, y, bounds.Width, rowHeight);
                        string heading = line.Cells[0].Trim().Length > 0 ? line.Cells[0].Trim() + "  " + line.Cells[1] : line.Cells[1];
                        g.DrawString(heading, boldFont, Brushes.Black, new RectangleF(bounds.Left + 2, y, bounds.Width - 4, rowHeight), cellFormat);
                    }
                    else
                    {
                        x = bounds.Left;
                        for (int c = 0; c < columns.Length; c++)
                        {
                            g.DrawString(line.Cells[c], textFont, Brushes.Black, new RectangleF(x + 2, y, widths[c] - 4, rowHeight), cellFormat);
                            x += widths[c];
                        }
                    }
                    y += rowHeight;
                    printLine++;
                }

                using (StringFormat footerFormat = new StringFormat())
                {
                    footerFormat.Alignment = StringAlignment.Far;
                    g.DrawLine(pen, bounds.Left, bounds.Bottom - footerHeight, bounds.Right, bounds.Bottom - footerHeight);
                    g.DrawString("Page " + printPage, textFont, Brushes.Black, new RectangleF(bounds.Left, bounds.Bottom - footerHeight + 2, bounds.Width, footerHeight), footerFormat);
                }
            }

            e.HasMorePages = printLine < lines.Count;
        }

        /// <summary>
        /// Each column gets the width of its widest text; when they do not fit on the page, the
        /// columns wider than an even share are narrowed until they do.
        /// </summary>
        private float[] GetPrintColumnWidths(Graphics g, Font textFont, Font boldFont, float pageWidth)
        {
            float[] widths = new float[columns.Length];
            for (int c = 0; c < columns.Length; c++)
            {
                widths[c] = g.MeasureString(columns[c], boldFont).Width + 6;
            }
            foreach (ReportLine line in lines)
            {
                if (line.Heading)
                    continue;
                for (int c = 0; c < columns.Length; c++)
                {
                    widths[c] = Math.Max(widths[c], g.MeasureString(line.Cells[c], textFont).Width + 6);
                }
            }

            float total = 0;
            foreach (float w in widths)
                total += w;
            if (total <= pageWidth || columns.Length == 0)
                return widths;

            // Columns narrower than the share keep their width; the rest split what is left.
            float share = pageWidth / columns.Length;
            float narrowTotal = 0;
            float wideTotal = 0;
            foreach (float w in widths)
            {
                if (w <= share) narrowTotal += w; else wideTotal += w;
            }
            float scale = (pageWidth - narrowTotal) / wideTotal;
            for (int c = 0; c < columns.Length; c++)
            {
                if (widths[c] > share)
                    widths[c] *= scale;
            }
            return widths;
        }
    }
}
