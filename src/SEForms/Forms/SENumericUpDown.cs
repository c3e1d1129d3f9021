using System;
using System.Windows.Forms;

namespace SEForms.Forms
{
    /// <summary>
    /// A number box with up and down arrows, on floats. Changed is raised whenever Value changes,
    /// also when it is set in code. A value outside Min..Max is brought to the nearest bound.
    /// </summary>
    public class SENumericUpDown : SEControl
    {
        public event EventHandler Changed;

        public event EventHandler KeyUp;

        /// <summary>
        /// Mono's NumericUpDown takes typed text as its value on Enter only: a field that is left
        /// (Tab, a click elsewhere) takes it too, and Changed is raised.
        /// </summary>
        private class NumericControl : NumericUpDown
        {
            protected override void OnLeave(EventArgs e)
            {
                ValidateEditText();
                base.OnLeave(e);
            }
        }

        public SENumericUpDown()
        {
            NumericUpDown numeric = new NumericControl();
            numeric.ValueChanged += delegate(object s, EventArgs e)
            {
                if (Changed != null)
                    Changed(this, e);
            };
            numeric.KeyUp += delegate(object s, KeyEventArgs e)
            {
                if (KeyUp != null)
                    KeyUp(this, e);
            };
            _innerControl = numeric;
        }

        private NumericUpDown Numeric
        {
            get { return (NumericUpDown)_innerControl; }
        }

        public float Value
        {
            get { return (float)Numeric.Value; }
            set
            {
                decimal v = (decimal)value;
                if (v < Numeric.Minimum)
                    v = Numeric.Minimum;
                if (v > Numeric.Maximum)
                    v = Numeric.Maximum;
                Numeric.Value = v;
            }
        }

        public float Min
        {
            get { return (float)Numeric.Minimum; }
            set { Numeric.Minimum = (decimal)value; }
        }

        public float Max
        {
            get { return (float)Numeric.Maximum; }
            set { Numeric.Maximum = (decimal)value; }
        }

        public float Increment
        {
            set { Numeric.Increment = (decimal)value; }
        }

        public int DecimalPlaces
        {
            set { Numeric.DecimalPlaces = value; }
        }
    }
}
