using System;
using System.Drawing;
using System.Windows.Forms;

namespace SEForms.Forms
{
    /// <summary>
    /// A window. Its menu and toolbar sit at the top, and the controls added with Controls.Add go
    /// into a content area below them, as on the Mac: the toolbar takes no room in the content's
    /// coordinates, and the width and height given to the constructor are the content's size.
    /// </summary>
    public class SEForm : SEControl
    {
        private Form _form;
        private Panel _content;
        private MenuStrip _menu;
        private ToolStrip _toolbarStrip;
        private SEControlCollection _controls;
        private bool _shownRaised;
        private bool _forceShow;

        /// <summary>
        /// The controls of the content area.
        /// </summary>
        public class SEControlCollection
        {
            private Control _owner;

            internal SEControlCollection(Control owner)
            {
                _owner = owner;
            }

            public void Add(SEControl c)
            {
                _owner.Controls.Add(c.InnerControl);
                // As on the Mac, a control added later is drawn over the earlier ones.
                c.InnerControl.BringToFront();
            }

            public void Clear()
            {
                _owner.Controls.Clear();
            }
        }

        /// <summary>
        /// A window whose content area is width x height. A window with a parent opens centred on
        /// it and stays above it. The sheet flag asks the Mac for a sheet hanging from the parent's
        /// title bar; here such a window opens centred on its parent like any other.
        /// </summary>
        public SEForm(int width, int height, bool resizable, bool sheet, SEForm parent)
        {
            Init(width, height, resizable, parent, resizable, resizable, true);
        }

        /// <summary>
        /// A window at x, y on the screen, with the minimize, maximize and close boxes given.
        /// </summary>
        public SEForm(int width, int height, int x, int y, bool resizable, bool sheet, SEForm parent, bool minimizeBox, bool maximizeBox, bool closeBox)
        {
            Init(width, height, resizable, parent, minimizeBox, maximizeBox, closeBox);
            _form.StartPosition = FormStartPosition.Manual;
            _form.Location = new Point(x, y);
        }

        private void Init(int width, int height, bool resizable, SEForm parent, bool minimizeBox, bool maximizeBox, bool closeBox)
        {
            _form = new Form();
            _innerControl = _form;
            _form.ClientSize = new Size(width, height);
            _form.FormBorderStyle = resizable ? FormBorderStyle.Sizable : FormBorderStyle.FixedDialog;
            _form.MinimizeBox = minimizeBox;
            _form.MaximizeBox = maximizeBox;
            _form.ControlBox = closeBox;
            _form.StartPosition = parent != null ? FormStartPosition.CenterParent : FormStartPosition.CenterScreen;
            if (parent != null)
            {
                _form.ShowInTaskbar = false;
                _form.Owner = parent._form;
            }

            _content = new Panel();
            _content.Dock = DockStyle.Fill;
            _form.Controls.Add(_content);
            _controls = new SEControlCollection(_content);

            _form.Shown += delegate { RaiseShown(); };
            _content.SizeChanged += delegate(object s, EventArgs e)
            {
                if (SizeChanged != null)
                    SizeChanged(this, e);
            };
            _form.FormClosing += new FormClosingEventHandler(Form_FormClosing);
            _form.KeyDown += new KeyEventHandler(Form_KeyDown);
        }

        public SEControlCollection Controls
        {
            get { return _controls; }
        }

        /// <summary>
        /// Raised once, when the window is first shown.
        /// </summary>
        public event EventHandler Shown;

        /// <summary>
        /// Raised when the content area changes size.
        /// </summary>
        public event EventHandler SizeChanged;

        /// <summary>
        /// What ShowModal returns; the dialog sets it before closing itself.
        /// </summary>
        public bool DialogClosedWithOk { get; set; }

        /// <summary>
        /// Size of the content area, below the menu and the toolbar.
        /// </summary>
        public Size ClientSize
        {
            get
            {
                int top = 0;
                if (_menu != null)
                    top += _menu.Height;
                if (_toolbarStrip != null)
                    top += _toolbarStrip.Height;
                return new Size(_form.ClientSize.Width, _form.ClientSize.Height - top);
            }
        }

        /// <summary>
        /// The window is painted as soon as it is shown, before the work of its Shown handlers
        /// (wait and progress dialogs).
        /// </summary>
        public bool ForceShow
        {
            set { _forceShow = value; }
        }

        public bool WaitCursor
        {
            set { _form.Cursor = value ? Cursors.WaitCursor : Cursors.Default; }
        }

        /// <summary>
        /// When true, OnKeyDown sees the keys typed in any control of the window.
        /// </summary>
        public bool KeyPreview
        {
            get { return _form.KeyPreview; }
            set { _form.KeyPreview = value; }
        }

        /// <summary>
        /// Docks the toolbar at the top of the window, below the menu.
        /// </summary>
        public SEToolbar Toolbar
        {
            set
            {
                _toolbarStrip = (ToolStrip)value._innerControl;
                AddStrip(_toolbarStrip);
                // Docking runs from the last child to the first: the content (0) comes last,
                // the toolbar (1) just before it, so it lies below the menu.
                _form.Controls.SetChildIndex(_toolbarStrip, 1);
            }
        }

        /// <summary>
        /// Adds a top-level menu to the window's menu bar. As on the Mac, the first one is the
        /// application menu and is titled with the application's name.
        /// </summary>
        public void AddMenuItem(SEMenuItem item)
        {
            if (_menu == null)
            {
                _menu = new MenuStrip();
                _form.MainMenuStrip = _menu;
                AddStrip(_menu);
                ((ToolStripMenuItem)item._innerControl).Text = Application.ProductName;
            }
            _menu.Items.Add((ToolStripMenuItem)item._innerControl);
        }

        /// <summary>
        /// The window grows by the strip's height, and follows later changes of that height, so
        /// the content area keeps its size.
        /// </summary>
        private void AddStrip(ToolStrip strip)
        {
            int height = strip.Height;
            _form.ClientSize = new Size(_form.ClientSize.Width, _form.ClientSize.Height + height);
            strip.SizeChanged += delegate
            {
                _form.ClientSize = new Size(_form.ClientSize.Width, _form.ClientSize.Height + strip.Height - height);
                height = strip.Height;
            };
            strip.Dock = DockStyle.Top;
            _form.Controls.Add(strip);
        }

        /// <summary>
        /// Shows the window and waits until it is closed; returns DialogClosedWithOk.
        /// </summary>
        public bool ShowModal()
        {
            _form.ShowDialog();
            return DialogClosedWithOk;
        }

        /// <summary>
        /// Shows the window, runs its Shown handlers (which do the work) and closes it without
        /// waiting for the user; the owner takes the keyboard back, as after a modal window.
        /// </summary>
        public void ShowModalDontWait(SEForm owner)
        {
            if (owner != null)
                _form.Owner = owner._form;
            _form.Show();
            RaiseShown();
            _form.Dispose();
            if (owner != null)
                owner._form.Focus();
        }

        public void Show()
        {
            _form.Show();
        }

        public void ToTop()
        {
            _form.BringToFront();
            _form.Activate();
        }

        public void Close()
        {
            _form.Close();
        }

        public void Dispose()
        {
            _form.Dispose();
        }

        public void Focus()
        {
            _form.Focus();
        }

        public Graphics CreateGraphics()
        {
            return _form.CreateGraphics();
        }

        /// <summary>
        /// Asked before the window closes; false keeps it open.
        /// </summary>
        public virtual bool DisplayExitConfirmation()
        {
            return true;
        }

        /// <summary>
        /// Called for the keys of TKeys while KeyPreview is on.
        /// </summary>
        protected virtual void OnKeyDown(TKeys k)
        {
        }

        private void RaiseShown()
        {
            // Shown by ShowModalDontWait, the native Shown comes later and is ignored.
            if (_shownRaised)
                return;
            _shownRaised = true;
            if (_forceShow)
            {
                Application.DoEvents();
                _form.Refresh();
            }
            if (Shown != null)
                Shown(this, EventArgs.Empty);
        }

        private void Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!DisplayExitConfirmation())
            {
                e.Cancel = true;
                return;
            }
            // A window with a parent shown without waiting is only hidden by its close box, as on
            // the Mac, so it can be shown again.
            if (e.CloseReason == CloseReason.UserClosing && _form.Owner != null && !_form.Modal)
            {
                e.Cancel = true;
                _form.Hide();
            }
        }

        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.PageUp)
                OnKeyDown(TKeys.PAGEUP);
            else if (e.KeyCode == Keys.PageDown)
                OnKeyDown(TKeys.PAGEDOWN);
            else if (e.KeyCode == Keys.Delete)
                OnKeyDown(TKeys.DELETE);
        }
    }
}
