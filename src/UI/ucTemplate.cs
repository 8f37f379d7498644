/*
 * User control whose designer part docks navigation, information and summary panels left, bottom
 * and right around pnlItems, which fills the remaining space.
 */
using System.Windows.Forms;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraGrid.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;

namespace Gartatia.Rebounder.UI
{
    public partial class ucTemplate : UserControl
    {
        public ucTemplate()
        {
            InitializeComponent();
        }
    }
}
