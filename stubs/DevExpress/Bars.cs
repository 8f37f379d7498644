// Stand-in for DevExpress.XtraBars (not available here): bars and bar items built into real
// strips when the BarManager ends its initialization: the main menu as a MenuStrip, other bars
// as ToolStrips (glyph above caption) and the status bar as a StatusStrip, each in the
// BarDockControl docked to the bar's side.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace DevExpress.XtraBars
{
    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }

    [Flags]
    public enum BarCanDockStyle { Floating = 1, Left = 2, Top = 4, Right = 8, Bottom = 16, Standalone = 32, All = 63 }

    public enum BarLinkUserDefines { None, PaintStyle }

    public enum BarItemPaintStyle { Standard, Caption, CaptionInMenu, CaptionGlyph }

    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }

    public enum BarStaticItemSize { None, Content, Spring }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item)
        {
            Item = item;
        }

        public BarItem Item { get; private set; }
    }

    public delegate void ListItemClickEventHandler(object sender, ListItemClickEventArgs e);

    public class ListItemClickEventArgs : EventArgs
    {
        public ListItemClickEventArgs(int index)
        {
            Index = index;
        }

        public int Index { get; private set; }
    }

    /// <summary>
    /// One item shown in a bar or sub menu.
    /// </summary>
    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) : this(item, false)
        {
        }

        public LinkPersistInfo(BarItem item, bool beginGroup)
        {
            Item = item;
            BeginGroup = beginGroup;
        }

        public LinkPersistInfo(BarLinkUserDefines userDefines, BarItem item, BarItemPaintStyle paintStyle) : this(item)
        {
            if (userDefines == BarLinkUserDefines.PaintStyle) PaintStyle = paintStyle;
        }

        public LinkPersistInfo(BarLinkUserDefines userDefines, bool beginGroup, BarItem item, bool mostRecentlyUsed) : this(item, beginGroup)
        {
        }

        /// <summary>
        /// keyTip, mostRecentlyUsed, width and userCaption are ignored in this stub, unlike
        /// DevExpress, where a user caption or width enabled through BarLinkUserDefines replaces
        /// the item's own on this link.
        /// </summary>
        public LinkPersistInfo(BarLinkUserDefines userDefines, BarItem item, string keyTip, bool beginGroup, bool visible,
            bool mostRecentlyUsed, int width, string userCaption, BarItemPaintStyle paintStyle) : this(item, beginGroup)
        {
            Visible = visible;
            if (userDefines == BarLinkUserDefines.PaintStyle) PaintStyle = paintStyle;
        }

        internal BarItem Item { get; private set; }
        internal bool BeginGroup { get; private set; }
        internal bool Visible { get; private set; } = true;
        internal BarItemPaintStyle PaintStyle { get; private set; }
    }

    /// <summary>
    /// These options are only stored in this stub. DevExpress uses MultiLine to wrap a bar's links
    /// onto more lines and UseWholeRow to stretch the bar across its dock row.
    /// </summary>
    public class BarOptions
    {
        public bool AllowQuickCustomization { get; set; } = true;
        public bool DisableClose { get; set; }
        public bool DisableCustomization { get; set; }
        public bool DrawDragBorder { get; set; } = true;
        public bool MultiLine { get; set; }
        public bool UseWholeRow { get; set; }
    }

    /// <summary>
    /// A bar: its links, docked at DockStyle, in row DockRow.
    /// </summary>
    public class Bar
    {
        public string BarName { get; set; }
        public string Text { get; set; }
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; }
        public BarCanDockStyle CanDockStyle { get; set; } = BarCanDockStyle.All;
        public Point FloatLocation { get; set; }
        public List<LinkPersistInfo> LinksPersistInfo { get; } = new List<LinkPersistInfo>();
        public BarOptions OptionsBar { get; } = new BarOptions();
    }

    /// <summary>
    /// A bar item; its settings show at once on the strip items built for it (its views).
    /// </summary>
    public class BarItem : Component
    {
        private string _caption = string.Empty;
        private int _imageIndex = -1;
        private bool _enabled = true;
        private BarItemVisibility _visibility = BarItemVisibility.Always;
        private SuperToolTip _superTip;

        internal BarManager Manager;
        internal readonly List<ToolStripItem> Views = new List<ToolStripItem>();

        public string Name { get; set; }
        public int Id { get; set; }

        public event ItemClickEventHandler ItemClick;

        public string Caption
        {
            get { return _caption; }
            set { _caption = value ?? string.Empty; Sync(); }
        }

        public int ImageIndex
        {
            get { return _imageIndex; }
            set { _imageIndex = value; Sync(); }
        }

        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; Sync(); }
        }

        public BarItemVisibility Visibility
        {
            get { return _visibility; }
            set { _visibility = value; Sync(); }
        }

        public SuperToolTip SuperTip
        {
            get { return _superTip; }
            set { _superTip = value; Sync(); }
        }

        internal virtual void OnClick()
        {
            if (ItemClick != null) ItemClick(this, new ItemClickEventArgs(this));
        }

        internal void Sync()
        {
            foreach (ToolStripItem view in Views) UpdateView(view);
        }

        internal virtual void UpdateView(ToolStripItem view)
        {
            view.Name = Name;
            view.Text = Caption;
            view.Enabled = Enabled;
            view.Available = Visibility == BarItemVisibility.Always || Visibility == BarItemVisibility.OnlyInRuntime;
            // This stub shows a SuperTip as plain tooltip text from ToText. DevExpress shows it in
            // a formatted tip window.
            view.ToolTipText = SuperTip == null ? null : SuperTip.ToText();
            if (ImageIndex >= 0 && Manager != null && Manager.Images != null) view.Image = Manager.Images.GetImage(ImageIndex);
        }
    }

    public class BarButtonItem : BarItem
    {
    }

    /// <summary>
    /// In this stub a large button is an ordinary button, so a glyph above the caption appears only
    /// for a CaptionGlyph link. DevExpress draws large buttons that way by default.
    /// </summary>
    public class BarLargeButtonItem : BarButtonItem
    {
    }

    /// <summary>
    /// A sub menu of its links.
    /// </summary>
    public class BarSubItem : BarItem
    {
        public List<LinkPersistInfo> LinksPersistInfo { get; } = new List<LinkPersistInfo>();
    }

    /// <summary>
    /// A check item: a click toggles Checked; a change of Checked raises CheckedChanged.
    /// </summary>
    public class BarCheckItem : BarItem
    {
        private bool _checked;

        public event ItemClickEventHandler CheckedChanged;

        public bool Checked
        {
            get { return _checked; }
            set
            {
                if (_checked == value) return;
                _checked = value;
                Sync();
                if (CheckedChanged != null) CheckedChanged(this, new ItemClickEventArgs(this));
            }
        }

        internal override void OnClick()
        {
            Checked = !Checked;
            base.OnClick();
        }

        internal override void UpdateView(ToolStripItem view)
        {
            base.UpdateView(view);
            ToolStripMenuItem menuItem = view as ToolStripMenuItem;
            if (menuItem != null) menuItem.Checked = Checked;
            ToolStripButton button = view as ToolStripButton;
            if (button != null) button.Checked = Checked;
        }
    }

    public class BarListItemStrings : List<string>
    {
        public void AddRange(object[] items)
        {
            foreach (object item in items) Add(Convert.ToString(item));
        }
    }

    /// <summary>
    /// A list of strings shown as items in place; a click selects one (DataIndex, checked when
    /// ShowChecks) and raises ListItemClick with its index.
    /// </summary>
    public class BarListItem : BarItem
    {
        public BarListItemStrings Strings { get; } = new BarListItemStrings();
        public bool ShowChecks { get; set; }
        public int DataIndex { get; set; } = -1;

        public event ListItemClickEventHandler ListItemClick;

        internal void OnListItemClick(int index)
        {
            DataIndex = index;
            if (ListItemClick != null) ListItemClick(this, new ListItemClickEventArgs(index));
        }
    }

    /// <summary>
    /// A text in a bar: sized to its content, to Width (None) or to the free space (Spring).
    /// </summary>
    public class BarStaticItem : BarItem
    {
        private BarStaticItemSize _autoSize = BarStaticItemSize.Content;
        private int _width = 32;
        private StringAlignment _textAlignment = StringAlignment.Near;

        public BarStaticItemSize AutoSize
        {
            get { return _autoSize; }
            set { _autoSize = value; Sync(); }
        }

        public int Width
        {
            get { return _width; }
            set { _width = value; Sync(); }
        }

        public StringAlignment TextAlignment
        {
            get { return _textAlignment; }
            set { _textAlignment = value; Sync(); }
        }

        internal override void UpdateView(ToolStripItem view)
        {
            base.UpdateView(view);
            // A caption wider than Width widens the item rather than wrapping out of sight.
            view.AutoSize = true;
            if (AutoSize == BarStaticItemSize.None && view.Width < Width)
            {
                view.AutoSize = false;
                view.Width = Width;
            }
            ToolStripStatusLabel label = view as ToolStripStatusLabel;
            if (label != null) label.Spring = AutoSize == BarStaticItemSize.Spring;
            view.TextAlign = TextAlignment == StringAlignment.Near ? ContentAlignment.MiddleLeft
                : TextAlignment == StringAlignment.Center ? ContentAlignment.MiddleCenter : ContentAlignment.MiddleRight;
        }
    }

    /// <summary>
    /// The area along one side of the form holding the strips of the bars docked there; as high
    /// (or wide) as its strips.
    /// </summary>
    public class BarDockControl : Control
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        private int ContentExtent(bool vertical)
        {
            int extent = 0;
            foreach (Control control in Controls) extent += vertical ? control.Height : control.Width;
            return extent;
        }

        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            if (Dock == DockStyle.Top || Dock == DockStyle.Bottom) height = ContentExtent(true);
            else if (Dock == DockStyle.Left || Dock == DockStyle.Right) width = ContentExtent(false);
            base.SetBoundsCore(x, y, width, height, specified);
        }

        private void FitToContent()
        {
            if (Dock == DockStyle.Top || Dock == DockStyle.Bottom) Height = ContentExtent(true);
            else if (Dock == DockStyle.Left || Dock == DockStyle.Right) Width = ContentExtent(false);
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            e.Control.SizeChanged += delegate { FitToContent(); };
            FitToContent();
        }

        protected override void OnDockChanged(EventArgs e)
        {
            base.OnDockChanged(e);
            FitToContent();
        }
    }

    /// <summary>
    /// Holds the bars and items of a form and builds their strips at EndInit.
    /// </summary>
    public class BarManager : Component, ISupportInitialize
    {
        public BarManager(IContainer container)
        {
            container.Add(this);
        }

        /// <summary>
        /// These flags are only stored here. In DevExpress, AllowCustomization lets users customize
        /// the bars, and AllowShowToolbarsPopup shows the toolbars menu on a right-click.
        /// </summary>
        public bool AllowCustomization { get; set; }
        public bool AllowQuickCustomization { get; set; }
        public bool AllowShowToolbarsPopup { get; set; }
        public List<Bar> Bars { get; } = new List<Bar>();
        public List<BarDockControl> DockControls { get; } = new List<BarDockControl>();
        public Docking.DockManager DockManager { get; set; }
        public Control Form { get; set; }
        public ImageCollection Images { get; set; }
        public List<BarItem> Items { get; } = new List<BarItem>();
        public Bar MainMenu { get; set; }
        public Bar StatusBar { get; set; }
        public int MaxItemId { get; set; }

        public void BeginInit()
        {
        }

        /// <summary>
        /// Strips are built only here, so items or links added later never appear, except in sub
        /// menus, which are rebuilt on opening. DevExpress bars follow such changes at run time.
        /// </summary>
        public void EndInit()
        {
            DockStyle[] order = { DockStyle.Top, DockStyle.Bottom, DockStyle.Left, DockStyle.Right };
            for (int i = 0; i < DockControls.Count && i < order.Length; i++)
            {
                if (DockControls[i].Dock == DockStyle.None) DockControls[i].Dock = order[i];
            }
            foreach (BarItem item in Items) item.Manager = this;

            List<Bar> bars = new List<Bar>(Bars);
            bars.Sort((a, b) => a.DockRow.CompareTo(b.DockRow));
            foreach (Bar bar in bars)
            {
                ToolStrip strip;
                if (bar == MainMenu) strip = new MenuStrip();
                else if (bar == StatusBar) strip = new StatusStrip();
                else strip = new ToolStrip { ImageScalingSize = new Size(32, 32) };
                strip.GripStyle = ToolStripGripStyle.Hidden;
                Fill(strip, bar.LinksPersistInfo);
                // Large buttons: room for the glyph above one line of caption.
                if (!(strip is MenuStrip) && !(strip is StatusStrip)) strip.Height = strip.ImageScalingSize.Height + strip.Font.Height + 10;

                // A floating (None) or Standalone bar goes to the top in this stub. DevExpress
                // floats the first and places the second in a standalone dock control.
                DockStyle dock = bar.DockStyle == BarDockStyle.Bottom ? DockStyle.Bottom
                    : bar.DockStyle == BarDockStyle.Left ? DockStyle.Left
                    : bar.DockStyle == BarDockStyle.Right ? DockStyle.Right : DockStyle.Top;
                BarDockControl host = DockControls.Find(control => control.Dock == dock);
                if (host == null) continue;
                strip.Dock = dock == DockStyle.Left || dock == DockStyle.Right ? DockStyle.Left : DockStyle.Top;
                host.Controls.Add(strip);
                // Later rows dock inside the earlier ones.
                strip.BringToFront();
            }
        }

        /// <summary>
        /// Fills a strip (a bar or a drop-down) with the items of the links.
        /// </summary>
        private void Fill(ToolStrip owner, List<LinkPersistInfo> links)
        {
            bool inMenu = owner is MenuStrip || owner is ToolStripDropDown;
            foreach (LinkPersistInfo link in links)
            {
                if (!link.Visible) continue;
                if (link.BeginGroup && owner.Items.Count > 0) owner.Items.Add(new ToolStripSeparator());
                BarListItem list = link.Item as BarListItem;
                if (list != null)
                {
                    for (int i = 0; i < list.Strings.Count; i++) owner.Items.Add(CreateListEntry(list, i, inMenu));
                    continue;
                }
                ToolStripItem view = CreateView(link, inMenu, owner is StatusStrip);
                view.Tag = link.Item;
                link.Item.Manager = this;
                link.Item.Views.Add(view);
                link.Item.UpdateView(view);
                owner.Items.Add(view);
            }
        }

        private ToolStripItem CreateListEntry(BarListItem list, int index, bool inMenu)
        {
            ToolStripItem entry = inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
            entry.Text = list.Strings[index];
            bool check = list.ShowChecks && index == list.DataIndex;
            if (inMenu) ((ToolStripMenuItem)entry).Checked = check;
            else ((ToolStripButton)entry).Checked = check;
            entry.Click += delegate { list.OnListItemClick(index); };
            return entry;
        }

        private ToolStripItem CreateView(LinkPersistInfo link, bool inMenu, bool inStatus)
        {
            BarItem item = link.Item;
            if (item is BarStaticItem) return inStatus ? new ToolStripStatusLabel() : new ToolStripLabel();

            BarSubItem sub = item as BarSubItem;
            if (sub != null)
            {
                ToolStripDropDownItem dropDownItem = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
                Fill(dropDownItem.DropDown, sub.LinksPersistInfo);
                // Rebuilt on every opening: list items can have gained strings or a new check.
                dropDownItem.DropDownOpening += delegate
                {
                    Release(dropDownItem.DropDownItems);
                    Fill(dropDownItem.DropDown, sub.LinksPersistInfo);
                    LookAndFeelPainter.Apply(dropDownItem.DropDown);
                };
                return dropDownItem;
            }

            ToolStripItem view;
            if (inMenu)
            {
                view = new ToolStripMenuItem();
            }
            else
            {
                // A Standard link keeps the ToolStripButton default of image and text. DevExpress
                // shows only the glyph when the item has one.
                view = new ToolStripButton();
                if (link.PaintStyle == BarItemPaintStyle.CaptionGlyph)
                {
                    view.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                    view.TextImageRelation = TextImageRelation.ImageAboveText;
                }
                else if (link.PaintStyle == BarItemPaintStyle.Caption)
                {
                    view.DisplayStyle = ToolStripItemDisplayStyle.Text;
                }
            }
            view.Click += delegate { item.OnClick(); };
            return view;
        }

        /// <summary>
        /// Removes strip items and detaches them from their bar items.
        /// </summary>
        private static void Release(ToolStripItemCollection items)
        {
            ToolStripItem[] views = new ToolStripItem[items.Count];
            items.CopyTo(views, 0);
            items.Clear();
            foreach (ToolStripItem view in views)
            {
                ToolStripDropDownItem dropDownItem = view as ToolStripDropDownItem;
                if (dropDownItem != null) Release(dropDownItem.DropDownItems);
                BarItem item = view.Tag as BarItem;
                if (item != null) item.Views.Remove(view);
                view.Dispose();
            }
        }
    }
}
