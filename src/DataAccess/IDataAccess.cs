using System.Collections.Generic;

namespace Gartatia.Rebounder.DataAccess
{
    /// <summary>
    /// A data source that lists all its records, e.g. for a lookup editor.
    /// </summary>
    public interface IDataAccess<T>
    {
        List<T> Select();
    }
}
