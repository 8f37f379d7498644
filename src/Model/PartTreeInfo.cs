/*
 * Stores one PartTree node under the XML root "PartTree", with its ID, ParentID, name, ProjectId
 * and PartId.
 */
using System;
using System.Xml.Serialization;

namespace Gartatia.Rebounder.Model
{
    [XmlRoot("PartTree")]
    [Serializable]
    public class PartTreeInfo : Model
    {
        public long? ID { set; get; }

        public long? ParentID { set; get; }

        public string Name { set; get; }

        public int? ProjectId { set; get; }

        public long? PartId { set; get; }
    }
}
