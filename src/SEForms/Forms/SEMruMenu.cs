using System;
using System.Collections.Generic;
using GalleNia.Tools;

namespace SEForms.Forms
{
    /// <summary>
    /// The recent-files entries of the File menu, most recent first. The list is read from the
    /// program's settings when created and written back by Save.
    /// </summary>
    public class SEMruMenu
    {
        private const int MAX_FILES = 8;
        private const string KEY = "MRU_File";

        private readonly List<string> _files = new List<string>();
        private readonly SEMenuItem[] _items = new SEMenuItem[MAX_FILES];
        private int _lastClicked;

        /// <summary>
        /// Raised when an entry is chosen; GetLastClicked and GetLastClickedIndex tell which.
        /// </summary>
        public event EventHandler Clicked;

        public SEMruMenu()
        {
            for (int i = 0; i < MAX_FILES; i++)
            {
                string file = Registry.GetString(KEY + i, string.Empty);
                if (file != string.Empty)
                    _files.Add(file);

                int index = i;
                _items[i] = new SEMenuItem(string.Empty);
                _items[i].Clicked += delegate(object sender, EventArgs e)
                {
                    _lastClicked = index;
                    if (Clicked != null)
                        Clicked(this, e);
                };
            }
            UpdateItems();
        }

        /// <summary>
        /// The entries, made once; an entry without a file is hidden.
        /// </summary>
        public SEMenuItem[] GetMenuItems()
        {
            return _items;
        }

        /// <summary>
        /// Puts the file first; a file already listed moves up instead of appearing twice, and the
        /// oldest entry drops off a full list.
        /// </summary>
        public void AddFile(string filename)
        {
            _files.Remove(filename);
            _files.Insert(0, filename);
            if (_files.Count > MAX_FILES)
                _files.RemoveAt(MAX_FILES);
            UpdateItems();
        }

        public void RemoveFile(int index)
        {
            _files.RemoveAt(index);
            UpdateItems();
        }

        /// <summary>
        /// Moves the entry at index to the front.
        /// </summary>
        public void SetFirstFile(int index)
        {
            AddFile(_files[index]);
        }

        public string GetLastClicked()
        {
            return _files[_lastClicked];
        }

        public int GetLastClickedIndex()
        {
            return _lastClicked;
        }

        /// <summary>
        /// Writes the list to the settings; unused places are written empty.
        /// </summary>
        public void Save()
        {
            for (int i = 0; i < MAX_FILES; i++)
                Registry.SetString(KEY + i, i < _files.Count ? _files[i] : string.Empty);
        }

        private void UpdateItems()
        {
            for (int i = 0; i < MAX_FILES; i++)
            {
                _items[i].Visible = i < _files.Count;
                _items[i].Text = i < _files.Count ? _files[i] : string.Empty;
            }
        }
    }
}
