/*
 * Edits and stores the settings of a background made of a solid colour, an optional picture, a
 * coloured animated shape layer and an optional foreground picture. getValues and setValues move
 * settings between a ParameterParser and the private fields, reading and writing one fixed
 * sequence of values, and updateGUI copies the fields into the controls. Each control event writes
 * its control's value back into a field and then calls ValuesToParameter. The static SetMediaList
 * parses the same sequence from an SEBackground on its own to list the picture files the
 * background needs. InitializeComponent must run before SetText, since SetText fills controls that
 * InitializeComponent creates.
 */
using System;
using System.Drawing;
using SEForms;
using SEForms.Forms;
using GalleNia;
using GalleNia.DataHandling;
using GalleNia.Properties;

namespace GalleNia.Backgrounds
{
    /// <summary>
    /// Background type with id 80. Shape mode and speed are stored as combo indices, while image
    /// mode and alpha are converted through the helpers below.
    /// </summary>
    public class BG_MovingShape : BaseBackground
    {
        public static int BASE_BACKGROUND_ID = 80;

        private string _image;
        private Color _backColor;
        private Color _shapeColor;
        private float _shapeAlpha;
        /// <summary>
        /// Index into the shape mode combo, in the order SetText adds items: 0 is the Gears item
        /// and 4 the Sun2 item.
        /// </summary>
        private int _mode;
        /// <summary>
        /// Index into the speed combo: 0 is the Stopped item and 5 the VeryFast item.
        /// </summary>
        private int _speed;
        /// <summary>
        /// Stored as 0 Center, 1 Tile or 2 Stretch, as mapped by ConvertMode.
        /// </summary>
        private int _imageMode;
        private bool _imageEnabled;
        /// <summary>
        /// Pixel size of the picture after the browse handler resized it, passed on with the
        /// picture to MainForm.
        /// </summary>
        private int _imageInnerWidth;
        private int _imageInnerHeight;
        /// <summary>
        /// Foreground picture settings are edited only through the advanced dialog.
        /// </summary>
        private string _fgImage;
        private int _fgImageMode;
        private int _fgImageWidth;
        private int _fgImageHeight;
        private bool _fgImageEnabled;

        private SEForms.Forms.SELabel _backColorLabel;
        private SEForms.Forms.SEColorControl _backColorPictureBox;
        private SEForms.Forms.SEGroupBox _imageGroupBox;
        private SEForms.Forms.SECheckBox _imageCheckBox;
        private SEForms.Forms.SEComboBox _imageModeComboBox;
        private SEForms.Forms.SELabel _modeLabel;
        private SEForms.Forms.SEButton _imageBrowseButton;
        private SEForms.Forms.SETextBox _imageTextBox;
        private SEForms.Forms.SELabel _imageLabel;
        private SEForms.Forms.SEColorControl _shapeColorPictureBox;
        private SEForms.Forms.SELabel _shapeColorLabel;
        private SEForms.Forms.SELabel _shapeAlphaLabel;
        private SEForms.Forms.SEComboBox _shapeAlphaCombo;
        private SEForms.Forms.SEComboBox _shapeModeCombo;
        private SEForms.Forms.SELabel _shapeModeLabel;
        private SEForms.Forms.SEComboBox _shapeSpeedCombo;
        private SEForms.Forms.SELabel _shapeSpeedLabel;
        private SEForms.Forms.SEButton _advancedButton;

        public BG_MovingShape()
            : base()
        {
            InitializeComponent();
            SetText();
        }
        /// <summary>
        /// BaseBackgroundInit runs after SetText, once every control exists and every combo holds
        /// its items.
        /// </summary>
        public BG_MovingShape(SEBackground b)
            : base(b)
        {
            InitializeComponent();
            SetText();
            BaseBackgroundInit();
        }

        /// <summary>
        /// Replaces the designer's placeholder texts with resource strings and fills the combos.
        /// The order of the AddItem calls fixes the numbers stored for mode, speed and image mode.
        /// </summary>
        private void SetText()
        {
            _backColorLabel.Text = Resources.BackgroundColorLabel;
            _imageBrowseButton.Text = Resources.browseLabel;
            _imageGroupBox.Text = Resources.ImageGBLabel;
            _imageCheckBox.Text = Resources.ImageCheckBoxLabel;
            _imageLabel.Text = Resources.ImageLabel;

            _modeLabel.Text = Resources.LabelImageMode;
            // This order must match ConvertMode: Center 0, Tile 1, Stretch 2.
            _imageModeComboBox.AddItem(Resources.Center);
            _imageModeComboBox.AddItem(Resources.Tile);
            _imageModeComboBox.AddItem(Resources.Stretch);

            _shapeColorLabel.Text = Resources.ShapeColor;
            _shapeModeLabel.Text = Resources.ModeLabel;
            _shapeSpeedLabel.Text = Resources.SpeedLabel;
            _shapeAlphaLabel.Text = Resources.AlphaLabel;

            _shapeModeCombo.AddItem(Resources.Gears);
            _shapeModeCombo.AddItem(Resources.MovingShapes);
            _shapeModeCombo.AddItem(Resources.MovingShapes2);
            _shapeModeCombo.AddItem(Resources.Sun1);
            _shapeModeCombo.AddItem(Resources.Sun2);

            _shapeAlphaCombo.AddItem(Resources.Alpha01);
            _shapeAlphaCombo.AddItem(Resources.Alpha05);
            _shapeAlphaCombo.AddItem(Resources.Alpha08);
            _shapeAlphaCombo.AddItem(Resources.Alpha10);

            _shapeSpeedCombo.AddItem(Resources.Stopped);
            _shapeSpeedCombo.AddItem(Resources.VerySlow);
            _shapeSpeedCombo.AddItem(Resources.Slow);
            _shapeSpeedCombo.AddItem(Resources.Medium);
            _shapeSpeedCombo.AddItem(Resources.Fast);
            _shapeSpeedCombo.AddItem(Resources.VeryFast);

            _advancedButton.Text = Resources.advancedSettingsButtonText;
        }
        /// <summary>
        /// Defaults are a white background, a black shape at alpha 0.5, the first shape mode and
        /// the fourth speed item (index 3). Picture and foreground fields are not set here and keep
        /// their field defaults.
        /// </summary>
        protected override void  initValues()
        {
 	        _backColor = Color.FromArgb(255, 255, 255);
            _shapeColor = Color.FromArgb(0, 0, 0);
            _shapeAlpha = 0.5f;

            _mode = 0;
            _speed = 3;
        }
        protected override void updateGUI()
        {
 	        _backColorPictureBox.Color = _backColor;

            _shapeColorPictureBox.Color = _shapeColor;

            // A null path leaves whatever the text box already shows. The name that is shown has
            // its timestamp removed by GeneralTool.
            if (_image != null)
            {
                _imageTextBox.Text = GeneralTool.GetFilenameNoTimestamp(_image);
            }

            // An image mode outside 0 to 2 gives the text "<UNKNOWN>", which matches none of the
            // combo items.
            _imageModeComboBox.SelectedItem = ConvertMode(_imageMode);
            // Alpha values other than 0.1, 0.5 and 0.8 select the Alpha10 item, so a stored 0.3
            // shows as Alpha10.
            _shapeAlphaCombo.SelectedItem = ConvertAlpha(_shapeAlpha);
            // Indices go straight into the combos. Valid stored values are 0 to 4 for mode and 0
            // to 5 for speed, matching the item counts that SetText adds.
            _shapeModeCombo.SelectedIndex = _mode;
            _shapeSpeedCombo.SelectedIndex = _speed;

            _imageCheckBox.Checked = _imageEnabled;
            _imageLabel.Enabled = _imageEnabled;
            _imageBrowseButton.Enabled = _imageEnabled;
            _imageTextBox.Enabled = _imageEnabled;
            _imageModeComboBox.Enabled = _imageEnabled;
            _modeLabel.Enabled = _imageEnabled;
        }

        /// <summary>
        /// Reads values in the exact order in which setValues writes them and SetMediaList reads
        /// them. Inserting or reordering a read shifts every later value.
        /// </summary>
        protected override void getValues(ParameterParser p)
        {
            //background color
            int r = p.GetInt();
            int g = p.GetInt();
            int b = p.GetInt();

            _imageEnabled = false;

            // The enabled flag is read as an int and counts only when it equals 1. Any other value
            // leaves the picture off.
            if (p.GetInt() == 1)
            {
                _imageEnabled = true;
            }
            // The path is always read, even when the picture is disabled, so that later values
            // stay in place. It is then blanked to an empty string.
            _image = p.GetPath();
            if (_imageEnabled == false)
            {
                _image = String.Empty;
            }
            _imageMode = p.GetInt();
            _imageInnerWidth = p.GetInt();
            _imageInnerHeight = p.GetInt();

            // The colour is built only now, because the picture values were read between its
            // channels and this line. Color.FromArgb with three arguments gives alpha 255 and
            // throws for a channel outside 0 to 255.
            _backColor = Color.FromArgb(r, g, b);

            _mode = p.GetInt();

            r = p.GetInt();
            g = p.GetInt();
            b = p.GetInt();
            _shapeColor = Color.FromArgb(r, g, b);
            _shapeAlpha = p.GetFloat();
            _speed = p.GetInt();

            _fgImageEnabled = (p.GetInt() == 1);
            _fgImage = p.GetPath();
            _fgImageMode = p.GetInt();
            _fgImageWidth = p.GetInt();
            _fgImageHeight = p.GetInt();
        }

        /// <summary>
        /// Writes the fields in the order getValues reads them, then pushes the colours and
        /// pictures to MainForm.
        /// </summary>
        protected override void setValues(ParameterParser p)
        {

            p.SetInt(_backColor.R);
            p.SetInt(_backColor.G);
            p.SetInt(_backColor.B);
            p.SetBool(_imageEnabled);
            // The path is written whether or not the picture is enabled, so the position of later
            // values never changes.
            p.SetString(_image);
            
            // _imageMode is refreshed from the combo here, because its change handler only calls
            // ValuesToParameter. Unrecognised text gives 0, Center.
            _imageMode = ConvertMode(_imageModeComboBox.SelectedItem);
            p.SetInt(_imageMode);
            p.SetInt(_imageInnerWidth);
            p.SetInt(_imageInnerHeight);

            p.SetInt(_mode);

            p.SetInt(_shapeColor.R);
            p.SetInt(_shapeColor.G);
            p.SetInt(_shapeColor.B);
            p.SetFloat(_shapeAlpha);
            p.SetInt(_speed);

            if (_fgImageEnabled)
            {
                p.SetInt(1);
            }
            else
            {
                p.SetInt(0);
            }
            p.SetString(_fgImage);
            p.SetInt(_fgImageMode);
            p.SetInt(_fgImageWidth);
            p.SetInt(_fgImageHeight);

            // Disabled pictures are passed to MainForm as null, while the fields keep their paths.
            string tmp = null;
            string fgtmp = null;
            if (_imageEnabled)
            {
                tmp = _image;
            }
            if (_fgImageEnabled)
            {
                fgtmp = _fgImage;
            }
            MainForm.Instance().setBackColor(_backColor, tmp, _imageInnerWidth, _imageInnerHeight, _imageMode, fgtmp, _fgImageWidth, _fgImageHeight, _fgImageMode);
        }

        #region Helpers
        /// <summary>
        /// Maps a stored image mode to its combo text.
        /// </summary>
        private string ConvertMode(int r)
        {
            if (r == 0)
            {
                return Resources.Center;
            }
            if (r == 1)
            {
                return Resources.Tile;
            }
            if (r == 2)
            {
                return Resources.Stretch;
            }
            return "<UNKNOWN>";
        }
        /// <summary>
        /// Inverse of the overload above. Null or unrecognised text falls back to 0, Center.
        /// </summary>
        private int ConvertMode(string r)
        {
            if (r == Resources.Center)
            {
                return 0;
            }
            if (r == Resources.Tile)
            {
                return 1;
            }
            if (r == Resources.Stretch)
            {
                return 2;
            }
            return 0;
        }

        /// <summary>
        /// Compares floats exactly. This matches values produced by the string overload, which
        /// returns these same literals: for example, 0.8f from the Alpha08 item maps back to
        /// Alpha08.
        /// </summary>
        private string ConvertAlpha(float r)
        {
            if (r == 0.1f)
            {
                return Resources.Alpha01;
            }
            if (r == 0.5f)
            {
                return Resources.Alpha05;
            }
            if (r == 0.8f)
            {
                return Resources.Alpha08;
            }
            return Resources.Alpha10;
        }
        /// <summary>
        /// Unrecognised text gives 1, the same value the Alpha10 item gives.
        /// </summary>
        private float ConvertAlpha(string r)
        {
            if (r == Resources.Alpha01)
            {
                return 0.1f;
            }
            if (r == Resources.Alpha05)
            {
                return 0.5f;
            }
            if (r == Resources.Alpha08)
            {
                return 0.8f;
            }
            return 1;
        }
        #endregion

        #region static functions
        #region SetMediaList
        /// <summary>
        /// Reads values in the same order as getValues, stopping after the foreground path, and
        /// rebuilds the media list from the enabled picture paths. Colours, modes and sizes are
        /// read only to step past them.
        /// </summary>
        static public void SetMediaList(SEBackground b)
        {
            ParameterParser p = new ParameterParser(b.Parameters);
            //background color
            int r = p.GetInt();
            int g = p.GetInt();
            int bl = p.GetInt();
            bool useImage = (p.GetInt() == 1);
            string image = p.GetPath();

            int imageMode = p.GetInt();
            int w = p.GetInt();
            int h = p.GetInt();
            int mode = p.GetInt();

            int sr = p.GetInt();
            int sg = p.GetInt();
            int sb = p.GetInt();
            float sa = p.GetFloat();
            int ss = p.GetInt();

            bool useFgImage = (p.GetInt() == 1);
            string fgImage = p.GetPath();

            // The list is cleared first, so with both pictures disabled it ends up empty. With the
            // background picture on and the foreground off, it lists just the background path.
            b.ClearMediaList();
            if (useImage)
            {
                b.AddToMediaList(image);
            }
            if (useFgImage)
            {
                b.AddToMediaList(fgImage);
            }
        }
        #endregion
        #endregion

        private void _backColorPictureBox_ColorChanged(object sender, EventArgs e)
        {
            _backColor = _backColorPictureBox.Color;
            ValuesToParameter();
        }

        /// <summary>
        /// Nothing changes when the dialog is cancelled.
        /// </summary>
        private void _imageBrowseButton_Click(object sender, EventArgs e)
        {
            SEOpenDialog dlg = new SEOpenDialog();
            dlg.SetFilter(Resources.FilterImages);
            if (dlg.Show())
            {
                string tmp = GeneralTool.GetFilename(dlg.Filename);
                // Resizes the chosen file, passing false and 1024, and keeps the result's width
                // and height as the picture's inner size.
                GeneralTool.TImageInfo newimg = GeneralTool.ResizeImageEx(dlg.Filename, tmp, false, 1024);
                string nfn = newimg.filename;

                _imageInnerHeight = newimg.h;
                _imageInnerWidth = newimg.w;

                // The text box shows the name of the chosen file, while _image points at the
                // temporary name of the resized copy.
                _imageTextBox.Text = tmp;
                _image = GeneralTool.GetTmpFilename(nfn);

                ValuesToParameter();
            }
        }

        private void _imageCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            _imageEnabled = _imageCheckBox.Checked;
            _imageLabel.Enabled = _imageEnabled;
            _imageBrowseButton.Enabled = _imageEnabled;
            _imageTextBox.Enabled = _imageEnabled;
            _imageModeComboBox.Enabled = _imageEnabled;
            _modeLabel.Enabled = _imageEnabled;

            ValuesToParameter();
        }

        private void _imageModeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ValuesToParameter();
        }

        private void _shapeColorPictureBox_ColorChanged(object sender, EventArgs e)
        {
            _shapeColor = _shapeColorPictureBox.Color;
            ValuesToParameter();
        }

        private void _shapeSpeedCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            _speed = _shapeSpeedCombo.SelectedIndex;
            ValuesToParameter();
        }

        private void _shapeModeCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            _mode = _shapeModeCombo.SelectedIndex;
            ValuesToParameter();
        }

        /// <summary>
        /// The selected item is converted through its text, and an unrecognised item gives alpha 1.
        /// </summary>
        private void _shapeAlphaCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            _shapeAlpha = ConvertAlpha(_shapeAlphaCombo.SelectedItem.ToString());
            ValuesToParameter();
        }

        /// <summary>
        /// Edits the foreground settings on the dialog's copy. The fields change and parameters
        /// update only when ShowModal returns true.
        /// </summary>
        private void _advancedButton_Click(object sender, EventArgs e)
        {
            StdAdvancedDlg dlg = new StdAdvancedDlg();
            dlg.ForegroundImage = _fgImage;
            dlg.ForegroundImageHeight = _fgImageHeight;
            dlg.ForegroundImageWidth = _fgImageWidth;
            dlg.ForegroundImageEnabled = _fgImageEnabled;
            dlg.ForegroundImageMode = _fgImageMode;
            if (dlg.ShowModal() == true)
            {
                _fgImage = dlg.ForegroundImage;
                _fgImageEnabled = dlg.ForegroundImageEnabled;
                _fgImageHeight = dlg.ForegroundImageHeight;
                _fgImageWidth = dlg.ForegroundImageWidth;
                _fgImageMode = dlg.ForegroundImageMode;
                ValuesToParameter();
            }
        }

        #region Component Designer generated code
        /// <summary>
        /// Designer layout. SetText replaces the placeholder label texts set here, and every change
        /// handler is wired to its control's Clicked event.
        /// </summary>
        private void InitializeComponent()
        {
            this._backColorLabel = new SEForms.Forms.SELabel();
            this._backColorPictureBox = new SEForms.Forms.SEColorControl();
            this._imageGroupBox = new SEForms.Forms.SEGroupBox();
            this._imageModeComboBox = new SEForms.Forms.SEComboBox();
            this._modeLabel = new SEForms.Forms.SELabel();
            this._imageBrowseButton = new SEForms.Forms.SEButton();
            this._imageTextBox = new SEForms.Forms.SETextBox();
            this._imageLabel = new SEForms.Forms.SELabel();
            this._imageCheckBox = new SEForms.Forms.SECheckBox();
            this._shapeColorPictureBox = new SEForms.Forms.SEColorControl();
            this._shapeColorLabel = new SEForms.Forms.SELabel();
            this._shapeAlphaLabel = new SEForms.Forms.SELabel();
            this._shapeAlphaCombo = new SEForms.Forms.SEComboBox();
            this._shapeModeCombo = new SEForms.Forms.SEComboBox();
            this._shapeModeLabel = new SEForms.Forms.SELabel();
            this._shapeSpeedCombo = new SEForms.Forms.SEComboBox();
            this._shapeSpeedLabel = new SEForms.Forms.SELabel();
            this._advancedButton = new SEForms.Forms.SEButton();
            // 
            // _backColorLabel
            // 
            this._backColorLabel.AutoSize = true;
            this._backColorLabel.Location = new System.Drawing.Point(13, 11);
            this._backColorLabel.Size = new System.Drawing.Size(95, 13);
            this._backColorLabel.Text = "Background Color:";
            // 
            // _backColorPictureBox
            // 
            this._backColorPictureBox.Location = new System.Drawing.Point(151, 11);
            this._backColorPictureBox.Size = new System.Drawing.Size(109, 21);
            this._backColorPictureBox.ColorChanged += new System.EventHandler(this._backColorPictureBox_ColorChanged);
            // 
            // _imageGroupBox
            // 
            this._imageGroupBox.Add(this._imageModeComboBox);
            this._imageGroupBox.Add(this._modeLabel);
            this._imageGroupBox.Add(this._imageBrowseButton);
            this._imageGroupBox.Add(this._imageTextBox);
            this._imageGroupBox.Add(this._imageLabel);
            this._imageGroupBox.Add(this._imageCheckBox);
            this._imageGroupBox.Location = new System.Drawing.Point(294, 6);
            this._imageGroupBox.Size = new System.Drawing.Size(333, 101);
            this._imageGroupBox.Text = "Background Image";
            // 
            // _imageModeComboBox
            // 
            this._imageModeComboBox.Location = new System.Drawing.Point(83, 69);
            this._imageModeComboBox.Size = new System.Drawing.Size(163, 21);
            this._imageModeComboBox.Clicked += new System.EventHandler(this._imageModeComboBox_SelectedIndexChanged);
            // 
            // _modeLabel
            // 
            this._modeLabel.AutoSize = true;
            this._modeLabel.Location = new System.Drawing.Point(7, 72);
            this._modeLabel.Size = new System.Drawing.Size(37, 13);
            this._modeLabel.Text = "Mode:";
            // 
            // _imageBrowseButton
            // 
            this._imageBrowseButton.Location = new System.Drawing.Point(252, 39);
            this._imageBrowseButton.Size = new System.Drawing.Size(75, 23);
            this._imageBrowseButton.Text = "Browse...";
            this._imageBrowseButton.Clicked += new System.EventHandler(this._imageBrowseButton_Click);
            // 
            // _imageTextBox
            // 
            this._imageTextBox.Location = new System.Drawing.Point(83, 41);
            this._imageTextBox.ReadOnly = true;
            this._imageTextBox.Size = new System.Drawing.Size(163, 20);
            // 
            // _imageLabel
            // 
            this._imageLabel.AutoSize = true;
            this._imageLabel.Location = new System.Drawing.Point(7, 44);
            this._imageLabel.Size = new System.Drawing.Size(39, 13);
            this._imageLabel.Text = "Image:";
            // 
            // _imageCheckBox
            // 
            this._imageCheckBox.AutoSize = true;
            this._imageCheckBox.Location = new System.Drawing.Point(7, 20);
            this._imageCheckBox.Size = new System.Drawing.Size(89, 17);
            this._imageCheckBox.Text = "Use a picture";
            this._imageCheckBox.Clicked += new System.EventHandler(this._imageCheckBox_CheckedChanged);
            // 
            // _shapeColorPictureBox
            // 
            this._shapeColorPictureBox.Location = new System.Drawing.Point(151, 40);
            this._shapeColorPictureBox.Size = new System.Drawing.Size(109, 21);
            this._shapeColorPictureBox.ColorChanged += new System.EventHandler(this._shapeColorPictureBox_ColorChanged);
            // 
            // _shapeColorLabel
            // 
            this._shapeColorLabel.AutoSize = true;
            this._shapeColorLabel.Location = new System.Drawing.Point(13, 40);
            this._shapeColorLabel.Size = new System.Drawing.Size(95, 13);
            this._shapeColorLabel.Text = "Background Color:";
            // 
            // _shapeAlphaLabel
            // 
            this._shapeAlphaLabel.AutoSize = true;
            this._shapeAlphaLabel.Location = new System.Drawing.Point(13, 67);
            this._shapeAlphaLabel.Size = new System.Drawing.Size(95, 13);
            this._shapeAlphaLabel.Text = "Background Color:";
            // 
            // _shapeAlphaCombo
            // 
            this._shapeAlphaCombo.Location = new System.Drawing.Point(151, 64);
            this._shapeAlphaCombo.Size = new System.Drawing.Size(120, 21);
            this._shapeAlphaCombo.Clicked += new System.EventHandler(this._shapeAlphaCombo_SelectedIndexChanged);
            // 
            // _shapeModeCombo
            // 
            this._shapeModeCombo.Location = new System.Drawing.Point(151, 91);
            this._shapeModeCombo.Size = new System.Drawing.Size(120, 21);
            this._shapeModeCombo.Clicked += new System.EventHandler(this._shapeModeCombo_SelectedIndexChanged);
            // 
            // _shapeModeLabel
            // 
            this._shapeModeLabel.AutoSize = true;
            this._shapeModeLabel.Location = new System.Drawing.Point(13, 94);
            this._shapeModeLabel.Size = new System.Drawing.Size(95, 13);
            this._shapeModeLabel.Text = "Background Color:";
            // 
            // _shapeSpeedCombo
            // 
            this._shapeSpeedCombo.Location = new System.Drawing.Point(151, 118);
            this._shapeSpeedCombo.Size = new System.Drawing.Size(120, 21);
            this._shapeSpeedCombo.Clicked += new System.EventHandler(this._shapeSpeedCombo_SelectedIndexChanged);
            // 
            // _shapeSpeedLabel
            // 
            this._shapeSpeedLabel.AutoSize = true;
            this._shapeSpeedLabel.Location = new System.Drawing.Point(13, 121);
            this._shapeSpeedLabel.Size = new System.Drawing.Size(95, 13);
            this._shapeSpeedLabel.Text = "Background Color:";
            // 
            // _advancedButton
            // 
            this._advancedButton.Location = new System.Drawing.Point(420, 116);
            this._advancedButton.Size = new System.Drawing.Size(207, 23);
            this._advancedButton.Text = "button1";
            this._advancedButton.Clicked += new System.EventHandler(this._advancedButton_Click);
            // 
            // BG_MovingShape
            // 
            this.Add(this._advancedButton);
            this.Add(this._shapeSpeedCombo);
            this.Add(this._shapeSpeedLabel);
            this.Add(this._shapeModeCombo);
            this.Add(this._shapeModeLabel);
            this.Add(this._shapeAlphaCombo);
            this.Add(this._shapeAlphaLabel);
            this.Add(this._shapeColorPictureBox);
            this.Add(this._shapeColorLabel);
            this.Add(this._imageGroupBox);
            this.Add(this._backColorPictureBox);
            this.Add(this._backColorLabel);
            this.Size = new System.Drawing.Size(658, 227);
        }
        #endregion
    }
}
