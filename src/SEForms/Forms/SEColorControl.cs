using System;
using System.Drawing;
using System.Windows.Forms;

namespace SEForms.Forms
{
    /// <summary>
    /// A colour swatch. A click opens the colour chooser; a colour chosen there raises
    /// ColorChanged. Setting Color in code raises nothing.
    /// </summary>
    public class SEColorControl : SEControl
    {
        private Color _color = Color.Black;

        public event EventHandler ColorChanged;

        public SEColorControl()
        {
            Panel swatch = new Panel();
            swatch.BorderStyle = BorderStyle.Fixed3D;
            swatch.BackColor = _color;
            swatch.Click += delegate(object s, EventArgs e)
            {
                using (ColorDialog dlg = new ColorDialog())
                {
                    dlg.Color = _color;
                    dlg.FullOpen = true;
                    if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        Color = dlg.Color;
                        if (ColorChanged != null)
                            ColorChanged(this, e);
                    }
                }
            };
            _innerControl = swatch;
        }

        public Color Color
        {
            get { return _color; }
            set
            {
                _color = value;
                // The swatch shows the colour without its transparency.
                InnerControl.BackColor = Color.FromArgb(255, value);
            }
        }
    }
}
