using System;
using System.Linq;
using System.Windows.Forms;

namespace LorviTec.Tests
{
    // Answers the modal dialogs (message boxes, input boxes) that the code under test opens:
    // a UI timer, ticking inside their modal loops, closes every form that was not open before.
    internal sealed class Dialogs : IDisposable
    {
        private readonly Timer _timer = new Timer { Interval = 150 };
        private readonly Form[] _before;
        public int Closed;

        public Dialogs()
        {
            _before = Application.OpenForms.Cast<Form>().ToArray();
            _timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Except(_before).ToArray())
                {
                    Closed++;
                    f.Close();
                }
            };
            _timer.Start();
        }

        public void Dispose() { _timer.Stop(); _timer.Dispose(); }
    }
}
