using System;
using System.Data;
using System.Globalization;

namespace Gartatia.Util.Helper
{
    /// <summary>
    /// Reads typed values out of DataRows.
    /// </summary>
    public static class DatabaseHelper
    {
        /// <summary>
        /// The value of the column as T, read with the invariant culture when it is text. Null when
        /// the row's table has no such column, the value is DBNull or blank text, or it cannot be
        /// converted to T.
        /// </summary>
        public static T? GetDataFromDataRow<T>(DataRow row, string column) where T : struct
        {
            if (!row.Table.Columns.Contains(column))
            {
                return null;
            }
            object value = row[column];
            if (value == DBNull.Value || (value is string && ((string)value).Trim().Length == 0))
            {
                return null;
            }
            try
            {
                return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
                return null;
            }
            catch (InvalidCastException)
            {
                return null;
            }
            catch (OverflowException)
            {
                return null;
            }
        }
    }
}
