using System;
using System.Drawing;
using SEForms.Forms;
using GalleNia.Tools;

namespace GalleNia
{
    /// <summary>
    /// Shows an error the program could not handle, or the output of a failed conversion, as text
    /// the user can select and copy. The text is also logged.
    /// </summary>
    public class ExceptionDlg : SEForm
    {
        private SELabel _label;
        private SETextArea _text;
        private SEButton _closeButton;

        /// <summary>
        /// An unhandled exception, with the program's version.
        /// </summary>
        public ExceptionDlg(Exception ex, string version)
            : this("SelraFen - Error", "SelraFen " + version + " met an unexpected error:", ex.ToString())
        {
        }

        /// <summary>
        /// A titled message, such as the log of a failed movie conversion.
        /// </summary>
        public ExceptionDlg(string title, string text)
            : this(title, title, text)
        {
        }

        private ExceptionDlg(string title, string heading, string text) : base(560, 330, false, false, MainForm.Instance())
        {
            Log.WriteInFile(heading + " " + text);
            Text = title;

            _label = new SELabel();
            _label.Text = heading;
            _label.Location = new Point(12, 12);
            _label.Size = new Size(536, 20);
            Controls.Add(_label);

            _text = new SETextArea();
            _text.Text = text;
            _text.ReadOnly = true;
            _text.Location = new Point(12, 38);
            _text.Size = new Size(536, 240);
            _text.EnableVerticalScrollbar();
            Controls.Add(_text);

            _closeButton = new SEButton();
            _closeButton.Text = Properties.Resources.okLabel;
            _closeButton.Location = new Point(448, 290);
            _closeButton.Size = new Size(100, 28);
            _closeButton.Clicked += delegate
            {
                DialogClosedWithOk = true;
                Close();
            };
            Controls.Add(_closeButton);
        }
    }
}
