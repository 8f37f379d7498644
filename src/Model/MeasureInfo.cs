/*
 * Stores a measurement summary under the XML root "Measure". It holds the parent PartTreeID, the
 * instrument model, the date, rebound statistics, strength, area and part details, and notes.
 * Inheriting Model adds the link event and null-to-default filling.
 */
using System;
using System.Xml.Serialization;

namespace Gartatia.Rebounder.Model
{
    [XmlRoot("Measure")]
    [Serializable]
    public class MeasureInfo : Model
    {
        public long? Id { set; get; }

        public long? PartTreeID { set; get; }

        private string _InstrumentModel;
        public string InstrumentModel
        {
            // A null assignment is ignored and keeps the previous value. Other values are trimmed,
            // so " ABC " is stored as "ABC".
            set { if (value!=null)_InstrumentModel = value.Trim(); }
            get { return _InstrumentModel; }
        }

        public DateTime? MeasureDate { set; get; }

        public decimal? PresumeRebound { set; get; }

        public decimal? AvgRebound { set; get; }

        public decimal? MaxRebound { set; get; }

        public decimal? MinRebound { set; get; }

        public decimal? CompressiveStrength { set; get; }

        public decimal? StandardDeviation { set; get; }

        public string PartName { set; get; }

        public int? AreaCount { set; get; }

        public int? CurrentArea { set; get; }

        public string CurrentPart { set; get; }

        public string MortarType { set; get; }

        public int? MeasureTimes { set; get; }

        public string MeasureModel { set; get; }

        public string Unknown2 { set; get; }

        public decimal? LowerRebound { set; get; }

        public string Notes { set; get; }


    }
}
