// Stand-in for DevExpress.XtraTab (not available here): a tab control whose pages can be taken
// off the tab strip and put back in their order, raising SelectedPageChanging before a page
// is selected.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraTab
{
    public delegate void TabPageChangingEventHandler(object sender, TabPageChangingEventArgs e);

    public class TabPageChangingEventArgs : CancelEventArgs
    {
        public TabPageChangingEventArgs(XtraTabPage prevPage, XtraTabPage page)
        {
            PrevPage = prevPage;
            Page = page;
        }

        public XtraTabPage PrevPage { get; private set; }
        public XtraTabPage Page { get; private set; }
    }

    public class XtraTabControl : TabControl, ISupportInitialize
    {
        /// <summary>
        /// Every page ever added, in order, shown or not.
        /// </summary>
        private readonly List<XtraTabPage> _pages = new List<XtraTabPage>();
        private XtraTabPage _pendingSelection;
        private XtraTabPage _shownPage;

        public event TabPageChangingEventHandler SelectedPageChanging;

        /// <summary>
        /// The selected page; a page set before it is added is selected at EndInit.
        /// </summary>
        public XtraTabPage SelectedTabPage
        {
            get { return SelectedTab as XtraTabPage; }
            set
            {
                if (value != null && value.Parent != this)
                {
                    _pendingSelection = value;
                    return;
                }
                SelectedTab = value;
            }
        }

        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            base.OnSelecting(e);
            if (e.Cancel || SelectedPageChanging == null) return;
            TabPageChangingEventArgs args = new TabPageChangingEventArgs(_shownPage, e.TabPage as XtraTabPage);
            SelectedPageChanging(this, args);
            e.Cancel = args.Cancel;
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            _shownPage = SelectedTabPage;
            base.OnSelectedIndexChanged(e);
        }

        internal void Register(XtraTabPage page)
        {
            if (!_pages.Contains(page)) _pages.Add(page);
        }

        /// <summary>
        /// Puts a page back on the tab strip after the shown pages that precede it.
        /// </summary>
        internal void ShowPage(XtraTabPage page)
        {
            if (page.Parent == this) return;
            int index = 0;
            foreach (XtraTabPage other in _pages)
            {
                if (other == page) break;
                if (other.Parent == this) index++;
            }
            TabPages.Insert(index, page);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            if (_pendingSelection != null && _pendingSelection.Parent == this) SelectedTab = _pendingSelection;
            _pendingSelection = null;
            _shownPage = SelectedTabPage;
        }
    }

    public class XtraTabPage : TabPage
    {
        private XtraTabControl _owner;
        private bool _pageVisible = true;

        /// <summary>
        /// False takes the page off its tab control's strip; true puts it back in its order.
        /// </summary>
        public bool PageVisible
        {
            get { return _pageVisible; }
            set
            {
                _pageVisible = value;
                if (_owner == null) return;
                if (value) _owner.ShowPage(this);
                else _owner.TabPages.Remove(this);
            }
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            XtraTabControl owner = Parent as XtraTabControl;
            if (owner != null)
            {
                _owner = owner;
                owner.Register(this);
            }
        }
    }
}
