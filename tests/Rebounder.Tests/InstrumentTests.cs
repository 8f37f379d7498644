/*
 * Drives RebounderBLL against an instrument simulator that start.sh launches with a model, serial
 * number and part-records file, checking connection, part import and the writing and reading of
 * strength-curve tables. Each test goes through Connect, which disconnects and restarts the
 * simulator so one test may switch models mid-way, and Dispose disconnects and stops it after
 * every test. Imported data lands in GlobalVariables and in the Project passed in. Curve tables
 * are built by Table and compared cell by cell through reflection on the CurveN properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using DevExpress.XtraEditors;
using Gartatia.Rebounder.BLL;
using Gartatia.Rebounder.DataAccess;
using Gartatia.Rebounder.Model;
using Xunit;

namespace Gartatia.Rebounder.Tests
{
    /// <summary>
    /// The instrument link through RebounderBLL: connect, import parts and read/write curves,
    /// with the instrument stand-in on /tmp/ttyRebounder.
    /// </summary>
    public class InstrumentTests : IDisposable
    {
        /// <summary>
        /// Records file whose first two records are WALL1 and BEAM2; the curve tests pass it too,
        /// since StartInstrument always takes a records file even when no part is imported.
        /// </summary>
        private static readonly string Ht20dParts = Path.Combine(TestSupport.RepoRoot, "stubs", "instrument", "HT20D.parts");

        /// <summary>
        /// Each test gets its own empty settings folder; the config is loaded after the switch
        /// because UseFreshApplicationFolder sets GlobalVariables.Config to null.
        /// </summary>
        public InstrumentTests()
        {
            TestSupport.UseFreshApplicationFolder();
            GlobalVariables.Config = AppConfig.Load();
        }

        public void Dispose()
        {
            // Runs after every test, pass or fail, so no connection or simulator process carries
            // over to the next test.
            RebounderBLL.Disconnect();
            TestSupport.StopInstrument();
        }

        private static void Connect(string model, string serialNumber, string recordsFile)
        {
            // Closing any earlier connection first lets one test call Connect or Import several
            // times with different models.
            RebounderBLL.Disconnect();
            TestSupport.StartInstrument(model, serialNumber, recordsFile);
            Assert.True(RebounderBLL.Connect());
        }

        [Fact]
        public void Connect_reads_the_instrument_info_and_fails_with_the_instrument_off()
        {
            Connect("HT20D", "20240001", Ht20dParts);

            Assert.Equal("HT20D", GlobalVariables.CurrentInstrumentInfo.InstrumentModel);
            Assert.Equal("20240001", GlobalVariables.CurrentInstrumentInfo.SerialNumber);
            Assert.Equal(2, GlobalVariables.CurrentInstrumentInfo.PartCount);

            RebounderBLL.Disconnect();
            // Disconnect clears the instrument info that was read at connect time.
            Assert.Null(GlobalVariables.CurrentInstrumentInfo.SerialNumber);
            TestSupport.StopInstrument();
            // With the simulator stopped, Connect reports failure by returning false rather than
            // by throwing.
            Assert.False(RebounderBLL.Connect());
        }

        private static Project Import(string model, string recordsFile, params string[] parts)
        {
            Connect(model, "77000001", recordsFile);
            Project project = new Project { Id = 4 };
            GlobalVariables.CurrentProject = project;
            // The 9 is the parent id given to the imported part trees (asserted as ParentID
            // below); the parts are requested by the names Part1, Part2 and so on.
            RebounderBLL.ImportParts(project, parts.ToList(), 9);
            return project;
        }

        [Fact]
        public void Import_scales_per_model_and_computes_statistics_and_presumed_strength()
        {
            // HT20D, the stand-in's own records (3 and 2 areas, hand-checked in their header):
            // tenths, pouring surface and impact angle in hundredths, presumed = lowest area
            // strength.
            Project project = Import("HT20D", Ht20dParts, "Part1", "Part2");
            // Names come from the records, and IDs are numbered 1, 2 in import order.
            Assert.Equal(new[] { "WALL1", "BEAM2" }, project.PartTrees.Select(p => p.Name));
            Assert.Equal(new long?[] { 1, 2 }, project.PartTrees.Select(p => p.ID));
            Assert.Equal(9, project.PartTrees[0].ParentID);
            Assert.Equal(4, project.PartTrees[0].ProjectId);
            Measure m = project.PartTrees[0].Measure;
            Assert.Equal(1, m.PartTreeID);
            Assert.Equal("HT20D", m.InstrumentModel);
            Assert.Equal(new DateTime(2024, 3, 15), m.MeasureDate);
            Assert.Equal(3, m.AreaCount);
            Assert.Equal(25.4m, m.CompressiveStrength);
            Assert.Equal(6.7m, m.StandardDeviation);
            Assert.Equal(29.4m, m.MinRebound);
            Assert.Equal(41.2m, m.MaxRebound);
            Assert.Equal(35.3m, m.AvgRebound);
            // Presumed 18.7 is the lowest of the three area strengths, area 3's 0187 tenths.
            Assert.Equal(18.7m, m.PresumeRebound);
            Assert.Equal(3, m.MeasureDetails.Count);
            MeasureDetail d = m.MeasureDetails[1];
            Assert.Equal(2, d.AreaId);
            Assert.Equal(40.2m, d.Point1);
            Assert.Equal(40.2m, d.Point16);
            Assert.Equal(40.2m, d.AvgRebound);
            Assert.Equal(32.1m, d.CompressiveStrength);
            Assert.Equal("1", d.PouringSurface);
            Assert.Equal("0", d.ImpactAngle);
            Assert.Equal("4", d.CarbonationDepth);
            Assert.Equal("1", m.MeasureDetails[2].ImpactAngle);
            Assert.Equal(37.2m, project.PartTrees[1].Measure.MinRebound);
            Assert.Equal(40.0m, project.PartTrees[1].Measure.AvgRebound);
            Assert.Equal(28.6m, project.PartTrees[1].Measure.PresumeRebound);

            // HT75W, 10 areas of 30.0 .. 39.0: hundredths, presumed = 25.30 - 1.645 * 2.15.
            int[][] tenAreas = Enumerable.Range(0, 10).Select(i => PartRecords.Same(300 + 10 * i)).ToArray();
            // Build writes 2530, 215 and 2480, which HT75W scaling reads as 25.30, 2.15 and 24.80;
            // the record's own presumed field is 0000, so 21.8 is computed: 25.30 - 3.53675 =
            // 21.76325, rounded to one place.
            project = Import("HT75W", PartRecords.WriteFile(PartRecords.Build("COL3", 2530, 215, 2480, "100", tenAreas)), "Part1");
            m = project.PartTrees.Single().Measure;
            Assert.Equal(25.3m, m.CompressiveStrength);
            Assert.Equal(2.15m, m.StandardDeviation);
            Assert.Equal(10, m.MeasureDetails.Count);
            Assert.Equal(24.8m, m.MeasureDetails[9].CompressiveStrength);
            // Area 10's readings are all 390 tenths, so Build's average field is 390 and the area
            // average 39.0; the mean of the ten averages 30.0 .. 39.0 is 34.5.
            Assert.Equal(39.0m, m.MeasureDetails[9].AvgRebound);
            Assert.Equal("100", m.MeasureDetails[9].PouringSurface);
            Assert.Equal(30.0m, m.MinRebound);
            Assert.Equal(39.0m, m.MaxRebound);
            Assert.Equal(34.5m, m.AvgRebound);
            Assert.Equal(21.8m, m.PresumeRebound);

            // HT75D, a reading of 8.5 among 31 of 20.0: values as sent, presumed -10 (special).
            int[] low = PartRecords.Same(200);
            // One reading of 85 tenths among area 1's 16; Build's integer average is (15 * 200 +
            // 85) / 16 = 192, so the area averages are 19.2 and 20.0 and their mean 19.6.
            low[5] = 85;
            project = Import("HT75D", PartRecords.WriteFile(PartRecords.Build("SLAB", 30, 2, 28, "000", low, PartRecords.Same(200))), "Part1");
            m = project.PartTrees.Single().Measure;
            // Strength and deviation are taken as sent, 30 and 2, while the readings are still
            // read in tenths.
            Assert.Equal(30m, m.CompressiveStrength);
            Assert.Equal(2m, m.StandardDeviation);
            Assert.Equal(28m, m.MeasureDetails[0].CompressiveStrength);
            Assert.Equal(8.5m, m.MeasureDetails[0].Point6);
            Assert.Equal(8.5m, m.MinRebound);
            Assert.Equal(19.6m, m.AvgRebound);
            Assert.Equal(-10m, m.PresumeRebound);

            // HT225D: tenths, pouring surface as sent; part 2's reply is one character short.
            string record = PartRecords.Build("PIER1", 300, 20, 280, "100", PartRecords.Same(250));
            // The second record loses its first character, so only part 1 is imported and Single
            // holds.
            project = Import("HT225D", PartRecords.WriteFile(record, record.Substring(1)), "Part1", "Part2");
            m = project.PartTrees.Single().Measure;
            Assert.Equal("PIER1", project.PartTrees[0].Name);
            Assert.Equal(30.0m, m.CompressiveStrength);
            Assert.Equal(2.0m, m.StandardDeviation);
            Assert.Equal(28.0m, m.MeasureDetails[0].CompressiveStrength);
            Assert.Equal("100", m.MeasureDetails[0].PouringSurface);
            // The record's presumed field is 0000, so 28.0 is computed by the import; it equals
            // the single area's strength.
            Assert.Equal(28.0m, m.PresumeRebound);
        }

        /// <summary>
        /// A full table for the model: cell (row, column) = (row * 7 + column * 13 + seed) mod 5000
        /// in the model's smallest unit (1 / hexMultiplier).
        /// </summary>
        private static BindingList<StrengthCurve> Table(int rows, int columns, int hexMultiplier, int seed = 0)
        {
            // Each row is one StrengthCurve; with seed 0 and a multiplier of 10, row 0 column 1 is
            // 13 / 10 = 1.3.
            BindingList<StrengthCurve> curves = new BindingList<StrengthCurve>();
            for (int r = 0; r < rows; r++)
            {
                StrengthCurve curve = new StrengthCurve();
                // r * 7 + c * 13 stays below 5000 for the sizes used (at most 255 * 7 + 19 * 13 =
                // 2032), so the mod never wraps and seed 1 shifts every cell by one unit.
                for (int c = 1; c <= columns; c++) Cell(curve, c, (decimal)((r * 7 + c * 13 + seed) % 5000) / hexMultiplier);
                curves.Add(curve);
            }
            return curves;
        }

        private static decimal? Cell(StrengthCurve curve, int column, decimal? value = null)
        {
            // Sets the cell only when a value is given, then returns the property's current value,
            // so the same helper both writes and reads a CurveN column.
            System.Reflection.PropertyInfo property = typeof(StrengthCurve).GetProperty("Curve" + column);
            if (value != null) property.SetValue(curve, value, null);
            return (decimal?)property.GetValue(curve, null);
        }

        private static void AssertSameCells(BindingList<StrengthCurve> expected, BindingList<StrengthCurve> actual, int rows, int columns)
        {
            for (int r = 0; r < rows; r++)
                for (int c = 1; c <= columns; c++)
                    Assert.True(Cell(expected[r], c) == Cell(actual[r], c), string.Format("row {0} curve {1}: {2} <> {3}", r, c, Cell(expected[r], c), Cell(actual[r], c)));
        }

        [Theory]
        [InlineData("HT20D", 256, 19, 10)]
        [InlineData("HT75D", 251, 6, 100)]
        [InlineData("HT75W", 251, 6, 100)]
        public void Curves_written_and_read_twice_in_one_connection_keep_their_columns(string model, int rows, int columns, int hexMultiplier)
        {
            Connect(model, "77000002", Ht20dParts);
            ProgressBarControl bar = new ProgressBarControl();
            // The seed-1 table differs from the first in every cell, so the second read shows
            // whether the second write replaced the first within one connection.
            BindingList<StrengthCurve> first = Table(rows, columns, hexMultiplier), second = Table(rows, columns, hexMultiplier, 1);

            Assert.True(RebounderBLL.WriteCurve(first, 0, bar));
            BindingList<StrengthCurve> read = RebounderBLL.ReadCurve(new BindingList<StrengthCurve>(), 0, bar);
            // The progress bar passed in is advanced by the transfer.
            Assert.True(bar.Position > 0);
            Assert.Equal(rows, read.Count);
            // Rows read back carry the model of the connected instrument.
            Assert.Equal(model, read[0].InstrumentModel);
            // Rows travel in pairs, so the last of an odd count of rows is never sent.
            AssertSameCells(first, read, rows / 2 * 2, columns);
            Assert.True(RebounderBLL.WriteCurve(second, 0, bar));
            AssertSameCells(second, RebounderBLL.ReadCurve(new BindingList<StrengthCurve>(), 0, bar), rows / 2 * 2, columns);
        }

        [Fact]
        public void A_curve_write_the_instrument_does_not_answer_is_not_reported_as_written()
        {
            Connect("HT75D", "75000001", Ht20dParts);
            TestSupport.SilenceInstrument();

            // The simulator was killed after connecting, so the port stays open but the write gets
            // no answer and must return false.
            Assert.False(RebounderBLL.WriteCurve(Table(251, 6, 100), 0, new ProgressBarControl()));
        }

        [Fact]
        public void HT225D_type_2_curves_read_back_as_written_and_types_0_and_1_are_refused()
        {
            Connect("HT225D", "22500001", Ht20dParts);
            ProgressBarControl bar = new ProgressBarControl();
            BindingList<StrengthCurve> written = Table(256, 13, 10);

            Assert.False(RebounderBLL.WriteCurve(written, 0, bar));
            Assert.False(RebounderBLL.WriteCurve(written, 1, bar));
            Assert.True(RebounderBLL.WriteCurve(written, 2, bar));
            BindingList<StrengthCurve> read = RebounderBLL.ReadCurve(new BindingList<StrengthCurve>(), 2, bar);
            BindingList<StrengthCurve> again = RebounderBLL.ReadCurve(new BindingList<StrengthCurve>(), 2, bar);

            Assert.Equal(256, read.Count);
            // Cell (184, 13) with seed 0: 184 * 7 + 13 * 13 = 1457, divided by 10 gives 145.7.
            Assert.Equal(145.7m, read[184].Curve13);
            AssertSameCells(written, read, 256, 13);
            // A second read in the same connection returns the same table as the first.
            AssertSameCells(read, again, 256, 13);
        }
    }
}
