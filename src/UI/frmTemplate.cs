/*
 * Base XtraForm whose constructor only runs the designer setup, giving a centred form with a fixed
 * starting client size and its icon loaded from the form's resources.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Events;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraBars;

namespace Gartatia.Rebounder.UI
{
    public partial class frmTemplate : DevExpress.XtraEditors.XtraForm
    {
        public frmTemplate()
        {
            InitializeComponent();
        }
    }
    
}
