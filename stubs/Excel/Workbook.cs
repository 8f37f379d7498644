// Stand-in for Microsoft.Office.Interop.Excel.Workbook / Sheets (Excel's COM server, not available
// here): an NPOI workbook held in memory.
using System;
using NPOI.SS.UserModel;

namespace Microsoft.Office.Interop.Excel
{
    public class Workbook
    {
        private ICellStyle _dateStyle;

        internal Workbook(ApplicationClass application, IWorkbook book, string fileName)
        {
            Application = application;
            Book = book;
            FileName = fileName;
            Worksheets = new Sheets(this);
        }

        internal ApplicationClass Application { get; private set; }

        internal IWorkbook Book { get; private set; }

        internal string FileName { get; private set; }

        public Sheets Worksheets { get; private set; }

        /// <summary>
        /// The style given to cells that receive a DateTime (Excel's "m/d/yy h:mm").
        /// </summary>
        internal ICellStyle DateStyle
        {
            get
            {
                if (_dateStyle == null)
                {
                    _dateStyle = Book.CreateCellStyle();
                    _dateStyle.DataFormat = Book.CreateDataFormat().GetFormat("m/d/yy h:mm");
                }
                return _dateStyle;
            }
        }

        /// <summary>
        /// Drops the workbook. Changes are never saved back to the opened file.
        /// </summary>
        public void Close(object SaveChanges = null, object Filename = null, object RouteWorkbook = null)
        {
            if (Application.ActiveWorkbook == this)
            {
                Application.ActiveWorkbook = null;
            }
        }
    }

    public class Sheets
    {
        private readonly Workbook _workbook;

        internal Sheets(Workbook workbook)
        {
            _workbook = workbook;
        }

        public int Count
        {
            get { return _workbook.Book.NumberOfSheets; }
        }

        /// <summary>
        /// The Worksheet at a 1-based position.
        /// </summary>
        public object this[object Index]
        {
            get { return new Worksheet(_workbook, Convert.ToInt32(Index) - 1); }
        }
    }
}
