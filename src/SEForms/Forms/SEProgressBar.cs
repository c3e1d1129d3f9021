using System;
using System.Windows.Forms;

namespace SEForms.Forms
{
    /// <summary>
    /// A progress bar from 0 to 100.
    /// </summary>
    public class SEProgressBar : SEControl
    {
        public SEProgressBar()
        {
            ProgressBar bar = new ProgressBar();
            bar.Minimum = 0;
            bar.Maximum = 100;
            _innerControl = bar;
        }

        public int Value
        {
            set { ((ProgressBar)_innerControl).Value = value; }
        }

        /// <summary>
        /// For work of unknown length: the bar keeps moving instead of filling.
        /// </summary>
        public void SetUnlimited()
        {
            ((ProgressBar)_innerControl).Style = ProgressBarStyle.Marquee;
        }
    }
}
