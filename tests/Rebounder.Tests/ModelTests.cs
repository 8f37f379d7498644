/*
 * Checks the data layer without an instrument: parsing one fixed-width part record into
 * InstrumentPartInfo20 with BaseHelper.ParseFixedLengthStringRecursion, and saving and loading
 * projects and strength-curve tables as XML files. Each test starts in a new empty settings
 * folder, where the saved files are written and from which they are loaded again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Gartatia.Rebounder.DataAccess;
using Gartatia.Rebounder.Model;
using Xunit;

namespace Gartatia.Rebounder.Tests
{
    /// <summary>
    /// The fixed-width part records of the instrument and the XML files of projects and curves.
    /// </summary>
    public class ModelTests
    {
        public ModelTests()
        {
            TestSupport.UseFreshApplicationFolder();
        }

        [Fact]
        public void Part_record_is_cut_into_fields_areas_and_points()
        {
            // Part 1 of the HT20D stand-in's records (values explained in that file's header).
            string line = File.ReadLines(Path.Combine(TestSupport.RepoRoot, "stubs", "instrument", "HT20D.parts"))
                .First(l => l.Length > 0 && !l.StartsWith("#")) + "\n";

            InstrumentPartInfo20 part = (InstrumentPartInfo20)BaseHelper.ParseFixedLengthStringRecursion(line, typeof(InstrumentPartInfo20));

            // Parsing consumes the whole line, terminator included.
            Assert.Equal(part.Length, line.Length);
            Assert.Equal("WALL1", part.PartNameField);
            Assert.Equal(3, part.AreaCountField);
            Assert.Equal("100", part.PouringSurfaceField.Values[1]);
            Assert.Equal("006", part.CarbonationDepthField.Values[2]);
            // Raw fields stay in the instrument's units, 254 and 67, which the HT20D import shows
            // as 25.4 and 6.7.
            Assert.Equal(254, part.CompressiveStrengthField);
            Assert.Equal(67, part.StandardDeviationField);
            Assert.Equal(40.2m, part.AvgReboundOfAreaField.Points[1].Rebound);
            Assert.Equal("0187", part.AvgStrengthOfAreaField.Values[2]);
            Assert.Equal(new DateTime(2024, 3, 15), part.MeasureDate);
            Assert.Equal(187, part.PresumeReboundField);
            Assert.Equal(16, part.MeasureTimesField);
            Assert.Equal(200, part.LowerReboundField);
            Assert.Equal(35.2m, part.Areas[0].Positions[0].Points[0].Rebound);
            Assert.Equal(39.0m, part.Areas[1].Positions[0].Points[14].Rebound);
            Assert.Equal(30.0m, part.Areas[2].Positions[0].Points[15].Rebound);
            // Slot 4 lies past the three areas in use and parses as a zero reading.
            Assert.Equal(0m, part.Areas[3].Positions[0].Points[0].Rebound);
            Assert.Equal("\n", part.TerminatorField);
        }

        [Fact]
        public void Project_round_trips_with_parts_measure_and_details()
        {
            GlobalVariables.Config = AppConfig.Load();
            Project project = new Project { Id = 3, Name = "Bridge", Code = "B-7", ConstructDate = new DateTime(2024, 2, 29) };
            PartTree wall = new PartTree { ID = 1, ParentID = 0, Name = "WALL1", ProjectId = 3 };
            wall.Measure = new Measure { Id = 11, PartTreeID = 1, InstrumentModel = "HT20D", MeasureDate = new DateTime(2024, 3, 15), PresumeRebound = 29.4m, StandardDeviation = 6.7m, AreaCount = 3 };
            wall.Measure.MeasureDetails.Add(new MeasureDetail { Id = 1, AreaId = 1, PositionId = 1, Point1 = 35.2m, Point16 = 35m, AvgRebound = 35.4m, PouringSurface = "1" });
            wall.Measure.MeasureDetails.Add(new MeasureDetail { Id = 2, AreaId = 2, PositionId = 1, Point2 = 39.8m, CompressiveStrength = 32.1m });
            project.PartTrees.Add(wall);
            project.PartTrees.Add(new PartTree { ID = 2, ParentID = 1, Name = "New Part", ProjectId = 3 });
            string file = Path.Combine(GlobalVariables.ApplicationFolder, "Rebounder.Bridge.xml");

            // Save records the file as LastSavedFileName, which Project.Load with no argument then
            // reads.
            Assert.True(project.Save(file));
            Assert.Equal(file, GlobalVariables.Config.LastSavedFileName);
            Project loaded = Project.Load();

            Assert.Equal("Bridge", loaded.Name);
            Assert.Equal("B-7", loaded.Code);
            Assert.Equal(new DateTime(2024, 2, 29), loaded.ConstructDate);
            Assert.Equal(new[] { "WALL1", "New Part" }, loaded.PartTrees.Select(p => p.Name));
            Assert.Equal(1, loaded.PartTrees[1].ParentID);
            Measure measure = loaded.PartTrees[0].Measure;
            Assert.Equal("HT20D", measure.InstrumentModel);
            Assert.Equal(new DateTime(2024, 3, 15), measure.MeasureDate);
            Assert.Equal(29.4m, measure.PresumeRebound);
            Assert.Equal(6.7m, measure.StandardDeviation);
            Assert.Equal(2, measure.MeasureDetails.Count);
            Assert.Equal(35.2m, measure.MeasureDetails[0].Point1);
            Assert.Equal(35m, measure.MeasureDetails[0].Point16);
            // Point2 was never set, so it comes back null rather than 0.
            Assert.Null(measure.MeasureDetails[0].Point2);
            Assert.Equal("1", measure.MeasureDetails[0].PouringSurface);
            Assert.Equal(32.1m, measure.MeasureDetails[1].CompressiveStrength);
            // The part added without a measure still has a Measure after loading, with an empty
            // details list.
            Assert.Empty(loaded.PartTrees[1].Measure.MeasureDetails);

            // No file: a new project named "Project".
            Assert.Equal("Project", Project.Load(Path.Combine(GlobalVariables.ApplicationFolder, "none.xml")).Name);
        }

        [Fact]
        public void Strength_curves_round_trip_per_model_and_type()
        {
            List<StrengthCurve> curves = new List<StrengthCurve>
            {
                new StrengthCurve { Id = 1, Rebound = 20.0m, InstrumentModel = "HT225D", CurveType = 2, Curve1 = 10.3m, Curve13 = 12.5m },
                new StrengthCurve { Id = 2, Rebound = 20.2m, InstrumentModel = "HT225D", CurveType = 2, Curve1 = 10.6m }
            };

            // Curves are stored one file per model and curve type, named
            // StrengthCurve.<model>.<type>.xml in the settings folder.
            Assert.True(StrengthCurve.Save(curves, "HT225D", 2));
            Assert.True(File.Exists(Path.Combine(GlobalVariables.ApplicationFolder, "StrengthCurve.HT225D.2.xml")));
            List<StrengthCurve> loaded = StrengthCurve.Load("HT225D", 2);

            Assert.Equal(new decimal?[] { 20.0m, 20.2m }, loaded.Select(c => c.Rebound));
            Assert.Equal(new decimal?[] { 10.3m, 10.6m }, loaded.Select(c => c.Curve1));
            Assert.Equal(12.5m, loaded[0].Curve13);
            // Curve13, set only on the first row, stays null on the second.
            Assert.Null(loaded[1].Curve13);
            Assert.Equal(2, loaded[1].CurveType);
            Assert.Equal("HT225D", loaded[1].InstrumentModel);
            // Type 1 of the same model has no file yet and loads as an empty list.
            Assert.Empty(StrengthCurve.Load("HT225D", 1));
        }
    }
}
