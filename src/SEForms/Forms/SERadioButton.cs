using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SEForms.Forms
{
    /// <summary>
    /// A radio button. Its group is the buttons given to GroupedWith, not its container: when the
    /// user checks it, those buttons are unchecked, then Clicked is raised. Setting Checked in
    /// code changes this button only and raises nothing.
    /// </summary>
    public class SERadioButton : SEControl
    {
        private List<SERadioButton> _group = new List<SERadioButton>();

        public SERadioButton()
        {
            RadioButton radio = new RadioButton();
            radio.AutoCheck = false;
            radio.Click += delegate(object s, EventArgs e)
            {
                Checked = true;
                foreach (SERadioButton other in _group)
                    other.Checked = false;
                RaiseClicked(e);
            };
            _innerControl = radio;
        }

        public bool Checked
        {
            get { return ((RadioButton)_innerControl).Checked; }
            set { ((RadioButton)_innerControl).Checked = value; }
        }

        /// <summary>
        /// Checking this button unchecks the other; call it both ways.
        /// </summary>
        public void GroupedWith(SERadioButton other)
        {
            _group.Add(other);
        }
    }
}
