using System;
using System.Collections.Generic;
using System.Drawing;
using SEForms.Forms;
using GalleNia.DataHandling;

namespace GalleNia.tabs.common
{
    /// <summary>
    /// Tab page that offers a list of presets for the current slide (backgrounds, borders,
    /// transitions) and shows the properties panel of the chosen one. The list holds one item per
    /// preset, keyed by the preset's type id; the properties box holds either the panel that
    /// OnSelectionChange returns or the _noProperties label. Subclasses fill the list in
    /// RefreshList, place the controls in OnResize and may add controls of their own in setLayout
    /// before calling the base.
    /// </summary>
    public abstract class BaseSelectionPanel : SEPanel
    {
        protected SELabel _verticalLabel = new SELabel(SELabel.LabelType.VERTICAL);
        protected SEListView _listview = new SEListView();
        protected SEPanel _propertiesBox = new SEPanel();
        protected SELabel _noProperties = new SELabel();

        private SEFile _currentFile;
        private int _currentSlide = -1;

        /// <summary>
        /// Ids of the items that cannot be chosen in this edition.
        /// </summary>
        private List<int> _lockedItems = new List<int>();

        public BaseSelectionPanel(string title, string propertiesTitle, Image icon)
        {
            _verticalLabel.Text = title;
            _verticalLabel.Image = icon;
            // Shown in the properties box while the chosen preset has nothing to edit.
            _noProperties.Text = propertiesTitle;
            _noProperties.Alignment = SELabel.Align.CENTER;

            _listview.SelectionChanged += new EventHandler(_listview_SelectionChanged);
            Resize += new EventHandler(BaseSelectionPanel_Resize);

            BackgroundImage = SESkin.BackgroundBGImage;
            BackgroundImageLayout = SEPanel.TBackgroundImageLayout.STRETCH;

            setLayout();
            ShowProperties(null);
        }

        public SEFile CurrentFile
        {
            get { return _currentFile; }
            set { _currentFile = value; }
        }

        /// <summary>
        /// Index of the slide whose settings are shown, -1 for none. Setting it selects the
        /// slide's current type in the list and shows its properties, without recording an undo
        /// step: nothing in the document changes. CurrentFile must be set first.
        /// </summary>
        public int CurrentSlide
        {
            get { return _currentSlide; }
            set
            {
                _currentSlide = value;
                if (_currentSlide == -1 || _currentFile == null)
                {
                    _listview.Selected = -1;
                    ShowProperties(null);
                    return;
                }

                // The list depends on the document (thumbnail size), which may have changed since
                // the last slide was shown.
                RefreshList();
                int type = GetSelectedType();
                _listview.Selected = type;
                ShowProperties(OnSelectionChange(type));
                UpdatePreviewBox();
            }
        }

        /// <summary>
        /// Rebuilds the list of presets.
        /// </summary>
        public virtual void RefreshList()
        {
        }

        /// <summary>
        /// Redraws the subclass's preview of the current slide; subclasses call the base last.
        /// </summary>
        public virtual void UpdatePreviewBox()
        {
        }

        /// <summary>
        /// Type id of the current slide's preset.
        /// </summary>
        protected abstract int GetSelectedType();

        /// <summary>
        /// Applies preset id to the current slide and returns the panel that edits it, or null
        /// when there is nothing to edit.
        /// </summary>
        protected abstract SEPanel OnSelectionChange(int id);

        /// <summary>
        /// Places the controls. The default gives the list all the room right of the vertical
        /// label and leaves the properties box empty.
        /// </summary>
        protected virtual void OnResize()
        {
            Size s = Size;
            _verticalLabel.Location = new Point(0, 0);
            _verticalLabel.Size = new Size(70, s.Height + 1);
            _listview.Location = new Point(70, 0);
            _listview.Size = new Size(s.Width - 70, s.Height);
            _propertiesBox.Location = new Point(70, s.Height);
            _propertiesBox.Size = new Size(s.Width - 70, 0);
        }

        protected virtual void setLayout()
        {
            Add(_verticalLabel);
            Add(_listview);
            Add(_propertiesBox);
        }

        /// <summary>
        /// Adds a preset to the list. A locked preset (one this edition does not offer) is shown
        /// dimmed under the trial notice and cannot be chosen. After the last item of a rebuild
        /// the current slide's preset is selected again.
        /// </summary>
        protected void addItem(int id, string name, Bitmap icon, bool locked, bool lastItem)
        {
            if (locked)
            {
                _lockedItems.Add(id);
                MarkLocked(icon);
            }
            _listview.Add(id, name, icon);
            if (lastItem && _currentSlide != -1 && _currentFile != null)
            {
                _listview.Selected = GetSelectedType();
            }
        }

        /// <summary>
        /// Replaces the picture of preset id, for thumbnails that are rendered after the list is
        /// built.
        /// </summary>
        protected void updateItem(int id, Image icon, bool locked)
        {
            if (locked && icon != null)
            {
                MarkLocked(icon);
            }
            _listview.SetImage(id, icon);
        }

        protected void clearItems()
        {
            _listview.Clear();
            _lockedItems.Clear();
        }

        /// <summary>
        /// Draws the notice used by the background list over a picture: half-transparent white and
        /// the words "not available in trial version".
        /// </summary>
        private static void MarkLocked(Image icon)
        {
            using (Graphics g = Graphics.FromImage(icon))
            using (Brush semiTransparentWhite = new SolidBrush(Color.FromArgb(0x80, 0xff, 0xff, 0xff)))
            using (Font font = GeneralTool.LoadFont(7, true, false))
            {
                g.FillRectangle(semiTransparentWhite, 0, 0, icon.Width, icon.Height);
                g.DrawString(Properties.Resources.NotAvailable + " " + Properties.Resources.InTrialVersion,
                    font, Brushes.Black, new RectangleF(0, 0, icon.Width, icon.Height));
            }
        }

        /// <summary>
        /// The user chose a preset: the undo state is saved, then the preset goes into the
        /// document. A locked preset is refused and the list goes back to the slide's current one.
        /// </summary>
        private void _listview_SelectionChanged(object sender, EventArgs e)
        {
            int id = _listview.Selected;
            if (id == -1 || _currentSlide == -1 || _currentFile == null)
            {
                return;
            }
            if (_lockedItems.Contains(id))
            {
                _listview.Selected = GetSelectedType();
                return;
            }

            SEFile.SaveUndoState();
            SEFile.FreezeUndoState();
            SEPanel panel = OnSelectionChange(id);
            SEFile.UnfreezeUndoState();
            ShowProperties(panel);
            UpdatePreviewBox();
        }

        /// <summary>
        /// Puts panel, or the _noProperties label when it is null, alone in the properties box,
        /// sized to the box less the 20 pixels the subclasses keep free on the right.
        /// </summary>
        private void ShowProperties(SEPanel panel)
        {
            _propertiesBox.ClearControls();
            if (panel == null)
            {
                _propertiesBox.Add(_noProperties);
                return;
            }
            panel.Location = new Point(0, 0);
            panel.Size = new Size(_propertiesBox.Size.Width - 20, _propertiesBox.Size.Height);
            _propertiesBox.Add(panel);
        }

        private void BaseSelectionPanel_Resize(object sender, EventArgs e)
        {
            OnResize();
        }
    }
}
