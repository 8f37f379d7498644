using System;
using System.Data;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.XtraVerticalGrid;
using Gartatia.Rebounder.DataAccess;
using Gartatia.Rebounder.UI;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;
using Gartatia.Rebounder.Model;
using DevExpress.XtraEditors.Controls;

namespace Gartatia.Rebounder.Util
{
    public class BindingControlFactory
    {
        /// <summary>
        /// 下拉列表绑定数据源
        /// </summary>
        /// <param name="gridControl">GridControl</param>
        /// <param name="gridColumn">GridColumn</param>
        /// <param name="dataSource">数据源</param>
        /// <param name="displayMember">显示对应的指标主键值</param>
        /// <param name="valueMember">Key的值</param>
        public static RepositoryItemLookUpEdit CreateBindingLookup<T>(GridControl gridControl,
            GridColumn gridColumn, List<T> dataSource, string displayMember, string valueMember)
        {
            RepositoryItemLookUpEdit riLookup =
                ControlFactory.CreateLookupEdit(gridControl, gridColumn, "riLookup" + gridColumn.Name);
            riLookup.DataSource = dataSource;
            riLookup.DisplayMember = displayMember;
            riLookup.ValueMember = valueMember;

            // An empty NullText keeps a cell with no value blank instead of showing the editor's
            // default placeholder.
            riLookup.NullText = "";
            // Columns are generated from the properties of the items in the data source, so this
            // must follow the DataSource assignment; SetVisibleColumns then decides which of them
            // stay shown.
            riLookup.PopulateColumns();
            UIHelper.SetVisibleColumns(riLookup);
            return riLookup;
        }

        /// <summary>
        /// 下拉列表绑定数据源
        /// </summary>
        /// <param name="vGridControl">VGridControl</param>
        /// <param name="gridRow">EditorRow</param>
        /// <param name="dataSource">数据源</param>
        /// <param name="displayMember">显示对应的指标主键值</param>
        /// <param name="valueMember">Key的值</param>
        public static RepositoryItemLookUpEdit CreateBindingLookup<T>(VGridControl vGridControl,
            EditorRow gridRow, List<T> dataSource, string displayMember, string valueMember)
        {
            RepositoryItemLookUpEdit riLookup =
                ControlFactory.CreateLookupEdit(vGridControl, gridRow, "riLookup" + gridRow.Name);
            riLookup.DataSource = dataSource;
            riLookup.DisplayMember = displayMember;
            riLookup.ValueMember = valueMember;

            riLookup.NullText = "";
            riLookup.PopulateColumns();
            UIHelper.SetVisibleColumns(riLookup);
            return riLookup;
        }

        /// <summary>
        /// 下拉列表绑定数据源
        /// </summary>
        /// <param name="vGridControl">VGridControl</param>
        /// <param name="gridRow">BaseRow</param>
        /// <param name="dataSource">数据源</param>
        /// <param name="displayMember">显示对应的指标主键值</param>
        /// <param name="valueMember">Key的值</param>
        public static RepositoryItemLookUpEdit CreateBindingLookup<T>(VGridControl vGridControl,
            BaseRow gridRow, List<T> dataSource, string displayMember, string valueMember)
        {
            RepositoryItemLookUpEdit riLookup =
                ControlFactory.CreateLookupEdit(vGridControl, gridRow, "riLookup" + gridRow.Name);
            riLookup.DataSource = dataSource;
            riLookup.DisplayMember = displayMember;
            riLookup.ValueMember = valueMember;

            riLookup.NullText = "";
            riLookup.PopulateColumns();
            UIHelper.SetVisibleColumns(riLookup);
            return riLookup;
        }

        /// <summary>
        /// 下拉列表绑定数据源
        /// </summary>
        /// <param name="gridControl">GridControl</param>
        /// <param name="gridColumn">GridColumn</param>
        /// <param name="displayMember">显示对应的指标主键值</param>
        /// <param name="valueMember">Key的值</param>
        public static RepositoryItemLookUpEdit CreateBindingLookup<T>(GridControl gridControl,
            GridColumn gridColumn, string displayMember, string valueMember) where T : IDataAccess<T>
        {
            // T must have a public parameterless constructor; the instance is only used to run
            // Select and load the full list.
            object instance = Activator.CreateInstance(typeof(T));
            List<T> dataSource = ((IDataAccess<T>)instance).Select();
            return CreateBindingLookup<T>(gridControl, gridColumn, dataSource, displayMember, valueMember);
        }

        /// <summary>
        /// 下拉列表绑定数据源
        /// </summary>
        /// <param name="vGridControl">VGridControl</param>
        /// <param name="gridRow">EditorRow</param>
        /// <param name="displayMember">显示对应的指标主键值</param>
        /// <param name="valueMember">Key的值</param>
        public static RepositoryItemLookUpEdit CreateBindingLookup<T>(VGridControl vGridControl,
            EditorRow gridRow, string displayMember, string valueMember) where T : IDataAccess<T>
        {
            object instance = Activator.CreateInstance(typeof(T));
            List<T> dataSource = ((IDataAccess<T>)instance).Select();
            return CreateBindingLookup<T>(vGridControl, gridRow, dataSource, displayMember, valueMember);
        }

        private static Dictionary<string, RepositoryItemLookUpEdit> _cachedLookup = new Dictionary<string, RepositoryItemLookUpEdit>();


        /// <summary>
        /// Default for the overload that takes no refresh flag; while true, every grid-column
        /// lookup table is rebuilt on each call.
        /// </summary>
        public static bool RefreshCachedData { get; set; }

        public static void ClearCache()
        {
            // Swapping in a new dictionary rather than clearing it in place leaves any editor
            // already handed out still attached to its control; only later lookups rebuild.
            _cachedLookup = new Dictionary<string, RepositoryItemLookUpEdit>();
        }

        public static RepositoryItemLookUpEdit CreateBindingLookupTable(GridControl gridControl, GridColumn gridColumn , List<LookupTableItem> items)
        {
            return CreateBindingLookupTable(gridControl, gridColumn, items, RefreshCachedData);
        }

        public static RepositoryItemLookUpEdit CreateBindingLookupTable(GridControl gridControl,
            GridColumn gridColumn, List<LookupTableItem> items, bool refreshCachedData)
        {
            // The cache key is only the field name, so columns of one grid that share a FieldName
            // share one editor, and the first items list bound under that name is what later
            // callers get back.
            string key = gridColumn.FieldName;

            // Dropping the entry first forces a rebuild from the new items, so a caller that
            // changed the code table sees the fresh list.
            if (refreshCachedData && _cachedLookup.ContainsKey(key))
            {
                _cachedLookup.Remove(key);
            }
    

            // A cache hit reuses the stored editor and ignores the items passed in. The column is
            // assigned here because the cached editor was built for whichever column first used
            // this key. An editor of another grid is not reused: it is built anew for this one.
            if (_cachedLookup.ContainsKey(key) && gridControl.RepositoryItems.Contains(_cachedLookup[key]))
            {
                gridColumn.ColumnEdit = _cachedLookup[key];
                return _cachedLookup[key];
            }
            else
            {
                // Code-table editors show ItemValueLocalized and store ItemKey, so the bound field
                // holds the key while the user sees translated text.
                RepositoryItemLookUpEdit lookupEdit = CreateBindingLookup<LookupTableItem>(
                     gridControl, gridColumn, items, "ItemValueLocalized", "ItemKey");

                _cachedLookup[key] = lookupEdit;

                return lookupEdit;
            }
             
        }

        public static RepositoryItemLookUpEdit CreateBindingLookupTable(VGridControl vGridControl,
            EditorRow gridRow, List<LookupTableItem> items)
        {
            // Unlike the grid-column overload, this path never honours RefreshCachedData; a stale
            // entry stays until ClearCache runs.
            string key = gridRow.Properties.FieldName;
            if (_cachedLookup.ContainsKey(key) && vGridControl.RepositoryItems.Contains(_cachedLookup[key]))
            {
                gridRow.Properties.RowEdit = _cachedLookup[key];
                return _cachedLookup[key];
            }

            RepositoryItemLookUpEdit riLookup =
                CreateBindingLookup<LookupTableItem>(vGridControl, gridRow, items, "ItemValueLocalized", "ItemKey");

            _cachedLookup[key] = riLookup;
            return riLookup;
        }

        public static RepositoryItemLookUpEdit CreateBindingLookupTable(VGridControl vGridControl, 
            BaseRow gridRow, List<LookupTableItem> items)
        {
            string key = gridRow.Properties.FieldName;

            if (_cachedLookup.ContainsKey(key) && vGridControl.RepositoryItems.Contains(_cachedLookup[key]))
            {
                gridRow.Properties.RowEdit = _cachedLookup[key];
                return _cachedLookup[key];
            }

            RepositoryItemLookUpEdit riLookup =
                CreateBindingLookup<LookupTableItem>(vGridControl, gridRow, items, "ItemValueLocalized", "ItemKey");

            _cachedLookup[key] = riLookup;
            return riLookup;
        }

        public static List<LookupTableItem> GetTranslatedLookupItems(List<LookupTableItem> items)
        {
            // Items are translated in place and the same list is returned, so calling this twice
            // on one list translates already-translated text again.
            foreach (LookupTableItem item in items)
            {
                item.ItemValue = UIHelper.LocalizeString(item.ItemValue);
            }
            return items;
        }

        /// <summary>
        /// 下拉列表绑定数据源
        /// </summary>
        /// <param name="dataSource">数据源</param>
        /// <param name="displayMember">显示对应的指标主键值</param>
        /// <param name="valueMember">Key的值</param>
        public static void BindingLookup<T>(LookUpEdit lookupEdit,
            List<T> dataSource, string displayMember, string valueMember)
        {
            lookupEdit.Properties.DataSource = dataSource;
            lookupEdit.Properties.DisplayMember = displayMember;
            lookupEdit.Properties.ValueMember = valueMember;
            lookupEdit.Properties.NullText = "";

            // Populating the columns after setting DataSource gives SetVisibleColumns the full
            // column set to filter.
            lookupEdit.Properties.PopulateColumns();
            UIHelper.SetVisibleColumns(lookupEdit);
        }

        /// <summary>
        /// 下拉列表绑定数据源
        /// </summary>
        /// <param name="displayMember">显示对应的指标主键值</param>
        /// <param name="valueMember">Key的值</param>
        public static void BindingLookup<T>(LookUpEdit lookupEdit, string displayMember, string valueMember)
        {
            // There is no IDataAccess<T> constraint here, so a T that does not implement it passes
            // compilation and fails at the cast when it runs.
            object instance = Activator.CreateInstance(typeof(T));
            List<T> dataSource = ((IDataAccess<T>)instance).Select();
            BindingLookup<T>(lookupEdit, dataSource, displayMember, valueMember);
        }

        /// <summary>
        /// 下拉列表绑定数据源
        /// </summary>
        /// <param name="dataSource">数据源</param>
        /// <param name="displayMember">显示对应的指标主键值</param>
        /// <param name="valueMember">Key的值</param>
        public static void BindingLookupEdit<T>(RepositoryItemLookUpEdit lookupEdit,
            GridColumn gridColumn, List<T> dataSource, string displayMember, string valueMember)
        {
            lookupEdit.DataSource = dataSource;
            lookupEdit.DisplayMember = displayMember;
            lookupEdit.ValueMember = valueMember;
            lookupEdit.NullText = "";
            lookupEdit.PopulateColumns();

            // The editor is attached to the column before column visibility is adjusted, so the
            // column shows the configured editor.
            gridColumn.ColumnEdit = lookupEdit;
            UIHelper.SetVisibleColumns(lookupEdit);
        }

        /// <summary>
        /// 下拉列表绑定数据源
        /// </summary>
        /// <param name="displayMember">显示对应的指标主键值</param>
        /// <param name="valueMember">Key的值</param>
        public static void BindingLookupEdit<T>(RepositoryItemLookUpEdit lookupEdit,
            GridColumn gridColumn, string displayMember, string valueMember)
        {
            // As with BindingLookup, the missing constraint means a wrong T surfaces only as a
            // cast failure when it runs.
            object instance = Activator.CreateInstance(typeof(T));
            List<T> dataSource = ((IDataAccess<T>)instance).Select();
            BindingLookupEdit<T>(lookupEdit, gridColumn, dataSource, displayMember, valueMember);
        }
    }
}
