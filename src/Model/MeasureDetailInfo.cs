/*
 * Stores one detail row of a measurement under the XML root "MeasureDetail". It holds sixteen
 * nullable point values, their average, the ids that tie it to a measure, area and position, and
 * per-row text attributes. Inheriting Model lets ReplaceNullToDefault turn unset decimals into 0
 * and unset strings into "".
 */
using System;
using System.Xml.Serialization;

namespace Gartatia.Rebounder.Model
{
    [XmlRoot("MeasureDetail")]
    [Serializable]
    public class MeasureDetailInfo : Model
    {
        public long? Id { set; get; }

        public int? AreaId { set; get; }

        public int? PositionId { set; get; }

        /// <summary>
        /// Point1 to Point16 are stored as separate nullable columns rather than a list, so each
        /// slot can be absent on its own.
        /// </summary>
        public decimal? Point1 { set; get; }

        public decimal? Point2 { set; get; }

        public decimal? Point3 { set; get; }

        public decimal? Point4 { set; get; }

        public decimal? Point5 { set; get; }

        public decimal? Point6 { set; get; }

        public decimal? Point7 { set; get; }

        public decimal? Point8 { set; get; }

        public decimal? Point9 { set; get; }

        public decimal? Point10 { set; get; }

        public decimal? Point11 { set; get; }

        public decimal? Point12 { set; get; }

        public decimal? Point13 { set; get; }

        public decimal? Point14 { set; get; }

        public decimal? Point15 { set; get; }

        public decimal? Point16 { set; get; }
        
        public decimal? AvgRebound { set; get; }

        public long? MeasureId { set; get; }

        public string PouringSurface { set; get; }

        public string ImpactAngle { set; get; }

        public string CarbonationDepth { set; get; }

        public decimal? CompressiveStrength { set; get; }

        public string Pump { set; get; }
    }
}
