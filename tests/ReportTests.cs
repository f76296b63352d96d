/*
 * Opens each Print menu report on a sample project in the main window and checks the report's
 * title, its column headers and one of its rows; it also checks that, with no project loaded, the
 * same entry shows a refusal and no report. Report clicks a handler inside Answering, whose answer
 * reads the report form's private list by reflection and then closes it. Message boxes are left
 * for Answering to close, and their texts come back in shown. xUnit builds a new instance for each
 * test, so each case gets its own window and temporary folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace MCXShape.Tests
{
    /// <summary>
    /// The Print menu entries, each opening the report of the project in the main window (the
    /// toolbar's print button makes the same call as Print Variable List).
    /// </summary>
    public class ReportTests : IDisposable
    {
        readonly string folder = SampleProject.NewFolder();
        readonly MainWindow window = new MainWindow();

        public void Dispose()
        {
            window.Dispose();
        }

        /// <summary>
        /// Reads a non-public instance field by name. A field that is missing makes GetField return
        /// null, so the test fails with a null reference.
        /// </summary>
        static object Member(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        /// <summary>
        /// Clicks a print entry; the report form that opens gives its title and its list's
        /// column headers followed by its rows, cells joined by '|'.
        /// </summary>
        List<string> Report(string handler, out List<string> shown)
        {
            List<string> lines = new List<string>();
            // The handler is called with a null sender and empty event args, as an event handler
            // takes them. It runs on the test thread while Answering's timer ticks deal with each
            // modal dialog it opens.
            shown = window.Answering(() => window.Call(handler, null, EventArgs.Empty), delegate(Form dialog)
            {
                // Any other dialog, such as the "No valid project!" message box, is skipped here
                // and is accepted by Answering instead.
                if (!(dialog is frmReport))
                    return;
                // The title label and the list are both private fields of the report form's
                // reportViewer, not of the form itself.
                ListView list = (ListView)Member(Member(dialog, "reportViewer"), "listView");
                lines.Add(((Label)Member(Member(dialog, "reportViewer"), "labelTitle")).Text);
                lines.Add(string.Join("|", list.Columns.Cast<ColumnHeader>().Select(c => c.Text)));
                foreach (ListViewItem item in list.Items)
                    lines.Add(string.Join("|", item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text)));
                // Closing the form here leaves it hidden, so Answering does not press an accept
                // button on it afterwards.
                dialog.Close();
            });
            return lines;
        }

        /// <summary>
        /// rowStart and rowEnd are checked separately, so the cells in between may hold anything.
        /// For PrintC, the St1 row must start with "St1|Room setpoint" and end with "|1|", which is
        /// a Level of 1 followed by an empty R/W cell.
        /// </summary>
        [Theory]
        [InlineData("PrintC_toolStripMenu_Click", "Parameter list", "Label|Description|Min|Max|Default|Unit|Level|R/W", "St1|Room setpoint", "|-50.0|99.0|5.0|°C|1|")]
        [InlineData("PrintD_toolStripMenu_Click", "Parameter list", "Label|Description|Min|Max|Default|Unit|Level|R/W|Modbus", "P01|Pump delay", "|0|250|10|s|1||8194")]
        [InlineData("PrintE_toolStripMenu_Click", "I/O configuration", "Channel|Function|Define|Type|Min|Max|Decimals", "DO1|Pump relay", "|DO_Pump|N.O.|||")]
        [InlineData("PrintF_toolStripMenu_Click", "Alarm list", "Label|Description|Enabled|Reset|Startup delay|Steady delay|Relays", "A02|Pump fault", "|Yes|Manual|0|0|Warning")]
        [InlineData("PrintG_toolStripMenu_Click", "Status variable list", "Label|Description|Min|Max|Unit|R/W", "T1|Room temperature", "|-50.0|140.0|°C|RW")]
        [InlineData("PrintV_toolStripMenu_Click", "Variable list", "Label|Description|Min|Max|R/W|Unit|Address", "1|Door switch", "|0|1|Read|N.O.|9729.08")]
        public void EachPrintEntryShowsTheProjectsReport(string handler, string name, string columns, string rowStart, string rowEnd)
        {
            // The project is loaded inside the test rather than in a constructor, so
            // WithoutAProjectTheReportIsRefused runs on a window that has no project.
            string path = Path.Combine(folder, "Test.mcxs");
            SampleProject.Save(SampleProject.Build(), path);
            window.Form.LoadProjectFile(path);

            List<string> shown;
            List<string> lines = Report(handler, out shown);

            Assert.Equal("Test.mcxs - " + name, lines[0]);
            Assert.Equal(columns, lines[1]);
            Assert.Contains(lines, l => l.StartsWith(rowStart) && l.EndsWith(rowEnd));
            Assert.DoesNotContain(shown, s => s.Contains("No valid project!"));
        }

        [Fact]
        public void WithoutAProjectTheReportIsRefused()
        {
            List<string> shown;
            // No report form opened, so no lines were collected. The refusal entry starts with the
            // message box title because Answering records each dialog as its title, ": ", then its
            // texts.
            Assert.Empty(Report("PrintD_toolStripMenu_Click", out shown));
            Assert.Contains(shown, s => s.StartsWith("Attention") && s.Contains("No valid project!"));
        }
    }
}
