/*
 * Static helpers for WinForms and DevExpress screens: show and log translated messages, copy
 * sequences into new BindingList or List objects and take their first item, hide or lock grid
 * columns and rows, set GridView defaults and row styles, and translate forms, controls, grid
 * captions, tree columns and bar items. Message and caption lookups share one ResourceManager over
 * ResourceString, while forms, controls and bar items use the hosting form's own resources.
 * StrikeoutCondition adds a rule on a column value, and StrikeoutRow writes that value into
 * selected rows so the rule shows. ChangeColor keeps one foreground rule per column; the other
 * style helpers add a rule on each call.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Repository;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.XtraVerticalGrid.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraBars;
using Gartatia.Util.Logger;

namespace Gartatia.Rebounder.UI
{
    public static class UIHelper
    {
        /// <summary>
        /// Shared by LocalizeString and the grid, vertical grid and tree caption overloads; it is
        /// built once when the class is first used, and its GetString lookups follow the current UI
        /// culture.
        /// </summary>
        private static System.Resources.ResourceManager m_Resource = new System.Resources.ResourceManager(typeof(ResourceString));

        /// <summary>
        /// Display the message
        /// </summary>
        /// <param name="message"></param>
        /// <param name="button"></param>
        /// <param name="icon"></param>
        /// <returns></returns>
        public static DialogResult ShowMessage(string message, MessageBoxButtons button, MessageBoxIcon icon)
        {
            // The key is translated first, so the log entry and the dialog carry the same text,
            // and an unknown key is shown as given. The entry is written before the modal box
            // opens, so it exists even while the user has not answered.
            message = LocalizeString(message);
            Logger.Log.Write(Gartatia.Util.Logger.Severity.Information, message);
            // The caption is always the application's product name; the button the user pressed is
            // passed back to the caller.
            return MessageBox.Show(message, Application.ProductName, button, icon);
        }

        /// <summary>
        /// Display the message
        /// </summary>
        /// <param name="message"></param>
        /// <param name="button"></param>
        /// <returns></returns>
        public static DialogResult ShowMessage(string message, MessageBoxButtons button)
        {
            // Uses the Asterisk icon, the same default as the single-argument overload.
            return ShowMessage(message, button, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Display the message
        /// </summary>
        /// <param name="message"></param>
        /// <param name="icon"></param>
        /// <returns></returns>
        public static DialogResult ShowMessage(string message, MessageBoxIcon icon)
        {
            return ShowMessage(message, MessageBoxButtons.OK, icon);
        }

        /// <summary>
        /// Display the message
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public static DialogResult ShowMessage(string message)
        {
            // Both defaults apply here: a single OK button and the Asterisk icon.
            return ShowMessage(message, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        ///Convert  list to BindingList
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="objs"></param>
        /// <returns></returns>
        public static BindingList<T> ConvertListToBindingList<T>(IList<T> objs)
        {
            // Items are copied into a new list, so adding or removing in the result leaves objs
            // unchanged, while reference-type items are the same objects in both lists. A null
            // objs throws as soon as the loop starts.
            BindingList<T> newList = new BindingList<T>();
            foreach (T obj in objs)
            {
                newList.Add(obj);
            }
            return newList;
        }

        /// <summary>
        /// Set All Columns of RepositoryItemLookUpEdit invisiable except displayMemebr and valueMember
        /// </summary>
        /// <param name="riLookup"></param>
        public static void SetVisibleColumns(RepositoryItemLookUpEdit riLookup)
        {
            // Only columns already present are touched, since this overload does not populate
            // them, and no column is made visible again. Example: with DisplayMember "Name" and
            // ValueMember "Id", a "Code" column is hidden while "Name" and "Id" keep their state.
            foreach (LookUpColumnInfo col in riLookup.Columns)
            {
                if (col.FieldName != riLookup.DisplayMember && col.FieldName != riLookup.ValueMember)
                {
                    col.Visible = false;
                }
            }
        }

        /// <summary>
        /// Set All Columns of RepositoryItemLookUpEdit invisiable except displayMemebr and valueMember
        /// </summary>
        /// <param name="lookupEdit"></param>
        public static void SetVisibleColumns(LookUpEdit lookupEdit)
        {
            // PopulateColumns fills Columns from the editor's current data source, so this
            // overload works without columns added by hand; the loop then hides all but the
            // display and value columns.
            lookupEdit.Properties.PopulateColumns();
            foreach (LookUpColumnInfo col in lookupEdit.Properties.Columns)
            {
                if (col.FieldName != lookupEdit.Properties.DisplayMember && col.FieldName != lookupEdit.Properties.ValueMember)
                {
                    col.Visible = false;
                }
            }
        }

        /// <summary>
        /// Hide the columns declared by the type and the common columns
        /// </summary>
        /// <param name="gridView"></param>
        /// <param name="type"></param>
        public static void SetVisibleColumns(GridView gridView, Type type)
        {
            // GetProperties gives the public properties, and the DeclaringType test keeps only
            // those written on type itself, so inherited ones stay visible. Example: if type
            // declares Amount and its base declares Name, the Amount column is hidden and Name
            // stays shown. Properties without a matching column are skipped.
            foreach (PropertyInfo pr in type.GetProperties())
            {
                if (pr.DeclaringType == type)
                {
                    //找到对应列名，修改
                    if (gridView.Columns.ColumnByFieldName(pr.Name) != null)
                    {
                        gridView.Columns.ColumnByFieldName(pr.Name).Visible = false;
                    }
                   
                }
            }

            // These common field names are handled whatever type is given: Linked and Active are
            // hidden, while Id stays visible but not editable, unless type itself declares Id, in
            // which case the loop above has already hidden it.
            if (gridView.Columns.ColumnByFieldName("Linked") != null)
            {
                gridView.Columns.ColumnByFieldName("Linked").Visible = false;
            }

            if (gridView.Columns.ColumnByFieldName("Active") != null)
            {
                gridView.Columns.ColumnByFieldName("Active").Visible = false;
            }

            if (gridView.Columns.ColumnByFieldName("Id") != null)
            {
                gridView.Columns.ColumnByFieldName("Id").OptionsColumn.AllowEdit=false;
            }
        }

        /// <summary>
        /// Hide the rows declared by the type and the common rows
        /// </summary>
        /// <param name="vGrid"></param>
        /// <param name="type"></param>
        public static void SetVisibleColumns(VGridControl vGrid, Type type)
        {
            // Same selection as the GridView overload: only properties declared on type itself are
            // hidden, matched to rows by field name.
            foreach (PropertyInfo pr in type.GetProperties())
            {
                if (pr.DeclaringType == type)
                {
                    //找到对应行，修改
                    if (vGrid.Rows.GetRowByFieldName(pr.Name) != null)
                    {
                        vGrid.Rows.GetRowByFieldName(pr.Name).Visible = false;
                    }
                }
            }

            if (vGrid.Rows.GetRowByFieldName("Linked") != null)
            {
                vGrid.Rows.GetRowByFieldName("Linked").Visible = false;
            }

            if (vGrid.Rows.GetRowByFieldName("Active") != null)
            {
                vGrid.Rows.GetRowByFieldName("Active").Visible = false;
            }

            // Id becomes read-only rather than hidden unless type declares it; MaxRowCount is
            // hidden here, which the GridView overload does not do.
            if (vGrid.Rows.GetRowByFieldName("Id") != null)
            {
                vGrid.Rows.GetRowByFieldName("Id").Properties.ReadOnly = true;
            }

            if (vGrid.Rows.GetRowByFieldName("MaxRowCount") != null)
            {
                vGrid.Rows.GetRowByFieldName("MaxRowCount").Visible = false;
            }
        }

        /// <summary>
        /// {ColumnAutoWidth,EnableAppearanceEvenRow,EnableAppearanceOddRow,MultiSelect
        /// ,ShowAutoFilterRow,Removing navigator buttons }
        /// </summary>
        /// <param name="gridview"></param>
        public static void InitGridView(GridView gridview)
        {
            // Each option is assigned outright, so calling this again leaves the same settings.
            // The view must already belong to a GridControl, since the navigator settings go
            // through gridview.GridControl.
            gridview.OptionsView.ColumnAutoWidth = true;
            gridview.OptionsView.EnableAppearanceEvenRow = true;
            gridview.OptionsView.EnableAppearanceOddRow = true;
            gridview.OptionsSelection.EnableAppearanceFocusedCell = false;
            gridview.FocusedRowHandle = -999997;
            // MultiSelect lets GetSelectedRows return several handles, which StrikeoutRow then
            // updates in one pass.
            gridview.OptionsSelection.MultiSelect = true;
            // Rows can still be added through the new-item row at the bottom even though the
            // navigator's Append button is hidden below.
            gridview.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            gridview.OptionsView.ShowAutoFilterRow = true;
            gridview.GridControl.UseEmbeddedNavigator = true;

            // Only the editing buttons are hidden; navigator buttons not named here keep their
            // current visibility.
            gridview.GridControl.EmbeddedNavigator.Buttons.Append.Visible = false;
            gridview.GridControl.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            gridview.GridControl.EmbeddedNavigator.Buttons.Edit.Visible = false;
            gridview.GridControl.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            gridview.GridControl.EmbeddedNavigator.Buttons.Remove.Visible = false;
        }

        /// <summary>
        /// Strikeout the value of column
        /// </summary>
        /// <param name="gridView"></param>
        /// <param name="gridColumn"></param>
        /// <param name="value"></param>
        public static void StrikeoutCondition(GridView gridView, GridColumn gridColumn, bool value)
        {
            // The rule matches rows whose gridColumn value equals value, and ApplyToRow spreads
            // the struck-out, greyed look across the whole row. Each call adds another rule;
            // nothing checks for one already in place.
            StyleFormatCondition condition = new StyleFormatCondition(FormatConditionEnum.Equal, gridColumn, null, value);
            condition.ApplyToRow = true;
            //Change Font
            condition.Appearance.Font = new Font(DevExpress.Utils.AppearanceObject.DefaultFont, FontStyle.Strikeout);
            condition.Appearance.ForeColor = SystemColors.ControlDark;
            gridView.FormatConditions.Add(condition);
        }

        /// <summary>
        /// Strikeout the value of column
        /// </summary>
        /// <param name="gridView"></param>
        /// <param name="columnName"></param>
        /// <param name="value"></param>
        public static void StrikeoutCondition(GridView gridView, string columnName, bool value)
        {
            // An unknown field name adds no rule and raises no error.
            GridColumn col = gridView.Columns.ColumnByFieldName(columnName);
            if (col != null)
            {
                StrikeoutCondition(gridView, col, value);
            }
        }

        /// <summary>
        /// Set value for selected row
        /// </summary>
        /// <param name="gridView"></param>
        /// <param name="columnName"></param>
        /// <param name="value"></param>
        public static void StrikeoutRow(GridView gridView, string columnName, bool value)
        {
            // Writes value into the column on every selected row; paired with StrikeoutCondition
            // on the same column and value, those rows then show struck out. Example:
            // StrikeoutCondition(view, "Deleted", true) then StrikeoutRow(view, "Deleted") strikes
            // out the selection. Nothing happens if the column is missing or no row is selected.
            GridColumn col = gridView.Columns.ColumnByFieldName(columnName);
            if (col != null)
            {
                foreach (int selectedRow in gridView.GetSelectedRows())
                {
                    gridView.SetRowCellValue(selectedRow, col, value);
                    // Redraws the row so the new value, and any rule it now matches, show straight
                    // away.
                    gridView.RefreshRow(selectedRow);
                }
            }
        }

        /// <summary>
        /// Set value true for selected row
        /// </summary>
        /// <param name="gridView"></param>
        /// <param name="columnName"></param>
        public static void StrikeoutRow(GridView gridView, string columnName)
        {
            // Writes true, the value matched by a StrikeoutCondition built with true.
            StrikeoutRow(gridView, columnName, true);
        }

        /// <summary>
        /// Equal condition for color changing
        /// </summary>
        /// <param name="gridView"></param>
        /// <param name="gridColumn"></param>
        /// <param name="value"></param>
        /// <param name="color"></param>
        public static void ChangeColor(GridView gridView, GridColumn gridColumn, object value, Color color)
        {
            // Shortcut for an Equal comparison; the one-rule-per-column limit below still applies.
            ChangeColor(gridView, gridColumn, FormatConditionEnum.Equal, value, color);
        }

        /// <summary>
        /// User for color changing
        /// </summary>
        /// <param name="gridView"></param>
        /// <param name="gridColumn"></param>
        /// <param name="formatcondition">Operation condition</param>
        /// <param name="value">Compared value</param>
        /// <param name="color">Font Foreground Color</param>
        public static void ChangeColor(GridView gridView, GridColumn gridColumn, FormatConditionEnum formatcondition, object value,Color color)
        {
            //每个列对应一个颜色条件，如果存在，则返回
            foreach (StyleFormatCondition condition in gridView.FormatConditions)
            {
                // Allows at most one foreground colour rule per column. An existing one on that
                // column, including a strikeout rule, makes later calls do nothing, even with a
                // different value or colour; a background rule does not.
                if (condition.ColumnName == gridColumn.Name && condition.Appearance.ForeColor != Color.Empty) return;
            }

            // ApplyToRow colours the whole row, not only the gridColumn cell, whenever the
            // comparison holds.
            StyleFormatCondition scondition = new StyleFormatCondition(formatcondition, gridColumn, null, value);
            scondition.ApplyToRow = true;
            //Change Color
            scondition.Appearance.ForeColor = color;
            gridView.FormatConditions.Add(scondition);
        }

        /// <summary>
        /// Equal condition for backgroundcolor changing
        /// </summary>
        /// <param name="gridView"></param>
        /// <param name="gridColumn"></param>
        /// <param name="value"></param>
        /// <param name="color"></param>
        public static void ChangeBackgroundColor(GridView gridView, GridColumn gridColumn, object value, Color color)
        {
            // Shortcut for an Equal comparison against value.
            ChangeBackgroundColor(gridView, gridColumn, FormatConditionEnum.Equal, value, color);
        }

        /// <summary>
        /// User for Background color changing
        /// </summary>
        /// <param name="gridView"></param>
        /// <param name="gridColumn"></param>
        /// <param name="formatcondition">Operation condition</param>
        /// <param name="value">Compared value</param>
        /// <param name="color">Font Background Color</param>
        public static void ChangeBackgroundColor(GridView gridView, GridColumn gridColumn, FormatConditionEnum formatcondition, object value, Color color)
        {
            // Unlike ChangeColor, no existing rule is checked, so every call adds another
            // background rule, even for a column and value already covered.
            StyleFormatCondition scondition = new StyleFormatCondition(formatcondition, gridColumn, null, value);
            scondition.ApplyToRow = true;
            //Change Color
            scondition.Appearance.BackColor = color;
            gridView.FormatConditions.Add(scondition);
        }

        /// <summary>
        /// List to BindingList
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="range"></param>
        /// <returns></returns>
        public static BindingList<T> ToBindingList<T>(this IEnumerable<T> range)
        {
            // As an extension method it can be called as items.ToBindingList() on any sequence;
            // the sequence is enumerated once and copied into a new list.
            BindingList<T> result = new BindingList<T>();

            foreach (T item in range)
            {
                result.Add(item);
            }

            return result;
        }

        public static BindingList<T> ObjectToBindingList<T>(T item)
        {
            // A null reference item is still added, so the result always holds exactly one
            // element.
            BindingList<T> result = new BindingList<T>();
            result.Add(item);
            return result;
        }

        public static T ListToObject<T>(IList<T> lists)
        {
            // Returns the first element, or default(T) for a null or empty list: null for
            // reference types, 0 for int.
            if (lists != null && lists.Count > 0)
                return lists[0];

            return default(T);
        }

        public static T ListToObject<T>(object lists)
        {
            // The type test needs IList<T> for this exact T: a List<string> asked for as
            // ListToObject<object> fails it, because IList<string> is not an IList<object>, and
            // default is returned.
            if (lists != null && lists is IList<T>)
            {
                // The cast makes the compiler pick the IList<T> overload, so this call does not
                // come back here.
                return ListToObject((IList<T>)lists);
            }

            return default(T);
        }

        public static T BindingListToObject<T>(object obj)
        {
            // Only a BindingList<T> is accepted; a List<T> or array of the same items gives
            // default(T), unlike ListToObject(object), which takes any IList<T>.
            if (obj != null && obj is BindingList<T>)
            {

                BindingList<T> lists = obj as BindingList<T>;
                if (lists != null && lists.Count > 0)
                {
                    return lists[0];
                }

                return default(T);
            }

            return default(T);
        }

        public static List<T> ToList<T>(IEnumerable<T> range)
        {
            // Copies into a new List<T>, so later adds or removes on the result do not change
            // range.
            List<T> result = new List<T>();

            foreach (T item in range)
            {
                result.Add(item);
            }

            return result;
        }

        /// <summary>
        /// 控件的多语言本地化（for form）
        /// </summary>
        /// <param name="frm"></param>
        public static void Localize(Form frm)
        {
            // The resource manager reads the resources compiled for the form's own type; "$this"
            // applies the form-level entries before each control in the tree is handled by name.
            ComponentResourceManager resource = new ComponentResourceManager(frm.GetType());
            resource.ApplyResources(frm, "$this");
            Localize(frm, resource);
        }

        /// <summary>
        /// 控件的多语言本地化（for control）
        /// </summary>
        /// <param name="control"></param>
        /// <param name="resource"></param>
        public static void Localize(Control control, ComponentResourceManager resource)
        {
            // Entries are matched by control.Name, so a control with no entries under its name
            // keeps its current text. Only the Controls tree is walked; bar items, grid columns
            // and tree columns need the other overloads.
            resource.ApplyResources(control, control.Name);

            //递归子控件
            if (control.HasChildren)
            {
                foreach (Control c in control.Controls)
                {
                    Localize(c, resource);
                }
            }
        }

        /// <summary>
        /// 通用语言消息本地化
        /// </summary>
        /// <param name="msgName"></param>
        public static string LocalizeString(string msgName)
        {
            // A key with a non-empty entry for the current culture returns that text; a missing or
            // empty entry returns the key unchanged, so callers may pass plain text and see it
            // shown as is.
            string s = m_Resource.GetString(msgName);
            if (string.IsNullOrEmpty(s)) return msgName;
            return s;
        }

        /// <summary>
        /// BUG 处理， 本地化为实际列名
        /// </summary>
        /// <param name="gridView"></param>
        /// <param name="formName"></param>
        public static void Localize(DataGridView gridView, string formName)
        {
            foreach (DataGridViewColumn c in gridView.Columns)
            {
                // Keys follow formName_gridName_header: form "frmOrder", grid "dgvItems" and
                // header "Amount" give "frmOrder_dgvItems_Amount". Headers without a non-empty
                // entry stay as they are; since the header itself is replaced, a second call looks
                // up the translated text.
                string name = m_Resource.GetString(string.Format("{0}_{1}_{2}", formName, gridView.Name, c.HeaderText));
                if (!string.IsNullOrEmpty(name))
                {
                    c.HeaderText = name;
                }
            }
        }

        /// <summary>
        /// 电子表格的多语言本地化
        /// </summary>
        /// <param name="gridView"></param>
        /// <param name="formName"></param>
        public static void Localize(DevExpress.XtraGrid.Views.Grid.GridView gridView, string formName)
        {
            foreach (DevExpress.XtraGrid.Columns.GridColumn c in gridView.Columns)
            {
                // The key uses FieldName, which translating does not change, so the call can be
                // repeated; only Caption is replaced, and columns without an entry keep theirs.
                string name = m_Resource.GetString(string.Format("{0}_{1}_{2}", formName, gridView.Name, c.FieldName));
                if (!string.IsNullOrEmpty(name))
                {
                    c.Caption = name;
                }
            }
        }

        /// <summary>
        /// 垂直表格的多语言本地化
        /// </summary>
        /// <param name="vGrid"></param>
        /// <param name="formName"></param>
        public static void Localize(DevExpress.XtraVerticalGrid.VGridControl vGrid, string formName)
        {
            foreach (DevExpress.XtraVerticalGrid.Rows.BaseRow c in vGrid.Rows)
            {
                // Rows are matched through Properties.FieldName with the same
                // formName_controlName_field key pattern, and only Caption changes.
                string name = m_Resource.GetString(string.Format("{0}_{1}_{2}", formName, vGrid.Name, c.Properties.FieldName));
                if (!string.IsNullOrEmpty(name))
                {
                    c.Properties.Caption = name;
                }
            }
        }

        /// <summary>
        /// 节点的多语言本地化
        /// </summary>
        /// <param name="tree"></param>
        /// <param name="formName"></param>
        public static void Localize(DevExpress.XtraTreeList.TreeList tree, string formName)
        {
            foreach (DevExpress.XtraTreeList.Columns.TreeListColumn c in tree.Columns)
            {
                // Tree columns use the same key pattern by FieldName; a missing entry leaves the
                // caption as it is.
                string name = m_Resource.GetString(string.Format("{0}_{1}_{2}", formName, tree.Name, c.FieldName));
                if (!string.IsNullOrEmpty(name))
                {
                    c.Caption = name;
                }
            }
        }

        /// <summary>
        /// Barmanger的多语言本地化
        /// </summary>
        /// <param name="barManager"></param>
        public static void Localize(DevExpress.XtraBars.BarManager barManager)
        {
            // Bar items are components, not controls, so the Control overload never reaches them;
            // their entries come from the resources of the form type hosting the manager, keyed by
            // item Name, so barManager.Form must be set.
            ComponentResourceManager resource = new ComponentResourceManager(barManager.Form.GetType());
            foreach (DevExpress.XtraBars.BarItem c in barManager.Items)
            {
                resource.ApplyResources(c, c.Name);
            }
        }

        /// <summary>
        /// 设置BarButtonItem的多语言ToolTip
        /// </summary>
        /// <param name="bbi"></param>
        /// <param name="toolTip"></param>
        public static void SetToolTip(DevExpress.XtraBars.BarButtonItem bbi, string toolTip)
        {
            // The text is translated first, then becomes the only title item of a new
            // SuperToolTip, which replaces any tooltip the item already had.
            toolTip = LocalizeString(toolTip);
            DevExpress.Utils.SuperToolTip tip = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem titleItem = new DevExpress.Utils.ToolTipTitleItem();
            titleItem.Text = toolTip;
            tip.Items.Add(titleItem);

            bbi.SuperTip = tip;
        }
    }
}
