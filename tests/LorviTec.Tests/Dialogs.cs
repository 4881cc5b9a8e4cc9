using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace LorviTec.Tests
{
    // Answers the modal dialogs (message boxes, input boxes, the program's own dialogs) that the code under
    // test opens: a UI timer, ticking inside their modal loops, hands every form that was not open before to
    // `answer` (which sets its DialogResult or fills it in) or, without one, closes it. `Seen` keeps the
    // title and message of each one.
    internal sealed class Dialogs : IDisposable
    {
        private readonly Timer _timer = new Timer { Interval = 150 };
        private readonly Form[] _before;
        private readonly HashSet<Form> _handled = new HashSet<Form>();
        public readonly List<string> Seen = new List<string>();
        public int Closed { get { return Seen.Count; } }

        public Dialogs(Func<Form, DialogResult> answer = null)
        {
            _before = Application.OpenForms.Cast<Form>().ToArray();
            _timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Except(_before).ToArray())
                {
                    if (!f.Visible || !_handled.Add(f)) continue;
                    Seen.Add(TextOf(f));
                    DialogResult r = answer == null ? DialogResult.None : answer(f);
                    if (r == DialogResult.None) f.Close(); else f.DialogResult = r;
                }
            };
            _timer.Start();
        }

        // The title and, for a message box, its message.
        public static string TextOf(Form f)
        {
            FieldInfo message = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            return f.Text + (message == null ? "" : ": " + message.GetValue(f));
        }

        public void Dispose() { _timer.Stop(); _timer.Dispose(); }
    }
}
