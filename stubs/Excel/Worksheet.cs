// Stand-in for Microsoft.Office.Interop.Excel.Worksheet / Range (Excel's COM server, not available
// here). PrintPreview shows no printer preview: it writes the filled workbook to
// <temp folder>/ExcelPrintPreview.xls (.xlsx for an .xlsx workbook), prints the sheet's non-empty
// cells to standard output and names the file through System.Diagnostics.Trace.
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace Microsoft.Office.Interop.Excel
{
    public class Worksheet
    {
        private readonly Workbook _workbook;
        private readonly int _index;

        internal Worksheet(Workbook workbook, int index)
        {
            _workbook = workbook;
            _index = index;
            Cells = new Range(workbook, workbook.Book.GetSheetAt(index));
        }

        public Range Cells { get; private set; }

        public Application Application
        {
            get { return _workbook.Application; }
        }

        public void PrintPreview(object EnableChanges = null)
        {
            IWorkbook book = _workbook.Book;
            ISheet sheet = book.GetSheetAt(_index);
            book.SetActiveSheet(_index);
            book.SetSelectedTab(_index);
            string file = Path.Combine(Path.GetTempPath(), "ExcelPrintPreview" + Path.GetExtension(_workbook.FileName));
            using (FileStream stream = File.Create(file))
            {
                book.Write(stream);
            }

            DataFormatter formatter = new DataFormatter();
            Console.WriteLine("Print preview of sheet '{0}' ({1}):", sheet.SheetName, file);
            for (int r = sheet.FirstRowNum; r <= sheet.LastRowNum; r++)
            {
                IRow row = sheet.GetRow(r);
                for (int c = 0; row != null && c < row.LastCellNum; c++)
                {
                    string text = formatter.FormatCellValue(row.GetCell(c));
                    if (!string.IsNullOrEmpty(text))
                    {
                        Console.WriteLine("{0}\t{1}", new CellReference(r, c).FormatAsString(), text);
                    }
                }
            }
            Trace.WriteLine(string.Format("Print preview of sheet '{0}' written to {1}", sheet.SheetName, file));
        }
    }

    public class Range
    {
        private readonly Workbook _workbook;
        private readonly ISheet _sheet;

        internal Range(Workbook workbook, ISheet sheet)
        {
            _workbook = workbook;
            _sheet = sheet;
        }

        /// <summary>
        /// Sets the cell at a 1-based row and column: null blanks it, DateTime becomes a date,
        /// string and bool stay as they are, any other value is stored as a number.
        /// </summary>
        public object this[object RowIndex, object ColumnIndex]
        {
            set
            {
                int rowIndex = Convert.ToInt32(RowIndex) - 1;
                int columnIndex = Convert.ToInt32(ColumnIndex) - 1;
                IRow row = _sheet.GetRow(rowIndex) ?? _sheet.CreateRow(rowIndex);
                ICell cell = row.GetCell(columnIndex) ?? row.CreateCell(columnIndex);
                if (value == null)
                {
                    cell.SetBlank();
                }
                else if (value is DateTime)
                {
                    cell.SetCellValue((DateTime)value);
                    cell.CellStyle = _workbook.DateStyle;
                }
                else if (value is string)
                {
                    cell.SetCellValue((string)value);
                }
                else if (value is bool)
                {
                    cell.SetCellValue((bool)value);
                }
                else
                {
                    cell.SetCellValue(Convert.ToDouble(value, CultureInfo.InvariantCulture));
                }
            }
        }
    }
}
