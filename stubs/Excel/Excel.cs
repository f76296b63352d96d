// Stand-in for the Excel COM automation (Microsoft.Office.Interop.Excel). It has only the
// members the main window calls, with the same shapes, and does the work on .xls files
// through NPOI (HSSF) instead of a running Excel. Rows and columns are 1-based as in Excel.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using NPOI.HSSF.UserModel;
using NPOI.SS;
using NPOI.SS.UserModel;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlPlatform
    {
        xlWindows = 2
    }

    public class Application
    {
        private readonly Workbooks workbooks = new Workbooks();

        public Workbooks Workbooks
        {
            get { return workbooks; }
        }

        // There is no Excel process to end, so quitting does nothing.
        public void Quit()
        {
        }
    }

    public class ApplicationClass : Application
    {
    }

    public class Workbooks
    {
        private readonly List<Workbook> opened = new List<Workbook>();

        // Only the file name matters here; the other arguments are Excel options with no
        // counterpart in NPOI (callers never save a workbook they opened read-only). The whole
        // file is read into memory and released, so Save can write it back.
        public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format,
            object Password, object WriteResPassword, object IgnoreReadOnlyRecommended,
            object Origin, object Delimiter, object Editable, object Notify, object Converter,
            object AddToMru, object Local, object CorruptLoad)
        {
            HSSFWorkbook book;
            using (FileStream stream = new FileStream(Filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                book = new HSSFWorkbook(stream);
            }
            Workbook workbook = new Workbook(book, Filename);
            opened.Add(workbook);
            return workbook;
        }

        // Closes every workbook opened here, without saving.
        public void Close()
        {
            foreach (Workbook workbook in opened)
            {
                workbook.Close(false, "", false);
            }
            opened.Clear();
        }
    }

    public class Workbook
    {
        private readonly HSSFWorkbook book;
        private readonly string path;
        private readonly Sheets sheets;

        internal Workbook(HSSFWorkbook book, string path)
        {
            this.book = book;
            this.path = path;
            sheets = new Sheets(book);
        }

        public Sheets Worksheets
        {
            get { return sheets; }
        }

        // Writes the workbook back to the file it was opened from.
        public void Save()
        {
            using (FileStream stream = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                book.Write(stream);
            }
        }

        public void Close(object SaveChanges, object Filename, object RouteWorkbook)
        {
            if (Convert.ToBoolean(SaveChanges))
            {
                Save();
            }
            book.Close();
        }
    }

    public class Sheets
    {
        private readonly HSSFWorkbook book;

        internal Sheets(HSSFWorkbook book)
        {
            this.book = book;
        }

        // Renamed so that it does not clash with get_Item below, as in the COM type.
        [IndexerName("_Default")]
        public object this[object Index]
        {
            get { return get_Item(Index); }
        }

        // Looks a sheet up by name. A missing sheet throws, as Excel does; some callers rely on
        // that to skip an optional sheet.
        public object get_Item(object Index)
        {
            ISheet sheet = book.GetSheet((string)Index);
            if (sheet == null)
            {
                throw new COMException("Invalid index.", unchecked((int)0x8002000B));
            }
            return new Worksheet(sheet);
        }
    }

    public class Worksheet
    {
        private readonly Range cells;

        internal Worksheet(ISheet sheet)
        {
            cells = new Range(sheet, 1, 1, SpreadsheetVersion.EXCEL97.MaxRows, SpreadsheetVersion.EXCEL97.MaxColumns);
        }

        // The block of cells from Cell1 to Cell2, two single-cell ranges of this sheet.
        public Range get_Range(object Cell1, object Cell2)
        {
            return Range.Between((Range)Cell1, (Range)Cell2);
        }

        // All the cells of the sheet, as in Excel.
        public Range Cells
        {
            get { return cells; }
        }
    }

    public class Range
    {
        private readonly ISheet sheet;
        private readonly int firstRow;
        private readonly int firstColumn;
        private readonly int rowCount;
        private readonly int columnCount;
        // What Count reports: the cells, or the rows or columns when reached through Rows or Columns.
        private readonly int count;

        internal Range(ISheet sheet, int firstRow, int firstColumn, int rowCount, int columnCount)
            : this(sheet, firstRow, firstColumn, rowCount, columnCount, rowCount * columnCount)
        {
        }

        private Range(ISheet sheet, int firstRow, int firstColumn, int rowCount, int columnCount, int count)
        {
            this.sheet = sheet;
            this.firstRow = firstRow;
            this.firstColumn = firstColumn;
            this.rowCount = rowCount;
            this.columnCount = columnCount;
            this.count = count;
        }

        // The single cell at the given 1-based row and column, counted from this range's top-left
        // corner. Setting it writes the value into that cell.
        public object this[int RowIndex, int ColumnIndex]
        {
            get { return new Range(sheet, firstRow + RowIndex - 1, firstColumn + ColumnIndex - 1, 1, 1); }
            set { new Range(sheet, firstRow + RowIndex - 1, firstColumn + ColumnIndex - 1, 1, 1).SetValue(value); }
        }

        internal static Range Between(Range first, Range last)
        {
            return new Range(first.sheet, first.firstRow, first.firstColumn,
                last.firstRow - first.firstRow + 1, last.firstColumn - first.firstColumn + 1);
        }

        public Range Cells
        {
            get { return this; }
        }

        public Range Rows
        {
            get { return new Range(sheet, firstRow, firstColumn, rowCount, columnCount, rowCount); }
        }

        public Range Columns
        {
            get { return new Range(sheet, firstRow, firstColumn, rowCount, columnCount, columnCount); }
        }

        public int Count
        {
            get { return count; }
        }

        // The text the top-left cell shows: numbers and dates formatted by the cell's format,
        // formulas by their last calculated result, and an empty string for an empty cell.
        public object Text
        {
            get
            {
                IRow row = sheet.GetRow(firstRow - 1);
                ICell cell = row == null ? null : row.GetCell(firstColumn - 1);
                if (cell == null)
                {
                    return string.Empty;
                }

                CellType type = cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType;
                switch (type)
                {
                    case CellType.Numeric:
                        return new DataFormatter(CultureInfo.CurrentCulture).FormatRawCellContents(
                            cell.NumericCellValue, cell.CellStyle.DataFormat, cell.CellStyle.GetDataFormatString());
                    case CellType.String:
                        return cell.RichStringCellValue.String;
                    case CellType.Boolean:
                        return cell.BooleanCellValue ? "TRUE" : "FALSE";
                    case CellType.Error:
                        return FormulaError.ForInt(cell.ErrorCellValue).String;
                    default:
                        return string.Empty;
                }
            }
        }

        // Writes into the top-left cell as text, creating its row and cell when missing; null
        // empties the cell. Callers only write strings.
        private void SetValue(object value)
        {
            IRow row = sheet.GetRow(firstRow - 1) ?? sheet.CreateRow(firstRow - 1);
            ICell cell = row.GetCell(firstColumn - 1) ?? row.CreateCell(firstColumn - 1);
            cell.SetCellValue(value == null ? null : Convert.ToString(value, CultureInfo.CurrentCulture));
        }
    }
}
