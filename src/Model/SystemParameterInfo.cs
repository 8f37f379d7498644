/*
 * Stores one system parameter under the XML root "SystemParameter": its key, description, value
 * and the ValueFrom and ValueTo strings.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Gartatia.Rebounder.Model
{
    [XmlRoot("SystemParameter")]
    [Serializable]
    public class SystemParameterInfo : Model
    {
        public string ParameterKey { set; get; }

        public string Description { set; get; }

        public string Value { set; get; }

        public string ValueFrom { set; get; }

        public string ValueTo { set; get; }


    }
}
