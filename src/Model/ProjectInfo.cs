/*
 * Stores one project under the XML root "Project": its id, name, code, the measuring, entrusting,
 * design, investment, supervision and construction units, the construction date, and notes.
 */
using System;
using System.Xml.Serialization;

namespace Gartatia.Rebounder.Model
{
    [XmlRoot("Project")]
    [Serializable]
    public class ProjectInfo : Model
    {
        public int? Id { set; get; }

        public string Name { set; get; }

        public string Code { set; get; }

        public string MeasureUnit { set; get; }

        public string EntrustingUnit { set; get; }

        public string DesignUnit { set; get; }

        public string InvestmentUnit { set; get; }

        public string SupervisionUnit { set; get; }

        public DateTime? ConstructDate { set; get; }

        public string ConstructUnit { set; get; }

        public string Notes { set; get; }


    }
}
