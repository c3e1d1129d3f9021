using System;
using System.Drawing;
using System.Windows.Forms;
using SEForms.Clipboard;

namespace SEForms.Forms
{
    /// <summary>
    /// An owner-drawn, double-buffered view. Subclasses paint in OnPaint and get the mouse in
    /// control coordinates; the keyboard after KeyboardEnable and toolkit drops after
    /// DragDropEnable.
    /// </summary>
    public class SECustomView : SEControl
    {
        public enum TCursor
        {
            DEFAULT,
            HAND,
            MOVE,
            RESIZE,
            EDIT
        }

        private bool _keyboardEnabled;

        public SECustomView()
        {
            _innerControl = new ViewControl(this);
        }

        /// <summary>
        /// The mouse pointer shown over the view.
        /// </summary>
        public TCursor Cursor
        {
            set
            {
                System.Windows.Forms.Cursor c = Cursors.Default;
                if (value == TCursor.HAND)
                    c = Cursors.Hand;
                else if (value == TCursor.MOVE)
                    c = Cursors.SizeAll;
                else if (value == TCursor.RESIZE)
                    c = Cursors.SizeNWSE;
                else if (value == TCursor.EDIT)
                    c = Cursors.Cross;
                InnerControl.Cursor = c;
            }
        }

        /// <summary>
        /// True while Shift or Control is held.
        /// </summary>
        protected bool ModifierKeyPressed
        {
            get { return (Control.ModifierKeys & (Keys.Shift | Keys.Control)) != Keys.None; }
        }

        /// <summary>
        /// From now on a press gives the view the keyboard focus, and Ctrl+C, Ctrl+X, Ctrl+V,
        /// Delete and the arrow keys call the OnKeyboard methods.
        /// </summary>
        protected void KeyboardEnable()
        {
            _keyboardEnabled = true;
        }

        /// <summary>
        /// From now on a toolkit drag (SEPanel.DoDragDrop) can be dropped on the view: OnDragDrop
        /// runs with SEDragDrop holding the dropped items.
        /// </summary>
        protected void DragDropEnable()
        {
            InnerControl.AllowDrop = true;
        }

        protected virtual void OnPaint(Graphics g) { }

        /// <summary>
        /// lmb is true for the left button.
        /// </summary>
        protected virtual void OnMouseDown(bool lmb, int x, int y) { }

        protected virtual void OnMouseUp(bool lmb, int x, int y) { }

        /// <summary>
        /// lmb is true while the left button is held.
        /// </summary>
        protected virtual void OnMouseMove(bool lmb, int x, int y) { }

        protected virtual void OnDoubleClick() { }

        protected virtual void OnDragDrop(int x, int y) { }

        protected virtual void OnKeyboardCopy() { }

        protected virtual void OnKeyboardCut() { }

        protected virtual void OnKeyboardPaste() { }

        protected virtual void OnKeyboardDelete() { }

        public virtual void OnKeyboardDown() { }

        public virtual void OnKeyboardUp() { }

        public virtual void OnKeyboardLeft() { }

        public virtual void OnKeyboardRight() { }

        /// <summary>
        /// The native control: it hands paint, mouse, key and drop events to the view.
        /// </summary>
        private class ViewControl : Control
        {
            private readonly SECustomView _view;

            public ViewControl(SECustomView view)
            {
                _view = view;
                SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                         ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                _view.OnPaint(e.Graphics);
            }

            protected override void OnMouseDown(MouseEventArgs e)
            {
                if (_view._keyboardEnabled)
                    Focus();
                _view.OnMouseDown(e.Button == MouseButtons.Left, e.X, e.Y);
            }

            protected override void OnMouseUp(MouseEventArgs e)
            {
                _view.OnMouseUp(e.Button == MouseButtons.Left, e.X, e.Y);
            }

            protected override void OnMouseMove(MouseEventArgs e)
            {
                _view.OnMouseMove((e.Button & MouseButtons.Left) != 0, e.X, e.Y);
            }

            protected override void OnDoubleClick(EventArgs e)
            {
                _view.OnDoubleClick();
            }

            /// <summary>
            /// The keys are taken here, before the window's own key handling (KeyPreview) and its
            /// menu shortcuts, as the focused view takes them first on the Mac.
            /// </summary>
            protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
            {
                if (!_view._keyboardEnabled)
                    return base.ProcessCmdKey(ref msg, keyData);
                if (keyData == (Keys.Control | Keys.C))
                    _view.OnKeyboardCopy();
                else if (keyData == (Keys.Control | Keys.X))
                    _view.OnKeyboardCut();
                else if (keyData == (Keys.Control | Keys.V))
                    _view.OnKeyboardPaste();
                else if (keyData == Keys.Delete)
                    _view.OnKeyboardDelete();
                else if (keyData == Keys.Up)
                    _view.OnKeyboardUp();
                else if (keyData == Keys.Down)
                    _view.OnKeyboardDown();
                else if (keyData == Keys.Left)
                    _view.OnKeyboardLeft();
                else if (keyData == Keys.Right)
                    _view.OnKeyboardRight();
                else
                    return base.ProcessCmdKey(ref msg, keyData);
                return true;
            }

            protected override void OnDragEnter(DragEventArgs e)
            {
                e.Effect = SEDragDrop.Accepts(e.Data) ? DragDropEffects.Copy : DragDropEffects.None;
            }

            protected override void OnDragDrop(DragEventArgs e)
            {
                Point p = PointToClient(new Point(e.X, e.Y));
                SEDragDrop.SetData(e.Data);
                _view.OnDragDrop(p.X, p.Y);
                SEDragDrop.Clear();
            }
        }
    }
}
