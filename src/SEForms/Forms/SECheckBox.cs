using System;
using System.Windows.Forms;

namespace SEForms.Forms
{
    /// <summary>
    /// A check box. Clicked is raised when the user toggles it, not when Checked is set in code.
    /// </summary>
    public class SECheckBox : SEControl
    {
        public SECheckBox()
        {
            CheckBox box = new CheckBox();
            box.Click += delegate(object s, EventArgs e) { RaiseClicked(e); };
            _innerControl = box;
        }

        public bool Checked
        {
            get { return ((CheckBox)_innerControl).Checked; }
            set { ((CheckBox)_innerControl).Checked = value; }
        }
    }
}
