/*
 * Tests for the main window that build a real window, drive it by calling its private toolbar and
 * menu handlers by name, and then check the bound data, the grid and tree layout, the log lines
 * and the files written to disk. Each test gets a fresh application folder and an English UI
 * culture. The helpers follow one order: Start creates and shows the window, F reads its controls
 * by field name, Click runs a handler while pre-answering message boxes, and Parts, Rebounds and
 * Node read what the window is showing. Dispose closes every window that was started and stops
 * capturing the log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;
using Gartatia.Rebounder.DataAccess;
using Gartatia.Rebounder.Model;
using Gartatia.Rebounder.UI;
using Gartatia.Rebounder.Util;
using Gartatia.Util.Logger;
using Xunit;

namespace Gartatia.Rebounder.Tests
{
    /// <summary>
    /// What the main window does, driven through the handlers its toolbar and menus call.
    /// </summary>
    public class ContainerTests : IDisposable
    {
        /// <summary>
        /// This equals the grid's handle for its new-item row; focusing that handle and setting a
        /// cell value makes the grid append a real row.
        /// </summary>
        private const int NewItemRowHandle = int.MinValue + 1;
        /// <summary>
        /// Every window that Start creates is kept here, including a second one in the same test,
        /// so Dispose can dispose all of them and not only the last.
        /// </summary>
        private readonly List<frmContainer> forms = new List<frmContainer>();
        /// <summary>
        /// This collects the log output so tests can check for messages such as "Saved
        /// successfully." or the absence of "[Error]" lines.
        /// </summary>
        private readonly LogCapture log = new LogCapture();
        private frmContainer form;
        /// <summary>
        /// SavedFile and UseSavedBridge build their paths from this. It is replaced when a test
        /// needs a second, empty folder.
        /// </summary>
        private string folder;

        public ContainerTests()
        {
            // The assertions compare English captions and messages, so the UI culture is fixed
            // before any window loads its resources.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
            // The fresh folder has no config and no saved project, so Start builds the default
            // single-root project unless the test writes one first.
            folder = TestSupport.UseFreshApplicationFolder();
        }

        public void Dispose()
        {
            foreach (frmContainer f in forms)
            {
                // Message boxes raised while a window is disposed are answered with Cancel. As the
                // close test shows, Cancel closes without saving, so teardown writes nothing to
                // the folder.
                using (TestSupport.AnswerMessageBoxes(DialogResult.Cancel)) f.Dispose();
            }
            TestSupport.RemoveWindowListeners();
            log.Dispose();
        }

        private void Start()
        {
            // The window is registered before it is shown, so Dispose still reaches it if Show or
            // a later step throws.
            form = new frmContainer();
            forms.Add(form);
            form.Show();
            // This pumps pending window messages, so work queued while showing the window is
            // finished before the test reads any control.
            Application.DoEvents();
        }

        /// <summary>
        /// Controls are looked up by their private field names on the most recently started window.
        /// </summary>
        private T F<T>(string name)
        {
            return TestSupport.Field<T>(form, name);
        }

        /// <summary>
        /// The handler gets a null sender and null arguments. Any message box it shows is answered
        /// with the given result, which is OK by default. Messages are then pumped so the window
        /// can settle.
        /// </summary>
        private void Click(string handler, DialogResult answer = DialogResult.OK)
        {
            using (TestSupport.AnswerMessageBoxes(answer)) TestSupport.Call(form, handler, null, null);
            Application.DoEvents();
        }

        /// <summary>
        /// The cast fails if the tree is bound to anything other than a BindingList of PartTree.
        /// Tests rely on the order of this list, where new parts appear at the end.
        /// </summary>
        private BindingList<PartTree> Parts
        {
            get { return (BindingList<PartTree>)F<TreeList>("treParts").DataSource; }
        }

        private BindingList<MeasureDetail> Rebounds
        {
            get { return (BindingList<MeasureDetail>)F<GridControl>("gcRebounds").DataSource; }
        }

        /// <summary>
        /// This is a depth-first, pre-order search over all nodes. With duplicate names the
        /// earliest match wins, and First throws when no node has the name.
        /// </summary>
        private TreeListNode Node(string name)
        {
            TreeList tree = F<TreeList>("treParts");
            Func<IEnumerable<TreeListNode>, IEnumerable<TreeListNode>> all = null;
            // The lambda is declared as null first so that its body can call itself on each node's
            // children.
            all = nodes => nodes.SelectMany(n => new[] { n }.Concat(all(n.Nodes)));
            return all(tree.Nodes).First(n => ((PartTree)tree.GetDataRecordByNode(n)).Name == name);
        }

        /// <summary>
        /// The new part is focused under the parent node, created with the default name, and
        /// renamed so that later Node lookups can find it.
        /// </summary>
        private void AddPart(string under, string name)
        {
            F<TreeList>("treParts").FocusedNode = Node(under);
            Click("tbiAddPart_ItemClick");
            // This relies on the add handler appending the new part as the last element of the
            // bound list.
            Parts.Last().Name = name;
        }

        /// <summary>
        /// This is the file the Save button writes for the default project when no other file name
        /// has been chosen.
        /// </summary>
        private string SavedFile
        {
            get { return Path.Combine(folder, "Rebounder.Project.xml"); }
        }

        /// <summary>
        /// Writes a project "Bridge" with an HT225D part (Beam, measure 7) and an HT75D part (Wall);
        /// Project.Save also records the file as the last saved one.
        /// </summary>
        private string UseSavedBridge()
        {
            // ID 1 with ParentID 0 makes "Bridge" the tree root. Beam and Wall both point to it,
            // so both appear as its two children.
            Project project = new Project { Id = 1, Name = "Bridge", Code = "B-1" };
            project.PartTrees.Add(new PartTree { ID = 1, ParentID = 0, Name = "Bridge", ProjectId = 1 });
            PartTree beam = new PartTree { ID = 2, ParentID = 1, Name = "Beam", ProjectId = 1 };
            // Measure Id 7 is the value the rebound test expects to be copied into newly added
            // rows of Beam.
            beam.Measure = new Measure { Id = 7, InstrumentModel = "HT225D", CompressiveStrength = 30.5m };
            beam.Measure.MeasureDetails.Add(new MeasureDetail { Id = 1, MeasureId = 7, AreaId = 1, Point1 = 35.27m, Point2 = 36m });
            PartTree wall = new PartTree { ID = 3, ParentID = 1, Name = "Wall", ProjectId = 1 };
            wall.Measure = new Measure { Id = 8, InstrumentModel = "HT75D" };
            // Wall gets two rows, listed with area 2 before area 1. The focus test counts these
            // rows and checks that the grid groups them under the HT75D layout.
            wall.Measure.MeasureDetails.Add(new MeasureDetail { Id = 1, MeasureId = 8, AreaId = 2, Point1 = 30m });
            wall.Measure.MeasureDetails.Add(new MeasureDetail { Id = 2, MeasureId = 8, AreaId = 1, Point1 = 31m });
            project.PartTrees.Add(beam);
            project.PartTrees.Add(wall);
            string file = Path.Combine(folder, "bridge.xml");
            project.Save(file);
            return file;
        }

        [Fact]
        public void StartShowsTheProjectRootTabsAndCaptions()
        {
            // With no saved project in the fresh folder, the window starts with a single root part
            // named "Project".
            Start();

            PartTree root = Assert.Single(Parts);
            Assert.Equal("Project", root.Name);
            Assert.Equal(1, root.ID);
            Assert.Equal(0, root.ParentID);
            Assert.Same(root, GlobalVariables.CurrentPartTree);
            Assert.Equal("Project", GlobalVariables.CurrentProject.Name);
            XtraTabControl tabs = F<XtraTabControl>("tcMain");
            Assert.Same(F<XtraTabPage>("tpRebound"), tabs.SelectedTabPage);
            Assert.Equal(new[] { "Project", "Rebound", "Strength curve" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Text));
            Assert.Equal("Add Part", F<BarItem>("tbiAddPart").Caption);
            Assert.Equal("Windows", F<BarItem>("bsiWindows").Caption);
            // Import starts disabled, which suggests it needs something that a fresh start does
            // not provide, such as a connected instrument.
            Assert.False(F<BarItem>("tbiImport").Enabled);
            Assert.DoesNotContain(log.Lines, l => l.Contains("[Error]") || l.Contains("[Warning]"));
        }

        [Fact]
        public void NewProjectReplacesTheSavedOne()
        {
            Start();
            AddPart("Project", "Beam");
            Click("tbiSave_ItemClick");

            // New is clicked after a save, so the test shows that New clears the last saved file
            // name as well as the tree.
            Click("tbiNew_ItemClick");

            Assert.Equal("Project", Assert.Single(Parts).Name);
            Assert.Null(GlobalVariables.Config.LastSavedFileName);
            Assert.Single(((BindingList<Project>)F<VGridControl>("vgcProjects").DataSource)[0].PartTrees);
        }

        [Fact]
        public void OpenLoadsTheChosenProject()
        {
            string file = UseSavedBridge();
            // Saving Bridge recorded it as the last saved file. Clearing that name makes Start
            // open the default project, so the Open click is what loads Bridge.
            GlobalVariables.Config.LastSavedFileName = null;
            Start();

            // The file name is set on the dialog field, so the Open handler reads this path.
            F<OpenFileDialog>("dlgOpen").FileName = file;
            Click("tbiOpen_ItemClick");

            Assert.Equal(new[] { "Bridge", "Beam", "Wall" }, Parts.Select(p => p.Name));
            // The flat list has three entries, but the tree nests Beam and Wall under the Bridge
            // root through their ParentID values.
            Assert.Equal(2, F<TreeList>("treParts").Nodes[0].Nodes.Count);
            Assert.Equal("B-1", ((BindingList<Project>)F<VGridControl>("vgcProjects").DataSource)[0].Code);
            Assert.Equal("Bridge", GlobalVariables.CurrentProject.Name);
            Assert.Equal(file, GlobalVariables.Config.LastSavedFileName);
        }

        [Fact]
        public void SaveWritesProjectCurvesAndSettingsAndTheNextStartLoadsThem()
        {
            Start();
            AddPart("Project", "Beam");

            Click("tbiSave_ItemClick");

            Assert.Equal(new[] { "Project", "Beam" }, Project.Load(SavedFile).PartTrees.Select(p => p.Name));
            // Saving also writes the strength-curve file for the HT75D model into the application
            // folder.
            Assert.True(File.Exists(Path.Combine(folder, "StrengthCurve.HT75D.xml")));
            Assert.Equal(SavedFile, AppConfig.Load().LastSavedFileName);
            Assert.Contains(log.Lines, l => l.Contains("Saved successfully."));

            // Dropping the in-memory config makes the next Start read it from disk. Seeing Beam
            // again proves that the stored last-saved name led back to the saved project.
            GlobalVariables.Config = null;
            Start();
            Assert.Equal(new[] { "Project", "Beam" }, Parts.Select(p => p.Name));
        }

        [Fact]
        public void SaveAsWritesTheProjectUnderTheChosenName()
        {
            Start();
            AddPart("Project", "Beam");
            string file = Path.Combine(folder, "chosen.xml");

            // Save As is run with the target already placed in the config. The checks then show
            // the project written at that path and the name stored in the config file on disk.
            GlobalVariables.Config.LastSavedFileName = file;
            Click("tbiSaveAs_ItemClick");

            Assert.Equal(new[] { "Project", "Beam" }, Project.Load(file).PartTrees.Select(p => p.Name));
            Assert.Equal(file, AppConfig.Load().LastSavedFileName);
            Assert.Contains(log.Lines, l => l.Contains("Saved successfully."));
        }

        [Fact]
        public void CloseSavesOnOkAndClosesWithoutSavingOnCancel()
        {
            Start();
            AddPart("Project", "Beam");
            // OK answers the "save before closing" question. The window is disposed and the
            // two-part project is written to SavedFile.
            Click("bbiExit_ItemClick", DialogResult.OK);
            Assert.True(form.IsDisposed);
            Assert.Contains(log.Lines, l => l.Contains("Save the project before closing?"));
            Assert.Equal(2, Project.Load(SavedFile).PartTrees.Count);

            // A new folder ensures that the Cancel check below cannot see the file written by the
            // OK case.
            folder = TestSupport.UseFreshApplicationFolder();
            Start();
            // Close is called directly rather than through the Exit handler, which covers the
            // window's own closing path.
            using (TestSupport.AnswerMessageBoxes(DialogResult.Cancel)) form.Close();
            Assert.True(form.IsDisposed);
            Assert.False(File.Exists(SavedFile));
        }

        [Fact]
        public void ProjectDetailsReachTheSavedFileAndDoubleClickShowsRebounds()
        {
            Start();
            ((BindingList<Project>)F<VGridControl>("vgcProjects").DataSource)[0].Code = "C-17";
            // The Code set on the bound project object above reaches the file only through this
            // save.
            Click("tbiSave_ItemClick");
            Assert.Equal("C-17", Project.Load(SavedFile).Code);

            XtraTabControl tabs = F<XtraTabControl>("tcMain");
            // Another tab is selected first, so the double-click has to move the selection to the
            // rebound tab for the assertion to mean anything.
            tabs.SelectedTabPage = F<XtraTabPage>("tpSystemSetting");
            TestSupport.Call(form, "vgcProjects_DoubleClick", F<VGridControl>("vgcProjects"), EventArgs.Empty);
            Assert.Same(F<XtraTabPage>("tpRebound"), tabs.SelectedTabPage);
        }

        [Fact]
        public void AddPartPutsANewPartUnderTheFocusedNode()
        {
            Start();
            F<TreeList>("treParts").FocusedNode = Node("Project");
            // The root has ID 1, so the first new part gets ParentID 1 and the default name "New
            // Part".
            Click("tbiAddPart_ItemClick");
            PartTree first = Parts.Last();
            Assert.Equal("New Part", first.Name);
            Assert.Equal(1, first.ParentID);
            Assert.Contains(log.Lines, l => l.Contains("Part added."));

            // Only one part is named "New Part" at this point, so Node finds the first one. The
            // second part added below therefore nests one level deeper.
            F<TreeList>("treParts").FocusedNode = Node("New Part");
            Click("tbiAddPart_ItemClick");
            Assert.Equal(first.ID, Parts.Last().ParentID);
            Assert.Single(Node("Project").Nodes);
            Assert.Single(Node("Project").Nodes[0].Nodes);
        }

        [Fact]
        public void DeletePartAsksThenRemovesTheNodeWithItsChildren()
        {
            Start();
            AddPart("Project", "A");
            AddPart("A", "A1");
            AddPart("Project", "B");
            F<TreeList>("treParts").FocusedNode = Node("A");

            // Answering No leaves all four parts in place: Project, A, A1 and B.
            Click("tbiDeletePart_ItemClick", DialogResult.No);
            Assert.Equal(4, Parts.Count);
            Assert.Contains(log.Lines, l => l.Contains("Delete the selected part and all its sub-parts?"));

            // Answering Yes removes A together with its child A1, leaving Project and B in their
            // original order.
            Click("tbiDeletePart_ItemClick", DialogResult.Yes);
            Assert.Equal(new[] { "Project", "B" }, Parts.Select(p => p.Name));
        }

        [Fact]
        public void DeletingTheRootKeepsTheRoot()
        {
            Start();
            AddPart("Project", "A");
            AddPart("A", "A1");
            F<TreeList>("treParts").FocusedNode = Node("Project");

            // Deleting the root removes its descendants but keeps the root itself, both in the
            // list and as the single tree node.
            Click("tbiDeletePart_ItemClick", DialogResult.Yes);

            Assert.Equal("Project", Assert.Single(Parts).Name);
            Assert.Single(F<TreeList>("treParts").Nodes);
        }

        [Fact]
        public void PartsAddedAfterADeletionGetNewIdsAndNestUnderEachOther()
        {
            Start();
            AddPart("Project", "A");
            AddPart("Project", "B");
            F<TreeList>("treParts").FocusedNode = Node("A");
            Click("tbiDeletePart_ItemClick", DialogResult.Yes);

            // After A is deleted the list holds Project (1) and B (3). An id taken from the list
            // count would give C the id 3, which B still holds, and C1 would then nest under B.
            // The checks on distinct ids, on C1's parent and on B having no children catch this.
            AddPart("Project", "C");
            AddPart("C", "C1");

            Assert.Equal(4, Parts.Select(p => p.ID).Distinct().Count());
            Assert.Equal(Parts[2].ID, Parts[3].ParentID);
            Assert.Equal("C1", ((PartTree)F<TreeList>("treParts").GetDataRecordByNode(Assert.Single(Node("C").Nodes))).Name);
            Assert.Empty(Node("B").Nodes);
        }

        [Fact]
        public void EachModelsPartGetsTheLookupItemsOfItsModel()
        {
            Start();
            AddPart("Project", "Column");
            Parts.Last().Measure.InstrumentModel = "HT20D";
            AddPart("Project", "Beam");
            Parts.Last().Measure.InstrumentModel = "HT225D";
            TreeList tree = F<TreeList>("treParts");

            // The root, a part of no model, binds brick types to the same column first.
            tree.FocusedNode = Node("Beam");
            // Assert.Same checks that the HT225D part's column uses the very pouring-surface list,
            // not a copy and not the brick list bound earlier.
            Assert.Same(GlobalVariables.LookupTables.PouringSurface, ((RepositoryItemLookUpEdit)F<GridView>("gvRebounds").Columns["PouringSurface"].ColumnEdit).DataSource);
            tree.FocusedNode = Node("Column");
            // The HT20D part shows a MortarType row in the vertical grid. Its editor must be bound
            // to the shared mortar lookup table.
            RepositoryItemLookUpEdit mortar = (RepositoryItemLookUpEdit)F<VGridControl>("vgcItems").Rows.GetRowByFieldName("MortarType").Properties.RowEdit;
            Assert.Same(GlobalVariables.LookupTables.MortarType, mortar.DataSource);
        }

        [Fact]
        public void ALookupCachedForAFieldReachesTheRowsOfASecondVerticalGrid()
        {
            List<LookupTableItem> items = new List<LookupTableItem> { new LookupTableItem { ItemKey = "0", ItemValue = "Cement mortar" } };
            Func<VGridControl> grid = () => new VGridControl { DataSource = UIHelper.ObjectToBindingList<Measure>(new Measure()) };
            VGridControl first = grid(), second = grid(), third = grid();

            // The cache is cleared so that the first grid fills it. The second and third grids
            // then test reuse of what was cached for the field.
            BindingControlFactory.ClearCache();
            BindingControlFactory.CreateBindingLookupTable(first, first.Rows.GetRowByFieldName("MortarType"), items);
            BindingControlFactory.CreateBindingLookupTable(second, second.Rows.GetRowByFieldName("MortarType"), items);
            // The third grid passes its row typed as an EditorRow, so both ways of passing the row
            // are checked against the same cache.
            BindingControlFactory.CreateBindingLookupTable(third, (EditorRow)third.Rows.GetRowByFieldName("MortarType"), items);

            // Both later grids must show the exact list given to the first call, so the editor
            // cached for MortarType carries its data source to new grids.
            foreach (VGridControl g in new[] { second, third })
                Assert.Same(items, ((RepositoryItemLookUpEdit)g.Rows.GetRowByFieldName("MortarType").Properties.RowEdit).DataSource);
        }

        [Fact]
        public void SaveRenumbersThePartsDepthFirst()
        {
            Start();
            AddPart("Project", "A");
            AddPart("Project", "B");
            AddPart("A", "A1");
            // Before saving, IDs follow the order parts were added: Project 1, A 2, B 3, A1 4.
            Assert.Equal(new long?[] { 1, 2, 3, 4 }, Parts.Select(p => p.ID));

            Click("tbiSave_ItemClick");

            Dictionary<string, PartTree> saved = Project.Load(SavedFile).PartTrees.ToDictionary(p => p.Name);
            // Saving renumbers the parts in depth-first order: Project 1, A 2, A1 3, B 4. Parents
            // are updated to match, so A1's parent becomes 2 and B's parent stays 1.
            Assert.Equal(new long?[] { 1, 2, 3, 4 }, new[] { "Project", "A", "A1", "B" }.Select(n => saved[n].ID));
            Assert.Equal(new long?[] { 0, 1, 2, 1 }, new[] { "Project", "A", "A1", "B" }.Select(n => saved[n].ParentID));
        }

        [Fact]
        public void FocusedPartShowsItsMeasureAndKeepsEditsWhenFocusMoves()
        {
            // The last saved name points at Bridge, so Start opens Bridge instead of the default
            // project.
            GlobalVariables.Config.LastSavedFileName = UseSavedBridge();
            Start();
            TreeList tree = F<TreeList>("treParts");
            GridView rebounds = F<GridView>("gvRebounds");
            VGridControl items = F<VGridControl>("vgcItems");

            tree.FocusedNode = Node("Beam");
            PartTree beam = Parts[1];
            Assert.Same(beam, GlobalVariables.CurrentPartTree);
            Measure shown = ((BindingList<Measure>)items.DataSource)[0];
            Assert.Same(beam.Measure, shown);
            Assert.Equal(35.27m, Assert.Single(Rebounds).Point1);
            // The rebound grid's captions, editors, visible point columns and number format come
            // from the focused part's HT225D model.
            Assert.Equal("Pouring Surface", rebounds.Columns["PouringSurface"].Caption);
            Assert.IsType<RepositoryItemLookUpEdit>(rebounds.Columns["ImpactAngle"].ColumnEdit);
            Assert.True(rebounds.Columns["Point2"].Visible);
            Assert.False(rebounds.Columns["Point3"].Visible);
            Assert.False(rebounds.Columns["MeasureId"].Visible);
            Assert.Equal("n1", rebounds.Columns["Point1"].DisplayFormat.FormatString);
            Assert.Equal("Compressive Strength", items.Rows.GetRowByFieldName("CompressiveStrength").Properties.Caption);

            shown.Notes = "cracked";
            rebounds.SetRowCellValue(0, rebounds.Columns["Point1"], 40.5m);
            // Focus moves away only after the notes and a rebound value were edited. The save
            // below proves that both edits stayed on Beam's measure.
            tree.FocusedNode = Node("Wall");
            Assert.Equal(2, Rebounds.Count);
            Assert.Equal("Brick Type", rebounds.Columns["PouringSurface"].Caption);
            Assert.False(rebounds.Columns["ImpactAngle"].Visible);
            // HT75D rows are grouped by one column and the pouring-surface column is labelled
            // "Brick Type", so the layout switched with the model.
            Assert.Equal(1, rebounds.GroupCount);
            Assert.Equal("Avg Grade", items.Rows.GetRowByFieldName("CompressiveStrength").Properties.Caption);

            // The save goes to the file opened at start, so PartTrees[1] read back from it is
            // Beam.
            Click("tbiSave_ItemClick");
            Measure saved = Project.Load(GlobalVariables.Config.LastSavedFileName).PartTrees[1].Measure;
            Assert.Equal("cracked", saved.Notes);
            Assert.Equal(40.5m, Assert.Single(saved.MeasureDetails).Point1);
        }

        [Fact]
        public void ReboundRowsAreAddedWithTheMeasureIdAndDeletedAfterTheQuestion()
        {
            GlobalVariables.Config.LastSavedFileName = UseSavedBridge();
            Start();
            GridView rebounds = F<GridView>("gvRebounds");
            F<TreeList>("treParts").FocusedNode = Node("Beam");

            // Setting AreaId on the new-item row adds a second row. The window fills in MeasureId
            // from the focused part's measure, which is 7 for Beam.
            rebounds.FocusedRowHandle = NewItemRowHandle;
            rebounds.SetFocusedRowCellValue("AreaId", 2);
            Assert.Equal(2, Rebounds.Count);
            Assert.Equal(7, Rebounds[1].MeasureId);
            Click("tbiSave_ItemClick");
            Assert.Equal(new long?[] { 7, 7 }, Project.Load(GlobalVariables.Config.LastSavedFileName).PartTrees[1].Measure.MeasureDetails.Select(d => d.MeasureId));

            // Row 0 is the original area-1 row. After Yes, only the row added above with AreaId 2
            // remains.
            rebounds.FocusedRowHandle = 0;
            Click("tbiDelete_ItemClick", DialogResult.No);
            Assert.Equal(2, Rebounds.Count);
            Assert.Contains(log.Lines, l => l.Contains("Delete the selected rebound rows?"));
            Click("tbiDelete_ItemClick", DialogResult.Yes);
            Assert.Equal(2, Assert.Single(Rebounds).AreaId);

            // On the strength-curve tab the same delete button refuses to remove anything, even
            // with Yes pre-answered, and logs why.
            F<XtraTabControl>("tcMain").SelectedTabPage = F<XtraTabPage>("tpStrengthCurve");
            Click("tbiDelete_ItemClick", DialogResult.Yes);
            Assert.Single(Rebounds);
            Assert.Contains(log.Lines, l => l.Contains("Strength curve rows cannot be deleted"));
        }

        [Fact]
        public void SkinsChangeTheLookAndTheSavedIndex()
        {
            Start();
            UserLookAndFeel look = F<DefaultLookAndFeel>("DefaultLookAndFeel").LookAndFeel;
            System.Drawing.Color before = form.BackColor;

            // The index picks an entry by position in the skins list. Index 4 gives the Office2003
            // style and changes the window's back colour.
            TestSupport.Call(form, "bliSkins_ListItemClick", F<BarListItem>("bliSkins"), new ListItemClickEventArgs(4));
            Assert.Equal(LookAndFeelStyle.Office2003, look.Style);
            Assert.NotEqual(before, form.BackColor);
            // Index 2 gives a named skin. The list keeps 2 as its DataIndex, and that value is
            // saved as SkinIndex in the config.
            TestSupport.Call(form, "bliSkins_ListItemClick", F<BarListItem>("bliSkins"), new ListItemClickEventArgs(2));
            Assert.Equal(LookAndFeelStyle.Skin, look.Style);
            Assert.Equal("Liquid Sky", look.SkinName);
            Assert.Equal(2, F<BarListItem>("bliSkins").DataIndex);

            Click("tbiSave_ItemClick");
            Assert.Equal(2, AppConfig.Load().SkinIndex);
        }

        [Fact]
        public void WindowsMenuAndPanelCloseButtonsShowAndHidePanels()
        {
            Start();
            foreach (string name in new[] { "Navigate", "Information", "Summary" })
            {
                // Each check item and its dock panel share a name, following the patterns
                // bciShow<Name>Bar and dp<Name>.
                BarCheckItem item = F<BarCheckItem>("bciShow" + name + "Bar");
                DockPanel panel = F<DockPanel>("dp" + name);
                item.Checked = false;
                Assert.Equal(DockVisibility.Hidden, panel.Visibility);
                item.Checked = true;
                Assert.Equal(DockVisibility.Visible, panel.Visibility);

                // The panel's close-button handler must uncheck the matching menu item, so the
                // menu and the panel stay in agreement.
                TestSupport.Call(form, "dp" + name + "_ClosedPanel", panel, new DockPanelEventArgs(panel));
                Assert.False(item.Checked);
                Assert.Equal(DockVisibility.Hidden, panel.Visibility);
            }
        }

        [Fact]
        public void AboutShowsTheAboutDialog()
        {
            Start();
            List<string> shown = new List<string>();
            // The About dialog is modal, so the handler call below blocks. A UI-thread timer that
            // ticks inside the dialog's message loop is the only way to inspect and close it.
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 20 })
            {
                // Each tick records every visible modal window's type and the texts of its
                // controls, then closes it.
                timer.Tick += delegate
                {
                    foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
                    {
                        shown.Add(open.GetType().Name + ":" + string.Join("|", open.Controls.Cast<Control>().Select(c => c.Text)));
                        // Setting DialogResult on a modal form ends its ShowDialog. If the dialog
                        // stayed open, later ticks would record it again and the single-entry
                        // check would fail.
                        open.DialogResult = DialogResult.OK;
                    }
                };
                timer.Start();
                // Once this returns, the timer is disposed by the using block, so it cannot fire
                // into later tests.
                TestSupport.Call(form, "bbiAbout_ItemClick", null, null);
            }

            string about = Assert.Single(shown);
            Assert.StartsWith("frmAbout:", about);
            Assert.Contains("Rebounder", about);
            Assert.Contains("Version: ", about);
            Assert.DoesNotContain(log.Lines, l => l.Contains("[Error]"));
        }

        [Fact]
        public void LogPanelShowsTheNewestLineFirst()
        {
            Start();
            Logger.Log.Write(Severity.Information, "first line");
            Logger.Log.Write(Severity.Warning, "second line");

            // Blank entries are dropped, so lines[0] is the newest logged line and lines[1] is the
            // one before it.
            string[] lines = F<MemoEdit>("memoBar").Text.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            Assert.EndsWith("[Warning] second line", lines[0]);
            Assert.EndsWith("[Information] first line", lines[1]);
        }

        [Fact]
        public void ToolbarButtonsGetLocalizedTooltips()
        {
            Start();
            Assert.Equal("Save the project, the strength curves and the settings", F<BarItem>("tbiSave").SuperTip.Items[0].Text);
            foreach (string name in new[] { "tbiPrint", "tbiDelete", "tbiAddPart", "tbiDeletePart", "tbiConnect", "tbiDisconnect",
                "tbiImport", "tbiImportCurve", "tbiExportCurve", "tbiReadCurve", "tbiWriteCurve" })
            {
                string text = F<BarItem>(name).SuperTip.Items[0].Text;
                // The check rejects tooltips that are empty or end in "_Tooltip", and the failure
                // message names the offending button.
                Assert.False(string.IsNullOrEmpty(text) || text.EndsWith("_Tooltip"), name + ": " + text);
            }
        }
    }
}
