// Stand-in for DevExpress.XtraEditors.Repository (not available here): the editor settings
// (repository items) that grids, rows and editors use to show and edit a value.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>
    /// Settings of an editor; turns a value into the text shown for it.
    /// </summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public bool ReadOnly { get; set; }
        public string NullText { get; set; }
        public bool AutoHeight { get; set; } = true;
        public string AccessibleDescription { get; set; }
        public string AccessibleName { get; set; }
        public BorderStyles BorderStyle { get; set; }
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FormatInfo EditFormat { get; } = new FormatInfo();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
        public AppearanceObject AppearanceFocused { get; } = new AppearanceObject();
        public AppearanceObject AppearanceReadOnly { get; } = new AppearanceObject();

        /// <summary>
        /// Raised when a setting the owning editor control mirrors has changed.
        /// </summary>
        internal event EventHandler PropertiesChanged;

        internal void RaisePropertiesChanged()
        {
            if (PropertiesChanged != null) PropertiesChanged(this, EventArgs.Empty);
        }

        public virtual string GetDisplayText(object value)
        {
            if (value == null || value is DBNull) return NullText ?? string.Empty;
            return DisplayFormat.GetDisplayText(value);
        }

        /// <summary>
        /// BeginInit and EndInit do nothing in this stub, so each setter below raises
        /// PropertiesChanged straight away. DevExpress holds change notifications back until
        /// EndInit.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class RepositoryItemCollection : Collection<RepositoryItem>
    {
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        public char PasswordChar { get; set; }
        public string NullValuePrompt { get; set; }
        public bool NullValuePromptShowForEmptyValue { get; set; }
        public MaskProperties Mask { get; } = new MaskProperties();

        public override string GetDisplayText(object value)
        {
            string text = base.GetDisplayText(value);
            if (PasswordChar == '\0' || value == null || value is DBNull) return text;
            return new string(PasswordChar, text.Length);
        }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
    }

    public class RepositoryItemMRUEdit : RepositoryItemComboBox
    {
    }

    /// <summary>
    /// This stub has no Items and no display text of its own, so a value is shown with the plain
    /// DisplayFormat. The DevExpress item keeps a list of checkable items and shows the checked
    /// ones joined by a separator.
    /// </summary>
    public class RepositoryItemCheckedComboBoxEdit : RepositoryItemButtonEdit
    {
    }

    public class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemDateEdit()
        {
            DisplayFormat.FormatType = FormatType.DateTime;
            DisplayFormat.FormatString = "d";
            EditFormat.FormatType = FormatType.DateTime;
            EditFormat.FormatString = "d";
        }
    }

    public class RepositoryItemTimeEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemTimeEdit()
        {
            DisplayFormat.FormatType = FormatType.DateTime;
            DisplayFormat.FormatString = "T";
            EditFormat.FormatType = FormatType.DateTime;
            EditFormat.FormatString = "T";
        }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        /// <summary>
        /// A picture has no text: NullText for no picture, nothing otherwise.
        /// </summary>
        public override string GetDisplayText(object value)
        {
            return value == null || value is DBNull ? NullText ?? string.Empty : string.Empty;
        }
    }

    public class RepositoryItemProgressBar : RepositoryItem
    {
        private int _maximum = 100;
        private int _minimum;

        public int Maximum
        {
            get { return _maximum; }
            set { _maximum = value; RaisePropertiesChanged(); }
        }

        public int Minimum
        {
            get { return _minimum; }
            set { _minimum = value; RaisePropertiesChanged(); }
        }
    }

    /// <summary>
    /// A lookup: values are ValueMember values of the DataSource items, shown as their
    /// DisplayMember values.
    /// </summary>
    public class RepositoryItemLookUpEdit : RepositoryItemButtonEdit
    {
        private object _dataSource;
        private string _displayMember = string.Empty;
        private string _valueMember = string.Empty;

        public object DataSource
        {
            get { return _dataSource; }
            set { _dataSource = value; RaisePropertiesChanged(); }
        }

        public string DisplayMember
        {
            get { return _displayMember; }
            set { _displayMember = value ?? string.Empty; RaisePropertiesChanged(); }
        }

        public string ValueMember
        {
            get { return _valueMember; }
            set { _valueMember = value ?? string.Empty; RaisePropertiesChanged(); }
        }

        public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();

        /// <summary>
        /// Makes one column for each browsable property of the DataSource items.
        /// </summary>
        public void PopulateColumns()
        {
            Columns.Clear();
            if (DataSource == null) return;
            foreach (PropertyDescriptor property in ListBindingHelper.GetListItemProperties(DataSource))
            {
                if (property.IsBrowsable) Columns.Add(new LookUpColumnInfo(property.Name, property.DisplayName));
            }
        }

        /// <summary>
        /// The DisplayMember value of the item whose ValueMember value equals value (compared as
        /// strings); NullText when there is no such item.
        /// </summary>
        public override string GetDisplayText(object value)
        {
            if (value == null || value is DBNull) return NullText ?? string.Empty;
            IEnumerable items = ListBindingHelper.GetList(DataSource) as IEnumerable;
            if (items == null) return base.GetDisplayText(value);
            string key = Convert.ToString(value);
            foreach (object item in items)
            {
                if (Convert.ToString(GetMemberValue(item, ValueMember)) == key)
                {
                    return Convert.ToString(GetMemberValue(item, DisplayMember));
                }
            }
            return NullText ?? string.Empty;
        }

        private static object GetMemberValue(object item, string member)
        {
            if (string.IsNullOrEmpty(member)) return item;
            PropertyDescriptor property = TypeDescriptor.GetProperties(item).Find(member, true);
            return property == null ? null : property.GetValue(item);
        }
    }
}
