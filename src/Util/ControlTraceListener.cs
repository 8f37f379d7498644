/*
 * A TraceListener that shows trace output in a WinForms control, newest first. Each write prepends
 * to one buffer, copies the whole buffer into Text and repaints at once. Null messages are
 * skipped, and the buffer is never trimmed.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Text;

namespace Gartatia.Rebounder.Util
{
    public class ControlTraceListener : TraceListener
    {
        private Control _control = null;
        private StringBuilder _sb = null;
        public ControlTraceListener(Control control)
        {
            _control = control;
            _sb = new StringBuilder();
        }
        public override void Write(string message)
        {
            if (message != null)
            {
                _sb.Insert(0, message);
                _control.Text = _sb.ToString();
                _control.Refresh();
            }

        }
        public override void WriteLine(string message)
        {
            if (message != null)
            {
                // The newline follows the message, so Write("a") then WriteLine("b") shows b, a
                // line break, then a.
                _sb.Insert(0, message + Environment.NewLine);
                _control.Text = _sb.ToString();
                _control.Refresh();
            }
        }
    }
}
