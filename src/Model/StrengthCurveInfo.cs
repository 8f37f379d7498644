/*
 * Stores one row of a strength curve table under the XML root "StrengthCurve". The row is keyed by
 * a rebound value, an instrument model and a curve type, and holds nineteen nullable columns,
 * Curve1 to Curve19. Because it inherits Model, ReplaceNullToDefault turns every unset column into
 * 0 and an unset InstrumentModel into "".
 */
using System;
using System.Xml.Serialization;

namespace Gartatia.Rebounder.Model
{
    [XmlRoot("StrengthCurve")]
    [Serializable]
    public class StrengthCurveInfo : Model
    {
        public int? Id { set; get; }

        public decimal? Rebound { set; get; }

        public string InstrumentModel { set; get; }

        public int? CurveType { set; get; }

        public decimal? Curve1 { set; get; }

        public decimal? Curve2 { set; get; }

        public decimal? Curve3 { set; get; }

        public decimal? Curve4 { set; get; }

        public decimal? Curve5 { set; get; }

        public decimal? Curve6 { set; get; }

        public decimal? Curve7 { set; get; }

        public decimal? Curve8 { set; get; }

        public decimal? Curve9 { set; get; }

        public decimal? Curve10 { set; get; }

        public decimal? Curve11 { set; get; }

        public decimal? Curve12 { set; get; }

        public decimal? Curve13 { set; get; }

        public decimal? Curve14 { set; get; }

        public decimal? Curve15 { set; get; }

        public decimal? Curve16 { set; get; }

        public decimal? Curve17 { set; get; }

        public decimal? Curve18 { set; get; }

        public decimal? Curve19 { set; get; }
    }
}
