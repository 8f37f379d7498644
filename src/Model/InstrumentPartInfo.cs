/*
 * Holds one part record in raw public fields plus derived members. Areas is built lazily by a
 * virtual ToList, which returns null here, so it stays null unless a subclass overrides it.
 * ToDateTime turns an eight-digit yyyyMMdd string into a date, or null when the string cannot be
 * parsed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Gartatia.Rebounder.Model
{
    public class InstrumentPartInfo
    {
        public string PartNameField;
        public int AreaCountField;
        public int CurrentAreaField;
        public string CurrentPartField;
        public string MortarTypeField;
        public ArrayOf3Multiply16 PouringSurfaceField;
        public ArrayOf3Multiply16 ImpactAngleField;
        public ArrayOf3Multiply16 CarbonationDepthField;
        public int CompressiveStrengthField;
        public int StandardDeviationField;
        public AvgReboundOfAreaInfo AvgReboundOfAreaField;
        public ArrayOf4Multiply16 AvgStrengthOfAreaField;
        public string MeasureDateStringField;
        public int PresumeReboundField;
        public ArrayOf1Multiply16 PumpField;
        public int MeasureTimesField;
        public string MeasureModelField;
        public string Unknown2Field;
        public int LowerReboundField;
        public string TerminatorField;

        public int Length { get; set; }
        public DateTime? MeasureDate { get; set; }
        private List<AreaInfo> _Areas;
        public List<AreaInfo> Areas
        {
            get
            {
                // A null or empty list triggers a rebuild. Because the base ToList returns null,
                // Areas is recomputed on every read until a subclass supplies a list.
                if (_Areas == null || _Areas.Count == 0) _Areas = ToList();
                return _Areas;
            }
            set { _Areas = value; }
        }
        public virtual List<AreaInfo> ToList() { return null; }
        public static DateTime? ToDateTime(string input)
        {
            try
            {
                // String.Replace swaps every non-overlapping occurrence of these digit runs for
                // "0000" before parsing.
                if (input.Contains("5555")) input = input.Replace("5555", "0000");
                if (input.Contains("5530")) input = input.Replace("5530", "0000");
                return DateTime.ParseExact(input,
                "yyyyMMdd", CultureInfo.InvariantCulture);
            }
            catch
            {
                // Any failure maps to null, including null input or text that is not a valid
                // yyyyMMdd date. For example, "12345678" fails because month 56 does not exist.
                return null;
            }
        }
    }
}
