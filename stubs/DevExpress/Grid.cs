// Stand-in for DevExpress XtraGrid (not available here): a GridControl hosting a DataGridView and a
// GridView that shows a bound BindingList<T> through columns made from T's browsable properties,
// with lookup editors, display formats, sorting, grouping bands, format conditions, multi-row
// selection, an auto filter row, a new-item row raising InitNewRow, and ExportToXls through NPOI.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// Hosts the grid of its MainView, a group panel above it and the embedded navigator below.
    /// </summary>
    public class GridControl : UserControl, ISupportInitialize
    {
        internal readonly DataGridView Grid = new DataGridView();
        internal readonly Label GroupPanel = new Label();
        private object dataSource;
        private BaseView mainView;
        private bool useEmbeddedNavigator;

        public GridControl()
        {
            Grid.Dock = DockStyle.Fill;
            Grid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            Grid.BackgroundColor = SystemColors.Window;
            Grid.AllowUserToAddRows = false;
            Grid.AllowUserToDeleteRows = false;
            Grid.AllowUserToResizeRows = false;
            Grid.RowHeadersWidth = 24;
            Grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            GroupPanel.Dock = DockStyle.Top;
            GroupPanel.Height = 24;
            GroupPanel.TextAlign = ContentAlignment.MiddleLeft;
            GroupPanel.BackColor = SystemColors.ControlDark;
            GroupPanel.ForeColor = SystemColors.ControlLightLight;
            GroupPanel.Visible = false;
            EmbeddedNavigator = new GridControlNavigator(this);
            EmbeddedNavigator.Visible = false;
            Controls.Add(Grid);
            Controls.Add(GroupPanel);
            Controls.Add(EmbeddedNavigator);
        }

        /// <summary>
        /// The bound list (a BindingList of records); the main view rebinds on every assignment.
        /// </summary>
        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                if (mainView != null) mainView.OnDataSourceChanged();
            }
        }

        public BaseView MainView
        {
            get { return mainView; }
            set
            {
                mainView = value;
                if (value != null && value.GridControl != this) value.GridControl = this;
                if (value != null && dataSource != null) value.OnDataSourceChanged();
            }
        }

        public List<BaseView> ViewCollection { get; } = new List<BaseView>();

        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();

        public bool UseEmbeddedNavigator
        {
            get { return useEmbeddedNavigator; }
            set { useEmbeddedNavigator = value; EmbeddedNavigator.Visible = value; }
        }

        public GridControlNavigator EmbeddedNavigator { get; }

        public void BeginInit() { }

        public void EndInit() { }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (mainView != null) mainView.EnsureBuilt();
        }
    }

    /// <summary>
    /// Record navigator under the grid: first, previous, next, last, append, remove, edit, end edit,
    /// cancel edit and a "Record n of m" text.
    /// </summary>
    public class GridControlNavigator : ToolStrip
    {
        private readonly ToolStripLabel record = new ToolStripLabel();
        private NavigatorButtonsTextLocation textLocation = NavigatorButtonsTextLocation.Center;

        internal GridControlNavigator(GridControl owner)
        {
            Dock = DockStyle.Bottom;
            GripStyle = ToolStripGripStyle.Hidden;
            Func<GridView> view = () => owner.MainView as GridView;
            Items.Add(Button("|<", () => view().MoveBy(int.MinValue)));
            Items.Add(Button("<", () => view().MoveBy(-1)));
            Items.Add(Button(">", () => view().MoveBy(1)));
            Items.Add(Button(">|", () => view().MoveBy(int.MaxValue)));
            // The Append button only moves focus to the new-item row, and the row does not become
            // a record until one of its cells is edited. Without that row there is nothing to
            // focus and focus is cleared. The row is missing when NewItemRowPosition is not
            // Bottom, or when the list is fixed-size or read-only. DevExpress's Append button adds
            // a new row itself.
            Buttons = new NavigatorButtons(
                Button("+", () => view().MoveBy(int.MaxValue, true)),
                Button("-", () => view().DeleteFocusedRow()),
                Button("Edit", () => owner.Grid.BeginEdit(true)),
                Button("End Edit", () => view().PostEditor()),
                Button("Cancel Edit", () => owner.Grid.CancelEdit()));
            Items.AddRange(new ToolStripItem[] { Buttons.Append.Item, Buttons.Remove.Item, Buttons.Edit.Item, Buttons.EndEdit.Item, Buttons.CancelEdit.Item, record });
        }

        private static ToolStripButton Button(string text, Action click)
        {
            ToolStripButton button = new ToolStripButton(text);
            button.Click += (s, e) => click();
            return button;
        }

        public NavigatorButtons Buttons { get; }

        /// <summary>
        /// Kept apart from Control.Anchor, which would undock the navigator.
        /// </summary>
        public new AnchorStyles Anchor { get; set; }

        public DefaultBoolean AllowHtmlTextInToolTip { get; set; }

        public NavigatorButtonsTextLocation TextLocation
        {
            get { return textLocation; }
            set { textLocation = value; record.Available = value != NavigatorButtonsTextLocation.None; }
        }

        public string ToolTip
        {
            get { return record.ToolTipText; }
            set { record.ToolTipText = value; }
        }

        /// <summary>
        /// Kept but never shown: the record text's tooltip carries only ToolTip. The same goes for
        /// ToolTipIconType. DevExpress uses both in the navigator's tooltip.
        /// </summary>
        public string ToolTipTitle { get; set; }

        public ToolTipIconType ToolTipIconType { get; set; }

        internal void ShowPosition(int position, int count)
        {
            record.Text = string.Format("Record {0} of {1}", position, count);
        }
    }

    public class NavigatorButtons
    {
        internal NavigatorButtons(ToolStripItem append, ToolStripItem remove, ToolStripItem edit, ToolStripItem endEdit, ToolStripItem cancelEdit)
        {
            Append = new NavigatorButton(append);
            Remove = new NavigatorButton(remove);
            Edit = new NavigatorButton(edit);
            EndEdit = new NavigatorButton(endEdit);
            CancelEdit = new NavigatorButton(cancelEdit);
        }

        public NavigatorButton Append { get; }
        public NavigatorButton Remove { get; }
        public NavigatorButton Edit { get; }
        public NavigatorButton EndEdit { get; }
        public NavigatorButton CancelEdit { get; }
    }

    public class NavigatorButton
    {
        internal readonly ToolStripItem Item;

        internal NavigatorButton(ToolStripItem item)
        {
            Item = item;
        }

        public bool Visible
        {
            get { return Item.Available; }
            set { Item.Available = value; }
        }
    }

    public enum FormatConditionEnum { None, Equal, NotEqual, Less, Greater, GreaterOrEqual, LessOrEqual }

    /// <summary>
    /// Appearance applied to the cell of Column (or the whole row with ApplyToRow) when the
    /// column's value compares to the given value as the condition says.
    /// </summary>
    public class StyleFormatCondition
    {
        private readonly FormatConditionEnum condition;
        internal readonly GridColumn Column;
        private readonly object value1;

        /// <summary>
        /// The tag argument is dropped in this stub; DevExpress keeps it as the condition's Tag.
        /// </summary>
        public StyleFormatCondition(FormatConditionEnum condition, GridColumn column, object tag, object val1)
        {
            this.condition = condition;
            Column = column;
            value1 = val1;
        }

        public bool ApplyToRow { get; set; }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public string ColumnName
        {
            get { return Column == null ? null : Column.Name; }
        }

        internal bool Matches(object value)
        {
            int? c = BoundData.Compare(value, value1);
            switch (condition)
            {
                case FormatConditionEnum.Equal: return c == 0;
                case FormatConditionEnum.NotEqual: return c != 0;
                case FormatConditionEnum.Less: return c < 0;
                case FormatConditionEnum.Greater: return c > 0;
                case FormatConditionEnum.GreaterOrEqual: return c >= 0;
                case FormatConditionEnum.LessOrEqual: return c <= 0;
                default: return false;
            }
        }
    }

    public class StyleFormatConditionCollection : IEnumerable<StyleFormatCondition>
    {
        private readonly List<StyleFormatCondition> list = new List<StyleFormatCondition>();
        private readonly GridView view;

        internal StyleFormatConditionCollection(GridView view)
        {
            this.view = view;
        }

        public void Add(StyleFormatCondition condition)
        {
            list.Add(condition);
            view.LayoutChanged();
        }

        public IEnumerator<StyleFormatCondition> GetEnumerator() { return list.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
    }

    /// <summary>
    /// Reading, writing, converting and showing the values of bound records (grid, vertical grid
    /// and tree list).
    /// </summary>
    internal static class BoundData
    {
        internal static Type ItemType(object list)
        {
            foreach (Type i in list.GetType().GetInterfaces())
            {
                if (i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IList<>)) return i.GetGenericArguments()[0];
            }
            return null;
        }

        /// <summary>
        /// The browsable public properties of the list's item type, in declaration order.
        /// </summary>
        internal static List<PropertyDescriptor> ItemProperties(object list)
        {
            List<PropertyDescriptor> result = new List<PropertyDescriptor>();
            Type type = list == null ? null : ItemType(list);
            if (type == null) return result;
            PropertyDescriptorCollection all = TypeDescriptor.GetProperties(type);
            foreach (System.Reflection.PropertyInfo p in type.GetProperties())
            {
                PropertyDescriptor d = all[p.Name];
                if (d != null && d.IsBrowsable && !result.Contains(d)) result.Add(d);
            }
            return result;
        }

        internal static PropertyDescriptor Property(object record, string field)
        {
            return record == null || string.IsNullOrEmpty(field) ? null : TypeDescriptor.GetProperties(record)[field];
        }

        internal static object GetValue(object record, string field)
        {
            PropertyDescriptor p = Property(record, field);
            return p == null ? null : p.GetValue(record);
        }

        internal static void SetValue(object record, string field, object value)
        {
            PropertyDescriptor p = Property(record, field);
            if (p != null) p.SetValue(record, ConvertTo(value, p.PropertyType));
        }

        internal static bool IsReadOnly(object record, string field)
        {
            PropertyDescriptor p = Property(record, field);
            return p == null || p.IsReadOnly;
        }

        /// <summary>
        /// Converts an edited text or an assigned value to the type of the property it goes to;
        /// an empty text is null (or the default of a non-nullable value type).
        /// </summary>
        internal static object ConvertTo(object value, Type type)
        {
            Type t = Nullable.GetUnderlyingType(type) ?? type;
            string s = value as string;
            if (value == null || (s != null && s.Length == 0 && t != typeof(string)))
                return t == type && t.IsValueType ? Activator.CreateInstance(t) : null;
            if (t.IsInstanceOfType(value)) return value;
            TypeCode code = Type.GetTypeCode(t);
            if (s != null && !t.IsEnum && code >= TypeCode.SByte && code <= TypeCode.Decimal)
                value = decimal.Parse(s, NumberStyles.Any, CultureInfo.CurrentCulture);
            else if (s != null)
                return TypeDescriptor.GetConverter(t).ConvertFromString(null, CultureInfo.CurrentCulture, s);
            return Convert.ChangeType(value, t, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// The text a cell shows: a lookup editor's display text, else the display format, else the
        /// editor's text, else the value itself (dates as short dates).
        /// </summary>
        internal static string DisplayText(object value, RepositoryItem edit, FormatInfo format)
        {
            if (edit is RepositoryItemLookUpEdit) return edit.GetDisplayText(value);
            if (value == null) return edit == null ? "" : edit.GetDisplayText(null);
            if (format != null && format.FormatType != FormatType.None && !string.IsNullOrEmpty(format.FormatString)) return format.GetDisplayText(value);
            if (edit != null) return edit.GetDisplayText(value);
            if (value is DateTime) return ((DateTime)value).ToString("d");
            return Convert.ToString(value);
        }

        /// <summary>
        /// A cell for a value: a drop-down of the lookup's display texts (and an empty entry), or
        /// a text cell.
        /// </summary>
        internal static DataGridViewCell NewCell(RepositoryItem edit)
        {
            RepositoryItemLookUpEdit lookup = edit as RepositoryItemLookUpEdit;
            if (lookup == null) return new DataGridViewTextBoxCell();
            DataGridViewComboBoxCell cell = new DataGridViewComboBoxCell();
            cell.FlatStyle = FlatStyle.Flat;
            cell.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            cell.Items.Add("");
            foreach (KeyValuePair<string, object> item in LookupItems(lookup))
            {
                if (!cell.Items.Contains(item.Key)) cell.Items.Add(item.Key);
            }
            return cell;
        }

        internal static void SetCellText(DataGridViewCell cell, string text)
        {
            DataGridViewComboBoxCell combo = cell as DataGridViewComboBoxCell;
            if (combo != null && !combo.Items.Contains(text)) combo.Items.Add(text);
            cell.Value = text;
        }

        /// <summary>
        /// The value an edited cell text stands for: the ValueMember of the lookup item showing
        /// that text, or the text itself.
        /// </summary>
        internal static object ParseText(string text, RepositoryItem edit)
        {
            RepositoryItemLookUpEdit lookup = edit as RepositoryItemLookUpEdit;
            if (lookup == null) return text;
            foreach (KeyValuePair<string, object> item in LookupItems(lookup))
            {
                if (item.Key == text) return item.Value;
            }
            return null;
        }

        private static List<KeyValuePair<string, object>> LookupItems(RepositoryItemLookUpEdit lookup)
        {
            List<KeyValuePair<string, object>> items = new List<KeyValuePair<string, object>>();
            IEnumerable source = lookup.DataSource as IEnumerable;
            if (source != null)
            {
                foreach (object item in source)
                {
                    items.Add(new KeyValuePair<string, object>(Convert.ToString(GetValue(item, lookup.DisplayMember)), GetValue(item, lookup.ValueMember)));
                }
            }
            return items;
        }

        internal static Color Tint(Color back, Color tint, double amount)
        {
            return Color.FromArgb((int)(back.R + (tint.R - back.R) * amount), (int)(back.G + (tint.G - back.G) * amount), (int)(back.B + (tint.B - back.B) * amount));
        }

        /// <summary>
        /// Orders two values (null first); b is converted to a's type. Null when only one is null.
        /// </summary>
        internal static int? Compare(object a, object b)
        {
            if (a == null || b == null) return a == b ? 0 : (int?)null;
            if (a.GetType() != b.GetType())
            {
                try
                {
                    b = Convert.ChangeType(b, a.GetType(), CultureInfo.CurrentCulture);
                }
                catch (Exception)
                {
                    return string.CompareOrdinal(a.ToString(), b.ToString());
                }
            }
            return Comparer.Default.Compare(a, b);
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumn
    {
        internal GridView View;
        internal int PendingIndex = -1;
        private string caption;
        private RepositoryItem columnEdit;

        public GridColumn()
        {
            OptionsColumn = new OptionsColumn(this);
        }

        public string Name { get; set; }

        public string FieldName { get; set; }

        public string Caption
        {
            get { return caption; }
            set { caption = value; Changed(); }
        }

        public bool Visible
        {
            get { return VisibleIndex >= 0; }
            set { if (value != Visible) VisibleIndex = value ? int.MaxValue : -1; }
        }

        /// <summary>
        /// Position among the visible columns, -1 when hidden; setting it moves the column there
        /// (past the end: last).
        /// </summary>
        public int VisibleIndex
        {
            get { return View == null ? PendingIndex : View.Shown.IndexOf(this); }
            set
            {
                if (View == null) PendingIndex = value;
                else View.SetVisibleIndex(this, value);
            }
        }

        public OptionsColumn OptionsColumn { get; }

        public RepositoryItem ColumnEdit
        {
            get { return columnEdit; }
            set { columnEdit = value; Changed(); }
        }

        public FormatInfo DisplayFormat { get; } = new FormatInfo();

        /// <summary>
        /// Other than Bound: the column has no field of the record; its cells stay empty.
        /// </summary>
        public UnboundColumnType UnboundType { get; set; }

        internal void Changed()
        {
            if (View != null) View.LayoutChanged();
        }

        internal bool Editable(object record)
        {
            return OptionsColumn.AllowEdit && UnboundType == UnboundColumnType.Bound && (columnEdit == null || !columnEdit.ReadOnly)
                && (record == null || !BoundData.IsReadOnly(record, FieldName));
        }

        internal object GetValue(object record)
        {
            return UnboundType == UnboundColumnType.Bound ? BoundData.GetValue(record, FieldName) : null;
        }

        internal string GetDisplayText(object record)
        {
            return BoundData.DisplayText(GetValue(record), columnEdit, DisplayFormat);
        }
    }

    public class OptionsColumn
    {
        private readonly GridColumn column;
        private bool allowEdit = true;

        internal OptionsColumn(GridColumn column)
        {
            this.column = column;
        }

        public bool AllowEdit
        {
            get { return allowEdit; }
            set { allowEdit = value; column.Changed(); }
        }
    }

    public class GridColumnCollection : IEnumerable<GridColumn>
    {
        private readonly List<GridColumn> list = new List<GridColumn>();
        private readonly GridView view;

        internal GridColumnCollection(GridView view)
        {
            this.view = view;
        }

        /// <summary>
        /// The column bound to the field.
        /// </summary>
        public GridColumn this[string fieldName]
        {
            get { return ColumnByFieldName(fieldName); }
        }

        public GridColumn ColumnByFieldName(string fieldName)
        {
            return list.Find(c => c.FieldName == fieldName);
        }

        public void Add(GridColumn column)
        {
            list.Add(column);
            column.View = view;
            if (column.PendingIndex >= 0) view.SetVisibleIndex(column, column.PendingIndex);
            view.LayoutChanged();
        }

        public IEnumerator<GridColumn> GetEnumerator() { return list.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
    }

    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder)
        {
            Column = column;
            SortOrder = sortOrder;
        }

        internal GridColumn Column { get; }

        internal ColumnSortOrder SortOrder { get; }
    }

    public class GridColumnSortInfoCollection : IEnumerable<GridColumnSortInfo>
    {
        internal readonly List<GridColumnSortInfo> List = new List<GridColumnSortInfo>();
        private readonly GridView view;

        internal GridColumnSortInfoCollection(GridView view)
        {
            this.view = view;
        }

        public void Add(GridColumnSortInfo info)
        {
            List.Add(info);
            view.LayoutChanged();
        }

        public void Clear()
        {
            List.Clear();
            view.LayoutChanged();
        }

        public IEnumerator<GridColumnSortInfo> GetEnumerator() { return List.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return List.GetEnumerator(); }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public abstract class BaseView : Component, ISupportInitialize
    {
        public string Name { get; set; }

        public abstract GridControl GridControl { get; set; }

        internal abstract void OnDataSourceChanged();

        internal abstract void EnsureBuilt();

        public void BeginInit() { }

        public void EndInit() { }
    }

    public enum GridAnimationType { Default, AnimateAllContent, AnimateFocusedItem, NeverAnimate }
}

namespace DevExpress.XtraGrid.Views.Layout
{
    /// <summary>
    /// Card layout view: nothing in Rebounder shows one; the type gives the namespace its member.
    /// </summary>
    public class LayoutView : DevExpress.XtraGrid.Views.Grid.GridView
    {
    }
}

namespace DevExpress.XtraGrid.Repository
{
    /// <summary>
    /// Lookup editor with a grid drop-down, shown like RepositoryItemLookUpEdit; nothing in
    /// Rebounder creates one; the type gives the namespace its member.
    /// </summary>
    public class RepositoryItemGridLookUpEdit : RepositoryItemLookUpEdit
    {
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum NewItemRowPosition { None, Bottom }

    public class InitNewRowEventArgs : EventArgs
    {
        public InitNewRowEventArgs(int rowHandle)
        {
            RowHandle = rowHandle;
        }

        public int RowHandle { get; }
    }

    public delegate void InitNewRowEventHandler(object sender, InitNewRowEventArgs e);

    public class GridOptionsView
    {
        public bool ColumnAutoWidth { get; set; } = true;
        /// <summary>
        /// These switch on fixed tints, a light white one for even rows and steel blue for odd
        /// rows, chosen in ColourBands. DevExpress paints these rows with the view's
        /// Appearance.EvenRow and Appearance.OddRow settings instead.
        /// </summary>
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public NewItemRowPosition NewItemRowPosition { get; set; }
        public bool ShowAutoFilterRow { get; set; }
        public GridAnimationType AnimationType { get; set; }
    }

    public class GridOptionsSelection
    {
        /// <summary>
        /// The stand-in always selects whole rows, as with false.
        /// </summary>
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool MultiSelect { get; set; }
    }

    /// <summary>
    /// Shows the records of GridControl.DataSource in the control's DataGridView: one row per
    /// record in sort order (grouped rows in colour bands), the visible columns in visible order,
    /// an auto filter row on top and a new-item row at the bottom when switched on. Row handles are
    /// the positions of the records shown. Edits are written straight into the records.
    /// Layout changes are gathered and applied once, when the message loop next runs or when a
    /// member that needs the rows is called.
    /// </summary>
    public class GridView : BaseView
    {
        private const int InvalidRowHandle = int.MinValue;
        private const int NewItemRowHandle = int.MinValue + 1;
        private const int AutoFilterRowHandle = -999997;
        private static readonly object FilterRowTag = new object();
        private static readonly Color[] GroupColors = { Color.Orange, Color.RoyalBlue, Color.LimeGreen, Color.Orchid };

        internal readonly List<GridColumn> Shown = new List<GridColumn>();
        private readonly List<object> records = new List<object>();
        private readonly List<Color> bands = new List<Color>();
        private readonly Dictionary<GridColumn, string> filters = new Dictionary<GridColumn, string>();
        private GridControl gridControl;
        private IBindingList boundList;
        private string groupPanelText;
        private int groupCount;
        private bool pending;
        private int updating;
        private int busy;

        public GridView()
        {
            Columns = new GridColumnCollection(this);
            SortInfo = new GridColumnSortInfoCollection(this);
            FormatConditions = new StyleFormatConditionCollection(this);
        }

        public event InitNewRowEventHandler InitNewRow;

        public override GridControl GridControl
        {
            get { return gridControl; }
            set
            {
                if (gridControl == value) return;
                gridControl = value;
                DataGridView g = value.Grid;
                g.CellValueChanged += OnCellValueChanged;
                g.CurrentCellDirtyStateChanged += (s, e) =>
                {
                    if (g.IsCurrentCellDirty && g.CurrentCell is DataGridViewComboBoxCell) g.CommitEdit(DataGridViewDataErrorContexts.Commit);
                };
                g.CurrentCellChanged += (s, e) => ShowPosition();
                g.DataError += (s, e) => e.ThrowException = false;
                g.Leave += (s, e) => PostEditor();
                if (value.MainView != this) value.MainView = this;
            }
        }

        public GridColumnCollection Columns { get; }

        public GridOptionsView OptionsView { get; } = new GridOptionsView();

        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();

        public GridColumnSortInfoCollection SortInfo { get; }

        public StyleFormatConditionCollection FormatConditions { get; }

        /// <summary>
        /// Text of the group panel above the rows while nothing is grouped (hidden when empty).
        /// </summary>
        public string GroupPanelText
        {
            get { return groupPanelText; }
            set { groupPanelText = value; LayoutChanged(); }
        }

        /// <summary>
        /// How many of the first sort columns group the rows; each group gets its own band colour.
        /// </summary>
        public int GroupCount
        {
            get { return groupCount; }
            set { groupCount = value; LayoutChanged(); }
        }

        public int FocusedRowHandle
        {
            get
            {
                EnsureBuilt();
                return HandleOf(gridControl == null ? null : gridControl.Grid.CurrentRow);
            }
            set
            {
                EnsureBuilt();
                DataGridViewRow row = RowOf(value);
                DataGridView g = gridControl.Grid;
                if (row == null) g.CurrentCell = null;
                else if (g.ColumnCount > 0) g.CurrentCell = row.Cells[Math.Max(0, g.CurrentCell == null ? 0 : g.CurrentCell.ColumnIndex)];
            }
        }

        public int SelectedRowsCount
        {
            get { return GetSelectedRows().Length; }
        }

        /// <summary>
        /// Handles of the selected record rows in ascending order (the focused one when none is
        /// selected).
        /// </summary>
        public int[] GetSelectedRows()
        {
            EnsureBuilt();
            List<int> handles = new List<int>();
            foreach (DataGridViewRow row in gridControl.Grid.SelectedRows)
            {
                int handle = HandleOf(row);
                if (handle >= 0) handles.Add(handle);
            }
            if (handles.Count == 0 && FocusedRowHandle >= 0) handles.Add(FocusedRowHandle);
            handles.Sort();
            return handles.ToArray();
        }

        /// <summary>
        /// Removes the records of the selected rows from the bound list.
        /// </summary>
        public void DeleteSelectedRows()
        {
            PostEditor();
            int[] handles = GetSelectedRows();
            IList list = (IList)gridControl.DataSource;
            updating++;
            foreach (int handle in handles) list.Remove(records[handle]);
            updating--;
            RefreshData();
        }

        internal void DeleteFocusedRow()
        {
            int handle = FocusedRowHandle;
            if (handle < 0) return;
            updating++;
            ((IList)gridControl.DataSource).Remove(records[handle]);
            updating--;
            RefreshData();
        }

        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            EnsureBuilt();
            DataGridViewRow row = RowOf(rowHandle);
            if (row == null || row.Tag == FilterRowTag) return;
            BoundData.SetValue(row.Tag ?? AddNewRecord(row), column.FieldName, value);
            FillRow(row);
        }

        public void SetFocusedRowCellValue(string fieldName, object value)
        {
            GridColumn column = Columns.ColumnByFieldName(fieldName);
            if (column != null) SetRowCellValue(FocusedRowHandle, column, value);
        }

        public void RefreshRow(int rowHandle)
        {
            EnsureBuilt();
            DataGridViewRow row = RowOf(rowHandle);
            if (row != null && row.Tag != FilterRowTag) FillRow(row);
        }

        /// <summary>
        /// Reads the bound list again (records added, removed, reordered or changed elsewhere).
        /// </summary>
        public void RefreshData()
        {
            pending = true;
            EnsureBuilt();
        }

        /// <summary>
        /// Commits the cell being edited into its record.
        /// </summary>
        public void PostEditor()
        {
            if (gridControl != null && gridControl.Grid.IsCurrentCellInEditMode) gridControl.Grid.EndEdit();
        }

        public void UpdateCurrentRow()
        {
            PostEditor();
        }

        /// <summary>
        /// Writes the rows shown to an .xls workbook: the visible columns in visible order, their
        /// captions as the header row, numbers as numeric cells, other values as the text shown.
        /// </summary>
        public void ExportToXls(string fileName)
        {
            EnsureBuilt();
            HSSFWorkbook book = new HSSFWorkbook();
            ISheet sheet = book.CreateSheet("Sheet1");
            IRow header = sheet.CreateRow(0);
            for (int i = 0; i < Shown.Count; i++) header.CreateCell(i).SetCellValue(Shown[i].Caption);
            for (int r = 0; r < records.Count; r++)
            {
                IRow row = sheet.CreateRow(r + 1);
                for (int i = 0; i < Shown.Count; i++)
                {
                    object value = Shown[i].GetValue(records[r]);
                    if (value == null) continue;
                    TypeCode code = Type.GetTypeCode(value.GetType());
                    if (!(Shown[i].ColumnEdit is RepositoryItemLookUpEdit) && !value.GetType().IsEnum && code >= TypeCode.SByte && code <= TypeCode.Decimal)
                        row.CreateCell(i).SetCellValue(Convert.ToDouble(value));
                    else
                        row.CreateCell(i).SetCellValue(Shown[i].GetDisplayText(records[r]));
                }
            }
            using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                book.Write(stream);
            }
        }

        internal override void OnDataSourceChanged()
        {
            if (boundList != null) boundList.ListChanged -= OnListChanged;
            boundList = gridControl.DataSource as IBindingList;
            if (boundList != null) boundList.ListChanged += OnListChanged;
            // Columns already there are kept with their settings; only missing fields get one.
            foreach (PropertyDescriptor p in BoundData.ItemProperties(gridControl.DataSource))
            {
                // A column is added for every field that has none, even when the view already has
                // designed columns. DevExpress creates columns automatically only for a view that
                // has no columns at all.
                if (Columns.ColumnByFieldName(p.Name) == null)
                {
                    GridColumn column = new GridColumn { Name = "col" + p.Name, FieldName = p.Name, Caption = p.Name, VisibleIndex = int.MaxValue };
                    Columns.Add(column);
                }
            }
            LayoutChanged();
        }

        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (updating == 0) LayoutChanged();
        }

        internal void SetVisibleIndex(GridColumn column, int index)
        {
            Shown.Remove(column);
            if (index >= 0) Shown.Insert(Math.Min(index, Shown.Count), column);
            LayoutChanged();
        }

        internal void LayoutChanged()
        {
            if (gridControl == null || pending) return;
            pending = true;
            if (gridControl.IsHandleCreated) gridControl.BeginInvoke((MethodInvoker)EnsureBuilt);
        }

        internal override void EnsureBuilt()
        {
            if (pending && busy == 0 && gridControl != null) Rebuild();
        }

        /// <summary>
        /// Builds columns and rows anew, keeping the focused record and column.
        /// </summary>
        private void Rebuild()
        {
            DataGridView g = gridControl.Grid;
            if (g.IsCurrentCellInEditMode) g.EndEdit();
            pending = false;
            int focusedHandle = HandleOf(g.CurrentRow);
            object focused = focusedHandle >= 0 ? g.CurrentRow.Tag : null;
            int focusedColumn = g.CurrentCell == null ? 0 : g.CurrentCell.ColumnIndex;
            updating++;
            g.Rows.Clear();
            g.Columns.Clear();
            g.MultiSelect = OptionsSelection.MultiSelect;
            g.AutoSizeColumnsMode = OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            foreach (GridColumn column in Shown)
            {
                DataGridViewColumn c = column.ColumnEdit is RepositoryItemLookUpEdit ? (DataGridViewColumn)new DataGridViewComboBoxColumn() : new DataGridViewTextBoxColumn();
                c.HeaderText = column.Caption;
                c.SortMode = DataGridViewColumnSortMode.Programmatic;
                g.Columns.Add(c);
            }
            foreach (GridColumnSortInfo info in SortInfo)
            {
                int i = Shown.IndexOf(info.Column);
                if (i >= 0 && info.SortOrder != ColumnSortOrder.None)
                    g.Columns[i].HeaderCell.SortGlyphDirection = info.SortOrder == ColumnSortOrder.Ascending ? SortOrder.Ascending : SortOrder.Descending;
            }
            records.Clear();
            IList list = gridControl.DataSource as IList;
            if (list != null)
            {
                foreach (object record in list)
                {
                    if (PassesFilter(record)) records.Add(record);
                }
            }
            Sort();
            ColourBands();
            if (g.ColumnCount > 0)
            {
                if (OptionsView.ShowAutoFilterRow)
                {
                    DataGridViewRow row = AddRow(FilterRowTag);
                    row.Frozen = true;
                    row.DefaultCellStyle.BackColor = BoundData.Tint(g.DefaultCellStyle.BackColor, Color.Yellow, 0.15);
                    for (int i = 0; i < Shown.Count; i++)
                    {
                        string text;
                        row.Cells[i].Value = filters.TryGetValue(Shown[i], out text) ? text : "";
                    }
                }
                foreach (object record in records) FillRow(AddRow(record));
                if (OptionsView.NewItemRowPosition == NewItemRowPosition.Bottom && list != null && !list.IsFixedSize && !list.IsReadOnly)
                {
                    DataGridViewRow row = AddRow(null);
                    row.HeaderCell.Value = "*";
                    FillRow(row);
                }
            }
            if (!OptionsView.ColumnAutoWidth)
            {
                // Wide enough for the cells and the caption (with room for the sort glyph).
                g.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
                foreach (DataGridViewColumn c in g.Columns) c.Width = Math.Max(c.Width, TextRenderer.MeasureText(c.HeaderText, g.ColumnHeadersDefaultCellStyle.Font ?? g.Font).Width + 20);
            }
            int focus = focused == null ? -1 : records.IndexOf(focused);
            if (focus < 0 && focused != null && records.Count > 0) focus = Math.Min(focusedHandle, records.Count - 1);
            if (focus >= 0 && g.ColumnCount > 0) g.CurrentCell = RowOf(focus).Cells[Math.Min(focusedColumn, g.ColumnCount - 1)];
            updating--;
            string grouped = null;
            for (int i = 0; i < Math.Min(groupCount, SortInfo.List.Count); i++) grouped = (grouped == null ? "" : grouped + " > ") + SortInfo.List[i].Column.Caption;
            gridControl.GroupPanel.Text = grouped ?? groupPanelText;
            gridControl.GroupPanel.Visible = !string.IsNullOrEmpty(gridControl.GroupPanel.Text);
            ShowPosition();
        }

        private DataGridViewRow AddRow(object tag)
        {
            DataGridViewRow row = new DataGridViewRow();
            foreach (GridColumn column in Shown) row.Cells.Add(tag == FilterRowTag ? new DataGridViewTextBoxCell() : BoundData.NewCell(column.ColumnEdit));
            row.Tag = tag;
            DataGridView g = gridControl.Grid;
            return g.Rows[g.Rows.Add(row)];
        }

        /// <summary>
        /// Shows the record of a row: cell texts, band colour and the format conditions it meets.
        /// </summary>
        private void FillRow(DataGridViewRow row)
        {
            object record = row.Tag;
            int handle = HandleOf(row);
            updating++;
            row.DefaultCellStyle = new DataGridViewCellStyle();
            if (handle >= 0) row.DefaultCellStyle.BackColor = bands[handle];
            for (int i = 0; i < Shown.Count; i++)
            {
                DataGridViewCell cell = row.Cells[i];
                cell.Style = new DataGridViewCellStyle();
                cell.ReadOnly = !Shown[i].Editable(record);
                BoundData.SetCellText(cell, record == null ? "" : Shown[i].GetDisplayText(record));
            }
            foreach (StyleFormatCondition condition in FormatConditions)
            {
                if (record == null || condition.Column == null || !condition.Matches(condition.Column.GetValue(record))) continue;
                for (int i = 0; i < Shown.Count; i++)
                {
                    if (!condition.ApplyToRow && Shown[i] != condition.Column) continue;
                    DataGridViewCellStyle style = row.Cells[i].Style;
                    if (condition.Appearance.Font != null) style.Font = condition.Appearance.Font;
                    if (!condition.Appearance.ForeColor.IsEmpty) style.ForeColor = condition.Appearance.ForeColor;
                    if (!condition.Appearance.BackColor.IsEmpty) style.BackColor = condition.Appearance.BackColor;
                }
            }
            updating--;
        }

        private bool PassesFilter(object record)
        {
            foreach (KeyValuePair<GridColumn, string> filter in filters)
            {
                if (filter.Value.Length > 0 && !filter.Key.GetDisplayText(record).StartsWith(filter.Value, StringComparison.CurrentCultureIgnoreCase)) return false;
            }
            return true;
        }

        private void Sort()
        {
            List<GridColumnSortInfo> sorts = SortInfo.List.FindAll(s => s.SortOrder != ColumnSortOrder.None);
            if (sorts.Count == 0) return;
            List<object> order = new List<object>(records);
            records.Sort((a, b) =>
            {
                foreach (GridColumnSortInfo s in sorts)
                {
                    int c = BoundData.Compare(s.Column.GetValue(a), s.Column.GetValue(b)) ?? (s.Column.GetValue(a) == null ? -1 : 1);
                    if (c != 0) return s.SortOrder == ColumnSortOrder.Descending ? -c : c;
                }
                return order.IndexOf(a).CompareTo(order.IndexOf(b));
            });
        }

        /// <summary>
        /// Grouped: one tint of the grid's colour per run of equal group values; otherwise the
        /// even/odd row tints.
        /// </summary>
        private void ColourBands()
        {
            bands.Clear();
            Color back = gridControl.Grid.DefaultCellStyle.BackColor;
            // Grouping only tints the record rows and names the grouping columns in the group
            // panel. No group rows are inserted, so row handles stay the positions of the records.
            // DevExpress shows expandable group rows with negative handles between the records.
            int levels = Math.Min(groupCount, SortInfo.List.Count);
            string last = null;
            int group = -1;
            for (int r = 0; r < records.Count; r++)
            {
                if (levels > 0)
                {
                    string key = "";
                    for (int i = 0; i < levels; i++) key += Convert.ToString(SortInfo.List[i].Column.GetValue(records[r])) + "\u0001";
                    if (key != last) group++;
                    last = key;
                    bands.Add(BoundData.Tint(back, GroupColors[group % GroupColors.Length], 0.3));
                }
                else if (r % 2 == 0)
                    bands.Add(OptionsView.EnableAppearanceEvenRow ? BoundData.Tint(back, Color.White, 0.1) : Color.Empty);
                else
                    bands.Add(OptionsView.EnableAppearanceOddRow ? BoundData.Tint(back, Color.SteelBlue, 0.15) : Color.Empty);
            }
        }

        private int RowOffset
        {
            get
            {
                DataGridViewRowCollection rows = gridControl.Grid.Rows;
                return rows.Count > 0 && rows[0].Tag == FilterRowTag ? 1 : 0;
            }
        }

        private int HandleOf(DataGridViewRow row)
        {
            if (row == null) return InvalidRowHandle;
            if (row.Tag == FilterRowTag) return AutoFilterRowHandle;
            if (row.Tag == null) return NewItemRowHandle;
            return row.Index - RowOffset;
        }

        private DataGridViewRow RowOf(int handle)
        {
            DataGridViewRowCollection rows = gridControl.Grid.Rows;
            if (handle >= 0 && handle < records.Count && handle + RowOffset < rows.Count) return rows[handle + RowOffset];
            if (handle == AutoFilterRowHandle && RowOffset == 1) return rows[0];
            if (handle == NewItemRowHandle && rows.Count > 0 && rows[rows.Count - 1].Tag == null) return rows[rows.Count - 1];
            return null;
        }

        /// <summary>
        /// Turns the new-item row into a record: adds a new item to the bound list and raises
        /// InitNewRow while that row is focused.
        /// </summary>
        private object AddNewRecord(DataGridViewRow row)
        {
            IList list = (IList)gridControl.DataSource;
            object record = Activator.CreateInstance(BoundData.ItemType(list));
            updating++;
            list.Add(record);
            updating--;
            row.Tag = record;
            row.HeaderCell.Value = null;
            records.Add(record);
            bands.Add(Color.Empty);
            if (InitNewRow != null) InitNewRow(this, new InitNewRowEventArgs(HandleOf(row)));
            LayoutChanged();
            return record;
        }

        private void OnCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (updating > 0 || e.RowIndex < 0 || e.ColumnIndex < 0) return;
            DataGridViewRow row = gridControl.Grid.Rows[e.RowIndex];
            GridColumn column = Shown[e.ColumnIndex];
            string text = Convert.ToString(row.Cells[e.ColumnIndex].Value);
            if (row.Tag == FilterRowTag)
            {
                filters[column] = text;
                LayoutChanged();
                return;
            }
            busy++;
            object record = row.Tag ?? AddNewRecord(row);
            if (text != column.GetDisplayText(record))
            {
                try
                {
                    BoundData.SetValue(record, column.FieldName, BoundData.ParseText(text, column.ColumnEdit));
                }
                catch (Exception)
                {
                    // Text that is no value of the field's type: the cell shows the record's value again.
                }
            }
            FillRow(row);
            busy--;
        }

        /// <summary>
        /// Navigator moves: by a number of rows, to the first (int.MinValue) or last (int.MaxValue)
        /// record, or to the new-item row.
        /// </summary>
        internal void MoveBy(int step, bool newItem = false)
        {
            EnsureBuilt();
            int handle = FocusedRowHandle;
            if (newItem) FocusedRowHandle = NewItemRowHandle;
            else if (records.Count > 0) FocusedRowHandle = (int)Math.Max(0, Math.Min(records.Count - 1, (handle < 0 ? 0L : handle) + (long)step));
        }

        private void ShowPosition()
        {
            int handle = HandleOf(gridControl.Grid.CurrentRow);
            gridControl.EmbeddedNavigator.ShowPosition(handle >= 0 ? handle + 1 : 0, records.Count);
        }
    }
}
