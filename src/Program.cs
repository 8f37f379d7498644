using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Gartatia.Rebounder.Model;
using Gartatia.Rebounder.UI;

namespace Gartatia.Rebounder
{
    static class Program
    {
        /// <summary>
        /// Puts the default settings files into the application folder when they are absent,
        /// applies the saved language and runs the main window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            CopyDefaultFile("AppConfig.xml");
            CopyDefaultFile("LookupTables.xml");

            Thread.CurrentThread.CurrentUICulture = new CultureInfo(GlobalVariables.Config.Language);

            Application.Run(new frmContainer());
        }

        /// <summary>
        /// Copies the file shipped beside the exe into the application folder unless it is there.
        /// </summary>
        private static void CopyDefaultFile(string fileName)
        {
            string target = Path.Combine(GlobalVariables.ApplicationFolder, fileName);
            if (!File.Exists(target))
            {
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName), target);
            }
        }
    }
}
