using System;
using System.Windows.Forms;

namespace SEForms.Forms
{
    /// <summary>
    /// Asks for a file to open. The filter is in the file dialog syntax
    /// ("Images|*.png;*.jpg|All files|*.*").
    /// </summary>
    public class SEOpenDialog
    {
        private OpenFileDialog _dialog = new OpenFileDialog();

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
        }
    }
}
