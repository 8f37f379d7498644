using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Gartatia.Rebounder.Model;
using Gartatia.Rebounder.UI;
using Gartatia.Rebounder.Util;

namespace Gartatia.Rebounder.Tests
{
    /// <summary>
    /// Shared plumbing: a fresh settings folder, the repository, the instrument stand-in, private
    /// members of the forms, and answers to message boxes.
    /// </summary>
    static class TestSupport
    {
        public static string RepoRoot
        {
            get
            {
                string dir = AppDomain.CurrentDomain.BaseDirectory;
                while (!File.Exists(Path.Combine(dir, "Rebounder.sln"))) dir = Path.GetDirectoryName(dir);
                return dir;
            }
        }

        /// <summary>
        /// Points the program at a new, empty settings folder holding the default settings files.
        /// </summary>
        public static string UseFreshApplicationFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "rebounder-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AppConfig.xml"), Path.Combine(dir, "AppConfig.xml"));
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LookupTables.xml"), Path.Combine(dir, "LookupTables.xml"));
            GlobalVariables.ApplicationFolder = dir;
            GlobalVariables.Config = null;
            GlobalVariables.LookupTables = null;
            GlobalVariables.CurrentProject = null;
            GlobalVariables.CurrentInstrumentInfo = null;
            return dir;
        }

        /// <summary>
        /// Starts the instrument stand-in as the given model with the given part records.
        /// </summary>
        public static void StartInstrument(string model, string serialNumber, string recordsFile)
        {
            Run(Path.Combine(RepoRoot, "stubs", "instrument", "start.sh"), model + " " + serialNumber + " " + recordsFile);
        }

        public static void StopInstrument()
        {
            Run(Path.Combine(RepoRoot, "stubs", "instrument", "stop.sh"), "");
        }

        /// <summary>
        /// Stops the simulator alone: the port stays open, but nothing answers on it.
        /// </summary>
        public static void SilenceInstrument()
        {
            using (Process simulator = Process.GetProcessById(int.Parse(File.ReadAllText("/tmp/rebounder-instrument/simulator.pid").Trim())))
            {
                simulator.Kill();
                simulator.WaitForExit();
            }
        }

        private static void Run(string script, string arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo("sh", script + " " + arguments) { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process process = Process.Start(info))
            {
                process.StandardOutput.ReadToEnd();
                process.WaitForExit();
            }
        }

        /// <summary>
        /// Each window adds a listener on its information panel to the shared trace listeners;
        /// they are removed with the windows.
        /// </summary>
        public static void RemoveWindowListeners()
        {
            foreach (TraceListener listener in Trace.Listeners.OfType<ControlTraceListener>().ToList()) Trace.Listeners.Remove(listener);
        }

        public static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }

        public static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        /// <summary>
        /// While the result is not disposed, every message box (and any other modal form) is
        /// answered with the given result; a file dialog answered OK takes its preset file name.
        /// </summary>
        public static MessageBoxAnswer AnswerMessageBoxes(DialogResult result)
        {
            return new MessageBoxAnswer(result);
        }
    }

    /// <summary>
    /// A test of one main window: a fresh settings folder and English to start with; at the end
    /// the window is disposed, its information-panel listener removed and English restored.
    /// </summary>
    public abstract class WindowTest : IDisposable
    {
        protected frmContainer _form;

        protected WindowTest()
        {
            System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
            TestSupport.UseFreshApplicationFolder();
        }

        public void Dispose()
        {
            if (_form != null) _form.Dispose();
            TestSupport.RemoveWindowListeners();
            System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
        }
    }

    sealed class MessageBoxAnswer : IDisposable
    {
        private readonly Timer _timer = new Timer { Interval = 50 };

        public MessageBoxAnswer(DialogResult result)
        {
            _timer.Tick += delegate
            {
                // The newest modal form is the one waiting for an answer.
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                if (form == null) return;
                // Mono's file dialog returns Cancel when its result is set from outside: it is
                // answered with its own accept button, taking the preset file name.
                bool fileDialog = form.Controls.OfType<ComboBox>().Any(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                if (fileDialog && result == DialogResult.OK) ((Button)form.AcceptButton).PerformClick();
                else form.DialogResult = result;
            };
            _timer.Start();
        }

        public void Dispose()
        {
            _timer.Dispose();
        }
    }

    /// <summary>
    /// Collects the lines the program logs (every message box text is logged as well).
    /// </summary>
    sealed class LogCapture : TraceListener
    {
        public readonly System.Collections.Generic.List<string> Lines = new System.Collections.Generic.List<string>();

        public LogCapture()
        {
            Trace.Listeners.Add(this);
        }

        public override void Write(string message) { Lines.Add(message); }

        public override void WriteLine(string message) { Lines.Add(message); }

        protected override void Dispose(bool disposing)
        {
            Trace.Listeners.Remove(this);
            base.Dispose(disposing);
        }
    }
}
