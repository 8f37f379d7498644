// Stand-in for DevExpress.XtraBars.Docking (not available here): dock panels as panels docked to
// a side of the form, with a caption bar whose close button hides the panel.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Docking
{
    public enum DockingStyle { Float, Top, Bottom, Left, Right, Fill }

    public enum DockVisibility { Visible, Hidden, AutoHide }

    public enum TabsPosition { Bottom, Top, Left, Right }

    public delegate void DockPanelEventHandler(object sender, DockPanelEventArgs e);

    public class DockPanelEventArgs : EventArgs
    {
        public DockPanelEventArgs(DockPanel panel)
        {
            Panel = panel;
        }

        public DockPanel Panel { get; private set; }
    }

    /// <summary>
    /// Owns the dock panels of a form; keeps the controls named in TopZIndexControls (the bars)
    /// outside the panels.
    /// </summary>
    public class DockManager : Component, ISupportInitialize
    {
        public DockManager()
        {
        }

        public DockManager(IContainer container)
        {
            container.Add(this);
        }

        public Control Form { get; set; }
        public List<DockPanel> RootPanels { get; } = new List<DockPanel>();
        public List<string> TopZIndexControls { get; } = new List<string>();

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            if (Form == null) return;
            // Sent to the back in their order, they are docked first: outermost.
            List<Control> controls = new List<Control>();
            foreach (Control control in Form.Controls) controls.Add(control);
            foreach (Control control in controls)
            {
                if (TopZIndexControls.Contains(control.GetType().FullName)) control.SendToBack();
            }
        }
    }

    /// <summary>
    /// The caption bar of a dock panel: its text and a close button.
    /// </summary>
    internal class DockPanelCaption : Panel
    {
        public readonly Label Title = new Label();
        // A label, not a button: Mono draws no text on a button this small.
        public readonly Label CloseButton = new Label();

        public DockPanelCaption()
        {
            Dock = DockStyle.Top;
            Height = 20;
            Title.Dock = DockStyle.Fill;
            Title.TextAlign = ContentAlignment.MiddleLeft;
            CloseButton.Dock = DockStyle.Right;
            CloseButton.Width = 20;
            CloseButton.Text = "\u00d7";
            CloseButton.TextAlign = ContentAlignment.MiddleCenter;
            Controls.Add(Title);
            Controls.Add(CloseButton);
        }
    }

    /// <summary>
    /// A panel docked by Dock to its side of the form, OriginalSize wide or high, with a caption
    /// bar showing Text; the close button hides it and raises ClosedPanel.
    /// </summary>
    public class DockPanel : Panel
    {
        private readonly DockPanelCaption _caption = new DockPanelCaption();
        private DockingStyle _dock = DockingStyle.Float;
        private Size _originalSize;
        private DockVisibility _visibility = DockVisibility.Visible;

        public DockPanel()
        {
            _caption.CloseButton.Click += delegate { Close(); };
            Controls.Add(_caption);
        }

        public Guid ID { get; set; }
        public TabsPosition TabsPosition { get; set; }

        public event DockPanelEventHandler ClosedPanel;

        public new DockingStyle Dock
        {
            get { return _dock; }
            set
            {
                _dock = value;
                switch (value)
                {
                    case DockingStyle.Top: base.Dock = DockStyle.Top; break;
                    case DockingStyle.Bottom: base.Dock = DockStyle.Bottom; break;
                    case DockingStyle.Left: base.Dock = DockStyle.Left; break;
                    case DockingStyle.Right: base.Dock = DockStyle.Right; break;
                    case DockingStyle.Fill: base.Dock = DockStyle.Fill; break;
                    default: base.Dock = DockStyle.None; break;
                }
                ApplyOriginalSize();
            }
        }

        public Size OriginalSize
        {
            get { return _originalSize; }
            set { _originalSize = value; ApplyOriginalSize(); }
        }

        public DockVisibility Visibility
        {
            get { return _visibility; }
            set
            {
                _visibility = value;
                Visible = value != DockVisibility.Hidden;
            }
        }

        private void ApplyOriginalSize()
        {
            if (_originalSize.IsEmpty) return;
            if (_dock == DockingStyle.Left || _dock == DockingStyle.Right) Width = _originalSize.Width;
            else if (_dock == DockingStyle.Top || _dock == DockingStyle.Bottom) Height = _originalSize.Height;
        }

        private void Close()
        {
            Visibility = DockVisibility.Hidden;
            if (ClosedPanel != null) ClosedPanel(this, new DockPanelEventArgs(this));
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            _caption.Title.Text = Text;
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            // The caption docks first (last in the collection), so the container fills below it.
            if (e.Control != _caption) _caption.SendToBack();
        }
    }

    /// <summary>
    /// The client area of a dock panel, filling it below the caption.
    /// </summary>
    public class ControlContainer : Panel
    {
        public ControlContainer()
        {
            Dock = DockStyle.Fill;
        }
    }
}
