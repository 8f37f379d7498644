// Stand-in for DevExpress XtraVerticalGrid (not available here): a VGridControl showing the one
// record of its bound list as caption/value rows (a DataGridView with two columns), rows made from
// the record's browsable properties, lookup editors, edits converted and written back.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraVerticalGrid.Rows;

namespace DevExpress.XtraVerticalGrid
{
    public enum LayoutViewStyle { BandsView, SingleRecordView }

    /// <summary>
    /// Shows the first record of DataSource: one grid row per visible BaseRow, the caption on the
    /// left, the value (text or lookup drop-down) on the right. Rows already made are kept when the
    /// data source changes; layout changes are applied once, when the message loop next runs.
    /// </summary>
    public class VGridControl : UserControl, ISupportInitialize
    {
        private readonly DataGridView grid = new DataGridView();
        private object dataSource;
        private bool pending;
        private int updating;

        public VGridControl()
        {
            Rows = new VGridRows(this);
            grid.Dock = DockStyle.Fill;
            grid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            grid.BackgroundColor = SystemColors.Window;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.AllowUserToResizeRows = false;
            grid.ColumnHeadersVisible = false;
            grid.RowHeadersVisible = false;
            grid.MultiSelect = false;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grid.Columns.Add(new DataGridViewTextBoxColumn { ReadOnly = true, FillWeight = 40 });
            grid.Columns.Add(new DataGridViewTextBoxColumn { FillWeight = 60 });
            grid.CellFormatting += (s, e) =>
            {
                // Captions look like the headers of the current look.
                if (e.ColumnIndex != 0) return;
                e.CellStyle.BackColor = grid.ColumnHeadersDefaultCellStyle.BackColor;
                e.CellStyle.ForeColor = grid.ColumnHeadersDefaultCellStyle.ForeColor;
            };
            grid.CellValueChanged += OnCellValueChanged;
            grid.CurrentCellDirtyStateChanged += (s, e) =>
            {
                if (grid.IsCurrentCellDirty && grid.CurrentCell is DataGridViewComboBoxCell) grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
            };
            grid.DataError += (s, e) => e.ThrowException = false;
            grid.Leave += (s, e) => PostEditor();
            grid.DoubleClick += (s, e) => OnDoubleClick(e);
            Controls.Add(grid);
        }

        /// <summary>
        /// A list holding the one record shown (a BindingList with one object).
        /// </summary>
        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                foreach (PropertyDescriptor p in BoundData.ItemProperties(value))
                {
                    if (Rows.GetRowByFieldName(p.Name) == null) Rows.Add(new EditorRow(this, p.Name));
                }
                LayoutChanged();
            }
        }

        /// <summary>
        /// The stand-in always shows the one record as caption/value rows.
        /// </summary>
        public LayoutViewStyle LayoutStyle { get; set; }

        public VGridRows Rows { get; }

        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();

        /// <summary>
        /// Commits the value being edited into the record.
        /// </summary>
        public void PostEditor()
        {
            if (grid.IsCurrentCellInEditMode) grid.EndEdit();
        }

        public void BeginInit() { }

        public void EndInit() { }

        private object Record
        {
            get
            {
                IList list = dataSource as IList;
                return list != null && list.Count > 0 ? list[0] : null;
            }
        }

        internal void LayoutChanged()
        {
            if (pending) return;
            pending = true;
            if (IsHandleCreated) BeginInvoke((MethodInvoker)Rebuild);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (pending) Rebuild();
        }

        private void Rebuild()
        {
            if (!pending) return;
            if (grid.IsCurrentCellInEditMode) grid.EndEdit();
            pending = false;
            BaseRow focused = grid.CurrentRow == null ? null : grid.CurrentRow.Tag as BaseRow;
            object record = Record;
            updating++;
            grid.Rows.Clear();
            if (record != null)
            {
                foreach (BaseRow baseRow in Rows)
                {
                    if (!baseRow.Visible) continue;
                    RowProperties p = baseRow.Properties;
                    DataGridViewRow row = new DataGridViewRow();
                    row.Cells.Add(new DataGridViewTextBoxCell());
                    row.Cells.Add(BoundData.NewCell(p.RowEdit));
                    row.Tag = baseRow;
                    row = grid.Rows[grid.Rows.Add(row)];
                    row.Cells[0].Value = p.Caption;
                    row.Cells[1].ReadOnly = p.ReadOnly || (p.RowEdit != null && p.RowEdit.ReadOnly) || BoundData.IsReadOnly(record, p.FieldName);
                    ShowValue(row, record);
                    if (baseRow == focused) grid.CurrentCell = row.Cells[1];
                }
            }
            updating--;
        }

        private void ShowValue(DataGridViewRow row, object record)
        {
            RowProperties p = ((BaseRow)row.Tag).Properties;
            updating++;
            BoundData.SetCellText(row.Cells[1], BoundData.DisplayText(BoundData.GetValue(record, p.FieldName), p.RowEdit, null));
            updating--;
        }

        private void OnCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (updating > 0 || e.RowIndex < 0 || e.ColumnIndex != 1) return;
            DataGridViewRow row = grid.Rows[e.RowIndex];
            RowProperties p = ((BaseRow)row.Tag).Properties;
            object record = Record;
            string text = Convert.ToString(row.Cells[1].Value);
            if (text != BoundData.DisplayText(BoundData.GetValue(record, p.FieldName), p.RowEdit, null))
            {
                try
                {
                    BoundData.SetValue(record, p.FieldName, BoundData.ParseText(text, p.RowEdit));
                }
                catch (Exception)
                {
                    // Text that is no value of the field's type: the row shows the record's value again.
                }
            }
            ShowValue(row, record);
        }
    }
}

namespace DevExpress.XtraVerticalGrid.Rows
{
    public class VGridRows : IEnumerable<BaseRow>
    {
        private readonly List<BaseRow> list = new List<BaseRow>();
        private readonly VGridControl owner;

        internal VGridRows(VGridControl owner)
        {
            this.owner = owner;
        }

        public BaseRow GetRowByFieldName(string fieldName)
        {
            return list.Find(r => r.Properties.FieldName == fieldName);
        }

        internal void Add(BaseRow row)
        {
            list.Add(row);
            owner.LayoutChanged();
        }

        public IEnumerator<BaseRow> GetEnumerator() { return list.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
    }

    public abstract class BaseRow
    {
        internal readonly VGridControl Owner;
        private bool visible = true;

        internal BaseRow(VGridControl owner, string fieldName)
        {
            Owner = owner;
            Name = "row" + fieldName;
            Properties = new RowProperties(this, fieldName);
        }

        public string Name { get; set; }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; Owner.LayoutChanged(); }
        }

        public RowProperties Properties { get; }
    }

    public class EditorRow : BaseRow
    {
        internal EditorRow(VGridControl owner, string fieldName) : base(owner, fieldName)
        {
        }
    }

    public class RowProperties
    {
        private readonly BaseRow row;
        private string caption;
        private bool readOnly;
        private RepositoryItem rowEdit;

        internal RowProperties(BaseRow row, string fieldName)
        {
            this.row = row;
            FieldName = fieldName;
            caption = fieldName;
        }

        public string FieldName { get; }

        public string Caption
        {
            get { return caption; }
            set { caption = value; row.Owner.LayoutChanged(); }
        }

        public bool ReadOnly
        {
            get { return readOnly; }
            set { readOnly = value; row.Owner.LayoutChanged(); }
        }

        public RepositoryItem RowEdit
        {
            get { return rowEdit; }
            set { rowEdit = value; row.Owner.LayoutChanged(); }
        }
    }
}

namespace DevExpress.XtraVerticalGrid.Events
{
    /// <summary>
    /// Arguments of a changed cell value; nothing in Rebounder handles one; the type gives the
    /// namespace its member.
    /// </summary>
    public class CellValueChangedEventArgs : EventArgs
    {
    }
}

namespace DevExpress.XtraVerticalGrid.Repository
{
    /// <summary>
    /// Placeholder: nothing in Rebounder names a type of this namespace; the class gives the
    /// namespace its member.
    /// </summary>
    public class VGridRepositoryPlaceholder
    {
    }
}
