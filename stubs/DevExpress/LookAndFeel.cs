// Stand-in for DevExpress.LookAndFeel and DevExpress.Skins (not available here): the default look
// of the application as six colour schemes (four skins, Office2003, Style3D), applied at once to
// the controls of every open form.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, WindowsXP, Skin }

    /// <summary>
    /// A look: a style and, for the Skin style, a skin name. Changing the default look recolours
    /// the open forms.
    /// </summary>
    public class UserLookAndFeel
    {
        /// <summary>
        /// Internal here, so code outside this assembly reaches the default look only through
        /// DefaultLookAndFeel.LookAndFeel, whereas DevExpress makes UserLookAndFeel.Default public.
        /// </summary>
        internal static readonly UserLookAndFeel Default = new UserLookAndFeel();

        private LookAndFeelStyle _style = LookAndFeelStyle.Skin;
        private string _skinName;

        public LookAndFeelStyle Style
        {
            get { return _style; }
            set { _style = value; OnChanged(); }
        }

        public string SkinName
        {
            get { return _skinName; }
            set { _skinName = value; OnChanged(); }
        }

        public bool UseDefaultLookAndFeel { get; set; } = true;

        private void OnChanged()
        {
            // Only the default look repaints anything in this stub, and only the forms open at
            // that moment. Changing a PanelControl's own look has no effect until the default
            // changes, and forms opened later keep their plain WinForms colours. In DevExpress, a
            // control's own look applies to it at once, and controls created later follow the
            // default.
            if (this != Default) return;
            foreach (Form form in Application.OpenForms)
            {
                LookAndFeelPainter.Apply(form);
            }
        }
    }

    /// <summary>
    /// The component that holds the application's default look.
    /// </summary>
    public class DefaultLookAndFeel : Component
    {
        public DefaultLookAndFeel(IContainer container)
        {
            container.Add(this);
        }

        public UserLookAndFeel LookAndFeel { get { return UserLookAndFeel.Default; } }
    }

    /// <summary>
    /// The colours of one look.
    /// </summary>
    internal class ColorScheme
    {
        public Color Back, Fore, Window, WindowText, Header, Bar;

        private ColorScheme(Color back, Color fore, Color window, Color windowText, Color header, Color bar)
        {
            Back = back; Fore = fore; Window = window; WindowText = windowText; Header = header; Bar = bar;
        }

        private static readonly ColorScheme System3D = new ColorScheme(SystemColors.Control, SystemColors.ControlText,
            SystemColors.Window, SystemColors.WindowText, SystemColors.ControlDark, SystemColors.Control);

        private static readonly Dictionary<string, ColorScheme> Skins = new Dictionary<string, ColorScheme>
        {
            { "Caramel", new ColorScheme(Color.FromArgb(238, 226, 204), Color.FromArgb(84, 58, 30),
                Color.FromArgb(255, 251, 242), Color.FromArgb(60, 40, 20), Color.FromArgb(212, 186, 146), Color.FromArgb(226, 206, 170)) },
            { "The Asphalt World", new ColorScheme(Color.FromArgb(78, 82, 88), Color.FromArgb(236, 236, 236),
                Color.FromArgb(226, 228, 230), Color.FromArgb(20, 20, 20), Color.FromArgb(52, 56, 62), Color.FromArgb(60, 64, 70)) },
            { "Liquid Sky", new ColorScheme(Color.FromArgb(200, 228, 250), Color.FromArgb(16, 52, 102),
                Color.FromArgb(240, 249, 255), Color.FromArgb(10, 40, 80), Color.FromArgb(120, 186, 236), Color.FromArgb(150, 204, 244)) },
            { "Money Twins", new ColorScheme(Color.FromArgb(214, 230, 222), Color.FromArgb(28, 62, 50),
                Color.FromArgb(246, 252, 248), Color.FromArgb(20, 50, 40), Color.FromArgb(164, 202, 184), Color.FromArgb(188, 218, 202)) },
        };

        private static readonly ColorScheme Office2003 = new ColorScheme(Color.FromArgb(222, 234, 252), Color.Black,
            Color.White, Color.Black, Color.FromArgb(170, 196, 240), Color.FromArgb(190, 212, 246));

        public static ColorScheme For(UserLookAndFeel look)
        {
            if (look.Style == LookAndFeelStyle.Office2003) return Office2003;
            ColorScheme scheme;
            // Only these four skin names are known in this stub. Any other name, a null name, and
            // the Flat, UltraFlat and WindowsXP styles all get the system colours, while
            // DevExpress ships many more skins.
            if (look.Style == LookAndFeelStyle.Skin && look.SkinName != null && Skins.TryGetValue(look.SkinName, out scheme)) return scheme;
            return System3D;
        }
    }

    /// <summary>
    /// Paints a control tree with the colours of the default look.
    /// </summary>
    internal static class LookAndFeelPainter
    {
        private static readonly ToolStripRenderer Renderer = new SchemeRenderer();

        public static void Apply(Control control)
        {
            Apply(control, ColorScheme.For(UserLookAndFeel.Default));
        }

        private static void Apply(Control control, ColorScheme scheme)
        {
            DevExpress.XtraEditors.PanelControl panel = control as DevExpress.XtraEditors.PanelControl;
            ColorScheme own = panel != null && !panel.LookAndFeel.UseDefaultLookAndFeel ? ColorScheme.For(panel.LookAndFeel) : scheme;
            ToolStrip strip = control as ToolStrip;
            DataGridView grid = control as DataGridView;
            if (strip != null)
            {
                ApplyStrip(strip, scheme);
                return;
            }
            if (grid != null)
            {
                grid.EnableHeadersVisualStyles = false;
                grid.BackgroundColor = scheme.Back;
                grid.GridColor = scheme.Header;
                grid.DefaultCellStyle.BackColor = scheme.Window;
                grid.DefaultCellStyle.ForeColor = scheme.WindowText;
                grid.ColumnHeadersDefaultCellStyle.BackColor = scheme.Header;
                grid.ColumnHeadersDefaultCellStyle.ForeColor = scheme.Fore;
                grid.RowHeadersDefaultCellStyle.BackColor = scheme.Header;
                grid.RowHeadersDefaultCellStyle.ForeColor = scheme.Fore;
            }
            else if (control is TextBoxBase || control is ListControl || control is TreeView || control is ListView)
            {
                control.BackColor = scheme.Window;
                control.ForeColor = scheme.WindowText;
            }
            else if (control is DevExpress.XtraBars.BarDockControl)
            {
                control.BackColor = scheme.Bar;
            }
            else if (control is DevExpress.XtraBars.Docking.DockPanelCaption)
            {
                control.BackColor = scheme.Header;
                control.ForeColor = scheme.Fore;
            }
            else
            {
                control.BackColor = own.Back;
                control.ForeColor = own.Fore;
            }
            foreach (Control child in control.Controls)
            {
                Apply(child, scheme);
            }
        }

        private static void ApplyStrip(ToolStrip strip, ColorScheme scheme)
        {
            strip.Renderer = Renderer;
            strip.BackColor = scheme.Bar;
            strip.ForeColor = scheme.Fore;
            foreach (ToolStripItem item in strip.Items)
            {
                ToolStripDropDownItem dropDownItem = item as ToolStripDropDownItem;
                if (dropDownItem != null && dropDownItem.HasDropDownItems)
                {
                    ApplyStrip(dropDownItem.DropDown, scheme);
                }
            }
        }
    }

    /// <summary>
    /// The system renderer (it paints a strip with its BackColor), drawing check marks itself.
    /// </summary>
    internal class SchemeRenderer : ToolStripSystemRenderer
    {
        protected override void OnRenderItemCheck(ToolStripItemImageRenderEventArgs e)
        {
            Rectangle r = e.ImageRectangle;
            using (Pen pen = new Pen(e.Item.ForeColor, 2))
            {
                e.Graphics.DrawLines(pen, new[] {
                    new Point(r.Left + r.Width / 4, r.Top + r.Height / 2),
                    new Point(r.Left + r.Width * 2 / 5, r.Bottom - r.Height / 4),
                    new Point(r.Right - r.Width / 4, r.Top + r.Height / 4) });
            }
        }
    }
}

namespace DevExpress.Skins
{
    /// <summary>
    /// Present so that `using DevExpress.Skins;` compiles; the skins themselves are the colour
    /// schemes of DevExpress.LookAndFeel.
    /// </summary>
    public static class SkinManager
    {
    }
}
