/*
 * Lets the user edit advanced particle background settings: additive blending, random movement,
 * emitter movement amplitude and speed on each axis, and optional background and foreground
 * images, each with a display mode. The constructor creates the controls and then fills their
 * labels and combo lists from resource strings. The public properties translate between those
 * resource-string selections and the numbers callers store, so the same strings serve both as
 * display text and as lookup keys. Choosing an image through a Browse button passes it through
 * GeneralTool, keeps the returned filename and size in fields, and shows a preview. OK and Cancel
 * set DialogClosedWithOk before closing.
 */
using System;
using System.Drawing;

using SEForms.Forms;

namespace GalleNia.Backgrounds
{
    public class ParticleAdvancedDlg : SEForm
    {
        #region Private attributes

        /// <summary>
        /// Filename of the chosen background image, either as produced by GetTmpFilename after a
        /// browse or as assigned through BackImage; it is null until one of those happens.
        /// </summary>
        private string _image;
        /// <summary>
        /// Height and width reported by ResizeImageEx for the last browsed background image. The
        /// BackImage setter does not change them, so a caller that sets BackImage must also set
        /// BackImageWidth and BackImageHeight.
        /// </summary>
        private int _imageInnerHeight;
        private int _imageInnerWidth;

        /// <summary>
        /// These fields play the same roles as the background fields above, for the foreground
        /// image group.
        /// </summary>
        private string _fgImage;
        private int _fgImageInnerHeight;
        private int _fgImageInnerWidth;

        private SEButton _cancelButton;
        private SEButton _okButton;
        private SECheckBox _blendCheckBox;
        private SECheckBox _randomCheckBox;
        private SEGroupBox _emitterMoveGroupBox;
        private SEComboBox _amplitudeXComboBox;
        private SELabel _speedXLabel;
        private SELabel _amplitudeXLabel;
        private SEGroupBox _imageGroupBox;
        private SEButton _imageButton;
        private SETextBox _imageTextBox;
        private SELabel _imageLabel;
        private SECheckBox _imageEnabledCheckBox;
        private SEPictureBox _imagePictureBox;
        private SEComboBox _speedXComboBox;
        private SEComboBox _speedYComboBox;
        private SEComboBox _amplitudeYComboBox;
        private SELabel _speedYLabel;
        private SELabel _amplitudeYLabel;
        private SEComboBox _imageModeComboBox;
        private SELabel _imageModeLabel;
        private SEGroupBox _fgImageGroupBox;
        private SEComboBox _fgImageModeComboBox;
        private SELabel _fgImageModeLabel;
        private SEButton _fgImageButton;
        private SETextBox _fgImageTextBox;
        private SELabel _fgImageLabel;
        private SECheckBox _fgImageEnabledCheckBox;
        private SEPictureBox _fgImagePictureBox;
        #endregion
        /// <summary>
        /// InitializeComponent must run first, because SetText writes to the controls it creates
        /// and fills the combo boxes that the properties read.
        /// </summary>
        public ParticleAdvancedDlg() : base(435,462,false, true,MainForm.Instance())
        {
            InitializeComponent();
            SetText();
        }
        #region Public Properties
        public bool BlendMode
        {
            get { return _blendCheckBox.Checked; }
            set { _blendCheckBox.Checked = value; }
        }
        public bool RandomMove
        {
            get { return _randomCheckBox.Checked; }
            set { _randomCheckBox.Checked = value; }
        }
        /// <summary>
        /// Setting this property also enables or disables every control in the background group,
        /// mirroring the checkbox click handler, so the group matches the value without a click.
        /// Keep both lists of controls the same.
        /// </summary>
        public bool BackgroundImageEnabled
        {
            get { return _imageEnabledCheckBox.Checked; }
            set {
                _imageEnabledCheckBox.Checked = value;
                _imageButton.Enabled = value;
                _imageLabel.Enabled = value;
                _imageTextBox.Enabled = value;
                _imagePictureBox.Enabled = value;
                _imageModeComboBox.Enabled = value;
            }
        }
        public bool ForegroundImageEnabled
        {
            get { return _fgImageEnabledCheckBox.Checked; }
            set
            {
                _fgImageEnabledCheckBox.Checked = value;
                _fgImageButton.Enabled = value;
                _fgImageLabel.Enabled = value;
                _fgImageTextBox.Enabled = value;
                _fgImagePictureBox.Enabled = value;
                _fgImageModeComboBox.Enabled = value;
            }
        }
        /// <summary>
        /// Maps the amplitude combo's text to a number: Off gives 0, SmallSize 3, MediumSize 5 and
        /// BigSize 8. Unknown text also gives 0. Reading needs a selected item, because ToString is
        /// called directly on SelectedItem, and that throws when SelectedItem is null.
        /// </summary>
        public float EmitterMoveX
        {
            get {
                string val=(_amplitudeXComboBox.SelectedItem).ToString();
                if (val==GalleNia.Properties.Resources.Off) return 0.0f;
                if (val ==GalleNia.Properties.Resources.SmallSize) return 3.0f;
                if (val ==GalleNia.Properties.Resources.MediumSize) return 5.0f;
                if (val == GalleNia.Properties.Resources.BigSize) return 8.0f;
                return 0.0f;
            }
            // Only exactly 0, 3, 5 or 8 change the selection. Any other value, for example 4,
            // leaves the current item in place.
            set {
                if (value == 0.0f) _amplitudeXComboBox.SelectedItem = GalleNia.Properties.Resources.Off;
                if (value==3.0f) _amplitudeXComboBox.SelectedItem=GalleNia.Properties.Resources.SmallSize;
                if (value==5.0f) _amplitudeXComboBox.SelectedItem=GalleNia.Properties.Resources.MediumSize;
                if (value==8.0f) _amplitudeXComboBox.SelectedItem=GalleNia.Properties.Resources.BigSize;

            }
        }
        /// <summary>
        /// Uses the same table and rules as EmitterMoveX, for the Y amplitude combo.
        /// </summary>
        public float EmitterMoveY
        {
            get {
                string val = (_amplitudeYComboBox.SelectedItem).ToString(); 
                if (val == GalleNia.Properties.Resources.Off) return 0.0f;
                if (val == GalleNia.Properties.Resources.SmallSize) return 3.0f;
                if (val == GalleNia.Properties.Resources.MediumSize) return 5.0f;
                if (val == GalleNia.Properties.Resources.BigSize) return 8.0f;
                return 0.0f;
            }
            set {
                if (value == 0.0f) _amplitudeYComboBox.SelectedItem = GalleNia.Properties.Resources.Off;
                if (value == 3.0f) _amplitudeYComboBox.SelectedItem = GalleNia.Properties.Resources.SmallSize;
                if (value == 5.0f) _amplitudeYComboBox.SelectedItem = GalleNia.Properties.Resources.MediumSize;
                if (value == 8.0f) _amplitudeYComboBox.SelectedItem = GalleNia.Properties.Resources.BigSize;
            }
        }
        /// <summary>
        /// Speed table: Off gives 0, Slow 0.1, Medium 0.3 and Fast 0.5, with 0 for unknown text. As
        /// with the amplitude properties, an item must be selected.
        /// </summary>
        public float EmitterSpeedX
        {
            get
            {
                string val = (_speedXComboBox.SelectedItem).ToString();
                if (val == GalleNia.Properties.Resources.Off) return 0.0f;
                if (val == GalleNia.Properties.Resources.Slow) return 0.1f;
                if (val == GalleNia.Properties.Resources.Medium) return 0.3f;
                if (val == GalleNia.Properties.Resources.Fast) return 0.5f;
                
                return 0.0f;
            }
            // Matching uses exact float equality, so only the same float literals the getter
            // returns select an item. A value such as 0.3f built by arithmetic may differ in its
            // last bit and then select nothing.
            set
            {
                if (value == 0.0f) _speedXComboBox.SelectedItem = GalleNia.Properties.Resources.Off;
                if (value == 0.1f) _speedXComboBox.SelectedItem = GalleNia.Properties.Resources.Slow;
                if (value == 0.3f) _speedXComboBox.SelectedItem = GalleNia.Properties.Resources.Medium;
                if (value == 0.5f) _speedXComboBox.SelectedItem = GalleNia.Properties.Resources.Fast;

            }
        }
        /// <summary>
        /// Uses the same table and rules as EmitterSpeedX, for the Y speed combo.
        /// </summary>
        public float EmitterSpeedY
        {
            get
            {
                string val = (_speedYComboBox.SelectedItem).ToString();
                if (val == GalleNia.Properties.Resources.Off) return 0.0f;
                if (val == GalleNia.Properties.Resources.Slow) return 0.1f;
                if (val == GalleNia.Properties.Resources.Medium) return 0.3f;
                if (val == GalleNia.Properties.Resources.Fast) return 0.5f;
                return 0.0f;
            }
            set
            {
                if (value == 0.0f) _speedYComboBox.SelectedItem = GalleNia.Properties.Resources.Off;
                if (value == 0.1f) _speedYComboBox.SelectedItem = GalleNia.Properties.Resources.Slow;
                if (value == 0.3f) _speedYComboBox.SelectedItem = GalleNia.Properties.Resources.Medium;
                if (value == 0.5f) _speedYComboBox.SelectedItem = GalleNia.Properties.Resources.Fast; 

            }
        }
        /// <summary>
        /// Stores the name as given, but only a non-empty name updates the text box and preview.
        /// Assigning null or an empty string therefore keeps the previous display while the getter
        /// returns the new value.
        /// </summary>
        public string BackImage
        {
            get { return _image; }
            set
            {
                _image = value;
                if (_image != null && _image != string.Empty)
                {
                    // The text box shows the name with its timestamp removed, while the preview
                    // loads the file from the full path built by AddFullPath.
                    _imageTextBox.Text=GeneralTool.GetFilenameNoTimestamp(_image);
                    _imagePictureBox.Image = GeneralTool.LoadImageFromFile(GeneralTool.AddFullPath(_image));
                }
            }
        }
        public int BackImageWidth
        {
            get { return _imageInnerWidth; }
            set { _imageInnerWidth = value; }
        }
        public int BackImageHeight
        {
            get { return _imageInnerHeight; }
            set { _imageInnerHeight = value; }
        }
        /// <summary>
        /// Mode codes come from the item text, not from list position: Center gives 0, Tile 1 and
        /// Stretch 2, while the list order is Center, Stretch, Tile. Unknown text gives 0, and an
        /// item must be selected.
        /// </summary>
        public int BackImageMode
        {
            get {
                string val = (_imageModeComboBox.SelectedItem).ToString();
                if (val == GalleNia.Properties.Resources.Center) return 0;
                if (val == GalleNia.Properties.Resources.Stretch) return 2;
                if (val == GalleNia.Properties.Resources.Tile) return 1;
                
                return 0;
            }
            set {
                // The int is promoted to float for this comparison, so 0 selects Center. Values
                // other than 0, 1 and 2 leave the selection unchanged.
                if (value == 0.0f) _imageModeComboBox.SelectedItem = GalleNia.Properties.Resources.Center;
                if (value == 2) _imageModeComboBox.SelectedItem = GalleNia.Properties.Resources.Stretch;
                if (value == 1) _imageModeComboBox.SelectedItem = GalleNia.Properties.Resources.Tile;

            }
        }
        /// <summary>
        /// Behaves the same as BackImage, for the foreground image and its controls.
        /// </summary>
        public string ForegroundImage
        {
            get { return _fgImage; }
            set
            {
                _fgImage = value;
                if (_fgImage != null && _fgImage != string.Empty)
                {
                    _fgImageTextBox.Text = GeneralTool.GetFilenameNoTimestamp(_fgImage);
                    _fgImagePictureBox.Image = GeneralTool.LoadImageFromFile(GeneralTool.AddFullPath(_fgImage));

                }
                
            }
        }
        public int ForegroundImageWidth
        {
            get { return _fgImageInnerWidth; }
            set { _fgImageInnerWidth = value; }
        }
        public int ForegroundImageHeight
        {
            get { return _fgImageInnerHeight; }
            set { _fgImageInnerHeight = value; }
        }
        /// <summary>
        /// Uses the same code table as BackImageMode, for the foreground mode combo.
        /// </summary>
        public int ForegroundImageMode
        {
            get
            {
                string val = (_fgImageModeComboBox.SelectedItem).ToString();
                if (val == GalleNia.Properties.Resources.Center) return 0;
                if (val == GalleNia.Properties.Resources.Stretch) return 2;
                if (val == GalleNia.Properties.Resources.Tile) return 1;
                return 0;
            }
            set
            {
                if (value == 0.0f) _fgImageModeComboBox.SelectedItem = GalleNia.Properties.Resources.Center;
                if (value == 2) _fgImageModeComboBox.SelectedItem = GalleNia.Properties.Resources.Stretch;
                if (value == 1) _fgImageModeComboBox.SelectedItem = GalleNia.Properties.Resources.Tile;
            }
        }
        #endregion
        #region Private Methods
        /// <summary>
        /// Fills all visible text and every combo list from resources. The combo items added here
        /// are the exact strings the properties compare against, so a change to an entry here must
        /// be matched in the property tables.
        /// </summary>
        private void SetText()
        {
            this._amplitudeXLabel.Text = GalleNia.Properties.Resources.EmitterMoveAmplitudeX;
            this._speedXLabel.Text = GalleNia.Properties.Resources.EmitterMoveSpeedX;
            this._amplitudeYLabel.Text = GalleNia.Properties.Resources.EmitterMoveAmplitudeY;
            this._speedYLabel.Text = GalleNia.Properties.Resources.EmitterMoveSpeedY;

            this._emitterMoveGroupBox.Text = GalleNia.Properties.Resources.EmitterMoveGroupBox;
            // Each checkbox caption joins two resource strings with a line break so that it spans
            // two lines.
            this._blendCheckBox.Text = GalleNia.Properties.Resources.AdditiveBlendCheck1+"\r\n"+GalleNia.Properties.Resources.AdditiveBlendCheck2;
            this._randomCheckBox.Text = GalleNia.Properties.Resources.RandomMovesCheck1+"\r\n" +GalleNia.Properties.Resources.RandomMovesCheck2;

            this._imageGroupBox.Text = GalleNia.Properties.Resources.BackgroundImageGroupBox;
            this._imageEnabledCheckBox.Text = GalleNia.Properties.Resources.BackgroundImageCheck;
            this._imageLabel.Text = GalleNia.Properties.Resources.BackgroundImageFile;
            this._imageButton.Text = GalleNia.Properties.Resources.BackgroundImageBrowse;


            this._fgImageGroupBox.Text = GalleNia.Properties.Resources.MaskBackgroundImageGroupBox;
            // The foreground group reuses the background captions for its checkbox, label and
            // button; only the group title differs.
            this._fgImageEnabledCheckBox.Text = GalleNia.Properties.Resources.BackgroundImageCheck;
            this._fgImageLabel.Text = GalleNia.Properties.Resources.BackgroundImageFile;
            this._fgImageButton.Text = GalleNia.Properties.Resources.BackgroundImageBrowse;


            this._okButton.Text = GalleNia.Properties.Resources.AdvancedButtonOK;
            this._cancelButton.Text = GalleNia.Properties.Resources.AdvancedButtonCancel;

            this.Text = GalleNia.Properties.Resources.AdvancedParticleTitle;



            // Each list receives its items once, here, and the property setters select among them
            // by the same resource strings.
            _amplitudeXComboBox.AddItem(GalleNia.Properties.Resources.Off);
            _amplitudeXComboBox.AddItem(GalleNia.Properties.Resources.SmallSize);
            _amplitudeXComboBox.AddItem(GalleNia.Properties.Resources.MediumSize);
            _amplitudeXComboBox.AddItem(GalleNia.Properties.Resources.BigSize);

            _speedXComboBox.AddItem(GalleNia.Properties.Resources.Off);
            _speedXComboBox.AddItem(GalleNia.Properties.Resources.Slow);
            _speedXComboBox.AddItem(GalleNia.Properties.Resources.Medium);
            _speedXComboBox.AddItem(GalleNia.Properties.Resources.Fast);

            _amplitudeYComboBox.AddItem(GalleNia.Properties.Resources.Off);
            _amplitudeYComboBox.AddItem(GalleNia.Properties.Resources.SmallSize);
            _amplitudeYComboBox.AddItem(GalleNia.Properties.Resources.MediumSize);
            _amplitudeYComboBox.AddItem(GalleNia.Properties.Resources.BigSize);

            _speedYComboBox.AddItem(GalleNia.Properties.Resources.Off);
            _speedYComboBox.AddItem(GalleNia.Properties.Resources.Slow);
            _speedYComboBox.AddItem(GalleNia.Properties.Resources.Medium);
            _speedYComboBox.AddItem(GalleNia.Properties.Resources.Fast);

            this._imageModeLabel.Text = GalleNia.Properties.Resources.LabelImageMode;
            _imageModeComboBox.AddItem(GalleNia.Properties.Resources.Center);
            _imageModeComboBox.AddItem(GalleNia.Properties.Resources.Stretch);
            _imageModeComboBox.AddItem(GalleNia.Properties.Resources.Tile);

            this._fgImageModeLabel.Text = GalleNia.Properties.Resources.LabelImageMode;
            _fgImageModeComboBox.AddItem(GalleNia.Properties.Resources.Center);
            _fgImageModeComboBox.AddItem(GalleNia.Properties.Resources.Stretch);
            _fgImageModeComboBox.AddItem(GalleNia.Properties.Resources.Tile);

        }
        /// <summary>
        /// Lets the user pick an image file and passes it to ResizeImageEx with a destination name
        /// derived by GetFilename. The handler keeps the filename, height and width from the
        /// returned record, converts the name with GetTmpFilename into the form BackImage returns,
        /// and refreshes the display the same way the BackImage setter does. Cancelling the open
        /// dialog changes nothing.
        /// </summary>
        private void _imageButton_Click(object sender, EventArgs e)
        {
            SEOpenDialog openDlg = new SEOpenDialog();
            openDlg.SetFilter(GalleNia.Properties.Resources.FilterImages);
            if (openDlg.Show())
            {
                string filenameDest = GeneralTool.GetFilename(openDlg.Filename);
                GeneralTool.TImageInfo info;
                // The stored width and height come from the returned info record, not from the
                // picked file directly.
                info = GeneralTool.ResizeImageEx(openDlg.Filename, filenameDest, false, 1024);
                string rawfilename = info.filename;
                _imageInnerHeight = info.h;
                _imageInnerWidth = info.w;

                _image = GeneralTool.GetTmpFilename(rawfilename);
                _imageTextBox.Text = GeneralTool.GetFilenameNoTimestamp(_image);
                _imagePictureBox.Image = GeneralTool.LoadImageFromFile(GeneralTool.AddFullPath(_image));
            }
        }
        /// <summary>
        /// Follows the same flow as the background Browse handler, filling the foreground fields
        /// and preview instead.
        /// </summary>
        private void _fgImageButton_Click(object sender, EventArgs e)
        {
            SEOpenDialog openDlg = new SEOpenDialog();
            openDlg.SetFilter(GalleNia.Properties.Resources.FilterImages);
            if (openDlg.Show())
            {
                string filenameDest = GeneralTool.GetFilename(openDlg.Filename);
                GeneralTool.TImageInfo info;
                info = GeneralTool.ResizeImageEx(openDlg.Filename, filenameDest, false, 1024);
                string rawfilename = info.filename;
                _fgImageInnerHeight = info.h;
                _fgImageInnerWidth = info.w;

                _fgImage = GeneralTool.GetTmpFilename(rawfilename);
                _fgImageTextBox.Text = GeneralTool.GetFilenameNoTimestamp(_fgImage);
                _fgImagePictureBox.Image = GeneralTool.LoadImageFromFile(GeneralTool.AddFullPath(_fgImage));
            }
        }
        /// <summary>
        /// Wired to the checkbox's Clicked event in InitializeComponent. It reads the current
        /// Checked state and enables or disables the rest of the background group to match.
        /// </summary>
        private void _imageEnabledCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            bool enabled = _imageEnabledCheckBox.Checked;
            _imageButton.Enabled = enabled;
            _imageLabel.Enabled = enabled;
            _imageTextBox.Enabled = enabled;
            _imagePictureBox.Enabled = enabled;
            _imageModeComboBox.Enabled = enabled;
        }
        /// <summary>
        /// Foreground counterpart of the handler above, driven by the foreground checkbox.
        /// </summary>
        private void _fgImageEnabledCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            bool enabled = _fgImageEnabledCheckBox.Checked;
            _fgImageButton.Enabled = enabled;
            _fgImageLabel.Enabled = enabled;
            _fgImageTextBox.Enabled = enabled;
            _fgImagePictureBox.Enabled = enabled;
            _fgImageModeComboBox.Enabled = enabled;
        }
        #endregion

        /// <summary>
        /// Creates every control, sets positions and sizes, and wires the Clicked handlers.
        /// Controls are nested in their group boxes before the groups, checkboxes and buttons are
        /// added to the form. Text and combo items are left to SetText. OK and Cancel only set
        /// DialogClosedWithOk and close, so that flag is what tells OK apart from Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            _cancelButton = new SEButton();
            _okButton = new SEButton();
            _blendCheckBox = new SECheckBox();
            _randomCheckBox = new SECheckBox();
            _emitterMoveGroupBox = new SEGroupBox();
            _speedYComboBox = new SEComboBox();
            _amplitudeYComboBox = new SEComboBox();
            _speedYLabel = new SELabel();
            _amplitudeYLabel = new SELabel();
            _speedXComboBox = new SEComboBox();
            _amplitudeXComboBox = new SEComboBox();
            _speedXLabel = new SELabel();
            _amplitudeXLabel = new SELabel();
            _imageGroupBox = new SEGroupBox();
            _imageModeComboBox = new SEComboBox();
            _imageModeLabel = new SELabel();
            _imageButton = new SEButton();
            _imageTextBox = new SETextBox();
            _imageLabel = new SELabel();
            _imageEnabledCheckBox = new SECheckBox();
            _imagePictureBox = new SEPictureBox();
            _fgImageGroupBox = new SEGroupBox();
            _fgImageModeComboBox = new SEComboBox();
            _fgImageModeLabel = new SELabel();
            _fgImageButton = new SEButton();
            _fgImageTextBox = new SETextBox();
            _fgImageLabel = new SELabel();
            _fgImageEnabledCheckBox = new SECheckBox();
            _fgImagePictureBox = new SEPictureBox();
            //
            // _cancelButton
            //
            this._cancelButton.Location = new Point(349, 427);
            this._cancelButton.Size = new Size(75, 23);
            this._cancelButton.Clicked += delegate { this.DialogClosedWithOk = false; this.Close(); };
            //
            // _okButton
            //
            this._okButton.Location = new Point(268, 427);
            this._okButton.Size = new Size(75, 23);
            this._okButton.Clicked += delegate { this.DialogClosedWithOk = true; this.Close(); };
            //
            // _blendCheckBox
            //
            this._blendCheckBox.AutoSize = true;
            this._blendCheckBox.Location = new Point(13, 13);
            this._blendCheckBox.Size = new Size(128, 30);
            //
            // _randomCheckBox
            //
            this._randomCheckBox.AutoSize = true;
            this._randomCheckBox.Location = new Point(13, 49);
            this._randomCheckBox.Size = new Size(80, 30);
            //
            // _emitterMoveGroupBox
            //
            this._emitterMoveGroupBox.Add(_speedYComboBox);
            this._emitterMoveGroupBox.Add(_amplitudeYComboBox);
            this._emitterMoveGroupBox.Add(_speedYLabel);
            this._emitterMoveGroupBox.Add(_amplitudeYLabel);
            this._emitterMoveGroupBox.Add(_speedXComboBox);
            this._emitterMoveGroupBox.Add(_amplitudeXComboBox);
            this._emitterMoveGroupBox.Add(_speedXLabel);
            this._emitterMoveGroupBox.Add(_amplitudeXLabel);
            this._emitterMoveGroupBox.Location = new Point(14, 103);
            this._emitterMoveGroupBox.Size = new Size(410, 100);
            //
            // _speedYComboBox
            //
            this._speedYComboBox.Location = new Point(289, 44);
            this._speedYComboBox.Size = new Size(104, 21);
            //
            // _amplitudeYComboBox
            //
            this._amplitudeYComboBox.Location = new Point(289, 17);
            this._amplitudeYComboBox.Size = new Size(104, 21);
            //
            // _speedYLabel
            //
            this._speedYLabel.AutoSize = true;
            this._speedYLabel.Location = new Point(209, 48);
            this._speedYLabel.Size = new Size(35, 13);
            //
            // _amplitudeYLabel
            //
            this._amplitudeYLabel.AutoSize = true;
            this._amplitudeYLabel.Location = new Point(209, 20);
            this._amplitudeYLabel.Size = new Size(35, 13);
            //
            // _speedXComboBox
            //
            this._speedXComboBox.Location = new Point(87, 44);
            this._speedXComboBox.Size = new Size(104, 21);
            //
            // _amplitudeXComboBox
            //
            this._amplitudeXComboBox.Location = new Point(87, 17);
            this._amplitudeXComboBox.Size = new Size(104, 21);
            //
            // _speedXLabel
            //
            this._speedXLabel.AutoSize = true;
            this._speedXLabel.Location = new Point(7, 48);
            this._speedXLabel.Size = new Size(35, 13);
            //
            // _amplitudeXLabel
            //
            this._amplitudeXLabel.AutoSize = true;
            this._amplitudeXLabel.Location = new Point(7, 20);
            this._amplitudeXLabel.Size = new Size(35, 13);
            //
            // _imageGroupBox
            //
            this._imageGroupBox.Add(_imageModeComboBox);
            this._imageGroupBox.Add(_imageModeLabel);
            this._imageGroupBox.Add(_imageButton);
            this._imageGroupBox.Add(_imageTextBox);
            this._imageGroupBox.Add(_imageLabel);
            this._imageGroupBox.Add(_imageEnabledCheckBox);
            this._imageGroupBox.Add(_imagePictureBox);
            this._imageGroupBox.Location = new Point(14, 210);
            this._imageGroupBox.Size = new Size(410, 100);
            //
            // _imageModeComboBox
            //
            this._imageModeComboBox.Location = new Point(129, 68);
            this._imageModeComboBox.Size = new Size(121, 21);
            //
            // _imageModeLabel
            //
            this._imageModeLabel.AutoSize = true;
            this._imageModeLabel.Location = new Point(84, 71);
            this._imageModeLabel.Size = new Size(35, 13);
            //
            // _imageButton
            //
            this._imageButton.Location = new Point(329, 39);
            this._imageButton.Size = new Size(75, 23);
            this._imageButton.Clicked += _imageButton_Click;
            //
            // _imageTextBox
            //
            this._imageTextBox.Location = new Point(128, 41);
            this._imageTextBox.ReadOnly = true;
            this._imageTextBox.Size = new Size(195, 20);
            //
            // _imageLabel
            //
            this._imageLabel.AutoSize = true;
            this._imageLabel.Location = new Point(84, 44);
            this._imageLabel.Size = new Size(35, 13);
            //
            // _imageEnabledCheckBox
            //
            this._imageEnabledCheckBox.AutoSize = true;
            this._imageEnabledCheckBox.Location = new Point(87, 20);
            this._imageEnabledCheckBox.Size = new Size(80, 17);
            this._imageEnabledCheckBox.Clicked += _imageEnabledCheckBox_CheckedChanged;

            //
            // _imagePictureBox
            //
            this._imagePictureBox.BackColor = SystemColors.ControlDarkDark;
            this._imagePictureBox.Border = true;
            this._imagePictureBox.Location = new Point(7, 20);
            this._imagePictureBox.Size = new Size(73, 74);
            this._imagePictureBox.Stretched = true;
            //
            // _fgImageGroupBox
            //
            this._fgImageGroupBox.Add(_fgImageModeComboBox);
            this._fgImageGroupBox.Add(_fgImageModeLabel);
            this._fgImageGroupBox.Add(_fgImageButton);
            this._fgImageGroupBox.Add(_fgImageTextBox);
            this._fgImageGroupBox.Add(_fgImageLabel);
            this._fgImageGroupBox.Add(_fgImageEnabledCheckBox);
            this._fgImageGroupBox.Add(_fgImagePictureBox);
            this._fgImageGroupBox.Location = new Point(14, 316);
            this._fgImageGroupBox.Size = new Size(410, 100);
            //
            // _fgImageModeComboBox
            //
            this._fgImageModeComboBox.Location = new Point(129, 68);
            this._fgImageModeComboBox.Size = new Size(121, 21);
            //
            // _fgImageModeLabel
            //
            this._fgImageModeLabel.AutoSize = true;
            this._fgImageModeLabel.Location = new Point(84, 71);
            this._fgImageModeLabel.Size = new Size(35, 13);
            //
            // _fgImageButton
            //
            this._fgImageButton.Location = new Point(329, 39);
            this._fgImageButton.Size = new Size(75, 23);
            this._fgImageButton.Clicked += _fgImageButton_Click;
            //
            // _fgImageTextBox
            //
            this._fgImageTextBox.Location = new Point(128, 41);
            this._fgImageTextBox.ReadOnly = true;
            this._fgImageTextBox.Size = new Size(195, 20);
            //
            // _fgImageLabel
            //
            this._fgImageLabel.AutoSize = true;
            this._fgImageLabel.Location = new Point(84, 44);
            this._fgImageLabel.Size = new Size(35, 13);
            //
            // _fgImageEnabledCheckBox
            //
            this._fgImageEnabledCheckBox.AutoSize = true;
            this._fgImageEnabledCheckBox.Location = new Point(87, 20);
            this._fgImageEnabledCheckBox.Size = new Size(80, 17);
            this._fgImageEnabledCheckBox.Clicked += _fgImageEnabledCheckBox_CheckedChanged;

            //
            // _fgImagePictureBox
            //
            this._fgImagePictureBox.BackColor = SystemColors.ControlDarkDark;
            this._fgImagePictureBox.Border = true;
            this._fgImagePictureBox.Location = new Point(7, 20);
            this._fgImagePictureBox.Size = new Size(73, 74);
            this._fgImagePictureBox.Stretched = true;
            //
            // ParticleAdvancedDlg
            //
            this.Controls.Add(this._fgImageGroupBox);
            this.Controls.Add(this._imageGroupBox);
            this.Controls.Add(this._emitterMoveGroupBox);
            this.Controls.Add(this._randomCheckBox);
            this.Controls.Add(this._blendCheckBox);
            this.Controls.Add(this._okButton);
            this.Controls.Add(this._cancelButton);
        }

    }
}
