/*
 * Brings measurement parts and strength curves from a connected instrument into the in-memory
 * project model and writes them out as Excel reports. ImportParts reads each requested part
 * through the shared _instrument and passes the raw record to MappingMeasure. MappingMeasure
 * builds one MeasureDetail per measured position, fills per-area values, computes min/max/average
 * statistics over every point value, and rounds the result. Connect must run first so that
 * GlobalVariables.CurrentInstrumentInfo holds the model whose scaling rules the mapping applies.
 * Curve reads and writes report progress through the static _barProgress. PrintPreview fills a
 * model- and language-specific workbook template sheet by sheet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Excel = Microsoft.Office.Interop.Excel;
using System.Data;
using System.IO;
using System.Threading;
using System.Globalization;
using System.ComponentModel;
using DevExpress.XtraEditors;

using Gartatia.Rebounder.DataAccess;
using Gartatia.Rebounder.Model;
using Gartatia.Util.Logger;
using Gartatia.Rebounder.UI;
using Gartatia.Util.Helper;

namespace Gartatia.Rebounder.BLL
{
    /// <summary>
    /// All members are static, so _instrument and _barProgress are shared by every caller and every
    /// screen.
    /// </summary>
    public class RebounderBLL
    {
        /// <summary>
        /// Starts as a plain Instrument so Connect can call CheckPort before any factory-built
        /// instance exists; ImportParts and Connect later replace it.
        /// </summary>
        private static Instrument _instrument = new Instrument();

        /// <summary>
        /// Holds the bar passed to the most recent ReadCurve or WriteCurve call, which the
        /// completion handlers advance; a newer call replaces it.
        /// </summary>
        private static ProgressBarControl _barProgress;

        /// <summary>
        /// Every part read with a "\n" terminator is appended to project.PartTrees under parentId;
        /// parts whose reply is null or wrongly terminated are skipped, though the finish line is
        /// still logged.
        /// </summary>
        public static void ImportParts(Project project, List<string> partIds, long parentId)
        {
            // A fresh instrument instance is created for each import, replacing the one left by
            // Connect.
            _instrument = InstrumentFactory.CreateInstrument();

            foreach (string partId in partIds)
            {
                Logger.Log.Write(Severity.Information, "Starting to import part {0}", partId);
                // The request is the part id with "Part" shortened to "P" plus a newline, e.g.
                // "Part3" becomes "P3\n".
                InstrumentPartInfo partInfo = _instrument.ReadPart(partId.Replace("Part", "P") + "\n");
                // The terminator check rejects a reply that was cut short or misaligned, so
                // partial records never reach the mapping code.
                if (partInfo != null && partInfo.TerminatorField == "\n")
                {
                    PartTree partTree = new PartTree();

                    // An empty or null name from the instrument falls back to "New Part".
                    partTree.Name = string.IsNullOrEmpty(partInfo.PartNameField) ? "New Part" : partInfo.PartNameField;
                    partTree.ParentID = parentId;
                    partTree.ProjectId = GlobalVariables.CurrentProject.Id;
                    // The ID is the list size plus one: with 4 trees already present, the new tree
                    // gets ID 5, and its Measure points back to it through PartTreeID.
                    partTree.ID = project.PartTrees.Count + 1;

                    // ProjectId above comes from the global current project, not from the project
                    // argument, so the two should refer to the same project.
                    Measure measure = MappingMeasure(partInfo);
                    measure.PartTreeID = partTree.ID;
                    partTree.Measure = measure;

                    project.PartTrees.Add(partTree);
                }
                Logger.Log.Write(Severity.Information, "Finish to import part {0}", partId);
            }

        }

        /// <summary>
        /// Raw instrument values are integers scaled by a model-dependent factor; this converts
        /// them to decimals, then derives the presumed value from the statistics. Returns a measure
        /// with rounded values.
        /// </summary>
        private static Measure MappingMeasure(InstrumentPartInfo part)
        {
            // Sentinel stored in PresumeRebound when any point is special; PrintSheet1 compares
            // against the same -10 to print "<10".
            int invalidValue = -10;
            Measure measure = new Measure();
            measure.MeasureDate = part.MeasureDate;
            // When the raw field equals 5555 no value is taken from it; otherwise it is read in
            // tenths, e.g. 285 becomes 28.5.
            if (part.PresumeReboundField == 5555)
            {
                part.PresumeReboundField = 0;
            }
            else
            {
                measure.PresumeRebound = Convert.ToDecimal(part.PresumeReboundField / 10.0);
            }

            // The scaling below depends on the model of the connected instrument, so Connect must
            // have filled CurrentInstrumentInfo, or this line throws on null.
            measure.InstrumentModel = GlobalVariables.CurrentInstrumentInfo.InstrumentModel;
            // HT75W stores hundredths (2534 becomes 25.34), HT75D stores the final value
            // unchanged, and every other model stores tenths (253 becomes 25.3).
            // MappingMeasureAreas repeats the same rule for per-area strength.
            if (measure.InstrumentModel == InstrumentModel.HT75W.ToString())
            {
                measure.CompressiveStrength = Convert.ToDecimal(part.CompressiveStrengthField / 100.0);
                measure.StandardDeviation = Convert.ToDecimal(part.StandardDeviationField / 100.0);
            }
            else if (measure.InstrumentModel == InstrumentModel.HT75D.ToString())
            {
                measure.CompressiveStrength = part.CompressiveStrengthField;
                measure.StandardDeviation = part.StandardDeviationField;
            }
            else
            {
                // The division is done in double before Convert.ToDecimal, so the decimal carries
                // the double's value.
                measure.CompressiveStrength = Convert.ToDecimal(part.CompressiveStrengthField / 10.0);
                measure.StandardDeviation = Convert.ToDecimal(part.StandardDeviationField / 10.0);
            }

            measure.PartName = part.PartNameField;

            measure.AreaCount = part.AreaCountField;
            measure.CurrentArea = part.CurrentAreaField;
            measure.CurrentPart = part.CurrentPartField;
            measure.MortarType = ToDecimalString(part.MortarTypeField);
            measure.MeasureTimes = part.MeasureTimesField;
            measure.MeasureModel = part.MeasureModelField;
            measure.Unknown2 = part.Unknown2Field;
            measure.LowerRebound = part.LowerReboundField;
            // Order matters: MappingMeasureDetails creates the detail rows, MappingMeasureAreas
            // writes into those rows by index, and Calculate reads their Point properties.
            MappingMeasureDetails(measure, part);
            MappingMeasureAreas(measure, part);
            // If Calculate throws, info stays a fresh StatisticInfo with IsSpecialValue false, and
            // the min, max and average rebound keep their prior values.
            StatisticInfo info = new StatisticInfo();
            try
            {
                info = Calculate(measure);
                measure.MinRebound = info.Min;
                measure.MaxRebound = info.Max;
                measure.AvgRebound = info.Avg;
            }
            catch { };

            // IsSpecialValue is set when any point lies strictly between 0 and 10, e.g. a reading
            // of 8. That marks the whole measure with the -10 sentinel instead of a strength.
            if (info.IsSpecialValue)
            {
                // FormatMeasure leaves -10 unchanged, so the exact comparison in PrintSheet1 still
                // matches.
                measure.PresumeRebound = invalidValue;
            }
            else if (part.AreaCountField < 10)
            {
                // With fewer than 10 areas, the presumed value is the lowest area strength.
                measure.PresumeRebound = measure.MeasureDetails.Min(d => d.CompressiveStrength);
            }
            else
            {
                // With 10 or more areas the presumed value is mean minus 1.645 standard
                // deviations, a missing deviation counting as 0; e.g. 30.0 - 1.645 * 2.00 = 26.71,
                // rounded to 26.7 by FormatMeasure.
                measure.PresumeRebound = (measure.CompressiveStrength - Convert.ToDecimal(1.645) * (measure.StandardDeviation ?? 0));
            }
            // Rounding happens after every derivation so the presumed value is computed from the
            // unrounded strength and deviation.
            FormatMeasure(measure);
            return measure;
        }

        /// <summary>
        /// Rounds the stored statistics to one decimal place, except the standard deviation, which
        /// keeps two; null fields stay null.
        /// </summary>
        private static void FormatMeasure(Measure measure)
        {
            if (measure.PresumeRebound != null)
                measure.PresumeRebound = Math.Round(measure.PresumeRebound.Value, 1);

            if (measure.MaxRebound != null)
                measure.MaxRebound = Math.Round(measure.MaxRebound.Value, 1);

            if (measure.MinRebound != null)
                measure.MinRebound = Math.Round(measure.MinRebound.Value, 1);

            if (measure.AvgRebound != null)
                measure.AvgRebound = Math.Round(measure.AvgRebound.Value, 1);

            if (measure.CompressiveStrength != null)
                measure.CompressiveStrength = Math.Round(measure.CompressiveStrength.Value, 1);

            // Math.Round on decimal uses banker's rounding by default, so 1.245 becomes 1.24, not
            // 1.25.
            if (measure.StandardDeviation != null)
                measure.StandardDeviation = Math.Round(measure.StandardDeviation.Value, 2);
        }

        /// <summary>
        /// Copies per-area values from the part into MeasureDetails[i] for each area index i.
        /// Detail i is the i-th position row built by MappingMeasureDetails, so areas and rows line
        /// up one to one when each area has one position.
        /// </summary>
        private static void MappingMeasureAreas(Measure measure, InstrumentPartInfo part)
        {
            for (int i = 0; i < part.AreaCountField; i++)
            {
                // Indexes past the detail rows already built are skipped rather than creating new
                // rows.
                if (measure.MeasureDetails.Count < i + 1)
                {
                    continue;
                }
                MeasureDetail detail = measure.MeasureDetails[i];
                // The detail Id is the 1-based area index: index 0 gets Id 1.
                detail.Id = (long)(i + 1);

                detail.PouringSurface = ToDecimalString(part.PouringSurfaceField.Values[i]);
                detail.ImpactAngle = ToDecimalString(part.ImpactAngleField.Values[i]);
                detail.CarbonationDepth = ToDecimalString(part.CarbonationDepthField.Values[i]);
                detail.AvgRebound = part.AvgReboundOfAreaField.Points[i].Rebound;
                // Strength strings that are empty or not numeric become null, and the scaling
                // below is skipped for them.
                detail.CompressiveStrength = ToDecimal(part.AvgStrengthOfAreaField.Values[i]);
                detail.Pump = ToDecimalString(part.PumpField.Values[i]);
                // Same model rule as MappingMeasure: HT75W divides by 100, HT75D keeps the value,
                // every other model divides by 10, e.g. 253 becomes 25.3.
                if (detail.CompressiveStrength != null)
                {
                    if (measure.InstrumentModel == InstrumentModel.HT75W.ToString())
                    {
                        detail.CompressiveStrength = detail.CompressiveStrength / 100;
                    }
                    else if (measure.InstrumentModel == InstrumentModel.HT75D.ToString())
                    {
                        detail.CompressiveStrength = detail.CompressiveStrength;
                    }
                    else
                    {
                        detail.CompressiveStrength = detail.CompressiveStrength / 10;
                    }
                }
                // HT20D stores pouring surface and impact angle in hundredths, so a stored "4500"
                // becomes 45; values that are not numeric stay as ToDecimalString left them, null.
                if (measure.InstrumentModel == InstrumentModel.HT20D.ToString())
                {
                    decimal? pouringSurface = ToDecimal(detail.PouringSurface);
                    if (pouringSurface != null)
                    {                        
                        detail.PouringSurface = (pouringSurface.Value / 100).ToString();
                    }

                    decimal? impactAngle = ToDecimal(detail.ImpactAngle);
                    if (impactAngle != null)
                    {
                        detail.ImpactAngle = (impactAngle.Value / 100).ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Normalises a numeric string by round-tripping it through decimal, e.g. "007" becomes
        /// "7". It returns null for empty input and for anything StringHelper.IsNumeric rejects, so
        /// callers never see a parse exception.
        /// </summary>
        private static string ToDecimalString(string input)
        {
            string output = null;
            if (!string.IsNullOrEmpty(input) && StringHelper.IsNumeric(input))
            {
                output = Convert.ToDecimal(input).ToString();
            }
            return output;
        }


        /// <summary>
        /// Nullable counterpart of ToDecimalString, with the same null rule for empty or
        /// non-numeric input.
        /// </summary>
        private static decimal? ToDecimal(string input)
        {
            decimal? value = null;
            if (!string.IsNullOrEmpty(input) && StringHelper.IsNumeric(input))
            {
                value = Convert.ToDecimal(input);
            }
            return value;
        }

        /// <summary>
        /// Maps the first three characters of a brick-type string to a BrickType name, defaulting
        /// to M1.
        /// </summary>
        private static string GetBrickType(string brickTypeString)
        {
            if (!string.IsNullOrEmpty(brickTypeString))
            {
                // The string must be longer than three characters, so exactly three digits such as
                // "012" still falls back to M1.
                if (brickTypeString.Length > 3)
                {
                    string substring = brickTypeString.Substring(0, 3);
                    if (StringHelper.IsNumeric(substring))
                    {
                        // "012x" maps to enum value 12. An integer with no matching member prints
                        // as the number itself, since that is how Enum.ToString behaves.
                        return ((BrickType)Convert.ToInt32(substring)).ToString();
                    }
                }
            }
            // Reached for null, empty, short or non-numeric prefixes.
            return BrickType.M1.ToString();
        }

        /// <summary>
        /// Running min/max/sum/count accumulator filled by Calculate(object, ref StatisticInfo),
        /// plus a flag for values in the special range.
        /// </summary>
        public class StatisticInfo
        {
            public StatisticInfo()
            {
                // Min starts at Int32.MaxValue so the first value always replaces it;
                // Calculate(Measure) turns an untouched sentinel back into 0. Max starts at 0, so
                // it never goes below 0.
                this.Min = Int32.MaxValue;
            }

            public decimal Max { get; set; }
            public decimal Min { get; set; }
            /// <summary>
            /// Average rounded to two places, 0 when nothing was counted; e.g. 30, 32 and 35 give
            /// Sum 97, Count 3, Avg 32.33.
            /// </summary>
            public decimal Avg 
            { 
                get
                {
                    if (Count == 0)
                        return 0;
                    else
                        return Math.Round( Sum /Count,2);
                }
            }
            public decimal Sum { get; set; }
            public decimal Count { get; set; }

            public bool IsSpecialValue { get; set; }
        }

        /// <summary>
        /// Folds one property value into the statistics; a null value, such as an unset Point11-16
        /// on a 10-point position, is ignored entirely.
        /// </summary>
        private static void Calculate(object obj, ref StatisticInfo statistic)
        {
            if (obj != null)
            {
                decimal value = Convert.ToDecimal(obj);
                // A value of 0 is counted in Min, Sum and Count, so zero readings lower the
                // average.
                statistic.Max = value > statistic.Max ? value : statistic.Max;
                statistic.Min = value < statistic.Min ? value : statistic.Min;
                statistic.Sum += value;
                statistic.Count++;
                // Both bounds are exclusive: 0 and 10 do not set the flag, but 0.5 and 9.9 do.
                if (decimal.Zero < value && value < 10)
                {
                    statistic.IsSpecialValue = true;
                }
            }
        }

        /// <summary>
        /// 计算统计学数据
        /// </summary>
        /// <param name="measure"></param>
        /// <returns></returns>
        private static StatisticInfo Calculate(Measure measure)
        {
            // Statistics run over every point of every position row together, not per area.
            StatisticInfo info = new StatisticInfo();
            foreach (MeasureDetail md in measure.MeasureDetails)
            {
                foreach (PropertyInfo p in md.GetType().GetProperties())
                {
                    // Reflection picks every decimal or decimal? property whose name contains
                    // "Point", which covers Point1 to Point16. Renaming or adding such properties
                    // changes what is counted.
                    if (p.Name.Contains("Point")
                        && (p.PropertyType == typeof(decimal?) || p.PropertyType == typeof(decimal)))
                    {
                        Calculate(p.GetValue(md, null), ref info);
                    }
                }
            }
            // With no non-null points, Min would still be the Int32.MaxValue sentinel, so it is
            // reported as 0.
            info.Min = info.Min == Int32.MaxValue ? 0 : info.Min;
            return info;
        }

        /// <summary>
        /// 创建一个测量详细数据
        /// </summary>
        /// <param name="measure"></param>
        /// <param name="part"></param>
        private static void MappingMeasureDetails(Measure measure, InstrumentPartInfo part)
        {
            // Builds one MeasureDetail per position of each of the first AreaCountField areas, in
            // area order, and appends them to measure.MeasureDetails. part.Areas must hold at
            // least that many areas.
            MeasureDetail detail = null;
            byte areaId = 0;
            // AreaId and PositionId are 1-based: the third position of the second area gets AreaId
            // 2, PositionId 3.
            for (int i = 0; i < part.AreaCountField; i++)
            {
                AreaInfo areaInfo = part.Areas[i];
                areaId += 1;
                byte position = 0;
                foreach (PositionInfo positionInfo in areaInfo.Positions)
                {
                    position += 1;
                    detail = new MeasureDetail();
                    detail.AreaId = areaId;
                    detail.PositionId = position;
                    // The first ten points are always read, so every position must carry at least
                    // ten points or indexing throws.
                    detail.Point1 = positionInfo.Points[0].Rebound;
                    detail.Point2 = positionInfo.Points[1].Rebound;
                    detail.Point3 = positionInfo.Points[2].Rebound;
                    detail.Point4 = positionInfo.Points[3].Rebound;
                    detail.Point5 = positionInfo.Points[4].Rebound;
                    detail.Point6 = positionInfo.Points[5].Rebound;
                    detail.Point7 = positionInfo.Points[6].Rebound;
                    detail.Point8 = positionInfo.Points[7].Rebound;
                    detail.Point9 = positionInfo.Points[8].Rebound;
                    detail.Point10 = positionInfo.Points[9].Rebound;
                    // Points 11 to 16 are read only when the position has exactly 16 points; any
                    // other count leaves them null, and they are then skipped by the statistics.
                    if (positionInfo.Points.Count == 16)
                    {
                        detail.Point11 = positionInfo.Points[10].Rebound;
                        detail.Point12 = positionInfo.Points[11].Rebound;
                        detail.Point13 = positionInfo.Points[12].Rebound;
                        detail.Point14 = positionInfo.Points[13].Rebound;
                        detail.Point15 = positionInfo.Points[14].Rebound;
                        detail.Point16 = positionInfo.Points[15].Rebound;
                    }
                    // Every position of an area gets that area's average rebound; if the per-area
                    // list is shorter than the area count, the exception is swallowed and
                    // AvgRebound stays unset.
                    try
                    {
                        detail.AvgRebound = part.AvgReboundOfAreaField.Points[areaId - 1].Rebound;
                    }
                    catch
                    {
                    }

                    measure.MeasureDetails.Add(detail);
                }
            }
        }



        /// <summary>
        /// Returns true after reading the instrument info when the port check passes. Later curve
        /// calls use the factory-built instrument created here.
        /// </summary>
        public static bool Connect()
        {
            if (_instrument.CheckPort())
            {
                // The info is stored before the new instance is created, so MappingMeasure and the
                // curve code see the model of this connection.
                GlobalVariables.CurrentInstrumentInfo = _instrument.ReadInstrumentInfo();
                _instrument = InstrumentFactory.CreateInstrument();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Clearing the global info makes GetCurrentInstrumentModel fall back to HT75D until the
        /// next Connect.
        /// </summary>
        public static void Disconnect()
        {
            _instrument.Disconnect();
            GlobalVariables.CurrentInstrumentInfo = null;
        }

        /// <summary>
        /// Loads curves for the model without filtering by curve type.
        /// </summary>
        public static BindingList<StrengthCurve> GetCurveBindingList(string instrumentModel)
        {
            return GetCurveBindingList(instrumentModel, null);
        }

        /// <summary>
        /// Wraps the loaded curves in a BindingList so a bound grid sees edits.
        /// </summary>
        public static BindingList<StrengthCurve> GetCurveBindingList(string instrumentModel, int? curveType)
        {
            List<StrengthCurve> curveList = StrengthCurve.Load(instrumentModel, curveType);
            return UIHelper.ToBindingList<StrengthCurve>(curveList);
        }



        /// <summary>
        /// Connected model, or HT75D when nothing is connected or the model is empty; PrintPreview
        /// picks the same default template.
        /// </summary>
        public static string GetCurrentInstrumentModel()
        {
            string curveInstrumentModel = null;
            if (GlobalVariables.CurrentInstrumentInfo != null && !string.IsNullOrEmpty(GlobalVariables.CurrentInstrumentInfo.InstrumentModel))
            {
                curveInstrumentModel = GlobalVariables.CurrentInstrumentInfo.InstrumentModel;
            }

            // Catches both a null info and an info whose model is empty.
            if (string.IsNullOrEmpty(curveInstrumentModel))
            {
                curveInstrumentModel = InstrumentModel.HT75D.ToString();
            }
            return curveInstrumentModel;
        }

        /// <summary>
        /// Loads all projects into a BindingList for binding.
        /// </summary>
        public static BindingList<Project> GetProjectBindingList()
        {
            return UIHelper.ObjectToBindingList<Project>(Project.Load());
        }

        /// <summary>
        /// Reads curve values from the instrument into the given rows while advancing barProgress,
        /// and stamps each returned row with the connected model.
        /// </summary>
        public static BindingList<StrengthCurve> ReadCurve(BindingList<StrengthCurve> curves, int? curveType, ProgressBarControl barProgress)
        {
            // The bar spans columns times rows, e.g. 8 by 20 gives a maximum of 160, while each
            // completion event adds 2.
            barProgress.Properties.Maximum = _instrument.CurveColumnCount * _instrument.CurveRowCount;
            barProgress.Properties.Minimum = 0;
            barProgress.Position = 0;
            _barProgress = barProgress;
            // Removing before adding keeps exactly one handler attached across repeated calls;
            // removing a delegate that is not attached does nothing.
            _instrument.ReadCurveComplete -= new Instrument.OnReceiveCompleteHandler(_instrument_ReadCurveComplete);
            _instrument.ReadCurveComplete += new Instrument.OnReceiveCompleteHandler(_instrument_ReadCurveComplete);
            BindingList<StrengthCurve> readCurves = _instrument.ReadCurve(curves, curveType);
            // The curve grid takes its layout from the rows' model.
            foreach (StrengthCurve curve in readCurves) curve.InstrumentModel = GlobalVariables.CurrentInstrumentInfo.InstrumentModel;
            return readCurves;
        }

        /// <summary>
        /// Runs on each ReadCurveComplete event. Refresh repaints the bar at once rather than
        /// waiting for the UI message loop.
        /// </summary>
        static void _instrument_ReadCurveComplete()
        {
            // Uses whichever bar the latest ReadCurve or WriteCurve stored, so it throws if
            // neither has run.
            _barProgress.Position += 2;
            _barProgress.Refresh();
        }

        /// <summary>
        /// Sends the given curves to the instrument with progress on barProgress, returning the
        /// instrument's success flag. Uses the same handler-swap pattern as ReadCurve.
        /// </summary>
        public static bool WriteCurve(BindingList<StrengthCurve> curves, int? curveType, ProgressBarControl barProgress)
        {
            barProgress.Properties.Maximum = _instrument.CurveColumnCount * _instrument.CurveRowCount;
            barProgress.Properties.Minimum = 0;
            barProgress.Position = 0;
            _barProgress = barProgress;
            _instrument.WriteCurveComplete -= new Instrument.OnReceiveCompleteHandler(_instrument_WriteCurveComplete);
            _instrument.WriteCurveComplete += new Instrument.OnReceiveCompleteHandler(_instrument_WriteCurveComplete);
            // The bar maximum and handler are set before the write starts so that every completion
            // event counts toward the bar.
            return _instrument.WriteCurve(curves, curveType);
        }

        /// <summary>
        /// Counterpart of _instrument_ReadCurveComplete for write completions, with the same step
        /// of 2.
        /// </summary>
        static void _instrument_WriteCurveComplete()
        {
            _barProgress.Position += 2;
            _barProgress.Refresh();
        }

        #region excel
        /// <summary>
        /// Copies curve values from an Excel sheet row by row onto the existing curves, matching by
        /// position, not by Id or Rebound. It returns true whenever it returns.
        /// </summary>
        public static bool ImportCurve(string fileName, List<string> columnNames, BindingList<StrengthCurve> oldCurves)
        {
            // columnNames gives the positional column mapping used by GetFromDataSet.
            DataSet ds = ExcelHelper.Import(fileName, true);
            List<StrengthCurve> newCurves = GetFromDataSet(ds, columnNames);
            if (newCurves != null && newCurves.Count > 0)
            {
                // Only Curve1 to Curve19 are copied; Id and Rebound on the existing rows stay as
                // they were.
                int i = 0;
                foreach (StrengthCurve oldCurve in oldCurves)
                {
                    // With 12 sheet rows and 20 existing curves, rows 0 to 11 are overwritten and
                    // rows 12 to 19 take the clearing branch.
                    if (newCurves.Count > i)
                    {
                        oldCurve.Curve1 = newCurves[i].Curve1;
                        oldCurve.Curve2 = newCurves[i].Curve2;
                        oldCurve.Curve3 = newCurves[i].Curve3;
                        oldCurve.Curve4 = newCurves[i].Curve4;
                        oldCurve.Curve5 = newCurves[i].Curve5;
                        oldCurve.Curve6 = newCurves[i].Curve6;
                        oldCurve.Curve7 = newCurves[i].Curve7;
                        oldCurve.Curve8 = newCurves[i].Curve8;
                        oldCurve.Curve9 = newCurves[i].Curve9;
                        oldCurve.Curve10 = newCurves[i].Curve10;
                        oldCurve.Curve11 = newCurves[i].Curve11;
                        oldCurve.Curve12 = newCurves[i].Curve12;
                        oldCurve.Curve13 = newCurves[i].Curve13;
                        oldCurve.Curve14 = newCurves[i].Curve14;
                        oldCurve.Curve15 = newCurves[i].Curve15;
                        oldCurve.Curve16 = newCurves[i].Curve16;
                        oldCurve.Curve17 = newCurves[i].Curve17;
                        oldCurve.Curve18 = newCurves[i].Curve18;
                        oldCurve.Curve19 = newCurves[i].Curve19;
                    }
                    else
                    {
                        //清除后面控制点曲线值
                        oldCurve.Curve6 = null;
                        // Curve1 to Curve5 on these extra rows keep their old values; only Curve6
                        // to Curve19 are nulled.
                        oldCurve.Curve7 = null;
                        oldCurve.Curve8 = null;
                        oldCurve.Curve9 = null;
                        oldCurve.Curve10 = null;
                        oldCurve.Curve11 = null;
                        oldCurve.Curve12 = null;
                        oldCurve.Curve13 = null;
                        oldCurve.Curve14 = null;
                        oldCurve.Curve15 = null;
                        oldCurve.Curve16 = null;
                        oldCurve.Curve17 = null;
                        oldCurve.Curve18 = null;
                        oldCurve.Curve19 = null;
                    }
                    i++;
                }
            }

            // When the sheet yields no rows, nothing is changed and true is still returned.
            return true;
        }

        /// <summary>
        /// Builds a StrengthCurve from each row of the first table. Names 0 and 1 map to Id and
        /// Rebound, and names 2 to 7 map to Curve1 to Curve6, so at least eight names are required.
        /// </summary>
        private static List<StrengthCurve> GetFromDataSet(DataSet ds, List<string> columnNames)
        {
            List<StrengthCurve> curves = new List<StrengthCurve>();
            if (ds != null && ds.Tables.Count > 0)
            {
                // Only the first table of the data set is read; an empty or null data set gives an
                // empty list.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    StrengthCurve curve = new StrengthCurve();
                    // A missing or empty Id cell becomes 0.
                    curve.Id = DatabaseHelper.GetDataFromDataRow<int>(dr, columnNames[0]).GetValueOrDefault();
                    curve.Rebound = DatabaseHelper.GetDataFromDataRow<decimal>(dr, columnNames[1]);
                    curve.Curve1 = DatabaseHelper.GetDataFromDataRow<decimal>(dr, columnNames[2]);
                    curve.Curve2 = DatabaseHelper.GetDataFromDataRow<decimal>(dr, columnNames[3]);
                    curve.Curve3 = DatabaseHelper.GetDataFromDataRow<decimal>(dr, columnNames[4]);
                    curve.Curve4 = DatabaseHelper.GetDataFromDataRow<decimal>(dr, columnNames[5]);
                    curve.Curve5 = DatabaseHelper.GetDataFromDataRow<decimal>(dr, columnNames[6]);
                    curve.Curve6 = DatabaseHelper.GetDataFromDataRow<decimal>(dr, columnNames[7]);
                    // With 15 or more names, Curve7 to Curve13 are read as well; e.g. exactly 15
                    // names fill Curve1 to Curve13.
                    if (columnNames.Count >= 15)
                    {
                        curve.Curve7 = DatabaseHelper.GetDataFromDataRow<decimal>(dr, columnNames[8]);
                        curve.Curve8 = DatabaseHelper.GetDataFromDataRow<decimal>(dr, columnNames[9]);
                        curve.Curve9 = DatabaseHelper.GetDataFromDataRow<decimal>(dr, columnNames[10]);
                        curve.Curve10 = DatabaseHelper.GetDataFromDataRow<decimal>(dr, columnNames[11]);
                        curve.Curve11 = DatabaseHelper.GetDataFromDataRow<decimal>(dr, columnNames[12]);
                        curve.Curve12 = DatabaseHelper.GetDataFromDataRow<decimal>(dr, columnNames[13]);
                        curve.Curve13 = DatabaseHelper.GetDataFromDataRow<decimal>(dr, columnNames[14]);
                    }
                    // Curve14 to Curve19 are read only for exactly 21 names, so 16 to 20 names
                    // stop at Curve13.
                    if (columnNames.Count == 21)
                    {
                        curve.Curve14 = DatabaseHelper.GetDataFromDataRow<decimal>(dr, columnNames[15]);
                        curve.Curve15 = DatabaseHelper.GetDataFromDataRow<decimal>(dr, columnNames[16]);
                        curve.Curve16 = DatabaseHelper.GetDataFromDataRow<decimal>(dr, columnNames[17]);
                        curve.Curve17 = DatabaseHelper.GetDataFromDataRow<decimal>(dr, columnNames[18]);
                        curve.Curve18 = DatabaseHelper.GetDataFromDataRow<decimal>(dr, columnNames[19]);
                        curve.Curve19 = DatabaseHelper.GetDataFromDataRow<decimal>(dr, columnNames[20]);
                    }
                    curves.Add(curve);
                }
            }
            return curves;
        }

        /// <summary>
        /// Opens the report template for the tree's instrument model, fills up to three sheets and
        /// shows each in print preview. A missing template file makes it return without doing
        /// anything.
        /// </summary>
        public static void PrintPreview(Project project,PartTree partTree)
        {
            if (partTree == null)
                return;
            string resFile = "";
            // With no model recorded, the HT75D template is used. Otherwise the model name is
            // trimmed, e.g. "HT20D " with a Chinese language setting gives
            // Resources\Reports\HT20D.zh-cn.xls.
            if (string.IsNullOrEmpty(partTree.Measure.InstrumentModel))
            {
                if (GlobalVariables.Config.Language.Contains("zh"))
                {
                    resFile = @"Resources\Reports\HT75D.zh-cn.xls";
                }
                else
                {
                    resFile = @"Resources\Reports\HT75D.xls";
                }
            }
            else
            {
                if (GlobalVariables.Config.Language.Contains("zh"))
                {
                    resFile = @"Resources\Reports\" + partTree.Measure.InstrumentModel.Trim() + ".zh-cn.xls";
                }
                else
                {
                    resFile = @"Resources\Reports\" + partTree.Measure.InstrumentModel.Trim() + ".xls";
                }
            }

            // Excel is driven under en-US so numbers and dates pass through in one fixed format;
            // the finally block restores the caller's culture even when Excel throws.
            CultureInfo originalCulture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            try
            {
                // The template path is resolved against the application base directory, not the
                // working directory.
                string fullFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, resFile);
                if (File.Exists(fullFile))
                {
                    Excel.Application xlsApp = new Excel.ApplicationClass();
                    // Workbooks.Open takes fifteen optional COM parameters, and Type.Missing
                    // leaves each at Excel's default.
                    Excel.Workbook xlsBook = xlsApp.Workbooks.Open(fullFile,
                                    Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                                    Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                                    Type.Missing, Type.Missing, Type.Missing);
                    if (xlsBook != null)
                    {
                        if (xlsBook.Worksheets.Count > 0)
                        {
                            // COM worksheet indexes are 1-based, and each later sheet is filled
                            // only when the template has it.
                            PrintSheet1(project, partTree, xlsBook.Worksheets[1] as Excel.Worksheet);
                        }

                        if (xlsBook.Worksheets.Count > 1)
                        {
                            PrintSheet2(partTree, xlsBook.Worksheets[2] as Excel.Worksheet);
                        }

                        if (xlsBook.Worksheets.Count > 2)
                        {
                            PrintSheet3(partTree, xlsBook.Worksheets[3] as Excel.Worksheet);
                        }
                    }
                    // The workbook is closed without saving, so the template file on disk keeps
                    // its blank layout.
                    xlsBook = null;
                    xlsApp.ActiveWorkbook.Close(false, Type.Missing, Type.Missing);

                    // Finalizers run and a collection follows so the COM wrappers dropped above
                    // can be released.
                    GC.WaitForPendingFinalizers();
                    GC.Collect();
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = originalCulture;
            }
        }

        /// <summary>
        /// Fills the summary sheet: project header cells, one summary row 8 for the part, then
        /// per-detail rows starting at row 10 in a model-specific layout. The sheet is then shown
        /// in print preview.
        /// </summary>
        private static void PrintSheet1(Project project, PartTree partTree, Excel.Worksheet xlsSheet)
        {
            // noStrength caps the per-row values: average rebound prints only in (0, 100] and
            // strength only in (0, 100), leaving other cells blank.
            int invalidValue = -10;
            int noStrength = 100;

            if (xlsSheet != null)
            {
                //计测时，耐压强度的表示符号方式
                xlsSheet.Cells[1, 1] = project.MeasureUnit;
                //工程名称
                xlsSheet.Cells[4, 4] = project.Name;
                //委托单位
                xlsSheet.Cells[4, 11] = project.EntrustingUnit;
                //施工单位
                xlsSheet.Cells[5, 4] = project.ConstructUnit;
                //设计部门
                xlsSheet.Cells[5, 11] = project.DesignUnit;
                xlsSheet.Cells[6, 4] = project.SupervisionUnit;
                // Today's date is formatted under the en-US culture set by PrintPreview.
                xlsSheet.Cells[6, 11] = DateTime.Today.ToString();

                //测试编号
                xlsSheet.Cells[8, 1] = partTree.ID;
                //部位名称
                xlsSheet.Cells[8, 2] = partTree.Name;
                xlsSheet.Cells[8, 3] = partTree.Measure.AreaCount;
                //回弹值
                xlsSheet.Cells[8, 4] = partTree.Measure.AvgRebound;
                xlsSheet.Cells[8, 6] = partTree.Measure.StandardDeviation;
                //抗压强度-计算值 平均值 ,精确到小数点后1位
                xlsSheet.Cells[8, 7] = partTree.Measure.CompressiveStrength;
                //抗压强度-推定值
                xlsSheet.Cells[8, 9] = partTree.Measure.PresumeRebound == invalidValue ? "<10" : partTree.Measure.PresumeRebound.GetValueOrDefault().ToString();
                //仪器型号
                xlsSheet.Cells[8, 11] = partTree.Measure.InstrumentModel;
                //测试时间
                xlsSheet.Cells[8, 14] = partTree.Measure.MeasureDate;
                //备注
                xlsSheet.Cells[42, 1] = partTree.Measure.Notes;

                // HT225D and HT20D give each detail two sheet rows, starting at row 10; at most 16
                // details fit in the template.
                if (partTree.Measure.InstrumentModel == InstrumentModel.HT225D.ToString())
                {

                    // Detail i uses rows 2i+10 and 2i+11, e.g. i = 3 fills rows 16 and 17.
                    for (int i = 0; i < 16 && i < partTree.Measure.MeasureDetails.Count; i++)
                    {
                        // Points 1 to 8 go in columns 6 to 13 of the first row;
                        // GetPointValueString leaves a null point blank instead of writing 0.
                        xlsSheet.Cells[2 * i + 10, 6] = GetPointValueString(partTree.Measure.MeasureDetails[i].Point1);
                        xlsSheet.Cells[2 * i + 10, 7] = GetPointValueString(partTree.Measure.MeasureDetails[i].Point2);
                        xlsSheet.Cells[2 * i + 10, 8] = GetPointValueString(partTree.Measure.MeasureDetails[i].Point3);
                        xlsSheet.Cells[2 * i + 10, 9] = GetPointValueString(partTree.Measure.MeasureDetails[i].Point4);
                        xlsSheet.Cells[2 * i + 10, 10] = GetPointValueString(partTree.Measure.MeasureDetails[i].Point5);
                        xlsSheet.Cells[2 * i + 10, 11] = GetPointValueString(partTree.Measure.MeasureDetails[i].Point6);
                        xlsSheet.Cells[2 * i + 10, 12] = GetPointValueString(partTree.Measure.MeasureDetails[i].Point7);
                        xlsSheet.Cells[2 * i + 10, 13] = GetPointValueString(partTree.Measure.MeasureDetails[i].Point8);

                        // Points 9 to 16 go in the same columns one row lower.
                        xlsSheet.Cells[2 * i + 10 + 1, 6] = GetPointValueString(partTree.Measure.MeasureDetails[i].Point9);
                        xlsSheet.Cells[2 * i + 10 + 1, 7] = GetPointValueString(partTree.Measure.MeasureDetails[i].Point10);
                        xlsSheet.Cells[2 * i + 10 + 1, 8] = GetPointValueString(partTree.Measure.MeasureDetails[i].Point11);
                        xlsSheet.Cells[2 * i + 10 + 1, 9] = GetPointValueString(partTree.Measure.MeasureDetails[i].Point12);
                        xlsSheet.Cells[2 * i + 10 + 1, 10] = GetPointValueString(partTree.Measure.MeasureDetails[i].Point13);
                        xlsSheet.Cells[2 * i + 10 + 1, 11] = GetPointValueString(partTree.Measure.MeasureDetails[i].Point14);
                        xlsSheet.Cells[2 * i + 10 + 1, 12] = GetPointValueString(partTree.Measure.MeasureDetails[i].Point15);
                        xlsSheet.Cells[2 * i + 10 + 1, 13] = GetPointValueString(partTree.Measure.MeasureDetails[i].Point16);

                        
                        // A null AvgRebound fails the comparison, so the cell stays empty.
                        if (partTree.Measure.MeasureDetails[i].AvgRebound > 0 && partTree.Measure.MeasureDetails[i].AvgRebound <= noStrength)
                        {
                            xlsSheet.Cells[2 * i + 10, 14] = partTree.Measure.MeasureDetails[i].AvgRebound;
                        }

                        if (partTree.Measure.MeasureDetails[i].CompressiveStrength > 0 && partTree.Measure.MeasureDetails[i].CompressiveStrength < noStrength)
                        {
                            xlsSheet.Cells[2 * i + 10, 15] = partTree.Measure.MeasureDetails[i].CompressiveStrength;
                        }

                        // Lookup codes are printed as localized labels; a code with no match is
                        // printed as-is.
                        xlsSheet.Cells[2 * i + 10, 2] = GetLocalizedLookupValue(GlobalVariables.LookupTables.PouringSurface, partTree.Measure.MeasureDetails[i].PouringSurface);
                        xlsSheet.Cells[2 * i + 10, 3] = GetLocalizedLookupValue(GlobalVariables.LookupTables.ImpactAngle, partTree.Measure.MeasureDetails[i].ImpactAngle);
                        xlsSheet.Cells[2 * i + 10, 4] = GetLocalizedLookupValue(GlobalVariables.LookupTables.Pump, partTree.Measure.MeasureDetails[i].Pump);
                        xlsSheet.Cells[2 * i + 10, 5] = GetLocalizedLookupValue(GlobalVariables.LookupTables.CarbonationDepth, partTree.Measure.MeasureDetails[i].CarbonationDepth);
                    }
                }
                else if (partTree.Measure.InstrumentModel == InstrumentModel.HT20D.ToString())
                {

                    // Same two-row layout as HT225D.
                    for (int i = 0; i < 16 && i < partTree.Measure.MeasureDetails.Count; i++)
                    {
                        xlsSheet.Cells[2 * i + 10, 6] = GetPointValueString( partTree.Measure.MeasureDetails[i].Point1);
                        xlsSheet.Cells[2 * i + 10, 7] = GetPointValueString( partTree.Measure.MeasureDetails[i].Point2);
                        xlsSheet.Cells[2 * i + 10, 8] = GetPointValueString( partTree.Measure.MeasureDetails[i].Point3);
                        xlsSheet.Cells[2 * i + 10, 9] = GetPointValueString( partTree.Measure.MeasureDetails[i].Point4);
                        xlsSheet.Cells[2 * i + 10, 10] = GetPointValueString( partTree.Measure.MeasureDetails[i].Point5);
                        xlsSheet.Cells[2 * i + 10, 11] = GetPointValueString( partTree.Measure.MeasureDetails[i].Point6);
                        xlsSheet.Cells[2 * i + 10, 12] = GetPointValueString( partTree.Measure.MeasureDetails[i].Point7);
                        xlsSheet.Cells[2 * i + 10, 13] = GetPointValueString( partTree.Measure.MeasureDetails[i].Point8);

                        xlsSheet.Cells[2 * i + 10 + 1, 6] = GetPointValueString( partTree.Measure.MeasureDetails[i].Point9);
                        xlsSheet.Cells[2 * i + 10 + 1, 7] = GetPointValueString( partTree.Measure.MeasureDetails[i].Point10);
                        xlsSheet.Cells[2 * i + 10 + 1, 8] = GetPointValueString( partTree.Measure.MeasureDetails[i].Point11);
                        xlsSheet.Cells[2 * i + 10 + 1, 9] = GetPointValueString( partTree.Measure.MeasureDetails[i].Point12);
                        xlsSheet.Cells[2 * i + 10 + 1, 10] = GetPointValueString( partTree.Measure.MeasureDetails[i].Point13);
                        xlsSheet.Cells[2 * i + 10 + 1, 11] = GetPointValueString( partTree.Measure.MeasureDetails[i].Point14);
                        xlsSheet.Cells[2 * i + 10 + 1, 12] = GetPointValueString( partTree.Measure.MeasureDetails[i].Point15);
                        xlsSheet.Cells[2 * i + 10 + 1, 13] = GetPointValueString( partTree.Measure.MeasureDetails[i].Point16);

                        if (partTree.Measure.MeasureDetails[i].AvgRebound > 0 && partTree.Measure.MeasureDetails[i].AvgRebound <= noStrength)
                        {
                            xlsSheet.Cells[2 * i + 10, 14] = partTree.Measure.MeasureDetails[i].AvgRebound;
                        }

                        if (partTree.Measure.MeasureDetails[i].CompressiveStrength > 0 && partTree.Measure.MeasureDetails[i].CompressiveStrength < noStrength)
                        {
                            xlsSheet.Cells[2 * i + 10, 15] = partTree.Measure.MeasureDetails[i].CompressiveStrength;
                        }

                        xlsSheet.Cells[2 * i + 10, 2] = GetLocalizedLookupValue(GlobalVariables.LookupTables.PouringSurface, partTree.Measure.MeasureDetails[i].PouringSurface);
                        xlsSheet.Cells[2 * i + 10, 3] = GetLocalizedLookupValue(GlobalVariables.LookupTables.ImpactAngle, partTree.Measure.MeasureDetails[i].ImpactAngle);
                        // HT20D has no pump column, so carbonation depth moves to column 4.
                        xlsSheet.Cells[2 * i + 10, 4] = GetLocalizedLookupValue(GlobalVariables.LookupTables.CarbonationDepth, partTree.Measure.MeasureDetails[i].CarbonationDepth);
                    }
                }
                else
                {
                    // Other models print only area averages: sheet row pair i takes details i*10
                    // to i*10+9, with up to 10 row pairs.
                    for (int i = 0; i < 10 && i < partTree.Measure.MeasureDetails.Count; i++)
                    {
                        // Eight averages go in columns 6 to 13 of row 2i+10, e.g. i = 1 puts
                        // details 10 to 17 in row 12.
                        for (int j = 0; j < 8; j++)
                        {
                            if(partTree.Measure.MeasureDetails.Count > i * 10 + j)
                            xlsSheet.Cells[2 * i + 10, j + 6] = partTree.Measure.MeasureDetails[i * 10 + j].AvgRebound;
                        }
                        // The remaining two go in columns 6 and 7 of the next row, e.g. details 18
                        // and 19 in row 13. The Count checks skip indexes beyond the list.
                        for (int j = 0; j < 2; j++)
                        {
                            if (partTree.Measure.MeasureDetails.Count > i * 10 + j+8)
                            xlsSheet.Cells[2 * i + 10 + 1, j + 6] = partTree.Measure.MeasureDetails[i * 10 + j+8].AvgRebound;
                        }
                        // Here the pouring surface is written as its stored value, without a
                        // lookup.
                        xlsSheet.Cells[2 * i + 10, 2] = partTree.Measure.MeasureDetails[i].PouringSurface;

                        

                        // These per-row columns read detail i itself, not the block i*10 used
                        // above.
                        if (partTree.Measure.MeasureDetails[i].AvgRebound > 0 && partTree.Measure.MeasureDetails[i].AvgRebound <= noStrength)
                        {
                            xlsSheet.Cells[2 * i + 10, 14] = partTree.Measure.MeasureDetails[i].AvgRebound;
                        }

                        if (partTree.Measure.MeasureDetails[i].CompressiveStrength > 0 && partTree.Measure.MeasureDetails[i].CompressiveStrength < noStrength)
                        {
                            xlsSheet.Cells[2 * i + 10, 15] = partTree.Measure.MeasureDetails[i].CompressiveStrength;
                        }
                    }
                }
                // Excel is made visible only for the preview and hidden again afterwards.
                xlsSheet.Application.Visible = true;
                xlsSheet.PrintPreview();
                xlsSheet.Application.Visible = false;

                xlsSheet = null;
            }
        }

        /// <summary>
        /// Blank for a missing point, otherwise the decimal's own text, e.g. 35.0 stays "35.0".
        /// </summary>
        private static string GetPointValueString(decimal? point)
        {
            if(point.HasValue)
                return point.Value.ToString();
            return string.Empty;
        }

        /// <summary>
        /// Lists the first 50 detail rows, one per sheet row from row 4, with area, position,
        /// points 1 to 10 and average rebound.
        /// </summary>
        private static void PrintSheet2(PartTree partTree, Excel.Worksheet xlsSheet)
        {
            if (xlsSheet != null)
            {
                // Detail i goes to row i+4, so detail 0 is row 4 and detail 49 is row 53.
                for (int i = 0; i < partTree.Measure.MeasureDetails.Count && i < 50; i++)
                {
                    xlsSheet.Cells[i + 4, 1] = partTree.Measure.MeasureDetails[i].AreaId;
                    xlsSheet.Cells[i + 4, 2] = partTree.Measure.MeasureDetails[i].PositionId;
                    xlsSheet.Cells[i + 4, 3] = partTree.Measure.MeasureDetails[i].Point1;
                    xlsSheet.Cells[i + 4, 4] = partTree.Measure.MeasureDetails[i].Point2;
                    xlsSheet.Cells[i + 4, 5] = partTree.Measure.MeasureDetails[i].Point3;
                    xlsSheet.Cells[i + 4, 6] = partTree.Measure.MeasureDetails[i].Point4;
                    xlsSheet.Cells[i + 4, 7] = partTree.Measure.MeasureDetails[i].Point5;
                    xlsSheet.Cells[i + 4, 8] = partTree.Measure.MeasureDetails[i].Point6;
                    xlsSheet.Cells[i + 4, 9] = partTree.Measure.MeasureDetails[i].Point7;
                    xlsSheet.Cells[i + 4, 10] = partTree.Measure.MeasureDetails[i].Point8;
                    xlsSheet.Cells[i + 4, 11] = partTree.Measure.MeasureDetails[i].Point9;
                    xlsSheet.Cells[i + 4, 12] = partTree.Measure.MeasureDetails[i].Point10;
                    xlsSheet.Cells[i + 4, 13] = partTree.Measure.MeasureDetails[i].AvgRebound;
                }
                xlsSheet.Application.Visible = true;
                xlsSheet.PrintPreview();
                xlsSheet.Application.Visible = false;

                xlsSheet = null;
            }
        }

        /// <summary>
        /// Continues PrintSheet2 on the third sheet with details 50 to 99, again from row 4.
        /// </summary>
        private static void PrintSheet3(PartTree partTree, Excel.Worksheet xlsSheet)
        {
            if (xlsSheet != null)
            {
                // The -50 offset puts detail 50 on row 4 and detail 99 on row 53.
                for (int i = 50; i < partTree.Measure.MeasureDetails.Count && i < 100; i++)
                {
                    xlsSheet.Cells[i + 4 - 50, 1] = partTree.Measure.MeasureDetails[i].AreaId;
                    xlsSheet.Cells[i + 4 - 50, 2] = partTree.Measure.MeasureDetails[i].PositionId;
                    xlsSheet.Cells[i + 4 - 50, 3] = partTree.Measure.MeasureDetails[i].Point1;
                    xlsSheet.Cells[i + 4 - 50, 4] = partTree.Measure.MeasureDetails[i].Point2;
                    xlsSheet.Cells[i + 4 - 50, 5] = partTree.Measure.MeasureDetails[i].Point3;
                    xlsSheet.Cells[i + 4 - 50, 6] = partTree.Measure.MeasureDetails[i].Point4;
                    xlsSheet.Cells[i + 4 - 50, 7] = partTree.Measure.MeasureDetails[i].Point5;
                    xlsSheet.Cells[i + 4 - 50, 8] = partTree.Measure.MeasureDetails[i].Point6;
                    xlsSheet.Cells[i + 4 - 50, 9] = partTree.Measure.MeasureDetails[i].Point7;
                    xlsSheet.Cells[i + 4 - 50, 10] = partTree.Measure.MeasureDetails[i].Point8;
                    xlsSheet.Cells[i + 4 - 50, 11] = partTree.Measure.MeasureDetails[i].Point9;
                    xlsSheet.Cells[i + 4 - 50, 12] = partTree.Measure.MeasureDetails[i].Point10;
                    xlsSheet.Cells[i + 4 - 50, 13] = partTree.Measure.MeasureDetails[i].AvgRebound;
                }
                xlsSheet.Application.Visible = true;
                xlsSheet.PrintPreview();
                xlsSheet.Application.Visible = false;

                xlsSheet = null;
            }
        }

        /// <summary>
        /// Returns the ItemValue of the first item whose key equals the given key, or the key
        /// itself when none matches; a null key matches an item whose key is null.
        /// </summary>
        private static string GetLookupValue(List<LookupTableItem> items, string key)
        {
            foreach (LookupTableItem item in items)
            {
                if (key == item.ItemKey)
                {
                    return item.ItemValue;
                }
            }
            return key;
        }

        /// <summary>
        /// Same lookup as GetLookupValue but returns ItemValueLocalized; unmatched keys are
        /// returned unchanged, so unknown codes still print.
        /// </summary>
        private static string GetLocalizedLookupValue(List<LookupTableItem> items, string key)
        {
            foreach (LookupTableItem item in items)
            {
                if (key == item.ItemKey)
                {
                    return item.ItemValueLocalized;
                }
            }
            return key;
        }
        #endregion excel

        
    }
}
