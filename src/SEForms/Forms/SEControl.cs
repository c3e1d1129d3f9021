using System;
using System.Drawing;
using System.Windows.Forms;

namespace SEForms.Forms
{
    /// <summary>
    /// Base of every visual control. The subclass puts its native Windows Forms control in
    /// _innerControl; the members here read and write that control. Events are raised with the
    /// toolkit object as sender.
    /// </summary>
    public class SEControl : SEBase
    {
        private EventHandler _resize;
        private bool _resizeHooked;

        public SEControl()
        {
        }

        /// <summary>
        /// The native control; containers add it to their own native control.
        /// </summary>
        public Control InnerControl
        {
            get { return _innerControl as Control; }
        }

        /// <summary>
        /// Raised by the subclass for a click or a choice made by the user, never for a value set
        /// in code.
        /// </summary>
        public event EventHandler Clicked;

        protected void RaiseClicked(EventArgs e)
        {
            if (Clicked != null)
                Clicked(this, e);
        }

        public event EventHandler Resize
        {
            add
            {
                // The native event is forwarded once, on the first handler.
                if (!_resizeHooked)
                {
                    _resizeHooked = true;
                    InnerControl.Resize += delegate(object s, EventArgs e)
                    {
                        if (_resize != null)
                            _resize(this, e);
                    };
                }
                _resize += value;
            }
            remove { _resize -= value; }
        }

        public Point Location
        {
            get { return InnerControl.Location; }
            set { InnerControl.Location = value; }
        }

        /// <summary>
        /// Virtual, so a custom view can react to its own size changes.
        /// </summary>
        public virtual Size Size
        {
            get { return InnerControl.Size; }
            set { InnerControl.Size = value; }
        }

        public bool Visible
        {
            get { return InnerControl.Visible; }
            set { InnerControl.Visible = value; }
        }

        public bool Enabled
        {
            get { return InnerControl.Enabled; }
            set { InnerControl.Enabled = value; }
        }

        public Color BackColor
        {
            get { return InnerControl.BackColor; }
            set { InnerControl.BackColor = value; }
        }

        public string Text
        {
            get { return InnerControl.Text; }
            set { InnerControl.Text = value; }
        }

        public bool AutoSize
        {
            get { return InnerControl.AutoSize; }
            set { InnerControl.AutoSize = value; }
        }

        /// <summary>
        /// True while the control or one of its parts (the text part of a spinner) has the focus.
        /// </summary>
        public bool Focused
        {
            get { return InnerControl.ContainsFocus; }
        }

        public IntPtr Handle
        {
            get { return InnerControl.Handle; }
        }

        public void Invalidate()
        {
            InnerControl.Invalidate();
        }
    }
}
