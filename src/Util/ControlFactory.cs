/*
 * Static helpers that build DevExpress repository editors and format conditions for vertical grids
 * and grid views. Most editor methods follow one pattern: create the item, set its Name, add it to
 * the control's RepositoryItems, attach it as the row's RowEdit or the column's ColumnEdit, and
 * return it so the caller can fill in items or data sources. The format-condition methods add
 * StyleFormatCondition rules that restyle whole rows when a column matches a value. No method
 * removes or reuses an earlier item or condition; apart from ChangeColor's early return, each call
 * adds a new one.
 */
using System;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Controls;
using DevExpress.Data;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;

namespace Gartatia.Rebounder.Util
{
    public class ControlFactory
    {
        /// <summary>
        /// 创建 Lookup控件
        /// </summary>
        /// <param name="lookupControlName">控件名</param>
        /// <returns></returns>
        public static RepositoryItemLookUpEdit CreateLookupEdit(string lookupControlName)
        {
            // An empty NullText shows a null value as a blank cell instead of the editor's default
            // placeholder text. Every lookup overload below builds its item here, so they all
            // share this setting.
            return new RepositoryItemLookUpEdit() { Name = lookupControlName, NullText = string.Empty };
        }
        /// <summary>
        /// 创建 Lookup控件
        /// </summary>
        /// <param name="vGrid"></param>
        /// <param name="editorRow"></param>
        /// <param name="lookupControlName">控件名</param>
        /// <returns></returns>
        public static RepositoryItemLookUpEdit CreateLookupEdit(VGridControl vGrid, EditorRow editorRow, string lookupControlName)
        {
            var riLookup = CreateLookupEdit(lookupControlName);
            // Each call adds a new item to the grid's collection. Calling this twice for one row
            // leaves the first item in RepositoryItems while the row uses only the second.
            vGrid.RepositoryItems.Add(riLookup);
            editorRow.Properties.RowEdit = riLookup;
            return riLookup;

        }
        /// <summary>
        /// 创建 Lookup控件
        /// </summary>
        /// <param name="vGrid"></param>
        /// <param name="editorRow"></param>
        /// <param name="lookupControlName">控件名</param>
        /// <returns></returns>
        public static RepositoryItemLookUpEdit CreateLookupEdit(VGridControl vGrid, BaseRow editorRow, string lookupControlName)
        {
            // Same steps as the EditorRow overload. An EditorRow argument binds to that more
            // specific overload at compile time, and this one takes any other BaseRow.
            var riLookup = CreateLookupEdit(lookupControlName);
            vGrid.RepositoryItems.Add(riLookup);
            editorRow.Properties.RowEdit = riLookup;
            return riLookup;
        }
        /// <summary>
        /// 创建 Lookup控件
        /// </summary>
        /// <param name="gridControl"></param>
        /// <param name="gridColumn"></param>
        /// <param name="lookupControlName">控件名</param> 
        /// <returns></returns>
        public static RepositoryItemLookUpEdit CreateLookupEdit(DevExpress.XtraGrid.GridControl gridControl, GridColumn gridColumn, string lookupControlName)
        {
            var riLookup = CreateLookupEdit(lookupControlName);
            gridControl.RepositoryItems.Add(riLookup);
            // ColumnEdit replaces any editor the column already had, and the old item stays in
            // RepositoryItems.
            gridColumn.ColumnEdit = riLookup;
            return riLookup;
        }

        public static RepositoryItemLookUpEdit CreateLookupEdit(DevExpress.XtraGrid.GridControl gridControl, string lookupControlName)
        {
            // Registers the item without binding it. The caller must assign it to a column's
            // ColumnEdit, or otherwise select it, before it is used.
            var riLookup = CreateLookupEdit(lookupControlName);
            gridControl.RepositoryItems.Add(riLookup);
            return riLookup;
        }

        public static RepositoryItemLookUpEdit CreateLookupEdit(DevExpress.XtraGrid.GridControl gridControl)
        {
            // Every call through this overload uses the fixed name "LookupEdit", so items created
            // this way are told apart by reference, not by name.
            var riLookup = CreateLookupEdit("LookupEdit");
            gridControl.RepositoryItems.Add(riLookup);
            return riLookup;
        }

        /// <summary>
        /// 创建 RadioGroup控件
        /// </summary>
        /// <param name="vGrid"></param>
        /// <param name="editorRow"></param>
        /// <param name="radioControlName">控件名</param>
        /// <returns></returns>
        public static RepositoryItemRadioGroup CreateRiRadio(VGridControl vGrid, EditorRow editorRow, string radioControlName)
        {
            // The radio group starts with no items; the caller fills its Items after this returns.
            var riRadio = new RepositoryItemRadioGroup();
            riRadio.Name = radioControlName;
            vGrid.RepositoryItems.Add(riRadio);
            editorRow.Properties.RowEdit = riRadio;
            return riRadio;
        }
        /// <summary>
        /// 创建 RadioGroup控件
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="gridColumn"></param>
        /// <param name="radioControlName">控件名</param>
        /// <returns></returns>
        public static RepositoryItemRadioGroup CreateRiRadio(DevExpress.XtraGrid.GridControl grid, DevExpress.XtraGrid.Columns.GridColumn gridColumn, string radioControlName)
        {
            var riRadio = new RepositoryItemRadioGroup();
            riRadio.Name = radioControlName;
            grid.RepositoryItems.Add(riRadio);
            gridColumn.ColumnEdit = riRadio;
            return riRadio;
        }
        #region Format Condition
        /// <summary>
        /// 给列添加删除样式
        /// </summary>
        /// <param name="gridView"></param>
        /// <param name="gridColumn"></param>
        /// <param name="value"></param>
        public static void Strikeout(DevExpress.XtraGrid.Views.Grid.GridView gridView, DevExpress.XtraGrid.Columns.GridColumn gridColumn, bool value)
        {
            // Equal compares the column's cell value with value. Passing true strikes out rows
            // whose boolean column is true, and passing false strikes out rows where it is false.
            var condition = new DevExpress.XtraGrid.StyleFormatCondition(DevExpress.XtraGrid.FormatConditionEnum.Equal, gridColumn, null, value);
            // ApplyToRow spreads the style from the matched cell to every cell in that row.
            condition.ApplyToRow = true;
            // The font is built from AppearanceObject.DefaultFont, so the text keeps the default
            // family and size and only gains the Strikeout style.
            condition.Appearance.Font = new System.Drawing.Font(DevExpress.Utils.AppearanceObject.DefaultFont, System.Drawing.FontStyle.Strikeout);
            // This method does no duplicate check of its own. Calling Strikeout after ChangeColor
            // on one column adds both rules, while the reverse order makes ChangeColor return
            // early because this rule has a ForeColor.
            condition.Appearance.ForeColor = System.Drawing.SystemColors.ControlDark;
            gridView.FormatConditions.Add(condition);
        }
        /// <summary>
        /// 给列添加颜色样式
        /// </summary>
        /// <param name="gridView"></param>
        /// <param name="gridColumn"></param>
        /// <param name="value"></param>
        /// <param name="color"></param>
        public static void ChangeColor(DevExpress.XtraGrid.Views.Grid.GridView gridView, DevExpress.XtraGrid.Columns.GridColumn gridColumn, object value, System.Drawing.Color color)
        {
            // Shorthand for an Equal rule. For example, ChangeColor(view, col, 0, Color.Red)
            // paints the text of every row whose col value equals 0 in red, provided the column
            // has no colour rule yet.
            ChangeColor(gridView, gridColumn, DevExpress.XtraGrid.FormatConditionEnum.Equal, value, color);
        }
        /// <summary>
        /// 给列添加颜色样式
        /// </summary>
        /// <param name="gridView"></param>
        /// <param name="gridColumn"></param>
        /// <param name="value"></param>
        /// <param name="color"></param>
        public static void ChangeColor(DevExpress.XtraGrid.Views.Grid.GridView gridView, DevExpress.XtraGrid.Columns.GridColumn gridColumn, DevExpress.XtraGrid.FormatConditionEnum formatcondition, object value, System.Drawing.Color color)
        {
            // Only one foreground condition per column: if a condition with a foreground colour
            // (a strikeout rule too) already targets this column, this one is skipped, so a second
            // colour for another value of the same column is never added.
            foreach (DevExpress.XtraGrid.StyleFormatCondition s in gridView.FormatConditions)
            {
                // The check compares ColumnName with gridColumn.Name. Rules from
                // ChangeBackgroundColor leave ForeColor as Color.Empty, so a background rule on
                // the column never blocks a colour rule.
                if (s.ColumnName == gridColumn.Name && s.Appearance.ForeColor != System.Drawing.Color.Empty)
                    return;
            }
            // With a condition other than Equal, value is the single comparison operand. For
            // example, Greater with 100 colours rows whose value exceeds 100.
            var condition = new DevExpress.XtraGrid.StyleFormatCondition(formatcondition, gridColumn, null, value);
            condition.ApplyToRow = true;
            condition.Appearance.ForeColor = color;
            gridView.FormatConditions.Add(condition);
        }
        /// <summary>
        /// 给列添加颜色样式
        /// </summary>
        /// <param name="gridView"></param>
        /// <param name="gridColumn"></param>
        /// <param name="value"></param>
        /// <param name="color"></param>
        public static void ChangeBackgroundColor(DevExpress.XtraGrid.Views.Grid.GridView gridView, DevExpress.XtraGrid.Columns.GridColumn gridColumn, object value, System.Drawing.Color color)
        {
            // Shorthand for an Equal background rule on value.
            ChangeBackgroundColor(gridView, gridColumn, DevExpress.XtraGrid.FormatConditionEnum.Equal, value, color);
        }
        /// <summary>
        /// 给列添加颜色样式
        /// </summary>
        /// <param name="gridView"></param>
        /// <param name="gridColumn"></param>
        /// <param name="value"></param>
        /// <param name="color"></param>
        public static void ChangeBackgroundColor(DevExpress.XtraGrid.Views.Grid.GridView gridView, DevExpress.XtraGrid.Columns.GridColumn gridColumn, DevExpress.XtraGrid.FormatConditionEnum formatcondition, object value, System.Drawing.Color color)
        {
            // There is no duplicate check here, so each call adds another rule.
            // ChangeBackgroundColor(view, col, 1, Color.Yellow) followed by
            // ChangeBackgroundColor(view, col, 2, Color.Red) colours rows with 1 yellow and rows
            // with 2 red.
            var condition = new DevExpress.XtraGrid.StyleFormatCondition(formatcondition, gridColumn, null, value);
            condition.ApplyToRow = true;
            condition.Appearance.BackColor = color;
            gridView.FormatConditions.Add(condition);
        }
        #endregion
        /// <summary>
        /// 创建 TimeEditor
        /// </summary>
        /// <param name="gridControl"></param>
        /// <param name="gridColumn"></param>
        /// <param name="timeEditControlName"></param>
        /// <returns></returns>
        public static RepositoryItemTimeEdit CreateTimeEdit(DevExpress.XtraGrid.GridControl gridControl, DevExpress.XtraGrid.Columns.GridColumn gridColumn, string timeEditControlName)
        {
            // Uses the editor's default time format and mask; set these on the returned item to
            // change them.
            var riTimeEdit = new RepositoryItemTimeEdit();
            riTimeEdit.Name = timeEditControlName;
            gridControl.RepositoryItems.Add(riTimeEdit);
            gridColumn.ColumnEdit = riTimeEdit;
            return riTimeEdit;
        }

        /// <summary>
        ///  创建DateEditor
        /// </summary>
        /// <param name="gridControl"></param>
        /// <param name="gridColumn"></param>
        /// <param name="dateEditControlName"></param>
        /// <returns></returns>
        public static RepositoryItemDateEdit CreateDateEdit(DevExpress.XtraGrid.GridControl gridControl, DevExpress.XtraGrid.Columns.GridColumn gridColumn, string dateEditControlName)
        {
            var dateEdit = new RepositoryItemDateEdit();
            dateEdit.Name = dateEditControlName;

            dateEdit.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            // "g" is the .NET general short date and time pattern of the current culture, such as
            // a short date followed by hours and minutes, so seconds are neither shown nor typed.
            dateEdit.DisplayFormat.FormatString = "g";
            dateEdit.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;

            dateEdit.EditFormat.FormatString = "g";
            dateEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            // The mask uses the same "g" pattern as DisplayFormat and EditFormat, so what the user
            // types, what the open editor shows and what the cell shows all match. Changing one of
            // the three without the others makes them differ.
            dateEdit.Mask.EditMask = "g";

            gridControl.RepositoryItems.Add(dateEdit);
            gridColumn.ColumnEdit = dateEdit;
            return dateEdit;
        }

        /// <summary>
        /// 创建 checkedComboBox
        /// </summary>
        /// <param name="vGrid"></param>
        /// <param name="editorRow"></param>
        /// <param name="checkedComboBoxControlName">控件名</param>
        /// <returns></returns>
        public static RepositoryItemCheckedComboBoxEdit CreateCheckedComboBox(VGridControl vGrid, EditorRow editorRow, string checkedComboBoxControlName)
        {
            // The list of checkable items starts empty; the caller fills Items or binds a data
            // source after this returns.
            var ricb = new RepositoryItemCheckedComboBoxEdit();
            ricb.Name = checkedComboBoxControlName;
            vGrid.RepositoryItems.Add(ricb);
            editorRow.Properties.RowEdit = ricb;

            return ricb;
        }

        /// <summary>
        /// 创建 CheckedComboBox
        /// </summary>
        /// <param name="gridControl"></param>
        /// <param name="gridColumn"></param>
        /// <param name="checkedComboBoxControlName">控件名</param>
        /// <returns></returns>
        public static RepositoryItemCheckedComboBoxEdit CreateCheckedComboBox(DevExpress.XtraGrid.GridControl gridControl, DevExpress.XtraGrid.Columns.GridColumn gridColumn, string checkedComboBoxControlName)
        {
            var ricb = new RepositoryItemCheckedComboBoxEdit();
            ricb.Name = checkedComboBoxControlName;
            gridControl.RepositoryItems.Add(ricb);
            gridColumn.ColumnEdit = ricb;

            return ricb;
        }

        /// <summary>
        /// 创建 comboBox
        /// </summary>
        /// <param name="vGrid"></param>
        /// <param name="editorRow"></param>
        /// <param name="controlName">控件名</param>
        /// <returns></returns>
        public static RepositoryItemComboBox CreateComboBox(VGridControl vGrid, EditorRow editorRow, string controlName)
        {
            // The drop-down items start empty; callers add entries to Items.
            var riComboBox = new RepositoryItemComboBox();
            riComboBox.Name = controlName;
            vGrid.RepositoryItems.Add(riComboBox);
            editorRow.Properties.RowEdit = riComboBox;
            return riComboBox;
        }

        /// <summary>
        /// 创建 comboBox
        /// </summary>
        /// <param name="gridControl"></param>
        /// <param name="gridColumn"></param>
        /// <param name="controlName">控件名</param>
        /// <returns></returns>
        public static RepositoryItemComboBox CreateComboBox(DevExpress.XtraGrid.GridControl gridControl, DevExpress.XtraGrid.Columns.GridColumn gridColumn, string controlName)
        {
            var riComboBox = new RepositoryItemComboBox();
            riComboBox.Name = controlName;
            gridControl.RepositoryItems.Add(riComboBox);
            gridColumn.ColumnEdit = riComboBox;
            return riComboBox;
        }

        /// <summary>
        /// 创建 checkBox
        /// </summary>
        /// <param name="vGrid"></param>
        /// <param name="editorRow"></param>
        /// <param name="checkEditControlName">控件名</param>
        /// <returns></returns>
        public static RepositoryItemCheckEdit CreateCheckBox(VGridControl vGrid, EditorRow editorRow, string checkEditControlName)
        {
            // ValueChecked and ValueUnchecked are left at the library defaults, so the bound value
            // must match those for the check state to show.
            var riCheckEdit = new RepositoryItemCheckEdit();
            riCheckEdit.Name = checkEditControlName;
            vGrid.RepositoryItems.Add(riCheckEdit);
            editorRow.Properties.RowEdit = riCheckEdit;
            return riCheckEdit;
        }

        /// <summary>
        /// 创建 checkBox
        /// </summary>
        /// <param name="gridControl"></param>
        /// <param name="gridColumn"></param>
        /// <param name="checkEditControlName">控件名</param>
        /// <returns></returns>
        public static RepositoryItemCheckEdit CreateCheckBox(DevExpress.XtraGrid.GridControl gridControl, DevExpress.XtraGrid.Columns.GridColumn gridColumn, string checkEditControlName)
        {
            var riCheckEdit = new RepositoryItemCheckEdit();
            riCheckEdit.Name = checkEditControlName;
            gridControl.RepositoryItems.Add(riCheckEdit);
            gridColumn.ColumnEdit = riCheckEdit;
            return riCheckEdit;
        }
        /// <summary>
        /// 创建 ButtonEdit
        /// </summary>
        /// <param name="gridControl"></param>
        /// <param name="gridColumn"></param>
        /// <param name="buttonControlName">控件名</param>
        /// <returns></returns>
        public static RepositoryItemButtonEdit CreateButtonEdit(DevExpress.XtraGrid.GridControl gridControl, DevExpress.XtraGrid.Columns.GridColumn gridColumn, string buttonControlName)
        {
            // The buttons are left as the editor creates them, and click handling is left to the
            // caller.
            var riButtonEdit = new RepositoryItemButtonEdit();
            riButtonEdit.Name = buttonControlName;
            gridControl.RepositoryItems.Add(riButtonEdit);
            gridColumn.ColumnEdit = riButtonEdit;

            return riButtonEdit;
        }
        /// <summary>
        /// 创建 MRUEdit
        /// </summary>
        /// <param name="gridControl"></param>
        /// <param name="gridColumn"></param>
        /// <param name="controlName">控件名</param>
        /// <returns></returns>
        public static RepositoryItemMRUEdit CreateMRUEdit(DevExpress.XtraGrid.GridControl gridControl, DevExpress.XtraGrid.Columns.GridColumn gridColumn, string controlName)
        {
            var riMRUEdit = new RepositoryItemMRUEdit();
            riMRUEdit.Name = controlName;
            // NoBorder keeps the in-cell editor flush with the grid cell.
            riMRUEdit.BorderStyle = BorderStyles.NoBorder;
            // Clearing first removes whatever buttons the editor starts with, so the item ends up
            // with exactly the two buttons added next: Combo at index 0 and Plus at index 1. A
            // handler that tells the buttons apart by index relies on this order.
            riMRUEdit.Buttons.Clear();
            riMRUEdit.Buttons.Add(new EditorButton(ButtonPredefines.Combo));
            riMRUEdit.Buttons.Add(new EditorButton(ButtonPredefines.Plus));
            gridControl.RepositoryItems.Add(riMRUEdit);
            gridColumn.ColumnEdit = riMRUEdit;
            return riMRUEdit;
        }
        /// <summary>
        /// 创建 TextEdit
        /// </summary>
        /// <param name="vGrid"></param>
        /// <param name="editorRow"></param>
        /// <param name="controlName">控件名</param>
        /// <returns></returns>
        public static RepositoryItemTextEdit CreateTextEdit(VGridControl vGrid, EditorRow editorRow, string controlName)
        {
            var riTextEdit = new RepositoryItemTextEdit();
            riTextEdit.Name = controlName;
            vGrid.RepositoryItems.Add(riTextEdit);
            editorRow.Properties.RowEdit = riTextEdit;
            return riTextEdit;
        }
        /// <summary>
        /// 创建 TextEdit
        /// </summary>
        /// <param name="gridControl"></param>
        /// <param name="gridColumn"></param>
        /// <param name="controlName">控件名</param>
        /// <returns></returns>
        public static RepositoryItemTextEdit CreateTextEdit(DevExpress.XtraGrid.GridControl gridControl, DevExpress.XtraGrid.Columns.GridColumn gridColumn, string controlName)
        {
            var riTextEdit = new RepositoryItemTextEdit();
            riTextEdit.Name = controlName;
            gridControl.RepositoryItems.Add(riTextEdit);
            gridColumn.ColumnEdit = riTextEdit;
            return riTextEdit;
        }
        /// <summary>
        /// 创建 TextEdit 密文显示
        /// </summary>
        /// <param name="vGrid"></param>
        /// <param name="editorRow"></param>
        /// <returns></returns>
        public static RepositoryItemTextEdit CreateTextEditWithPasswordChar(VGridControl vGrid, EditorRow editorRow)
        {
            // Every password item gets the same fixed name "riTextEdit", whatever the grid or row.
            var riTextEdit = CreateTextEdit(vGrid, editorRow, "riTextEdit");
            // '*' hides each character in the display; the bound value keeps the real text.
            riTextEdit.PasswordChar = '*';
            return riTextEdit;
        }
        /// <summary>
        /// 创建 TextEdit 密文显示
        /// </summary>
        /// <param name="gridControl"></param>
        /// <param name="gridColumn"></param>
        /// <returns></returns>
        public static RepositoryItemTextEdit CreateTextEditWithPasswordChar(DevExpress.XtraGrid.GridControl gridControl, DevExpress.XtraGrid.Columns.GridColumn gridColumn)
        {
            var riTextEdit = CreateTextEdit(gridControl, gridColumn, "riTextEdit");
            riTextEdit.PasswordChar = '*';
            return riTextEdit;
        }

     
        /// <summary>
        /// 创建主视图的报警列
        /// </summary>
        /// <param name="gridView"></param>
        public static RepositoryItemPictureEdit CreateReminderColumn(GridView gridView, string columnName, string columnCaption)
        {
            // Builds a new column rather than an editor for an existing one. Each call adds
            // another column, so calling it twice with the same columnName gives two columns with
            // that Name and FieldName.
            var gcReminder = new GridColumn();
            gcReminder.OptionsColumn.AllowEdit = false;
            // An unbound Object column takes no values from the data source, so the caller must
            // supply each row's image through the view's unbound-data handling.
            gcReminder.UnboundType = UnboundColumnType.Object;
            gcReminder.Name = columnName;
            gcReminder.FieldName = columnName;
            gcReminder.Caption = columnCaption;
            // VisibleIndex 0 puts the column first and shifts the other visible columns to its
            // right.
            gcReminder.VisibleIndex = 0;
            var riPicture = new RepositoryItemPictureEdit();
            riPicture.Name = "riPicture";
            // A single space as NullText keeps rows with no image blank instead of showing
            // placeholder text.
            riPicture.NullText = " ";
            // Unlike the other editor methods, this picture item is not added to any
            // RepositoryItems collection. It is reachable through ColumnEdit and the returned
            // reference.
            gcReminder.ColumnEdit = riPicture;
            gridView.Columns.Add(gcReminder);
            // AnimateAllContent is set on the whole view, not only this column, so animated images
            // play in any cell of the view.
            gridView.OptionsView.AnimationType = GridAnimationType.AnimateAllContent;
            return riPicture;
        }
    }
}
