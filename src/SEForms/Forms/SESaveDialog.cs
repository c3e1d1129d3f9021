using System;
using System.Windows.Forms;

namespace SEForms.Forms
{
    /// <summary>
    /// Asks for a file to save to; Filename set before Show is the name proposed.
    /// </summary>
    public class SESaveDialog
    {
        private SaveFileDialog _dialog = new SaveFileDialog();

        public void SetFilter(string filter)
        {
            _dialog.Filter = filter;
        }

        /// <summary>
        /// True when a file was chosen.
        /// </summary>
        public bool Show()
        {
            return _dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK;
        }

        public string Filename
        {
            get { return _dialog.FileName; }
            set { _dialog.FileName = value; }
        }
    }
}
