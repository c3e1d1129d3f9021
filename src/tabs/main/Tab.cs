using System;
using System.Collections.Generic;
using System.Drawing;
using SEForms.Forms;
using SEForms.Clipboard;
using GalleNia.DataHandling;
using GalleNia.DataHandling.Objects;
using GalleNia.SEControls;
using GalleNia.tabs.main.SlideDisplayCtrl;

namespace GalleNia.tabs.main
{
    /// <summary>
    /// The Main tab: the slide view with its object properties (SESlideViewContainer), showing the
    /// slide CurrentSlide of the main form's document. It turns what the user does in the view
    /// into edits of that document, each preceded by one undo state, and it listens to the shown
    /// objects so that property edits redraw them.
    /// </summary>
    public class Tab : SEPanel, SESlideViewContainerListener, SEObjectListener
    {
        /// <summary>
        /// Object type codes of OnAddObject (SEClipboardType and DragDrop use the same numbers).
        /// </summary>
        private const int ADD_COPY = 0;
        private const int ADD_IMAGE = 1;
        private const int ADD_TEXT = 3;
        private const int ADD_BUTTON = 8;

        private SESlideViewContainer _container;
        private int _currentSlide = -1;

        /// <summary>
        /// True while the view is rebuilt from the document; the view's reports are then echoes
        /// of the document, not edits.
        /// </summary>
        private bool _refreshing;

        public Tab()
        {
            _container = new SESlideViewContainer();
            _container.Location = new Point(0, 0);
            _container.AddListener(this);
            Add(_container);
            Resize += new EventHandler(Tab_Resize);
        }

        #region Members MainForm calls

        /// <summary>
        /// Index of the shown slide, -1 for none. Setting it rebuilds the view from the document,
        /// keeping the selected object when it is on that slide.
        /// </summary>
        public int CurrentSlide
        {
            set
            {
                _currentSlide = value;
                RefreshView(_container.GetSelectedObject());
            }
        }

        public int BannerWidth
        {
            set { _container.BannerWidth = value; }
        }

        public int BannerHeight
        {
            set { _container.BannerHeight = value; }
        }

        public float Ratio
        {
            set { _container.Ratio = value; }
        }

        public bool NeedKeyEvents
        {
            get { return _container.NeedKeyEvents; }
        }

        public Bitmap GetThumbnail()
        {
            return _container.GetThumbnail();
        }

        public Bitmap GetPreview()
        {
            return _container.GetPreview();
        }

        public Bitmap GetBackground()
        {
            return _container.GetBackground();
        }

        public void SetEditTrajectoryMode(bool value, int effect, bool spline, bool angleFollow)
        {
            _container.SetEditTrajectoryMode(value, effect, spline, angleFollow);
        }

        public void UpdateNotesLayout()
        {
            _container.UpdateNotesLayout();
        }

        public void CleanResources()
        {
            _container.CleanResources();
        }

        public void setBorderImage(Image border, Image alpha)
        {
            _container.setBorderImage(border, alpha);
        }

        public void setBackColor(Color c, string image, int w, int h, int mode, string fimage, int fw, int fh, int fmode)
        {
            _container.setBackColor(c, image, w, h, mode, fimage, fw, fh, fmode);
        }

        public void setBackColor(Color c, Image img, string fimage, int fw, int fh, int fmode)
        {
            _container.setBackColor(c, img, fimage, fw, fh, fmode);
        }

        public void setBackColor(Color c, Image img, int bmode, string fimage, int fw, int fh, int fmode)
        {
            _container.setBackColor(c, img, bmode, fimage, fw, fh, fmode);
        }

        /// <summary>
        /// The Delete key: removes the selected object as the view's delete button does.
        /// </summary>
        public void RemoveSelectedObject()
        {
            _container.deleteButton_Click(this, EventArgs.Empty);
        }

        #endregion

        #region SESlideViewContainerListener

        public void OnObjectMove(SEObjectDisplay o)
        {
            SEObject obj = FindObject(o);
            if (obj == null)
                return;
            // Setting X redraws the display from the object, old Y included: Y is read first.
            int y = o.Y;
            SEFile.SaveUndoState();
            SEFile.FreezeUndoState();
            obj.X = o.X;
            obj.Y = y;
            SEFile.UnfreezeUndoState();
            _container.UpdateProperties();
        }

        /// <summary>
        /// A button's handles change its size, not its scale: the drag sets the display's real
        /// size, shadow and border included, and the button gets that size less the margin its
        /// picture has around the button itself.
        /// </summary>
        public void OnObjectScale(SEObjectDisplay o)
        {
            SEObject obj = FindObject(o);
            if (obj == null)
                return;
            SEFile.SaveUndoState();
            SEFile.FreezeUndoState();
            SEButtonDisplay bd = o as SEButtonDisplay;
            if (bd != null)
            {
                SEButtonObject button = (SEButtonObject)obj;
                button.Width = Math.Max(1, o.RealWidth - (o.Width - bd.ButtonWidth));
                button.Height = Math.Max(1, o.RealHeight - (o.Height - bd.ButtonHeight));
            }
            obj.Scale = o.Scale;
            SEFile.UnfreezeUndoState();
            _container.RefreshObject(obj);
            _container.UpdateProperties();
        }

        public void OnObjectRotate(SEObjectDisplay o)
        {
            SEObject obj = FindObject(o);
            if (obj == null)
                return;
            SEFile.SaveUndoState();
            SEFile.FreezeUndoState();
            obj.Angle = o.Angle;
            SEFile.UnfreezeUndoState();
            _container.UpdateProperties();
        }

        /// <summary>
        /// A double click edits what the object is made of: a button goes back into the button
        /// creator, a picture is replaced by another file.
        /// </summary>
        public void OnObjectDoubleClick(SEObjectDisplay o)
        {
            SEObject obj = FindObject(o);
            SEFile doc = MainForm.Instance().getCurrentDoc();
            if (obj is SEButtonObject)
            {
                SEButtonObject button = AskButton(obj as SEButtonObject);
                if (button == null)
                    return;
                SEFile.SaveUndoState();
                button.ID = obj.ID;
                doc.Objects[doc.Objects.IndexOf(obj)] = button;
                obj.SetListener(null);
                RefreshView(button.ID);
            }
            else if (obj is SEImageObject)
            {
                string file = AskPicture();
                if (file == null)
                    return;
                SEFile.SaveUndoState();
                SEFile.FreezeUndoState();
                SetPicture(obj as SEImageObject, file);
                SEFile.UnfreezeUndoState();
                _container.RefreshObject(obj);
            }
        }

        /// <summary>
        /// To front (0) or to back (1): the view has renumbered every ZOrder from its drawing
        /// order, and the document takes the new numbers.
        /// </summary>
        public void OnObjectContextMenu(List<SEObjectDisplay> o, int nIndex)
        {
            SEFile.SaveUndoState();
            CopyZOrder(o);
        }

        /// <summary>
        /// Adds an object of type objType centred at x, y on the current slide, then selects it
        /// and shows its properties: 0 a copy of the clipboard object, 1 a picture (the file in
        /// data, else one the user chooses), 3 a text (data, when given, is its text), 8 a button
        /// made in the button creator. Nothing is added when the user cancels.
        /// </summary>
        public void OnAddObject(int objType, int x, int y, String data)
        {
            if (_currentSlide == -1)
                return;
            SEFile doc = MainForm.Instance().getCurrentDoc();

            // What the user is asked for comes first, so that a cancel leaves no undo state.
            SEObject obj = null;
            string picture = null;
            switch (objType)
            {
                case ADD_COPY:
                    if (doc.ClipboardObject == null)
                        return;
                    // clone freezes and unfreezes the undo state itself, so it runs outside the
                    // frozen part below.
                    obj = doc.ClipboardObject.clone();
                    break;
                case ADD_IMAGE:
                    picture = (data != null) ? data : AskPicture();
                    if (picture == null)
                        return;
                    break;
                case ADD_TEXT:
                    break;
                case ADD_BUTTON:
                    obj = AskButton(null);
                    if (obj == null)
                        return;
                    obj.ID = doc.GetNextFreeObjectID();
                    break;
                default:
                    return;
            }

            SEFile.SaveUndoState();
            SEFile.FreezeUndoState();
            if (objType == ADD_IMAGE)
            {
                SEImageObject image = new SEImageObject(doc.GetNextFreeObjectID());
                SetPicture(image, picture);
                obj = image;
            }
            else if (objType == ADD_TEXT)
            {
                SETextImageObject text = new SETextImageObject(doc.GetNextFreeObjectID());
                if (data != null)
                    text.Text = data;
                obj = text;
            }

            SESlide slide = doc.Slides[_currentSlide];
            int zOrder = 0;
            foreach (SEObject other in doc.Objects)
            {
                if (other.SlideID == slide.ID && other.ZOrder >= zOrder)
                    zOrder = other.ZOrder + 1;
            }
            obj.SlideID = slide.ID;
            obj.X = x;
            obj.Y = y;
            obj.ZOrder = zOrder;
            doc.Objects.Add(obj);
            SEFile.UnfreezeUndoState();

            obj.SetListener(this);
            _container.AddObject(obj);
            _container.SelectObject(obj, false, _currentSlide, obj.ID);
        }

        /// <summary>
        /// bStoreObject (Delete key in the view, cut, the view's menu) keeps a copy as the
        /// document's last deleted object; the delete button passes false.
        /// </summary>
        public void OnRemoveObject(SEObjectDisplay o, bool bStoreObject)
        {
            SEObject obj = FindObject(o);
            if (obj == null)
                return;
            SEFile doc = MainForm.Instance().getCurrentDoc();
            SEFile.SaveUndoState();
            SEFile.FreezeUndoState();
            if (bStoreObject)
                doc.LastDeletedObject = obj;
            doc.Objects.Remove(obj);
            SEFile.UnfreezeUndoState();
            obj.SetListener(null);
            RefreshView(-1);
        }

        /// <summary>
        /// Shows the properties of the object selected in the view (or in the object list).
        /// </summary>
        public void OnSelectObject(SEObjectDisplay o)
        {
            if (_refreshing)
                return;
            SEObject obj = FindObject(o);
            _container.SelectObject(obj, true, _currentSlide, obj == null ? -1 : obj.ID);
        }

        /// <summary>
        /// The slide's timing: move on at a click (k), after time seconds (t). The time box
        /// reports again on every key release, so an unchanged value records nothing.
        /// </summary>
        public void OnSlideInfoChange(bool k, bool t, float time)
        {
            if (_refreshing || _currentSlide == -1)
                return;
            SESlide slide = MainForm.Instance().getCurrentDoc().Slides[_currentSlide];
            int duration = (int)Math.Round(time * 1000);
            if (slide.KeyTransition == k && slide.TimeTransition == t && slide.Duration == duration)
                return;
            SEFile.SaveUndoState();
            slide.KeyTransition = k;
            slide.TimeTransition = t;
            slide.Duration = duration;
        }

        /// <summary>
        /// The view sorts its objects and makes their ZOrder unique whenever one is added; the
        /// document keeps the same numbers. Rebuilding the view changes nothing in the document.
        /// </summary>
        public void OnUpdateZOrder(List<SEObjectDisplay> o)
        {
            if (_refreshing)
                return;
            CopyZOrder(o);
        }

        /// <summary>
        /// Copy and cut: the document keeps a copy of the object, and the clipboard names it so
        /// that a paste comes back as OnAddObject(0, ...).
        /// </summary>
        public void OnObjectToClipboard(SEObjectDisplay o)
        {
            SEObject obj = FindObject(o);
            if (obj == null)
                return;
            MainForm.Instance().getCurrentDoc().ClipboardObject = obj;
            SEClipboardItem item = new SEClipboardItem();
            item._type = SEClipboardType.OBJECT;
            item._data = obj.ID.ToString();
            SEClipboard.AddItem(item);
        }

        public void OnChangeNotes(String notes)
        {
            if (_refreshing || _currentSlide == -1)
                return;
            SESlide slide = MainForm.Instance().getCurrentDoc().Slides[_currentSlide];
            if (slide.Notes == notes)
                return;
            SEFile.SaveUndoState();
            slide.Notes = notes;
        }

        #endregion

        /// <summary>
        /// An object of the shown slide changed (mostly from the property editors): its display
        /// is updated from it.
        /// </summary>
        public void OnAttributeChange(SEObject obj)
        {
            _container.RefreshObject(obj);
        }

        /// <summary>
        /// Shows the current slide's objects and timing, and selects the object selectId when it
        /// is among them (nothing is selected otherwise).
        /// </summary>
        private void RefreshView(int selectId)
        {
            _refreshing = true;
            _container.CleanAll();
            SEObject selected = null;
            if (_currentSlide != -1)
            {
                SEFile doc = MainForm.Instance().getCurrentDoc();
                SESlide slide = doc.Slides[_currentSlide];
                foreach (SEObject obj in doc.Objects)
                {
                    if (obj.SlideID == slide.ID)
                    {
                        obj.SetListener(this);
                        _container.AddObject(obj);
                        if (obj.ID == selectId)
                            selected = obj;
                    }
                }
                _container.UpdateSlideInfo(slide.KeyTransition, slide.TimeTransition, slide.Duration / 1000f, slide.Notes);
            }
            _container.SelectObject(selected, false, _currentSlide, selected == null ? -1 : selected.ID);
            _refreshing = false;
        }

        private SEObject FindObject(SEObjectDisplay o)
        {
            if (o == null)
                return null;
            foreach (SEObject obj in MainForm.Instance().getCurrentDoc().Objects)
            {
                if (obj.ID == o.ID)
                    return obj;
            }
            return null;
        }

        private void CopyZOrder(List<SEObjectDisplay> o)
        {
            foreach (SEObjectDisplay d in o)
            {
                SEObject obj = FindObject(d);
                if (obj != null)
                    obj.ZOrder = d.ZOrder;
            }
        }

        /// <summary>
        /// Asks for a picture file; null when the user cancels.
        /// </summary>
        private static string AskPicture()
        {
            SEOpenDialog dlg = new SEOpenDialog();
            dlg.SetFilter(Properties.Resources.FilterImages);
            if (dlg.Show())
                return dlg.Filename;
            return null;
        }

        /// <summary>
        /// Copies the picture into the working folder, as the picture property editor does, and
        /// gives the object that copy and its sizes.
        /// </summary>
        private static void SetPicture(SEImageObject image, string file)
        {
            GeneralTool.TImageInfo info = GeneralTool.ResizeImageEx(file, GeneralTool.GetFilename(file));
            image.RealWidth = info.w;
            image.RealHeight = info.h;
            image.TotalWidth = info.wt;
            image.TotalHeight = info.ht;
            image.Filename = info.filename;
        }

        /// <summary>
        /// Opens the button creator, on a copy of edit when given, and returns the button made,
        /// or null when the dialog is cancelled. Building the dialog's templates goes through the
        /// buttons' setters, so the undo state is frozen meanwhile.
        /// </summary>
        private static SEButtonObject AskButton(SEButtonObject edit)
        {
            SEFile.FreezeUndoState();
            SEButtonCreatorDlg dlg = new SEButtonCreatorDlg(MainForm.Instance());
            if (edit != null)
                dlg.Button = edit;
            bool ok = dlg.ShowModal();
            SEButtonObject button = dlg.Button;
            dlg.Dispose();
            SEFile.UnfreezeUndoState();
            return ok ? button : null;
        }

        private void Tab_Resize(object sender, EventArgs e)
        {
            _container.Size = Size;
        }
    }
}
