/*
 * Holds the application's settings (limits, serial port parameters, UI choices and license fields)
 * and stores them as AppConfig.xml in GlobalVariables.ApplicationFolder through XmlHelper. Save
 * writes this instance to that file, and Load reads a new instance back from the same path, so the
 * two must keep using the same file name.
 */
using Gartatia.Util.Helper;
using System.IO;
using System.IO.Ports;

namespace Gartatia.Rebounder.Model
{
    public class AppConfig
    {
        public decimal UpperLimit { get; set; }
        public decimal LowerLimit { get; set; }

        public string SerialPortName { get; set; }
        public int BaudRate { get; set; }
        public Parity Parity { get; set; }
        public int DataBits { get; set; }
        public StopBits StopBits { get; set; }
        public string LastSavedFileName { get; set; }
        public string Language { get; set; }
        public int SkinIndex { get; set; }
        public string User { get; set; }
        public string License { get; set; }

        public bool IsStandardVersion { get; set; }

        public AppConfig()
        {
        }

        public bool Save()
        {
            XmlHelper.Serialize<AppConfig>(this, System.IO.Path.Combine(GlobalVariables.ApplicationFolder, "AppConfig.xml"));
            // true is returned whenever Serialize returns without throwing; no false result is
            // ever produced.
            return true;
        }
       
        public static AppConfig Load()
        {
            return XmlHelper.Deserialize<AppConfig>( 
                System.IO.Path.Combine(GlobalVariables.ApplicationFolder, "AppConfig.xml")
                );
           
        }
    }
}
