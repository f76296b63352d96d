/*
 * Covers the spreadsheet jobs using old-format .xls workbooks written and read with NPOI. Tests
 * either run the import in batch mode or call the window's merge, export and import handlers, then
 * read back the workbooks or generated C files. The constructor points the window's work directory
 * at the test folder and loads a freshly saved sample project, so every test starts from the same
 * data. Set and Get convert the program's 1-based row and column numbers to NPOI's 0-based indexes
 * and hide missing rows and cells.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using MCXShape;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace MCXShape.Tests
{
    /// <summary>
    /// The spreadsheet jobs: importing a workbook in batch mode, merging one into the open
    /// project, the language file round trip and the menu structure export.
    /// </summary>
    public class SpreadsheetTests : IDisposable
    {
        readonly string folder = SampleProject.NewFolder();
        readonly MainWindow window = new MainWindow();
        public SpreadsheetTests()
        {
            // The program looks for its workbook templates in its own folder, the start folder.
            window.SetField("m_CurrentWorkDirectory", BatchTests.TestFolder());
            string path = Path.Combine(folder, "Test.mcxs");
            SampleProject.Save(SampleProject.Build(), path);
            window.Form.LoadProjectFile(path);
        }

        public void Dispose()
        {
            window.Dispose();
        }

        // Cells are 1-based, as the program reads them.
        static void Set(ISheet sheet, int row, int column, string text)
        {
            // An existing row is reused so that cells set earlier on the same line stay in place.
            IRow r = sheet.GetRow(row - 1) ?? sheet.CreateRow(row - 1);
            r.CreateCell(column - 1).SetCellValue(text);
        }

        static string Get(HSSFWorkbook book, string sheet, int row, int column)
        {
            IRow r = book.GetSheet(sheet).GetRow(row - 1);
            ICell c = r == null ? null : r.GetCell(column - 1);
            // A missing row and a missing cell both read as "", so callers compare text without
            // checking for null.
            return c == null ? "" : c.ToString();
        }

        static HSSFWorkbook Read(string path)
        {
            // The stream is closed once the workbook has been read into memory, so the same path
            // can be written again later.
            using (FileStream f = File.OpenRead(path))
                return new HSSFWorkbook(f);
        }

        static void Write(HSSFWorkbook book, string path)
        {
            // File.Create truncates any existing file, so writing back over an exported workbook
            // replaces it whole.
            using (FileStream f = File.Create(path))
                book.Write(f);
        }

        /// <summary>
        /// A workbook with the sheets the import reads, for an MCX06C with EN and IT imported:
        /// a main menu and a SET menu, a parameter under SET, an alarm, one channel of each I/O
        /// kind (their tables start at the model's rows) and an application string.
        /// </summary>
        static HSSFWorkbook ImportWorkbook()
        {
            HSSFWorkbook b = new HSSFWorkbook();
            Set(b.CreateSheet("Generate"), 1, 1, "TESTAPP");
            ISheet m = b.CreateSheet("Main_Menu");
            // Row 2 is the root, marked ---, with 0 in column 8. Row 3 is SET with 1 and the link
            // #SET. In both rows, column 7 holds the description and columns 11 and 13 hold the EN
            // and IT texts.
            Set(m, 2, 1, "---"); Set(m, 2, 7, "MAIN MENU"); Set(m, 2, 8, "0"); Set(m, 2, 11, "MAIN MENU"); Set(m, 2, 13, "MENU PRINCIPALE");
            Set(m, 3, 2, "SET"); Set(m, 3, 7, "Setpoints"); Set(m, 3, 8, "1"); Set(m, 3, 9, "#SET"); Set(m, 3, 11, "Setpoints"); Set(m, 3, 13, "Impostazioni");
            ISheet p = b.CreateSheet("Parameters");
            // The min, max and default -50.0, 99.0 and 5.0 reach AGF_Params_IT.c as -500, 990 and
            // 50, ten times each, as the batch test checks.
            Set(p, 3, 2, "SET"); Set(p, 3, 3, "St1"); Set(p, 3, 4, "Room setpoint"); Set(p, 3, 7, "-50.0"); Set(p, 3, 8, "99.0"); Set(p, 3, 9, "5.0");
            Set(p, 3, 11, "1"); Set(p, 3, 12, "2"); Set(p, 3, 14, "1"); Set(p, 3, 16, "8193"); Set(p, 3, 17, "SetPoint"); Set(p, 3, 19, "Room setpoint"); Set(p, 3, 21, "Setpoint ambiente");
            ISheet a = b.CreateSheet("Alarms");
            Set(a, 3, 1, "A01"); Set(a, 3, 2, "High temperature"); Set(a, 3, 3, "1"); Set(a, 3, 4, "-1"); Set(a, 3, 5, "0"); Set(a, 3, 6, "0"); Set(a, 3, 7, "0"); Set(a, 3, 12, "AL_HighTemp"); Set(a, 3, 14, "High temperature"); Set(a, 3, 16, "Alta temperatura");
            // Each entry gives the sheet name, the variable prefix and the row where that kind's
            // channel table starts. For AI, row 3 is AI_Not_Used, row 4 the function AI_One, and
            // row 11 puts 1 in column 5 and AI one in column 7.
            string[,] io = { { "Analog_Input", "AI", "11" }, { "Analog_Output", "AO", "6" }, { "Digital_Input", "DI", "10" }, { "Digital_Output", "DO", "11" } };
            for (int i = 0; i < 4; i++)
            {
                ISheet s = b.CreateSheet(io[i, 0]);
                Set(s, 3, 1, "NO"); Set(s, 3, 2, "----------------"); Set(s, 3, 3, io[i, 1] + "_Not_Used");
                Set(s, 4, 1, "F1"); Set(s, 4, 2, io[i, 1] + " one"); Set(s, 4, 3, io[i, 1] + "_One");
                int row = int.Parse(io[i, 2]);
                Set(s, row, 5, "1"); Set(s, row, 7, io[i, 1] + " one");
            }
            ISheet t = b.CreateSheet("App_Strings");
            Set(t, 3, 1, "STR_HELLO"); Set(t, 3, 2, "Hello"); Set(t, 3, 4, "Ciao");
            return b;
        }

        /// <summary>
        /// The batch import needs this file beside the workbook, as the refusal test shows. It
        /// names the app, the model MCX06C and the languages EN and IT whose columns the sheets
        /// fill.
        /// </summary>
        const string AppCfg =
            "<MCXShapeAppCfg><AppName>TESTAPP</AppName><MCXModel>MCX06C</MCXModel><MCXExpansion>NO</MCXExpansion>" +
            "<DecodeXlsType>2</DecodeXlsType><ApplicationType>2</ApplicationType><Multilanguages>true</Multilanguages>" +
            "<LanguageInportList><string>EN</string><string>IT</string></LanguageInportList></MCXShapeAppCfg>";

        [Fact]
        public void BatchImportTurnsTheWorkbookIntoCSources()
        {
            string dir = Directory.CreateDirectory(Path.Combine(folder, "import")).FullName;
            Write(ImportWorkbook(), Path.Combine(dir, "P.xls"));
            File.WriteAllText(Path.Combine(dir, "MCXShapeAppCfg.xml"), AppCfg);

            // Exit code 0 means success. The generated sources are read from the workbook's own
            // folder.
            Assert.Equal(0, BatchTests.Run(SampleProject.NewFolder(), "-auto", "-import", Path.Combine(dir, "P.xls"), "-generate", "-multilanguage"));

            Assert.Contains("{\"SET\",!\"Setpoints\",1,114,0,0}", File.ReadAllText(Path.Combine(dir, "AGF_MenuDef.c")));
            Assert.Contains("{SetPoint_ID, \"St1\",!\"Setpoint ambiente\", -500,990,50,", File.ReadAllText(Path.Combine(dir, "AGF_Params_IT.c")));
            Assert.Contains("Alta temperatura", File.ReadAllText(Path.Combine(dir, "AGF_Alarm_IT.c")));
            Assert.Contains("#define AI_One", File.ReadAllText(Path.Combine(dir, "AGF_Analog_Input.c")));
            Assert.Contains("#define DO_One", File.ReadAllText(Path.Combine(dir, "AGF_Digital_Output.c")));
            Assert.Contains("Ciao", File.ReadAllText(Path.Combine(dir, "AGF_Strings_IT.c")));
        }

        [Fact]
        public void BatchImportWithoutTheAppCfgIsRefused()
        {
            string dir = Directory.CreateDirectory(Path.Combine(folder, "nocfg")).FullName;
            Write(ImportWorkbook(), Path.Combine(dir, "P.xls"));

            // Without MCXShapeAppCfg.xml the import returns 1 and writes no .c file at all.
            Assert.Equal(1, BatchTests.Run(SampleProject.NewFolder(), "-auto", "-import", Path.Combine(dir, "P.xls"), "-generate"));
            Assert.Empty(Directory.GetFiles(dir, "*.c"));
        }

        [Fact]
        public void MergeWithXlsTakesTheSheetValuesAndLogsUnknownTags()
        {
            HSSFWorkbook b = new HSSFWorkbook();
            Set(b.CreateSheet("Generate"), 1, 1, "TestApp");
            ISheet p = b.CreateSheet("Parameters");
            // The max is written with a comma, 30,5, and must come back as 30.5.
            Set(p, 3, 3, "St1"); Set(p, 3, 7, "-10"); Set(p, 3, 8, "30,5"); Set(p, 3, 9, "21"); Set(p, 3, 10, "K"); Set(p, 3, 11, "1"); Set(p, 3, 12, "1"); Set(p, 3, 14, "3"); Set(p, 3, 17, "SetPoint");
            // X01 is not in the project, so its variable name Gone is reported in the merge log
            // rather than applied.
            Set(p, 4, 3, "X01"); Set(p, 4, 17, "Gone");
            ISheet a = b.CreateSheet("Alarms");
            // The alarm row carries AL_HighTemp in column 12. After the merge, AlarmEnabled reads
            // SetPoint and AlarmRele is false.
            Set(a, 3, 3, "St1"); Set(a, 3, 9, "no"); Set(a, 3, 12, "AL_HighTemp");
            // The four I/O sheets exist but hold no rows.
            foreach (string sheet in new[] { "Analog_Input", "Analog_Output", "Digital_Input", "Digital_Output" })
                b.CreateSheet(sheet);
            string xls = Path.Combine(folder, "Merge.xls");
            Write(b, xls);

            // Answering returns the texts shown while the call ran.
            List<string> shown = window.Answering(() => window.Call("MergeWithExcelFile", xls));

            Parameter st1 = window.Data.ParamList[0];
            // Each expected value is paired with the cell written above: min -10, max 30,5 read as
            // 30.5, default 21, unit K, level 3 and RW 1. Level and RW are compared as strings.
            Assert.Equal(new[] { "-10", "30.5", "21", "K", "3", "1" }, new[] { st1.Min, st1.Max, st1.DefaultValue, st1.Unit, st1.Level.ToString(), st1.RW.ToString() });
            Assert.Equal("SetPoint", window.Data.AlarmList[0].AlarmEnabled);
            Assert.False(window.Data.AlarmList[0].AlarmRele);
            Assert.Contains("[Gone]", File.ReadAllText(Directory.GetFiles(folder, "Merge_*.log")[0]));
            // The log is then opened in Notepad, which is not there: its error is shown.
            Assert.Single(shown);
        }

        [Fact]
        public void LanguageFileRoundTripBringsBackAnEditedTranslation()
        {
            string xls = Path.Combine(folder, "Lang.xls");
            // Choosing fills the save dialog with xls, so the export writes there without user
            // input.
            List<string> shown = window.Answering(() => window.Call("ExportFiletoolStripMenuItem_Click", null, EventArgs.Empty), MainWindow.Choosing(xls));
            Assert.Contains(shown, s => s.Contains("Export completed!"));

            HSSFWorkbook book = Read(xls);
            // Row 3, column 5 of the Parameters sheet holds the first parameter's second-language
            // text.
            Assert.Equal("Room setpoint IT", Get(book, "Parameters", 3, 5));
            // GetRow(2).GetCell(4) is the same cell addressed with 0-based indexes.
            book.GetSheet("Parameters").GetRow(2).GetCell(4).SetCellValue("Setpoint ambiente");
            // A row whose ID is not in the project is skipped.
            Set(book.GetSheet("Parameters"), 5, 1, "99");
            Write(book, xls);

            shown = window.Answering(() => window.Call("ImportFiletoolStripMenuItem_Click", null, EventArgs.Empty), MainWindow.Choosing(xls));
            Assert.Contains(shown, s => s.Contains("Import completed!"));
            Assert.Equal("Setpoint ambiente", window.Data.ParamList[0].LanguageDescriptionList[1].Description);
            // The second parameter was not edited in the sheet and keeps its text after the
            // import.
            Assert.Equal("Pump delay IT", window.Data.ParamList[1].LanguageDescriptionList[1].Description);
        }

        [Fact]
        public void MenuStructureExportListsTheMenuTree()
        {
            string xls = Path.Combine(folder, "Menus.xls");
            List<string> shown = window.Answering(() => window.Call("ExportMenutoolStripMenuItem_Click", null, EventArgs.Empty), MainWindow.Choosing(xls));
            Assert.Contains(shown, s => s.Contains("Export completed!"));

            HSSFWorkbook book = Read(xls);
            // Column 1 lists each menu as label - description, and column 2 lists the parameters
            // under it, one per row in tree order.
            Assert.Equal("SET - Setpoints", Get(book, "Menu", 3, 1));
            Assert.Equal("St1 - Room setpoint", Get(book, "Menu", 4, 2));
        }
    }
}
