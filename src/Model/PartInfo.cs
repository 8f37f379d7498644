/*
 * Stores one part under the XML root "Part": its id, name, strength grade, type, notes and
 * PartCodeInDevice.
 */
using System;
using System.Xml.Serialization;

namespace Gartatia.Rebounder.Model
{
    [XmlRoot("Part")]
    [Serializable]
    public class PartInfo : Model
    {
        public long? Id { set; get; }

        public string Name { set; get; }

        public decimal? StrengthGrade { set; get; }

        public string PartCodeInDevice { set; get; }

        public string PartType { set; get; }

        public string Notes { set; get; }


    }
}
