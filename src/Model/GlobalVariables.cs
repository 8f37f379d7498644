/*
 * Keeps process-wide shared state in static, lazily created properties. These are the per-user
 * application folder, two objects deserialized from XML files in that folder, and the current
 * project, part tree and instrument info. Every getter creates or loads its object on first
 * access, so callers never see null from a getter unless a setter assigned null or deserialization
 * yielded it. ApplicationFolder must resolve before Config or LookupTables can load.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Gartatia.Rebounder.DataAccess;
using Gartatia.Util.Helper;

namespace Gartatia.Rebounder.Model
{
    public static class GlobalVariables
    {
        private static string _applicationFolder;
        public static string ApplicationFolder
        {
            get
            {
                if (string.IsNullOrEmpty(_applicationFolder))
                {
                    // The folder is the roaming ApplicationData directory plus
                    // Application.ProductName. It is created on first access, so later file reads
                    // and writes there can assume it exists.
                    _applicationFolder = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), Application.ProductName);
                    if (!Directory.Exists(_applicationFolder))
                    {
                        Directory.CreateDirectory(_applicationFolder);
                    }
                }
                return _applicationFolder;
            }
            set { _applicationFolder = value; }
        }

        public static AppConfig _config;
        public static AppConfig Config
        {
            get
            {
                // Loads AppConfig.xml from the application folder only once. Assigning a new
                // object replaces the in-memory copy and does not write the file.
                if (_config == null)
                    _config = XmlHelper.Deserialize<AppConfig>(Path.Combine(ApplicationFolder, "AppConfig.xml"));
                return _config;
            }
            set { _config = value; }
        }

        public static LookupTables _LookupTables;
        public static LookupTables LookupTables
        {
            get
            {
                if (_LookupTables == null)
                    _LookupTables = XmlHelper.Deserialize<LookupTables>(Path.Combine(ApplicationFolder, "LookupTables.xml"));
                return _LookupTables;
            }
            set { _LookupTables = value; }
        }

        private static Project _Project;
        public static Project CurrentProject
        {
            get
            {
                // A fresh empty object is created on demand, so code can read CurrentProject
                // before any project has been chosen.
                if (_Project == null) _Project = new Project();
                return _Project;
            }
            set
            {
                _Project = value;
            }
        }

        private static PartTree _PartTree;
        public static PartTree CurrentPartTree
        {
            get
            {
                // Both the getter and the setter guarantee that Measure is non-null, so callers
                // can use CurrentPartTree.Measure directly.
                if (_PartTree == null)
                {
                    _PartTree = new PartTree();
                    _PartTree.Measure = new Measure();
                }
                return _PartTree;
            }
            set
            {
                if (value.Measure == null) value.Measure = new Measure();
                _PartTree = value;
            }
        }

        private static InstrumentInfo _InstrumentInfo;
        public static InstrumentInfo CurrentInstrumentInfo
        {
            get
            {
                if (_InstrumentInfo == null) _InstrumentInfo = new InstrumentInfo();
                return _InstrumentInfo;
            }
            set { _InstrumentInfo = value; }
        }

        

    } 
}
