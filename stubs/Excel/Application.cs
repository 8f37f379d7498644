// Stand-in for Microsoft.Office.Interop.Excel.Application / ApplicationClass / Workbooks (Excel's COM
// server, not available here): opens a workbook file with NPOI instead of starting Excel.
using System.IO;
using NPOI.SS.UserModel;

namespace Microsoft.Office.Interop.Excel
{
    public interface Application
    {
        Workbooks Workbooks { get; }
        Workbook ActiveWorkbook { get; }
        bool Visible { get; set; }
    }

    public class ApplicationClass : Application
    {
        public ApplicationClass()
        {
            Workbooks = new Workbooks(this);
        }

        public Workbooks Workbooks { get; private set; }

        /// <summary>
        /// The workbook opened last, until it is closed.
        /// </summary>
        public Workbook ActiveWorkbook { get; internal set; }

        /// <summary>
        /// Kept only; there is no Excel window to show.
        /// </summary>
        public bool Visible { get; set; }
    }

    public class Workbooks
    {
        private readonly ApplicationClass _application;

        internal Workbooks(ApplicationClass application)
        {
            _application = application;
        }

        /// <summary>
        /// Reads the .xls or .xlsx file into memory; the file itself is never written. The
        /// optional arguments are accepted and ignored.
        /// </summary>
        public Workbook Open(string Filename, object UpdateLinks = null, object ReadOnly = null, object Format = null,
            object Password = null, object WriteResPassword = null, object IgnoreReadOnlyRecommended = null,
            object Origin = null, object Delimiter = null, object Editable = null, object Notify = null,
            object Converter = null, object AddToMru = null, object Local = null, object CorruptLoad = null)
        {
            using (FileStream stream = new FileStream(Filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                _application.ActiveWorkbook = new Workbook(_application, WorkbookFactory.Create(stream), Filename);
            }
            return _application.ActiveWorkbook;
        }
    }
}
