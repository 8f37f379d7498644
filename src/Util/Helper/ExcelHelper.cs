using System;
using System.Data;
using System.IO;
using NPOI.SS.UserModel;

namespace Gartatia.Util.Helper
{
    /// <summary>
    /// Reads spreadsheet files (.xls and .xlsx).
    /// </summary>
    public static class ExcelHelper
    {
        /// <summary>
        /// Reads the first sheet into the one DataTable of a new DataSet. With header, the first row
        /// gives the column names and is not read as data. Numbers come as double, dates as
        /// DateTime, text as string and blank cells as DBNull.
        /// </summary>
        public static DataSet Import(string fileName, bool header)
        {
            IWorkbook book;
            using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                book = WorkbookFactory.Create(stream);
            }
            ISheet sheet = book.GetSheetAt(0);
            DataTable table = new DataTable(sheet.SheetName);
            int firstRow = sheet.FirstRowNum;
            if (header && sheet.GetRow(firstRow) != null)
            {
                IRow row = sheet.GetRow(firstRow);
                DataFormatter formatter = new DataFormatter();
                for (int i = 0; i < row.LastCellNum; i++)
                {
                    // A blank caption gets the default name Column<n>.
                    table.Columns.Add(formatter.FormatCellValue(row.GetCell(i)).Trim(), typeof(object));
                }
                firstRow++;
            }
            for (int r = firstRow; r <= sheet.LastRowNum; r++)
            {
                IRow row = sheet.GetRow(r);
                if (row == null)
                {
                    continue;
                }
                while (table.Columns.Count < row.LastCellNum)
                {
                    table.Columns.Add(null, typeof(object));
                }
                DataRow dataRow = table.NewRow();
                for (int i = 0; i < row.LastCellNum; i++)
                {
                    dataRow[i] = GetCellValue(row.GetCell(i));
                }
                table.Rows.Add(dataRow);
            }
            DataSet ds = new DataSet();
            ds.Tables.Add(table);
            return ds;
        }

        private static object GetCellValue(ICell cell)
        {
            if (cell == null)
            {
                return DBNull.Value;
            }
            CellType type = cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType;
            switch (type)
            {
                case CellType.Numeric:
                    if (DateUtil.IsCellDateFormatted(cell))
                    {
                        return (object)cell.DateCellValue ?? DBNull.Value;
                    }
                    return cell.NumericCellValue;
                case CellType.String:
                    return cell.StringCellValue;
                case CellType.Boolean:
                    return cell.BooleanCellValue;
                default:
                    return DBNull.Value;
            }
        }
    }
}
