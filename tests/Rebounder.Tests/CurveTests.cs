/*
 * Tests for the strength-curve grid: switching the curve type, exporting to an .xls workbook and
 * importing it back, importing by column caption, and printing the focused part as a workbook.
 * Curves builds predictable rows, where row r's Curve n equals seed + r * 100 + n, so expected
 * values can be worked out by hand. Open sets the current instrument model before creating the
 * window, so the window loads that model's saved curves and column layout. GridCurves, Captions,
 * GetCurve and SetCurve read the grid through reflection by field, method and property name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using Gartatia.Rebounder.BLL;
using Gartatia.Rebounder.DataAccess;
using Gartatia.Rebounder.Model;
using Gartatia.Rebounder.UI;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace Gartatia.Rebounder.Tests
{
    /// <summary>
    /// The curve type, export and import of the curve grid, and the printed report.
    /// </summary>
    public class CurveTests : WindowTest
    {

        [Fact]
        public void ChoosingACurveTypeRebindsTheCurvesSavedForThatType()
        {
            // Two sets are saved for HT225D: type 0 starts at seed 1000 (Curve1 values 1101 and
            // 1201) and type 2 starts at 2000 (Curve1 values 2101, 2201 and 2301).
            StrengthCurve.Save(Curves("HT225D", 0, 2, 13, 1000), "HT225D", 0);
            StrengthCurve.Save(Curves("HT225D", 2, 3, 13, 2000), "HT225D", 2);
            Open("HT225D");
            TestSupport.Field<XtraTabControl>(_form, "tcMain").SelectedTabPage = TestSupport.Field<XtraTabPage>(_form, "tpStrengthCurve");
            ComboBoxEdit cboCurveType = TestSupport.Field<ComboBoxEdit>(_form, "cboCurveType");
            Assert.True(cboCurveType.Visible);
            // The window first shows the type 2 rows.
            Assert.Equal(new decimal?[] { 2101, 2201, 2301 }, GridCurves().Select(c => c.Curve1));

            cboCurveType.SelectedIndex = (int)CurveType.Unified;

            // Choosing Unified rebinds the grid to the two rows saved under type 0. The captions
            // show 13 curve columns after "No." and "Rebound", matching the 13 curves saved.
            Assert.Equal(new decimal?[] { 1101, 1201 }, GridCurves().Select(c => c.Curve1));
            Assert.Equal(new[] { "No.", "Rebound", "0.0mm", "0.5mm", "1.0mm", "1.5mm", "2.0mm", "2.5mm", "3.0mm",
                "3.5mm", "4.0mm", "4.5mm", "5.0mm", "5.5mm", "6.0mm" }, Captions());
        }

        [Fact]
        public void ExportedCurvesComeBackThroughImportWithTheFilesChange()
        {
            // With seed 0 and six curves, row 1 holds 101 to 106, row 2 holds 201 to 206 and row 3
            // holds 301 to 306.
            List<StrengthCurve> saved = Curves("HT75D", null, 3, 6, 0);
            StrengthCurve.Save(saved, "HT75D", null);
            Open("HT75D");
            SaveFileDialog dlgSave = TestSupport.Field<SaveFileDialog>(_form, "dlgSave");
            dlgSave.InitialDirectory = GlobalVariables.ApplicationFolder;
            using (TestSupport.AnswerMessageBoxes(DialogResult.OK))
                TestSupport.Call(_form, "tbiExportCurve_ItemClick", null, null);

            string file = Path.Combine(GlobalVariables.ApplicationFolder, "StrengthCurve.xls");
            HSSFWorkbook book;
            using (FileStream stream = File.OpenRead(file)) book = new HSSFWorkbook(stream);
            ISheet sheet = book.GetSheetAt(0);
            Assert.Equal(new[] { "No.", "Rebound", "M1", "M2", "M3", "M4", "M5", "M6" }, sheet.GetRow(0).Cells.Select(c => c.StringCellValue));
            // LastRowNum is zero-based, so 3 means a header row plus three data rows.
            Assert.Equal(3, sheet.LastRowNum);
            for (int r = 0; r < 3; r++)
            {
                Assert.Equal(new double[] { r + 1, 21 + r, 101 + r * 100, 102 + r * 100, 103 + r * 100, 104 + r * 100, 105 + r * 100, 106 + r * 100 },
                    sheet.GetRow(r + 1).Cells.Select(c => c.NumericCellValue));
            }

            // Sheet row 2 is the second data row, and zero-based cell 4 comes after "No.",
            // "Rebound", "M1" and "M2", so it is M3.
            sheet.GetRow(2).GetCell(4).SetCellValue(99.5);
            using (FileStream stream = File.Create(file)) book.Write(stream);
            // Every curve in the grid is cleared, so the values checked afterwards can only have
            // come from the import.
            foreach (StrengthCurve curve in GridCurves()) for (int n = 1; n <= 6; n++) SetCurve(curve, n, null);
            OpenFileDialog dlgOpen = TestSupport.Field<OpenFileDialog>(_form, "dlgOpen");
            dlgOpen.FileName = file;
            using (TestSupport.AnswerMessageBoxes(DialogResult.OK))
                TestSupport.Call(_form, "tbiImportCurve_ItemClick", null, null);

            // The expected list gets the same change made in the workbook: row 2's Curve3 becomes
            // 99.5 instead of 203.
            SetCurve(saved[1], 3, 99.5m);
            for (int r = 0; r < 3; r++)
                for (int n = 1; n <= 6; n++)
                    Assert.Equal(GetCurve(saved[r], n), GetCurve(GridCurves()[r], n));
        }

        /// <summary>
        /// The file lists the captions in reverse order, so only the captions can place the values.
        /// </summary>
        [Theory]
        [InlineData("HT75D", null, 8)]
        [InlineData("HT225D", 2, 15)]
        [InlineData("HT20D", null, 21)]
        public void ImportFillsTheCurvesTheGridsCaptionsName(string model, int? curveType, int captionCount)
        {
            // The first two captions are "No." and "Rebound", so 8, 15 and 21 captions give 6, 13
            // and 19 curves.
            int curveCount = captionCount - 2;
            StrengthCurve.Save(Curves(model, curveType, 3, curveCount, 0), model, curveType);
            Open(model);
            List<string> captions = Captions();
            Assert.Equal(captionCount, captions.Count);

            string file = Path.Combine(GlobalVariables.ApplicationFolder, "import.xls");
            HSSFWorkbook book = new HSSFWorkbook();
            ISheet sheet = book.CreateSheet("Sheet1");
            for (int r = 0; r <= 2; r++)
            {
                IRow row = sheet.CreateRow(r);
                for (int k = 0; k < captionCount; k++)
                {
                    // Caption k is written to the mirrored column captionCount - 1 - k, so only
                    // matching by header text puts the values in the right place.
                    ICell cell = row.CreateCell(captionCount - 1 - k);
                    if (r == 0) cell.SetCellValue(captions[k]);
                    else cell.SetCellValue(5000 + r * 100 + k);
                }
            }
            using (FileStream stream = File.Create(file)) book.Write(stream);

            // The file has two data rows. Grid row r takes file row r + 1, and its Curve n comes
            // from caption n + 1: for example, row 0, Curve 1 gets 5000 + 100 + 2 = 5102.
            Assert.True(RebounderBLL.ImportCurve(file, captions, GridCurves()));

            for (int r = 0; r < 2; r++)
            {
                // The file also holds values under "No." and "Rebound", yet Id and Rebound keep
                // their saved values.
                Assert.Equal(r + 1, GridCurves()[r].Id);
                Assert.Equal(21 + r, GridCurves()[r].Rebound);
                // Curves beyond the model's count have no caption, so they must stay null.
                for (int n = 1; n <= 19; n++)
                    Assert.Equal(n <= curveCount ? 5000 + (r + 1) * 100 + n + 1 : (decimal?)null, GetCurve(GridCurves()[r], n));
            }
            for (int n = 1; n <= 19; n++)
                Assert.Equal(n <= 5 ? 300 + n : (decimal?)null, GetCurve(GridCurves()[2], n));
        }

        [Fact]
        public void PrintWritesTheFocusedPartIntoItsModelsTemplate()
        {
            Project project = new Project { Id = 1, Name = "Bridge A", EntrustingUnit = "Owner Ltd" };
            project.PartTrees.Add(new PartTree { ID = 1, ParentID = 0, ProjectId = 1, Name = "Bridge A" });
            // Points 1 to 16 of the two areas are 21–36 and 41–56. A PresumeRebound of -10 is
            // expected to print as "<10".
            Measure ht225 = new Measure { InstrumentModel = "HT225D", AreaCount = 2, AvgRebound = 35.2m, StandardDeviation = 1.25m, CompressiveStrength = 30.1m, PresumeRebound = -10 };
            for (int d = 0; d < 2; d++)
            {
                MeasureDetail detail = new MeasureDetail { AreaId = d + 1, PositionId = 1, AvgRebound = 36 + d, CompressiveStrength = 31 + d, PouringSurface = "1", ImpactAngle = "1", Pump = "0", CarbonationDepth = "0" };
                for (int p = 1; p <= 16; p++) typeof(MeasureDetail).GetProperty("Point" + p).SetValue(detail, (decimal?)(20 + d * 20 + p), null);
                ht225.MeasureDetails.Add(detail);
            }
            project.PartTrees.Add(new PartTree { ID = 2, ParentID = 1, ProjectId = 1, Name = "Pier 1", Measure = ht225 });
            Measure ht75 = new Measure { InstrumentModel = "HT75D", AreaCount = 12, AvgRebound = 30.5m, CompressiveStrength = 22.4m, PresumeRebound = 26.7m };
            for (int d = 0; d < 12; d++)
                ht75.MeasureDetails.Add(new MeasureDetail { AreaId = d + 1, PositionId = 1, Point1 = 40 + d, AvgRebound = 30 + d, CompressiveStrength = 20 + d, PouringSurface = "M1" });
            project.PartTrees.Add(new PartTree { ID = 3, ParentID = 1, ProjectId = 1, Name = "Wall 2", Measure = ht75 });
            project.Save(Path.Combine(GlobalVariables.ApplicationFolder, "Rebounder.Bridge A.xml"));
            Open("HT75D");
            TreeList treParts = TestSupport.Field<TreeList>(_form, "treParts");

            treParts.FocusedNode = treParts.Nodes[0].Nodes[0];
            ISheet[] sheets = Print();
            Assert.Equal("Summary", sheets[0].SheetName);
            // The first sheet's header carries the project, the client, the area count, the part
            // and the measure statistics.
            Assert.Equal(new[] { "Bridge A", "Owner Ltd", "2", "Pier 1", "2", "35.2", "1.25", "30.1", "<10", "HT225D" },
                new[] { Text(sheets[0], 4, 4), Text(sheets[0], 4, 11), Text(sheets[0], 8, 1), Text(sheets[0], 8, 2), Text(sheets[0], 8, 3),
                    Text(sheets[0], 8, 4), Text(sheets[0], 8, 6), Text(sheets[0], 8, 7), Text(sheets[0], 8, 9), Text(sheets[0], 8, 11) });
            // The 16 points of an area fill two rows of eight, in columns 6 to 13. Area 1 uses
            // rows 10 and 11 (21–28 and 29–36) and area 2 uses rows 12 and 13.
            Assert.Equal(new[] { "Top", "+90°", "21", "28", "29", "36", "36", "31", "41", "56", "37", "32" },
                new[] { Text(sheets[0], 10, 2), Text(sheets[0], 10, 3), Text(sheets[0], 10, 6), Text(sheets[0], 10, 13), Text(sheets[0], 11, 6),
                    Text(sheets[0], 11, 13), Text(sheets[0], 10, 14), Text(sheets[0], 10, 15), Text(sheets[0], 12, 6), Text(sheets[0], 13, 13),
                    Text(sheets[0], 12, 14), Text(sheets[0], 12, 15) });
            // The second sheet puts area k on row k + 3, so area 2 is on row 5: area, position,
            // Point1 41, Point10 50 and the average of 37.
            Assert.Equal(new[] { "2", "1", "41", "50", "37" },
                new[] { Text(sheets[1], 5, 1), Text(sheets[1], 5, 2), Text(sheets[1], 5, 3), Text(sheets[1], 5, 12), Text(sheets[1], 5, 13) });

            treParts.FocusedNode = treParts.Nodes[0].Nodes[1];
            sheets = Print();
            // In the HT75D layout the first sheet shows the per-area averages (30 + area - 1)
            // across columns 6 to 13. The second sheet puts area 12 on row 15, with Point1 51 and
            // an average of 41.
            Assert.Equal(new[] { "Wall 2", "26.7", "HT75D", "M1", "30", "37", "38", "39", "30", "20", "41", "51", "31" },
                new[] { Text(sheets[0], 8, 2), Text(sheets[0], 8, 9), Text(sheets[0], 8, 11), Text(sheets[0], 10, 2), Text(sheets[0], 10, 6),
                    Text(sheets[0], 10, 13), Text(sheets[0], 11, 6), Text(sheets[0], 11, 7), Text(sheets[0], 10, 14), Text(sheets[0], 10, 15),
                    Text(sheets[1], 15, 13), Text(sheets[1], 15, 3), Text(sheets[0], 12, 14) });

            // After switching to Chinese, the sheet name and labels change, but the part name and
            // values stay the same.
            TestSupport.Call(_form, "bliLanguages_ListItemClick", null, new ListItemClickEventArgs((int)Languages.Chinese));
            sheets = Print();
            Assert.Equal(new[] { "汇总", "工程名称：", "Wall 2", "26.7" },
                new[] { sheets[0].SheetName, Text(sheets[0], 4, 1), Text(sheets[0], 8, 2), Text(sheets[0], 8, 9) });
        }

        /// <summary>
        /// Prints the focused part and reads back the workbook the Excel stand-in's preview wrote.
        /// </summary>
        private ISheet[] Print()
        {
            string output = Path.Combine(Path.GetTempPath(), "ExcelPrintPreview.xls");
            // The earlier output is deleted, so a workbook left over from a previous print cannot
            // pass for this one.
            File.Delete(output);
            TestSupport.Call(_form, "tbiPrint_ItemClick", null, null);
            HSSFWorkbook book;
            using (FileStream stream = File.OpenRead(output)) book = new HSSFWorkbook(stream);
            return new[] { book.GetSheetAt(0), book.GetSheetAt(1) };
        }

        /// <summary>
        /// The cell at a 1-based row and column as text; numbers in invariant form.
        /// </summary>
        private static string Text(ISheet sheet, int row, int column)
        {
            // The caller's 1-based row and column are converted to NPOI's zero-based indexes.
            ICell cell = sheet.GetRow(row - 1).GetCell(column - 1);
            // Invariant formatting keeps the decimal point, so 35.2 reads "35.2" and whole numbers
            // have no fraction, as in "2".
            return cell.CellType == CellType.Numeric ? cell.NumericCellValue.ToString(CultureInfo.InvariantCulture) : cell.StringCellValue;
        }

        private void Open(string model)
        {
            // The instrument must be set before the window is built, because it decides which
            // model's curves and columns the window loads.
            GlobalVariables.CurrentInstrumentInfo = new InstrumentInfo { InstrumentModel = model, SerialNumber = "00000001" };
            _form = new frmContainer();
            _form.Show();
        }

        private BindingList<StrengthCurve> GridCurves()
        {
            return (BindingList<StrengthCurve>)TestSupport.Field<GridControl>(_form, "gcStrengthCurves").DataSource;
        }

        private List<string> Captions()
        {
            // This calls the window's private GetColumnNames on the curve view and returns the
            // captions in column order.
            return (List<string>)TestSupport.Call(_form, "GetColumnNames", TestSupport.Field<GridView>(_form, "gvStrengthCurves"));
        }

        /// <summary>
        /// Rows Id 1.., Rebound 21.., Curve n of row r = seed + r * 100 + n for the first curveCount curves.
        /// </summary>
        private static List<StrengthCurve> Curves(string model, int? curveType, int rows, int curveCount, int seed)
        {
            List<StrengthCurve> curves = new List<StrengthCurve>();
            for (int r = 1; r <= rows; r++)
            {
                // Rebound is 20 + r, so rows 1, 2 and 3 hold rebounds 21, 22 and 23, and Id equals
                // r.
                StrengthCurve curve = new StrengthCurve { Id = r, Rebound = 20 + r, InstrumentModel = model, CurveType = curveType };
                // For example, with seed 1000, row 2 and curve 1, the value is 1000 + 200 + 1 =
                // 1201.
                for (int n = 1; n <= curveCount; n++) SetCurve(curve, n, seed + r * 100 + n);
                curves.Add(curve);
            }
            return curves;
        }

        private static decimal? GetCurve(StrengthCurve curve, int n)
        {
            // The property is looked up by name, so n must name an existing CurveN property. The
            // theory reads up to Curve19.
            return (decimal?)typeof(StrengthCurve).GetProperty("Curve" + n).GetValue(curve, null);
        }

        private static void SetCurve(StrengthCurve curve, int n, decimal? value)
        {
            typeof(StrengthCurve).GetProperty("Curve" + n).SetValue(curve, value, null);
        }
    }
}
