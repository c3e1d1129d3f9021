using System;
using System.Windows.Forms;

namespace SEForms.Forms
{
    /// <summary>
    /// A text box of several lines. Changed is raised for edits of the user, not when Text is set
    /// in code.
    /// </summary>
    public class SETextArea : SEControl
    {
        private bool _settingInCode;

        public event EventHandler Changed;

        public SETextArea()
        {
            TextBox box = new TextBox();
            box.Multiline = true;
            box.TextChanged += delegate(object s, EventArgs e)
            {
                if (!_settingInCode && Changed != null)
                    Changed(this, e);
            };
            _innerControl = box;
        }

        private TextBox Box
        {
            get { return (TextBox)_innerControl; }
        }

        public new string Text
        {
            get { return Box.Text; }
            set
            {
                _settingInCode = true;
                Box.Text = value;
                _settingInCode = false;
            }
        }

        public bool ReadOnly
        {
            set { Box.ReadOnly = value; }
        }

        /// <summary>
        /// Long text scrolls up and down.
        /// </summary>
        public bool Scrollable
        {
            set { Box.ScrollBars = value ? ScrollBars.Vertical : ScrollBars.None; }
        }

        public void EnableVerticalScrollbar()
        {
            Box.ScrollBars = ScrollBars.Vertical;
        }
    }
}
