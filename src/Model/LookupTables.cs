/*
 * Holds the code tables, each a list of key and text items, that XmlSerializer reads and writes
 * under the LookupTables root element, one child element per list property.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Gartatia.Rebounder.Model
{
    /// <summary>
    /// The code tables stored as LookupTables.xml in the application folder.
    /// </summary>
    [XmlRoot("LookupTables")]
    public class LookupTables
    {
        /// <summary>
        /// A table with no element in the XML stays null after deserialization, because no list is
        /// created here.
        /// </summary>
        public List<LookupTableItem> PouringSurface { set; get; }

        public List<LookupTableItem> ImpactAngle { set; get; }

        public List<LookupTableItem> Pump { set; get; }

        public List<LookupTableItem> CarbonationDepth { set; get; }

        public List<LookupTableItem> CarbonationDepthRange { set; get; }

        public List<LookupTableItem> BrickType { set; get; }

        public List<LookupTableItem> PartGrade { set; get; }

        public List<LookupTableItem> CurveType { set; get; }

        public List<LookupTableItem> MortarType { set; get; }
    }
}
