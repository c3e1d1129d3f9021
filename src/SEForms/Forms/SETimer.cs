/*
 * Wraps a Windows Forms Timer so that its ticks reach Tick listeners, with Interval and Enabled
 * passed straight to it.
 */
using System;
using System.Windows.Forms;

namespace SEForms.Forms
{
    /// <summary>
    /// Raises Tick every Interval milliseconds on the window thread while Enabled.
    /// </summary>
    public class SETimer
    {
        private Timer _timer = new Timer();

        public event EventHandler Tick;

        public SETimer()
        {
            // Re-raised with this SETimer as sender rather than the inner Timer; with no listener
            // the tick is dropped.
            _timer.Tick += delegate(object s, EventArgs e)
            {
                if (Tick != null)
                    Tick(this, e);
            };
        }

        public int Interval
        {
            get { return _timer.Interval; }
            set { _timer.Interval = value; }
        }

        public bool Enabled
        {
            get { return _timer.Enabled; }
            set { _timer.Enabled = value; }
        }
    }
}
