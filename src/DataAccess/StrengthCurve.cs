/*
 * Stores lists of strength-curve rows as UTF-8 XML files under the application folder, named after
 * the instrument model and an optional curve type. GetDefaultFileName builds the path and also
 * remembers it in the static _fileName. As a result, Save(curves) writes to whichever file was
 * last named by any call that went through GetDefaultFileName, including Load by model. If no file
 * has been named yet, it uses the current instrument's model with no curve type. Load returns an
 * empty list when the file is missing.
 */
using System.Xml.Serialization;
using System.IO;
using System.Collections.Generic;
using Gartatia.Rebounder.Model;
using Gartatia.Util.Logger;

namespace Gartatia.Rebounder.DataAccess
{
    [XmlRoot("StrengthCurves")]
    public class StrengthCurve : StrengthCurveInfo
    {
        /// <summary>
        /// Shared across all callers and overwritten by each GetDefaultFileName call.
        /// </summary>
        private static string _fileName = string.Empty;

        public static bool Save(List<StrengthCurve> curves)
        {
            if (string.IsNullOrEmpty(_fileName))
            {
                _fileName = GetDefaultFileName(GlobalVariables.CurrentInstrumentInfo.InstrumentModel, null);
            }

            return Save(curves, _fileName);
        }

        public static bool Save(List<StrengthCurve> curves, string fileName)
        {
            Gartatia.Util.Helper.XmlHelper.Serialize<List<StrengthCurve>>(curves, fileName, System.Text.Encoding.UTF8, true);
            return true;
        }

        public static bool Save(List<StrengthCurve> curves, string instrumentModel, int? curveType)
        {
            return Save(curves, GetDefaultFileName(instrumentModel, curveType));
        }

        public static string GetDefaultFileName(string instrumentModel, int? curveType)
        {
            string fileName = "";

            // An empty model falls back to a fixed default name; model M with type 2 gives
            // StrengthCurve.M.2.xml, and with no type StrengthCurve.M.xml.
            if (string.IsNullOrEmpty(instrumentModel))
                instrumentModel = "HT75D";

            if (curveType != null)
            {
                fileName = string.Format("StrengthCurve.{0}.{1}.xml",
                        instrumentModel, curveType);
            }
            else
            {
                fileName = string.Format("StrengthCurve.{0}.xml",
                        instrumentModel);
            }

            fileName = Path.Combine(GlobalVariables.ApplicationFolder, fileName);

            _fileName = fileName;
            

            return fileName;
        }

        public static List<StrengthCurve> Load(string instrumentModel, int? curveType)
        {
            return Load(GetDefaultFileName(instrumentModel, curveType));
        }

        public static List<StrengthCurve> Load(string fileName)
        {
            

            if (!string.IsNullOrEmpty(fileName) && File.Exists(fileName))
            {
                return Gartatia.Util.Helper.XmlHelper.Deserialize<List<StrengthCurve>>(fileName);
            }
            else
            {
                return new List<StrengthCurve>();
            }
        }
    }
}
