namespace Gartatia.Rebounder.UI
{
    partial class frmContainer
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmContainer));
            this.barPopupMenu = new DevExpress.XtraBars.Bar();
            this.tbiNew = new DevExpress.XtraBars.BarLargeButtonItem();
            this.tbiOpen = new DevExpress.XtraBars.BarLargeButtonItem();
            this.tbiSave = new DevExpress.XtraBars.BarLargeButtonItem();
            this.tbiSaveAs = new DevExpress.XtraBars.BarLargeButtonItem();
            this.tbiPrint = new DevExpress.XtraBars.BarLargeButtonItem();
            this.tbiDelete = new DevExpress.XtraBars.BarLargeButtonItem();
            this.tbiAddPart = new DevExpress.XtraBars.BarLargeButtonItem();
            this.tbiDeletePart = new DevExpress.XtraBars.BarLargeButtonItem();
            this.tbiConnect = new DevExpress.XtraBars.BarLargeButtonItem();
            this.tbiDisconnect = new DevExpress.XtraBars.BarLargeButtonItem();
            this.tbiImport = new DevExpress.XtraBars.BarLargeButtonItem();
            this.tbiImportCurve = new DevExpress.XtraBars.BarLargeButtonItem();
            this.tbiExportCurve = new DevExpress.XtraBars.BarLargeButtonItem();
            this.tbiReadCurve = new DevExpress.XtraBars.BarLargeButtonItem();
            this.tbiWriteCurve = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barMenu = new DevExpress.XtraBars.Bar();
            this.bsiFile = new DevExpress.XtraBars.BarSubItem();
            this.bsiLanguages = new DevExpress.XtraBars.BarSubItem();
            this.bliLanguages = new DevExpress.XtraBars.BarListItem();
            this.bbiOpen = new DevExpress.XtraBars.BarLargeButtonItem();
            this.bbiSave = new DevExpress.XtraBars.BarLargeButtonItem();
            this.bbiPrint = new DevExpress.XtraBars.BarLargeButtonItem();
            this.bbiPrintPreview = new DevExpress.XtraBars.BarLargeButtonItem();
            this.bbiExport = new DevExpress.XtraBars.BarLargeButtonItem();
            this.bsiSkins = new DevExpress.XtraBars.BarSubItem();
            this.bliSkins = new DevExpress.XtraBars.BarListItem();
            this.bbiExit = new DevExpress.XtraBars.BarLargeButtonItem();
            this.bsiWindows = new DevExpress.XtraBars.BarSubItem();
            this.bciShowNavigateBar = new DevExpress.XtraBars.BarCheckItem();
            this.bciShowInformationBar = new DevExpress.XtraBars.BarCheckItem();
            this.bciShowSummaryBar = new DevExpress.XtraBars.BarCheckItem();
            this.bsiHelp = new DevExpress.XtraBars.BarSubItem();
            this.bbiHelp = new DevExpress.XtraBars.BarLargeButtonItem();
            this.bbiAbout = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barStatus = new DevExpress.XtraBars.Bar();
            this.bsiConnectionStatus = new DevExpress.XtraBars.BarStaticItem();
            this.bsiInstrumentModel = new DevExpress.XtraBars.BarStaticItem();
            this.bsiSerialNumber = new DevExpress.XtraBars.BarStaticItem();
            this.bsiPartCount = new DevExpress.XtraBars.BarStaticItem();
            this.bsiFunction = new DevExpress.XtraBars.BarStaticItem();
            this.bsiCopyRight = new DevExpress.XtraBars.BarStaticItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.dockManager = new DevExpress.XtraBars.Docking.DockManager(this.components);
            this.dpNavigate = new DevExpress.XtraBars.Docking.DockPanel();
            this.dpcLeft = new DevExpress.XtraBars.Docking.ControlContainer();
            this.treParts = new DevExpress.XtraTreeList.TreeList();
            this.dpInformation = new DevExpress.XtraBars.Docking.DockPanel();
            this.dpcBottom = new DevExpress.XtraBars.Docking.ControlContainer();
            this.memoBar = new DevExpress.XtraEditors.MemoEdit();
            this.dpSummary = new DevExpress.XtraBars.Docking.DockPanel();
            this.dpcRight = new DevExpress.XtraBars.Docking.ControlContainer();
            this.barProgress = new DevExpress.XtraEditors.ProgressBarControl();
            this.vgcItems = new DevExpress.XtraVerticalGrid.VGridControl();
            this.barImages = new DevExpress.Utils.ImageCollection(this.components);
            this.bsiServer = new DevExpress.XtraBars.BarStaticItem();
            this.barLargeButtonItem3 = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barLargeButtonItem4 = new DevExpress.XtraBars.BarLargeButtonItem();
            this.pnlContainer = new DevExpress.XtraEditors.PanelControl();
            this.tcMain = new DevExpress.XtraTab.XtraTabControl();
            this.tpSystemSetting = new DevExpress.XtraTab.XtraTabPage();
            this.pnlItems = new System.Windows.Forms.Panel();
            this.vgcProjects = new DevExpress.XtraVerticalGrid.VGridControl();
            this.tpRebound = new DevExpress.XtraTab.XtraTabPage();
            this.gcRebounds = new DevExpress.XtraGrid.GridControl();
            this.gvRebounds = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tpStrengthCurve = new DevExpress.XtraTab.XtraTabPage();
            this.lblCurveType = new DevExpress.XtraEditors.LabelControl();
            this.cboCurveType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.gcStrengthCurves = new DevExpress.XtraGrid.GridControl();
            this.gvStrengthCurves = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tpStatisticReport = new DevExpress.XtraTab.XtraTabPage();
            this.DefaultLookAndFeel = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            this.dlgSave = new System.Windows.Forms.SaveFileDialog();
            this.dlgOpen = new System.Windows.Forms.OpenFileDialog();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager)).BeginInit();
            this.dpNavigate.SuspendLayout();
            this.dpcLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treParts)).BeginInit();
            this.dpInformation.SuspendLayout();
            this.dpcBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoBar.Properties)).BeginInit();
            this.dpSummary.SuspendLayout();
            this.dpcRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barProgress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vgcItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlContainer)).BeginInit();
            this.pnlContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tcMain)).BeginInit();
            this.tcMain.SuspendLayout();
            this.tpSystemSetting.SuspendLayout();
            this.pnlItems.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.vgcProjects)).BeginInit();
            this.tpRebound.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcRebounds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvRebounds)).BeginInit();
            this.tpStrengthCurve.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboCurveType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcStrengthCurves)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvStrengthCurves)).BeginInit();
            this.SuspendLayout();
            // 
            // barPopupMenu
            // 
            this.barPopupMenu.BarName = "PopupMenu";
            this.barPopupMenu.DockCol = 0;
            this.barPopupMenu.DockRow = 1;
            this.barPopupMenu.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.barPopupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.tbiNew, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.tbiOpen, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.tbiSave, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.tbiSaveAs, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.tbiPrint, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.tbiDelete, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.tbiAddPart, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.tbiDeletePart, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.tbiConnect, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.tbiDisconnect, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.tbiImport, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.tbiImportCurve, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.tbiExportCurve, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.tbiReadCurve, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.tbiWriteCurve, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this.barPopupMenu.OptionsBar.AllowQuickCustomization = false;
            resources.ApplyResources(this.barPopupMenu, "barPopupMenu");
            // 
            // tbiNew
            // 
            resources.ApplyResources(this.tbiNew, "tbiNew");
            this.tbiNew.Id = 77;
            this.tbiNew.ImageIndex = 24;
            this.tbiNew.Name = "tbiNew";
            this.tbiNew.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.tbiNew_ItemClick);
            // 
            // tbiOpen
            // 
            resources.ApplyResources(this.tbiOpen, "tbiOpen");
            this.tbiOpen.Id = 78;
            this.tbiOpen.ImageIndex = 7;
            this.tbiOpen.Name = "tbiOpen";
            this.tbiOpen.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.tbiOpen_ItemClick);
            // 
            // tbiSave
            // 
            resources.ApplyResources(this.tbiSave, "tbiSave");
            this.tbiSave.Id = 54;
            this.tbiSave.ImageIndex = 10;
            this.tbiSave.Name = "tbiSave";
            this.tbiSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.tbiSave_ItemClick);
            // 
            // tbiSaveAs
            // 
            resources.ApplyResources(this.tbiSaveAs, "tbiSaveAs");
            this.tbiSaveAs.Id = 79;
            this.tbiSaveAs.ImageIndex = 21;
            this.tbiSaveAs.Name = "tbiSaveAs";
            this.tbiSaveAs.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.tbiSaveAs_ItemClick);
            // 
            // tbiPrint
            // 
            resources.ApplyResources(this.tbiPrint, "tbiPrint");
            this.tbiPrint.Id = 74;
            this.tbiPrint.ImageIndex = 9;
            this.tbiPrint.Name = "tbiPrint";
            this.tbiPrint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.tbiPrint_ItemClick);
            // 
            // tbiDelete
            // 
            resources.ApplyResources(this.tbiDelete, "tbiDelete");
            this.tbiDelete.Id = 62;
            this.tbiDelete.ImageIndex = 13;
            this.tbiDelete.Name = "tbiDelete";
            this.tbiDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.tbiDelete_ItemClick);
            // 
            // tbiAddPart
            // 
            resources.ApplyResources(this.tbiAddPart, "tbiAddPart");
            this.tbiAddPart.Id = 63;
            this.tbiAddPart.ImageIndex = 6;
            this.tbiAddPart.Name = "tbiAddPart";
            this.tbiAddPart.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.tbiAddPart_ItemClick);
            // 
            // tbiDeletePart
            // 
            resources.ApplyResources(this.tbiDeletePart, "tbiDeletePart");
            this.tbiDeletePart.Id = 64;
            this.tbiDeletePart.ImageIndex = 13;
            this.tbiDeletePart.Name = "tbiDeletePart";
            this.tbiDeletePart.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.tbiDeletePart_ItemClick);
            // 
            // tbiConnect
            // 
            resources.ApplyResources(this.tbiConnect, "tbiConnect");
            this.tbiConnect.Id = 56;
            this.tbiConnect.ImageIndex = 14;
            this.tbiConnect.Name = "tbiConnect";
            this.tbiConnect.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.tbiConnect_ItemClick);
            // 
            // tbiDisconnect
            // 
            resources.ApplyResources(this.tbiDisconnect, "tbiDisconnect");
            this.tbiDisconnect.Id = 57;
            this.tbiDisconnect.ImageIndex = 2;
            this.tbiDisconnect.Name = "tbiDisconnect";
            this.tbiDisconnect.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.tbiDisconnect_ItemClick);
            // 
            // tbiImport
            // 
            resources.ApplyResources(this.tbiImport, "tbiImport");
            this.tbiImport.Id = 58;
            this.tbiImport.ImageIndex = 0;
            this.tbiImport.Name = "tbiImport";
            this.tbiImport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.tbiImport_ItemClick);
            // 
            // tbiImportCurve
            // 
            resources.ApplyResources(this.tbiImportCurve, "tbiImportCurve");
            this.tbiImportCurve.Id = 70;
            this.tbiImportCurve.ImageIndex = 11;
            this.tbiImportCurve.Name = "tbiImportCurve";
            this.tbiImportCurve.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.tbiImportCurve_ItemClick);
            // 
            // tbiExportCurve
            // 
            resources.ApplyResources(this.tbiExportCurve, "tbiExportCurve");
            this.tbiExportCurve.Id = 71;
            this.tbiExportCurve.ImageIndex = 23;
            this.tbiExportCurve.Name = "tbiExportCurve";
            this.tbiExportCurve.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.tbiExportCurve_ItemClick);
            // 
            // tbiReadCurve
            // 
            resources.ApplyResources(this.tbiReadCurve, "tbiReadCurve");
            this.tbiReadCurve.Id = 72;
            this.tbiReadCurve.ImageIndex = 3;
            this.tbiReadCurve.Name = "tbiReadCurve";
            this.tbiReadCurve.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.tbiReadCurve_ItemClick);
            // 
            // tbiWriteCurve
            // 
            resources.ApplyResources(this.tbiWriteCurve, "tbiWriteCurve");
            this.tbiWriteCurve.Id = 73;
            this.tbiWriteCurve.ImageIndex = 10;
            this.tbiWriteCurve.Name = "tbiWriteCurve";
            this.tbiWriteCurve.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.tbiWriteCurve_ItemClick);
            // 
            // barManager
            // 
            this.barManager.AllowCustomization = false;
            this.barManager.AllowQuickCustomization = false;
            this.barManager.AllowShowToolbarsPopup = false;
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.barMenu,
            this.barStatus,
            this.barPopupMenu});
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.DockManager = this.dockManager;
            this.barManager.Form = this;
            this.barManager.Images = this.barImages;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.bbiExit,
            this.bsiServer,
            this.bsiConnectionStatus,
            this.bsiInstrumentModel,
            this.bsiFunction,
            this.bsiCopyRight,
            this.bsiFile,
            this.bbiHelp,
            this.bbiAbout,
            this.bsiSkins,
            this.bliSkins,
            this.bsiHelp,
            this.bbiOpen,
            this.bbiSave,
            this.bbiPrint,
            this.bbiPrintPreview,
            this.bbiExport,
            this.bsiWindows,
            this.tbiSave,
            this.tbiConnect,
            this.tbiDisconnect,
            this.tbiImport,
            this.bsiSerialNumber,
            this.bsiPartCount,
            this.tbiDelete,
            this.tbiAddPart,
            this.tbiDeletePart,
            this.barLargeButtonItem3,
            this.barLargeButtonItem4,
            this.bciShowSummaryBar,
            this.bciShowInformationBar,
            this.bciShowNavigateBar,
            this.tbiImportCurve,
            this.tbiExportCurve,
            this.tbiReadCurve,
            this.tbiWriteCurve,
            this.tbiPrint,
            this.bsiLanguages,
            this.bliLanguages,
            this.tbiNew,
            this.tbiOpen,
            this.tbiSaveAs});
            this.barManager.MainMenu = this.barMenu;
            this.barManager.MaxItemId = 80;
            this.barManager.StatusBar = this.barStatus;
            // 
            // barMenu
            // 
            this.barMenu.BarName = "Menu";
            this.barMenu.DockCol = 0;
            this.barMenu.DockRow = 0;
            this.barMenu.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.barMenu.FloatLocation = new System.Drawing.Point(473, 194);
            this.barMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bsiFile),
            new DevExpress.XtraBars.LinkPersistInfo(this.bsiWindows),
            new DevExpress.XtraBars.LinkPersistInfo(this.bsiHelp)});
            this.barMenu.OptionsBar.AllowQuickCustomization = false;
            this.barMenu.OptionsBar.DisableClose = true;
            this.barMenu.OptionsBar.DisableCustomization = true;
            this.barMenu.OptionsBar.MultiLine = true;
            this.barMenu.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.barMenu, "barMenu");
            // 
            // bsiFile
            // 
            resources.ApplyResources(this.bsiFile, "bsiFile");
            this.bsiFile.Id = 13;
            this.bsiFile.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bsiLanguages, true),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, false, this.bbiOpen, false),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, false, this.bbiSave, false),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, false, this.bbiPrint, false),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, false, this.bbiPrintPreview, false),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, false, this.bbiExport, false),
            new DevExpress.XtraBars.LinkPersistInfo(this.bsiSkins, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiExit, true)});
            this.bsiFile.Name = "bsiFile";
            // 
            // bsiLanguages
            // 
            resources.ApplyResources(this.bsiLanguages, "bsiLanguages");
            this.bsiLanguages.Id = 75;
            this.bsiLanguages.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bliLanguages)});
            this.bsiLanguages.Name = "bsiLanguages";
            // 
            // bliLanguages
            // 
            resources.ApplyResources(this.bliLanguages, "bliLanguages");
            this.bliLanguages.Id = 76;
            this.bliLanguages.Name = "bliLanguages";
            this.bliLanguages.ListItemClick += new DevExpress.XtraBars.ListItemClickEventHandler(this.bliLanguages_ListItemClick);
            // 
            // bbiOpen
            // 
            resources.ApplyResources(this.bbiOpen, "bbiOpen");
            this.bbiOpen.Id = 35;
            this.bbiOpen.Name = "bbiOpen";
            this.bbiOpen.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.tbiOpen_ItemClick);
            // 
            // bbiSave
            // 
            resources.ApplyResources(this.bbiSave, "bbiSave");
            this.bbiSave.Id = 36;
            this.bbiSave.Name = "bbiSave";
            this.bbiSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.tbiSave_ItemClick);
            // 
            // bbiPrint
            // 
            resources.ApplyResources(this.bbiPrint, "bbiPrint");
            this.bbiPrint.Id = 37;
            this.bbiPrint.Name = "bbiPrint";
            this.bbiPrint.Visibility = DevExpress.XtraBars.BarItemVisibility.OnlyInCustomizing;
            // 
            // bbiPrintPreview
            // 
            resources.ApplyResources(this.bbiPrintPreview, "bbiPrintPreview");
            this.bbiPrintPreview.Id = 38;
            this.bbiPrintPreview.Name = "bbiPrintPreview";
            this.bbiPrintPreview.Visibility = DevExpress.XtraBars.BarItemVisibility.OnlyInCustomizing;
            // 
            // bbiExport
            // 
            resources.ApplyResources(this.bbiExport, "bbiExport");
            this.bbiExport.Id = 39;
            this.bbiExport.Name = "bbiExport";
            this.bbiExport.Visibility = DevExpress.XtraBars.BarItemVisibility.OnlyInCustomizing;
            // 
            // bsiSkins
            // 
            resources.ApplyResources(this.bsiSkins, "bsiSkins");
            this.bsiSkins.Id = 18;
            this.bsiSkins.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bliSkins)});
            this.bsiSkins.Name = "bsiSkins";
            // 
            // bliSkins
            // 
            resources.ApplyResources(this.bliSkins, "bliSkins");
            this.bliSkins.Id = 19;
            this.bliSkins.Name = "bliSkins";
            this.bliSkins.ShowChecks = true;
            this.bliSkins.Strings.AddRange(new object[] {
            "Caramel",
            "The Asphalt World",
            "Liquid Sky",
            "Money Twins",
            "Office2003",
            "Style3D"});
            this.bliSkins.ListItemClick += new DevExpress.XtraBars.ListItemClickEventHandler(this.bliSkins_ListItemClick);
            // 
            // bbiExit
            // 
            resources.ApplyResources(this.bbiExit, "bbiExit");
            this.bbiExit.Id = 6;
            this.bbiExit.Name = "bbiExit";
            this.bbiExit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiExit_ItemClick);
            // 
            // bsiWindows
            // 
            resources.ApplyResources(this.bsiWindows, "bsiWindows");
            this.bsiWindows.Id = 40;
            this.bsiWindows.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bciShowNavigateBar),
            new DevExpress.XtraBars.LinkPersistInfo(this.bciShowInformationBar),
            new DevExpress.XtraBars.LinkPersistInfo(this.bciShowSummaryBar)});
            this.bsiWindows.Name = "bsiWindows";
            // 
            // bciShowNavigateBar
            // 
            resources.ApplyResources(this.bciShowNavigateBar, "bciShowNavigateBar");
            this.bciShowNavigateBar.Checked = true;
            this.bciShowNavigateBar.Id = 69;
            this.bciShowNavigateBar.Name = "bciShowNavigateBar";
            this.bciShowNavigateBar.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bciShowNavigateBar_CheckedChanged);
            // 
            // bciShowInformationBar
            // 
            resources.ApplyResources(this.bciShowInformationBar, "bciShowInformationBar");
            this.bciShowInformationBar.Checked = true;
            this.bciShowInformationBar.Id = 68;
            this.bciShowInformationBar.Name = "bciShowInformationBar";
            this.bciShowInformationBar.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bciShowInformationBar_CheckedChanged);
            // 
            // bciShowSummaryBar
            // 
            resources.ApplyResources(this.bciShowSummaryBar, "bciShowSummaryBar");
            this.bciShowSummaryBar.Checked = true;
            this.bciShowSummaryBar.Id = 67;
            this.bciShowSummaryBar.Name = "bciShowSummaryBar";
            this.bciShowSummaryBar.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bciShowSummaryBar_CheckedChanged);
            // 
            // bsiHelp
            // 
            resources.ApplyResources(this.bsiHelp, "bsiHelp");
            this.bsiHelp.Id = 24;
            this.bsiHelp.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiHelp, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiAbout)});
            this.bsiHelp.Name = "bsiHelp";
            // 
            // bbiHelp
            // 
            resources.ApplyResources(this.bbiHelp, "bbiHelp");
            this.bbiHelp.Id = 16;
            this.bbiHelp.Name = "bbiHelp";
            // 
            // bbiAbout
            // 
            resources.ApplyResources(this.bbiAbout, "bbiAbout");
            this.bbiAbout.Id = 17;
            this.bbiAbout.Name = "bbiAbout";
            this.bbiAbout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiAbout_ItemClick);
            // 
            // barStatus
            // 
            this.barStatus.BarName = "ToolBar";
            this.barStatus.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.barStatus.DockCol = 0;
            this.barStatus.DockRow = 0;
            this.barStatus.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.barStatus.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bsiConnectionStatus),
            new DevExpress.XtraBars.LinkPersistInfo(this.bsiInstrumentModel),
            new DevExpress.XtraBars.LinkPersistInfo(this.bsiSerialNumber),
            new DevExpress.XtraBars.LinkPersistInfo(this.bsiPartCount),
            new DevExpress.XtraBars.LinkPersistInfo(this.bsiFunction),
            new DevExpress.XtraBars.LinkPersistInfo(this.bsiCopyRight)});
            this.barStatus.OptionsBar.AllowQuickCustomization = false;
            this.barStatus.OptionsBar.DrawDragBorder = false;
            this.barStatus.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.barStatus, "barStatus");
            // 
            // bsiConnectionStatus
            // 
            resources.ApplyResources(this.bsiConnectionStatus, "bsiConnectionStatus");
            this.bsiConnectionStatus.AutoSize = DevExpress.XtraBars.BarStaticItemSize.None;
            this.bsiConnectionStatus.Id = 8;
            this.bsiConnectionStatus.Name = "bsiConnectionStatus";
            this.bsiConnectionStatus.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // bsiInstrumentModel
            // 
            resources.ApplyResources(this.bsiInstrumentModel, "bsiInstrumentModel");
            this.bsiInstrumentModel.AutoSize = DevExpress.XtraBars.BarStaticItemSize.None;
            this.bsiInstrumentModel.Id = 9;
            this.bsiInstrumentModel.Name = "bsiInstrumentModel";
            this.bsiInstrumentModel.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // bsiSerialNumber
            // 
            resources.ApplyResources(this.bsiSerialNumber, "bsiSerialNumber");
            this.bsiSerialNumber.Id = 60;
            this.bsiSerialNumber.Name = "bsiSerialNumber";
            this.bsiSerialNumber.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // bsiPartCount
            // 
            resources.ApplyResources(this.bsiPartCount, "bsiPartCount");
            this.bsiPartCount.Id = 61;
            this.bsiPartCount.Name = "bsiPartCount";
            this.bsiPartCount.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // bsiFunction
            // 
            resources.ApplyResources(this.bsiFunction, "bsiFunction");
            this.bsiFunction.Id = 10;
            this.bsiFunction.Name = "bsiFunction";
            this.bsiFunction.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // bsiCopyRight
            // 
            resources.ApplyResources(this.bsiCopyRight, "bsiCopyRight");
            this.bsiCopyRight.AutoSize = DevExpress.XtraBars.BarStaticItemSize.Spring;
            this.bsiCopyRight.Id = 11;
            this.bsiCopyRight.Name = "bsiCopyRight";
            this.bsiCopyRight.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barDockControlTop
            // 
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            this.barDockControlTop.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlTop.Appearance.GradientMode")));
            this.barDockControlTop.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlTop.Appearance.Image")));
            this.barDockControlTop.CausesValidation = false;
            this.toolTip.SetToolTip(this.barDockControlTop, resources.GetString("barDockControlTop.ToolTip"));
            // 
            // barDockControlBottom
            // 
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            this.barDockControlBottom.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlBottom.Appearance.GradientMode")));
            this.barDockControlBottom.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlBottom.Appearance.Image")));
            this.barDockControlBottom.CausesValidation = false;
            this.toolTip.SetToolTip(this.barDockControlBottom, resources.GetString("barDockControlBottom.ToolTip"));
            // 
            // barDockControlLeft
            // 
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            this.barDockControlLeft.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlLeft.Appearance.GradientMode")));
            this.barDockControlLeft.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlLeft.Appearance.Image")));
            this.barDockControlLeft.CausesValidation = false;
            this.toolTip.SetToolTip(this.barDockControlLeft, resources.GetString("barDockControlLeft.ToolTip"));
            // 
            // barDockControlRight
            // 
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            this.barDockControlRight.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlRight.Appearance.GradientMode")));
            this.barDockControlRight.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlRight.Appearance.Image")));
            this.barDockControlRight.CausesValidation = false;
            this.toolTip.SetToolTip(this.barDockControlRight, resources.GetString("barDockControlRight.ToolTip"));
            // 
            // dockManager
            // 
            this.dockManager.Form = this;
            this.dockManager.RootPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.dpNavigate,
            this.dpInformation,
            this.dpSummary});
            this.dockManager.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "DevExpress.XtraBars.StandaloneBarDockControl",
            "System.Windows.Forms.StatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonControl"});
            // 
            // dpNavigate
            // 
            resources.ApplyResources(this.dpNavigate, "dpNavigate");
            this.dpNavigate.Controls.Add(this.dpcLeft);
            this.dpNavigate.Dock = DevExpress.XtraBars.Docking.DockingStyle.Left;
            this.dpNavigate.ID = new System.Guid("9a5d2c2a-5f47-4202-8ad9-96ac7c96c6bf");
            this.dpNavigate.Name = "dpNavigate";
            this.dpNavigate.OriginalSize = new System.Drawing.Size(200, 200);
            this.toolTip.SetToolTip(this.dpNavigate, resources.GetString("dpNavigate.ToolTip"));
            this.dpNavigate.ClosedPanel += new DevExpress.XtraBars.Docking.DockPanelEventHandler(this.dpNavigate_ClosedPanel);
            // 
            // dpcLeft
            // 
            resources.ApplyResources(this.dpcLeft, "dpcLeft");
            this.dpcLeft.Controls.Add(this.treParts);
            this.dpcLeft.Name = "dpcLeft";
            this.toolTip.SetToolTip(this.dpcLeft, resources.GetString("dpcLeft.ToolTip"));
            // 
            // treParts
            // 
            resources.ApplyResources(this.treParts, "treParts");
            this.treParts.Name = "treParts";
            this.toolTip.SetToolTip(this.treParts, resources.GetString("treParts.ToolTip"));
            this.treParts.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.treParts_FocusedNodeChanged);
            // 
            // dpInformation
            // 
            resources.ApplyResources(this.dpInformation, "dpInformation");
            this.dpInformation.Controls.Add(this.dpcBottom);
            this.dpInformation.Dock = DevExpress.XtraBars.Docking.DockingStyle.Bottom;
            this.dpInformation.ID = new System.Guid("52eba290-8b54-4d4e-a3ef-d3ab69edd0c9");
            this.dpInformation.Name = "dpInformation";
            this.dpInformation.OriginalSize = new System.Drawing.Size(200, 100);
            this.toolTip.SetToolTip(this.dpInformation, resources.GetString("dpInformation.ToolTip"));
            this.dpInformation.ClosedPanel += new DevExpress.XtraBars.Docking.DockPanelEventHandler(this.dpInformation_ClosedPanel);
            // 
            // dpcBottom
            // 
            resources.ApplyResources(this.dpcBottom, "dpcBottom");
            this.dpcBottom.Controls.Add(this.memoBar);
            this.dpcBottom.Name = "dpcBottom";
            this.toolTip.SetToolTip(this.dpcBottom, resources.GetString("dpcBottom.ToolTip"));
            // 
            // memoBar
            // 
            resources.ApplyResources(this.memoBar, "memoBar");
            this.memoBar.Name = "memoBar";
            this.memoBar.Properties.AccessibleDescription = resources.GetString("memoBar.Properties.AccessibleDescription");
            this.memoBar.Properties.AccessibleName = resources.GetString("memoBar.Properties.AccessibleName");
            this.memoBar.Properties.NullValuePrompt = resources.GetString("memoBar.Properties.NullValuePrompt");
            this.memoBar.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("memoBar.Properties.NullValuePromptShowForEmptyValue")));
            this.toolTip.SetToolTip(this.memoBar, resources.GetString("memoBar.ToolTip1"));
            // 
            // dpSummary
            // 
            resources.ApplyResources(this.dpSummary, "dpSummary");
            this.dpSummary.Controls.Add(this.dpcRight);
            this.dpSummary.Dock = DevExpress.XtraBars.Docking.DockingStyle.Right;
            this.dpSummary.ID = new System.Guid("1021a741-f14b-41bc-b078-c048af3ba2f7");
            this.dpSummary.Name = "dpSummary";
            this.dpSummary.OriginalSize = new System.Drawing.Size(210, 200);
            this.toolTip.SetToolTip(this.dpSummary, resources.GetString("dpSummary.ToolTip"));
            this.dpSummary.ClosedPanel += new DevExpress.XtraBars.Docking.DockPanelEventHandler(this.dpSummary_ClosedPanel);
            // 
            // dpcRight
            // 
            resources.ApplyResources(this.dpcRight, "dpcRight");
            this.dpcRight.Controls.Add(this.barProgress);
            this.dpcRight.Controls.Add(this.vgcItems);
            this.dpcRight.Name = "dpcRight";
            this.toolTip.SetToolTip(this.dpcRight, resources.GetString("dpcRight.ToolTip"));
            // 
            // barProgress
            // 
            resources.ApplyResources(this.barProgress, "barProgress");
            this.barProgress.Name = "barProgress";
            this.barProgress.Properties.AccessibleDescription = resources.GetString("barProgress.Properties.AccessibleDescription");
            this.barProgress.Properties.AccessibleName = resources.GetString("barProgress.Properties.AccessibleName");
            this.barProgress.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barProgress.Properties.Appearance.GradientMode")));
            this.barProgress.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barProgress.Properties.Appearance.Image")));
            this.barProgress.Properties.AppearanceDisabled.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barProgress.Properties.AppearanceDisabled.GradientMode")));
            this.barProgress.Properties.AppearanceDisabled.Image = ((System.Drawing.Image)(resources.GetObject("barProgress.Properties.AppearanceDisabled.Image")));
            this.barProgress.Properties.AppearanceFocused.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barProgress.Properties.AppearanceFocused.GradientMode")));
            this.barProgress.Properties.AppearanceFocused.Image = ((System.Drawing.Image)(resources.GetObject("barProgress.Properties.AppearanceFocused.Image")));
            this.barProgress.Properties.AppearanceReadOnly.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barProgress.Properties.AppearanceReadOnly.GradientMode")));
            this.barProgress.Properties.AppearanceReadOnly.Image = ((System.Drawing.Image)(resources.GetObject("barProgress.Properties.AppearanceReadOnly.Image")));
            this.barProgress.Properties.AutoHeight = ((bool)(resources.GetObject("barProgress.Properties.AutoHeight")));
            this.barProgress.Properties.Maximum = 200;
            this.toolTip.SetToolTip(this.barProgress, resources.GetString("barProgress.ToolTip1"));
            // 
            // vgcItems
            // 
            resources.ApplyResources(this.vgcItems, "vgcItems");
            this.vgcItems.Name = "vgcItems";
            this.toolTip.SetToolTip(this.vgcItems, resources.GetString("vgcItems.ToolTip"));
            // 
            // barImages
            // 
            this.barImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("barImages.ImageStream")));
            this.barImages.Images.SetKeyName(29, "disconnect2_cross.png");
            // 
            // bsiServer
            // 
            resources.ApplyResources(this.bsiServer, "bsiServer");
            this.bsiServer.AutoSize = DevExpress.XtraBars.BarStaticItemSize.None;
            this.bsiServer.Id = 7;
            this.bsiServer.Name = "bsiServer";
            this.bsiServer.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barLargeButtonItem3
            // 
            resources.ApplyResources(this.barLargeButtonItem3, "barLargeButtonItem3");
            this.barLargeButtonItem3.Id = 65;
            this.barLargeButtonItem3.Name = "barLargeButtonItem3";
            // 
            // barLargeButtonItem4
            // 
            resources.ApplyResources(this.barLargeButtonItem4, "barLargeButtonItem4");
            this.barLargeButtonItem4.Id = 66;
            this.barLargeButtonItem4.Name = "barLargeButtonItem4";
            // 
            // pnlContainer
            // 
            resources.ApplyResources(this.pnlContainer, "pnlContainer");
            this.pnlContainer.Controls.Add(this.tcMain);
            this.pnlContainer.LookAndFeel.UseDefaultLookAndFeel = false;
            this.pnlContainer.Name = "pnlContainer";
            this.toolTip.SetToolTip(this.pnlContainer, resources.GetString("pnlContainer.ToolTip"));
            // 
            // tcMain
            // 
            resources.ApplyResources(this.tcMain, "tcMain");
            this.tcMain.Name = "tcMain";
            this.tcMain.SelectedTabPage = this.tpSystemSetting;
            this.tcMain.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tpSystemSetting,
            this.tpRebound,
            this.tpStrengthCurve,
            this.tpStatisticReport});
            this.toolTip.SetToolTip(this.tcMain, resources.GetString("tcMain.ToolTip"));
            this.tcMain.SelectedPageChanging += new DevExpress.XtraTab.TabPageChangingEventHandler(this.tcMain_SelectedPageChanging);
            // 
            // tpSystemSetting
            // 
            resources.ApplyResources(this.tpSystemSetting, "tpSystemSetting");
            this.tpSystemSetting.Controls.Add(this.pnlItems);
            this.tpSystemSetting.Name = "tpSystemSetting";
            this.toolTip.SetToolTip(this.tpSystemSetting, resources.GetString("tpSystemSetting.ToolTip"));
            // 
            // pnlItems
            // 
            resources.ApplyResources(this.pnlItems, "pnlItems");
            this.pnlItems.Controls.Add(this.vgcProjects);
            this.pnlItems.Name = "pnlItems";
            this.toolTip.SetToolTip(this.pnlItems, resources.GetString("pnlItems.ToolTip"));
            // 
            // vgcProjects
            // 
            resources.ApplyResources(this.vgcProjects, "vgcProjects");
            this.vgcProjects.Name = "vgcProjects";
            this.vgcProjects.DoubleClick += new System.EventHandler(this.vgcProjects_DoubleClick);
            this.toolTip.SetToolTip(this.vgcProjects, resources.GetString("vgcProjects.ToolTip"));
            // 
            // tpRebound
            // 
            resources.ApplyResources(this.tpRebound, "tpRebound");
            this.tpRebound.Controls.Add(this.gcRebounds);
            this.tpRebound.Name = "tpRebound";
            this.toolTip.SetToolTip(this.tpRebound, resources.GetString("tpRebound.ToolTip"));
            // 
            // gcRebounds
            // 
            resources.ApplyResources(this.gcRebounds, "gcRebounds");
            this.gcRebounds.EmbeddedNavigator.AccessibleDescription = resources.GetString("gcRebounds.EmbeddedNavigator.AccessibleDescription");
            this.gcRebounds.EmbeddedNavigator.AccessibleName = resources.GetString("gcRebounds.EmbeddedNavigator.AccessibleName");
            this.gcRebounds.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gcRebounds.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gcRebounds.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gcRebounds.EmbeddedNavigator.Anchor")));
            this.gcRebounds.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gcRebounds.EmbeddedNavigator.BackgroundImage")));
            this.gcRebounds.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gcRebounds.EmbeddedNavigator.BackgroundImageLayout")));
            this.gcRebounds.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gcRebounds.EmbeddedNavigator.ImeMode")));
            this.gcRebounds.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gcRebounds.EmbeddedNavigator.MaximumSize")));
            this.gcRebounds.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gcRebounds.EmbeddedNavigator.TextLocation")));
            this.gcRebounds.EmbeddedNavigator.ToolTip = resources.GetString("gcRebounds.EmbeddedNavigator.ToolTip");
            this.gcRebounds.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gcRebounds.EmbeddedNavigator.ToolTipIconType")));
            this.gcRebounds.EmbeddedNavigator.ToolTipTitle = resources.GetString("gcRebounds.EmbeddedNavigator.ToolTipTitle");
            this.gcRebounds.MainView = this.gvRebounds;
            this.gcRebounds.Name = "gcRebounds";
            this.toolTip.SetToolTip(this.gcRebounds, resources.GetString("gcRebounds.ToolTip"));
            this.gcRebounds.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvRebounds});
            // 
            // gvRebounds
            // 
            resources.ApplyResources(this.gvRebounds, "gvRebounds");
            this.gvRebounds.GridControl = this.gcRebounds;
            this.gvRebounds.Name = "gvRebounds";
            this.gvRebounds.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(this.gvRebounds_InitNewRow);
            // 
            // tpStrengthCurve
            // 
            resources.ApplyResources(this.tpStrengthCurve, "tpStrengthCurve");
            this.tpStrengthCurve.Controls.Add(this.lblCurveType);
            this.tpStrengthCurve.Controls.Add(this.cboCurveType);
            this.tpStrengthCurve.Controls.Add(this.gcStrengthCurves);
            this.tpStrengthCurve.Name = "tpStrengthCurve";
            this.toolTip.SetToolTip(this.tpStrengthCurve, resources.GetString("tpStrengthCurve.ToolTip"));
            // 
            // lblCurveType
            // 
            resources.ApplyResources(this.lblCurveType, "lblCurveType");
            this.lblCurveType.Name = "lblCurveType";
            this.toolTip.SetToolTip(this.lblCurveType, resources.GetString("lblCurveType.ToolTip"));
            // 
            // cboCurveType
            // 
            resources.ApplyResources(this.cboCurveType, "cboCurveType");
            this.cboCurveType.Name = "cboCurveType";
            this.cboCurveType.Properties.AccessibleDescription = resources.GetString("cboCurveType.Properties.AccessibleDescription");
            this.cboCurveType.Properties.AccessibleName = resources.GetString("cboCurveType.Properties.AccessibleName");
            this.cboCurveType.Properties.AutoHeight = ((bool)(resources.GetObject("cboCurveType.Properties.AutoHeight")));
            this.cboCurveType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboCurveType.Properties.Buttons"))))});
            this.cboCurveType.Properties.NullValuePrompt = resources.GetString("cboCurveType.Properties.NullValuePrompt");
            this.cboCurveType.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cboCurveType.Properties.NullValuePromptShowForEmptyValue")));
            this.toolTip.SetToolTip(this.cboCurveType, resources.GetString("cboCurveType.ToolTip1"));
            this.cboCurveType.SelectedIndexChanged += new System.EventHandler(this.cboCurveType_SelectedIndexChanged);
            // 
            // gcStrengthCurves
            // 
            resources.ApplyResources(this.gcStrengthCurves, "gcStrengthCurves");
            this.gcStrengthCurves.EmbeddedNavigator.AccessibleDescription = resources.GetString("gcStrengthCurves.EmbeddedNavigator.AccessibleDescription");
            this.gcStrengthCurves.EmbeddedNavigator.AccessibleName = resources.GetString("gcStrengthCurves.EmbeddedNavigator.AccessibleName");
            this.gcStrengthCurves.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gcStrengthCurves.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gcStrengthCurves.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gcStrengthCurves.EmbeddedNavigator.Anchor")));
            this.gcStrengthCurves.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gcStrengthCurves.EmbeddedNavigator.BackgroundImage")));
            this.gcStrengthCurves.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gcStrengthCurves.EmbeddedNavigator.BackgroundImageLayout")));
            this.gcStrengthCurves.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gcStrengthCurves.EmbeddedNavigator.ImeMode")));
            this.gcStrengthCurves.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gcStrengthCurves.EmbeddedNavigator.MaximumSize")));
            this.gcStrengthCurves.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gcStrengthCurves.EmbeddedNavigator.TextLocation")));
            this.gcStrengthCurves.EmbeddedNavigator.ToolTip = resources.GetString("gcStrengthCurves.EmbeddedNavigator.ToolTip");
            this.gcStrengthCurves.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gcStrengthCurves.EmbeddedNavigator.ToolTipIconType")));
            this.gcStrengthCurves.EmbeddedNavigator.ToolTipTitle = resources.GetString("gcStrengthCurves.EmbeddedNavigator.ToolTipTitle");
            this.gcStrengthCurves.MainView = this.gvStrengthCurves;
            this.gcStrengthCurves.Name = "gcStrengthCurves";
            this.toolTip.SetToolTip(this.gcStrengthCurves, resources.GetString("gcStrengthCurves.ToolTip"));
            this.gcStrengthCurves.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvStrengthCurves});
            // 
            // gvStrengthCurves
            // 
            resources.ApplyResources(this.gvStrengthCurves, "gvStrengthCurves");
            this.gvStrengthCurves.GridControl = this.gcStrengthCurves;
            this.gvStrengthCurves.Name = "gvStrengthCurves";
            // 
            // tpStatisticReport
            // 
            resources.ApplyResources(this.tpStatisticReport, "tpStatisticReport");
            this.tpStatisticReport.Name = "tpStatisticReport";
            this.toolTip.SetToolTip(this.tpStatisticReport, resources.GetString("tpStatisticReport.ToolTip"));
            // 
            // DefaultLookAndFeel
            // 
            this.DefaultLookAndFeel.LookAndFeel.SkinName = "The Asphalt World";
            // 
            // dlgSave
            // 
            resources.ApplyResources(this.dlgSave, "dlgSave");
            // 
            // dlgOpen
            // 
            this.dlgOpen.DefaultExt = "xls";
            resources.ApplyResources(this.dlgOpen, "dlgOpen");
            // 
            // frmContainer
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.pnlContainer);
            this.Controls.Add(this.dpSummary);
            this.Controls.Add(this.dpInformation);
            this.Controls.Add(this.dpNavigate);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "frmContainer";
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmContainer_FormClosing);
            this.Load += new System.EventHandler(this.frmContainer_Load);
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager)).EndInit();
            this.dpNavigate.ResumeLayout(false);
            this.dpcLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treParts)).EndInit();
            this.dpInformation.ResumeLayout(false);
            this.dpcBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoBar.Properties)).EndInit();
            this.dpSummary.ResumeLayout(false);
            this.dpcRight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barProgress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vgcItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlContainer)).EndInit();
            this.pnlContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tcMain)).EndInit();
            this.tcMain.ResumeLayout(false);
            this.tpSystemSetting.ResumeLayout(false);
            this.pnlItems.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.vgcProjects)).EndInit();
            this.tpRebound.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcRebounds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvRebounds)).EndInit();
            this.tpStrengthCurve.ResumeLayout(false);
            this.tpStrengthCurve.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboCurveType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcStrengthCurves)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvStrengthCurves)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        internal DevExpress.XtraBars.Bar barPopupMenu;
        internal DevExpress.XtraBars.BarManager barManager;
        internal DevExpress.XtraBars.Bar barMenu;
        internal DevExpress.XtraBars.BarSubItem bsiFile;
        internal DevExpress.XtraBars.BarSubItem bsiSkins;
        internal DevExpress.XtraBars.BarListItem bliSkins;
        internal DevExpress.XtraBars.BarLargeButtonItem bbiExit;
        internal DevExpress.XtraBars.BarSubItem bsiHelp;
        internal DevExpress.XtraBars.BarLargeButtonItem bbiHelp;
        internal DevExpress.XtraBars.BarLargeButtonItem bbiAbout;
        internal DevExpress.XtraBars.Bar barStatus;
        internal DevExpress.XtraBars.BarStaticItem bsiServer;
        internal DevExpress.XtraBars.BarStaticItem bsiConnectionStatus;
        internal DevExpress.XtraBars.BarStaticItem bsiInstrumentModel;
        public DevExpress.XtraBars.BarStaticItem bsiFunction;
        internal DevExpress.XtraBars.BarStaticItem bsiCopyRight;
        private DevExpress.XtraBars.BarStaticItem bsiSerialNumber;
        private DevExpress.XtraBars.BarStaticItem bsiPartCount;
        internal DevExpress.XtraEditors.PanelControl pnlContainer;
        protected System.Windows.Forms.Panel pnlItems;
        internal DevExpress.LookAndFeel.DefaultLookAndFeel DefaultLookAndFeel;
        private DevExpress.XtraBars.BarLargeButtonItem bbiOpen;
        private DevExpress.XtraBars.BarLargeButtonItem bbiSave;
        private DevExpress.XtraBars.BarLargeButtonItem bbiPrint;
        private DevExpress.XtraBars.BarLargeButtonItem bbiPrintPreview;
        private DevExpress.XtraBars.BarLargeButtonItem bbiExport;
        private DevExpress.XtraBars.BarSubItem bsiWindows;
        private DevExpress.XtraTab.XtraTabControl tcMain;
        private DevExpress.XtraTab.XtraTabPage tpSystemSetting;
        private DevExpress.XtraTab.XtraTabPage tpRebound;
        private DevExpress.XtraTab.XtraTabPage tpStrengthCurve;
        private DevExpress.XtraTab.XtraTabPage tpStatisticReport;
        private DevExpress.XtraBars.BarLargeButtonItem tbiSave;
        private DevExpress.XtraBars.BarLargeButtonItem tbiConnect;
        private DevExpress.XtraBars.BarLargeButtonItem tbiDisconnect;
        private DevExpress.XtraBars.BarLargeButtonItem tbiImport;
        private DevExpress.XtraBars.BarLargeButtonItem tbiDelete;
        internal DevExpress.XtraGrid.GridControl gcStrengthCurves;
        internal DevExpress.XtraGrid.Views.Grid.GridView gvStrengthCurves;
        private DevExpress.XtraBars.Docking.DockManager dockManager;
        private DevExpress.XtraBars.Docking.DockPanel dpNavigate;
        private DevExpress.XtraBars.Docking.ControlContainer dpcLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.Docking.DockPanel dpSummary;
        private DevExpress.XtraBars.Docking.ControlContainer dpcRight;
        private DevExpress.XtraBars.Docking.DockPanel dpInformation;
        private DevExpress.XtraBars.Docking.ControlContainer dpcBottom;
        internal DevExpress.XtraGrid.GridControl gcRebounds;
        internal DevExpress.XtraGrid.Views.Grid.GridView gvRebounds;
        internal DevExpress.XtraTreeList.TreeList treParts;
        private DevExpress.XtraVerticalGrid.VGridControl vgcItems;
        private DevExpress.XtraBars.BarLargeButtonItem tbiAddPart;
        private DevExpress.XtraBars.BarLargeButtonItem tbiDeletePart;
        private DevExpress.XtraBars.BarCheckItem bciShowNavigateBar;
        private DevExpress.XtraBars.BarCheckItem bciShowInformationBar;
        private DevExpress.XtraBars.BarCheckItem bciShowSummaryBar;
        private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItem3;
        private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItem4;
        private DevExpress.XtraBars.BarLargeButtonItem tbiImportCurve;
        private DevExpress.XtraBars.BarLargeButtonItem tbiExportCurve;
        private DevExpress.XtraBars.BarLargeButtonItem tbiReadCurve;
        private DevExpress.XtraBars.BarLargeButtonItem tbiWriteCurve;
        private System.Windows.Forms.SaveFileDialog dlgSave;
        private System.Windows.Forms.OpenFileDialog dlgOpen;
        private DevExpress.Utils.ImageCollection barImages;
        private DevExpress.XtraBars.BarLargeButtonItem tbiPrint;
        internal DevExpress.XtraEditors.ComboBoxEdit cboCurveType;
        private DevExpress.XtraEditors.LabelControl lblCurveType;
        private DevExpress.XtraBars.BarSubItem bsiLanguages;
        private DevExpress.XtraBars.BarListItem bliLanguages;
        private System.Windows.Forms.ToolTip toolTip;
        public DevExpress.XtraEditors.ProgressBarControl barProgress;
        private DevExpress.XtraEditors.MemoEdit memoBar;
        private DevExpress.XtraBars.BarLargeButtonItem tbiNew;
        private DevExpress.XtraBars.BarLargeButtonItem tbiOpen;
        private DevExpress.XtraBars.BarLargeButtonItem tbiSaveAs;
        private DevExpress.XtraVerticalGrid.VGridControl vgcProjects;
    }
}
