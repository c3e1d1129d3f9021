/*
 * Turns drops and Ctrl+V/C/X on a slide view into add requests for a DragDropListener, each with a
 * type code, a position and an optional string. OnDragEnter converts the pointer to slide
 * coordinates and builds a placeholder object that matches the incoming data. OnDragDrop then
 * reads the placeholder's X and Y, so enter must run before drop. Paste replays both handlers with
 * the clipboard's data object. Copy and cut record the selection in a field that a later paste
 * reads through a custom clipboard format.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GalleNia.DataHandling;
using GalleNia.DataHandling.Objects;
using GalleNia.Properties;
using System.IO;
using System.Drawing;

namespace GalleNia.tabs.main.SlideDisplayCtrl
{
    class DragDrop
    {
        /// <summary>
        /// The owning view supplies the screen/slide coordinate conversions and the current
        /// selection.
        /// </summary>
        private SESlideView _parent;
        /// <summary>
        /// Placeholder built by OnDragEnter at the converted pointer position; a finished drop or a
        /// leave resets it to null.
        /// </summary>
        private SEObjectDisplay _draggedObject = null;
        /// <summary>
        /// Set by Ctrl+C or Ctrl+X and read when a GALLENIA drop arrives. It holds a reference
        /// to the selected object, not a copy.
        /// </summary>
        private SEObjectDisplay _clipboardObject = null;
        private DragDropListener _listener;


        public DragDrop(SESlideView parent)
        {
            _parent = parent;
        }

        #region Properties
        /// <summary>
        /// Returns false as soon as something pasteable is found, checking in this order: the
        /// recorded object, text, an image, a file list with at least one picture or movie
        /// extension, and an enhanced metafile. A file list holding only "notes.txt" gives two
        /// empty lists, so the check falls through to the metafile test and, without a metafile,
        /// returns true.
        /// </summary>
        public bool IsClipboardEmpty
        {
            get
            {
                if (_clipboardObject != null)
                    return false;

                if (Clipboard.ContainsText())
                    return false;

                if (Clipboard.ContainsImage())
                    return false;

                if (Clipboard.ContainsFileDropList())
                {
                    string[] filenames = (string[])Clipboard.GetData(DataFormats.FileDrop);
                    List<string> fnPics = getPictures(filenames);
                    List<string> fnMovs = getMovies(filenames);
                    if (fnPics.Count + fnMovs.Count > 0)
                        return false;
                }

                if (ClipboardMetafileHelper.CheckMetaOnClipboard())
                    return false;

                return true;
            }
        }

        public DragDropListener Listener
        {
            get
            {
                return _listener;
            }
            set
            {
                _listener = value;
            }
        }

        public SEObjectDisplay DraggedObject
        {
            get
            {
                return _draggedObject;
            }
        }

        #endregion


        #region Events

        /// <summary>
        /// Codes used by callers: 0 for a GALLENIA paste, 1 for SE_IMAGE or pictures, 2 for
        /// SE_MOVIE or movies, 3 for SE_TEXT2D or other text, 4 for SE_TEXT3D and 5 for SE_CUBE.
        /// With no listener attached, the request goes nowhere.
        /// </summary>
        private void fireListener(int type, int x, int y, string data)
        {
            if (_listener != null)
                _listener.OnDragDropAdd(type, x, y, data);
        }

        #endregion

        #region Drag and Drop

        /// <summary>
        /// Branch order sets precedence: text, a file list, a bitmap, a metafile, then GALLENIA.
        /// Only the first match is handled.
        /// </summary>
        public void OnDragDrop(Object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.StringFormat))
            {
                string data = (string)e.Data.GetData(DataFormats.StringFormat);

                // The fixed marker strings pick a kind and carry no data. Any other text becomes
                // the data of a type 3 request.
                if (data == "SE_IMAGE")
                    fireListener(1, (int)_draggedObject.X, (int)_draggedObject.Y, null);
                else if (data == "SE_MOVIE")
                    fireListener(2, (int)_draggedObject.X, (int)_draggedObject.Y, null);
                else if (data == "SE_TEXT2D")
                    fireListener(3, (int)_draggedObject.X, (int)_draggedObject.Y, null);
                else if (data == "SE_TEXT3D")
                    fireListener(4, (int)_draggedObject.X, (int)_draggedObject.Y, null);
                else if (data == "SE_CUBE")
                    fireListener(5, (int)_draggedObject.X, (int)_draggedObject.Y, null);
                else
                    fireListener(3, (int)_draggedObject.X, (int)_draggedObject.Y, data);
            }
            else if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // Files without a recognised extension are skipped. Dropping a.png, b.avi and
                // c.txt fires (1, a.png) and then (2, b.avi), both at the same placeholder
                // position, because pictures are sent before movies.
                string[] filenames = (string[])e.Data.GetData(DataFormats.FileDrop);
                List<string> fnPics = getPictures(filenames);
                List<string> fnMovs = getMovies(filenames);
                for (int i = 0; i < fnPics.Count; i++)
                    fireListener(1, (int)_draggedObject.X, (int)_draggedObject.Y, fnPics[i]);
                for (int i = 0; i < fnMovs.Count; i++)
                    fireListener(2, (int)_draggedObject.X, (int)_draggedObject.Y, fnMovs[i]);
            }
            else if (e.Data.GetDataPresent(DataFormats.Bitmap))
            {
                // The bitmap goes to a fixed file name under the temporary folder, and an existing
                // file of that name is deleted first. Each bitmap drop therefore replaces the
                // previous file, and the listener receives a path rather than an image.
                string filename = GeneralTool.GetTmpPath() + MainForm.Instance().TmpPath + "/bitmap.png";
                using (Bitmap image = (Bitmap)e.Data.GetData(DataFormats.Bitmap))
                {
                    if (image != null)
                    {
                        if (System.IO.File.Exists(filename))
                            System.IO.File.Delete(filename);
                        image.Save(filename);
                        image.Dispose();
                        fireListener(1, (int)_draggedObject.X, (int)_draggedObject.Y, filename);
                    }
                }
            }
            else if (ClipboardMetafileHelper.CheckMetaOnClipboard())
            {
                // This branch reads the system clipboard, not e.Data. It runs whenever an enhanced
                // metafile is on the clipboard and no earlier format matched, and renders the
                // metafile to meta.png.
                string filename = GeneralTool.GetTmpPath() + MainForm.Instance().TmpPath + "/meta.png";
                if (System.IO.File.Exists(filename))
                    System.IO.File.Delete(filename);
                ClipboardMetafileHelper.CheckMetaOnClipboard(MainForm.Instance().InnerControl.Handle, filename);
                fireListener(1, (int)_draggedObject.X, (int)_draggedObject.Y, filename);
            }
            else if (e.Data.GetDataPresent("GALLENIA") && _clipboardObject != null)
            {
                // Sends the recorded object's own position and its ID as text, not the drop point.
                fireListener(0, (int)_clipboardObject.X, (int)_clipboardObject.Y, _clipboardObject.ID.ToString());
            }

            _draggedObject = null;
        }

        public void OnDragEnter(Object sender, DragEventArgs e)
        {
            // Temporary object that only carries the converted position and the ID, Scale and
            // SubtypeID passed to the placeholder constructors.
            SEObject parrent = new SEObject(-1);

            parrent.X = _parent.ConvertToXFinal(e.X);
            parrent.Y = _parent.ConvertToYFinal(e.Y);


            // Here the order is text, bitmap, metafile, file list, while OnDragDrop tests the file
            // list before the bitmap and the metafile.
            if (e.Data.GetDataPresent(DataFormats.StringFormat))
            {
                string data = (string)e.Data.GetData(DataFormats.StringFormat);

                if (data == "SE_IMAGE")
                    _draggedObject = new SEImageDisplay(_parent, parrent.ID, (int)parrent.X, (int)parrent.Y, (int)parrent.Scale, string.Empty, false, false, 0, 0, Color.Black, 100);
                else if (data == "SE_MOVIE")
                    _draggedObject = new SEMovieDisplay(_parent, parrent.ID, (int)parrent.X, (int)parrent.Y, (int)parrent.Scale, string.Empty, 0, false, false, 100);
                else if (data == "SE_TEXT2D")
                    _draggedObject = new SEText2DDisplay(_parent, parrent.ID, (int)parrent.X, (int)parrent.Y, parrent as SEText2DObject);
                else if (data == "SE_TEXT3D")
                    _draggedObject = new SEText3DDisplay(_parent, parrent.ID, (int)parrent.X, (int)parrent.Y, (int)parrent.Scale, Resources.ChangeMeText, parrent.SubtypeID, true);
                else if (data == "SE_CUBE")
                    _draggedObject = new SECubeDisplay(_parent, parrent.ID, (int)parrent.X, (int)parrent.Y, (int)parrent.Scale);
                else
                    _draggedObject = new SEText2DDisplay(_parent, parrent.ID, (int)parrent.X, (int)parrent.Y, parrent as SEText2DObject);
            }
            else if (e.Data.GetDataPresent(DataFormats.Bitmap))
            {
                _draggedObject = new SEImageDisplay(_parent, parrent.ID, (int)parrent.X, (int)parrent.Y, (int)parrent.Scale, string.Empty, false, false, 0, 0, Color.Black, 100);
            }
            else if (ClipboardMetafileHelper.CheckMetaOnClipboard())
            {
                _draggedObject = new SEImageDisplay(_parent, parrent.ID, (int)parrent.X, (int)parrent.Y, (int)parrent.Scale, string.Empty, false, false, 0, 0, Color.Black, 100);
            }
            else if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] filenames = (string[])e.Data.GetData(DataFormats.FileDrop);
                List<string> fnPics = getPictures(filenames);
                List<string> fnMovs = getMovies(filenames);
                // When a list holds both kinds, the placeholder is an image, yet the drop still
                // sends every picture and movie. With neither kind, the placeholder is cleared.
                if (fnPics.Count > 0)
                    _draggedObject = new SEImageDisplay(_parent, parrent.ID, (int)parrent.X, (int)parrent.Y, (int)parrent.Scale, string.Empty, false, false, 0, 0, Color.Black, 100);
                else if (fnMovs.Count > 0)
                    _draggedObject = new SEMovieDisplay(_parent, parrent.ID, (int)parrent.X, (int)parrent.Y, (int)parrent.Scale, string.Empty, 0, false, false, 100);
                else
                    _draggedObject = null;
            }
        }

        public void OnDragLeave(Object sender, EventArgs e)
        {
            _draggedObject = null;
        }
        #endregion

        #region Copy_cut_paste
        public void OnKeyDown(Object sender, KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.V && e.Modifiers == Keys.Control))  //Paste
            {
                // The document centre is converted to screen coordinates because OnDragEnter maps
                // e.X and e.Y back with ConvertToXFinal and ConvertToYFinal. For example, a
                // document 800 wide passes 400 through ConvertToXScreen.
                int x = _parent.ConvertToXScreen(MainForm.Instance().getCurrentDoc().Width / 2);
                int y = _parent.ConvertToYScreen(MainForm.Instance().getCurrentDoc().Height / 2);
                DragEventArgs ee = new DragEventArgs(Clipboard.GetDataObject(), 0, x, y, DragDropEffects.Copy | DragDropEffects.Move, DragDropEffects.Copy | DragDropEffects.Move);
                // Enter runs first so that the drop has a placeholder position to read.
                this.OnDragEnter(this, ee);
                this.OnDragDrop(this, ee);
            }
            if ((e.KeyCode == Keys.C || e.KeyCode == Keys.X))    //Copy and Cut
            {
                if (e.Modifiers == Keys.Control && _parent.SelectedObject != null)
                {
                    // Copy and cut both only record the selected object. The custom format lets a
                    // later paste reach the GALLENIA branch of OnDragDrop.
                    _clipboardObject = _parent.SelectedObject;

                    // Clipboard.SetData replaces the clipboard's contents with the custom format,
                    // which OnDragDrop tests last.
                    Clipboard.SetData("GALLENIA", _clipboardObject);
                }
            }
        }

        #endregion


        #region private methods
        /// <summary>
        /// Matches the extension case-insensitively and keeps the original spelling. "Photo.JPG"
        /// lowers to "photo.jpg", matches ".jpg" and is added as "Photo.JPG". List order is kept.
        /// </summary>
        private List<string> getPictures(string[] l)
        {
            List<string> result = new List<string>();
            for (int i = 0; i < l.Length; i++)
            {
                string fn = l[i];
                if (fn.ToLower().EndsWith(".bmp")
                 || fn.ToLower().EndsWith(".jpg")
                 || fn.ToLower().EndsWith(".png")
                 || fn.ToLower().EndsWith(".gif")
                    )
                    result.Add(fn);
            }
            return result;
        }

        /// <summary>
        /// Same filter for .avi, .wmv and .flv. No extension appears in both filters, so a name
        /// lands in at most one list.
        /// </summary>
        private List<string> getMovies(string[] l)
        {
            List<string> result = new List<string>();
            for (int i = 0; i < l.Length; i++)
            {
                string fn = l[i];
                if (fn.ToLower().EndsWith(".avi")
                 || fn.ToLower().EndsWith(".wmv")
                 || fn.ToLower().EndsWith(".flv")
                    )
                    result.Add(fn);
            }
            return result;
        }
        #endregion
    }
}
