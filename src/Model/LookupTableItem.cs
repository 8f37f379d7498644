using System.Xml.Serialization;
using Gartatia.Rebounder.UI;

namespace Gartatia.Rebounder.Model
{
    /// <summary>
    /// One code-table entry: the key stored in the data and the text shown for it.
    /// </summary>
    public class LookupTableItem
    {
        public string ItemKey { set; get; }

        public string ItemValue { set; get; }

        /// <summary>
        /// ItemValue translated into the current UI language; not serialized.
        /// </summary>
        [XmlIgnore]
        public string ItemValueLocalized
        {
            get { return UIHelper.LocalizeString(ItemValue); }
        }
    }
}
