using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace Gartatia.Util.Helper
{
    /// <summary>
    /// Reads and writes objects as XML files with XmlSerializer.
    /// </summary>
    public static class XmlHelper
    {
        /// <summary>
        /// Writes obj to fileName as indented UTF-8, replacing the file.
        /// </summary>
        public static void Serialize<T>(T obj, string fileName)
        {
            Serialize<T>(obj, fileName, Encoding.UTF8, true);
        }

        /// <summary>
        /// Writes obj to fileName in the given encoding, replacing the file; indent puts each
        /// element on its own indented line.
        /// </summary>
        public static void Serialize<T>(T obj, string fileName, Encoding encoding, bool indent)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Encoding = encoding;
            settings.Indent = indent;
            using (XmlWriter writer = XmlWriter.Create(fileName, settings))
            {
                new XmlSerializer(typeof(T)).Serialize(writer, obj);
            }
        }

        /// <summary>
        /// Reads a T from fileName; a missing file gives default(T).
        /// </summary>
        public static T Deserialize<T>(string fileName)
        {
            if (!File.Exists(fileName))
            {
                return default(T);
            }
            using (FileStream stream = File.OpenRead(fileName))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
            }
        }
    }
}
