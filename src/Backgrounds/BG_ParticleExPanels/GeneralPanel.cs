/*
 * Edits the particle background's base layer: a backdrop color plus two optional images, a
 * background and a foreground, each with a placement mode and a stored pixel size. LoadParameters
 * reads these values from a ParameterParser in a fixed sequence, and SaveParameters writes them
 * back in the same sequence, so the two methods must always change together. After a load or a
 * user edit, backgroundChange passes the current values to the parent's SetBackground. The
 * user-edit handlers then call the parent's CallValuesToParameter. While LoadParameters runs, the
 * _onSet flag makes the checkbox and mode handlers return early.
 */
using System;
using System.Drawing;
using SEForms.Forms;
using GalleNia;
using GalleNia.DataHandling;
using GalleNia.Properties;

namespace GalleNia.Backgrounds.BG_ParticleExPanels
{
    public class GeneralPanel : SEPanel
    {
        /// <summary>
        /// Pixel size of each image. It comes from ResizeImageEx when a file is picked, or from
        /// loaded parameters, and is saved and passed to SetBackground unchanged.
        /// </summary>
        private int _imageWidth, _imageHeight;
        private int _fgImageWidth, _fgImageHeight;
        /// <summary>
        /// Paths as stored in the parameters, not as displayed: the text boxes show the
        /// GetFilenameNoTimestamp form. A load sets a path to empty when its image is disabled.
        /// </summary>
        private string _image, _fgImage;
        /// <summary>
        /// True only inside LoadParameters. The guarded handlers return early while it is set, so
        /// filling controls one by one does not push half-loaded values to the parent.
        /// </summary>
        private bool _onSet;
        /// <summary>
        /// Receives the composed background through SetBackground and is told to resync its
        /// parameters through CallValuesToParameter.
        /// </summary>
        private BG_ParticleEx _parent;

        private SEColorControl _backColorPictureBox;
        private SELabel _backColorLabel;
        private SEGroupBox _fgImageGroupBox;
        private SEComboBox _fgImageModeComboBox;
        private SELabel _fgImageModeLabel;
        private SEButton _fgImageButton;
        private SETextBox _fgImageTextBox;
        private SELabel _fgImageLabel;
        private SECheckBox _fgImageEnabledCheckBox;
        private SEPictureBox _fgImagePictureBox;
        private SEGroupBox _imageGroupBox;
        private SEComboBox _imageModeComboBox;
        private SELabel _imageModeLabel;
        private SEButton _imageButton;
        private SETextBox _imageTextBox;
        private SELabel _imageLabel;
        private SECheckBox _imageEnabledCheckBox;
        private SEPictureBox _imagePictureBox;

        /// <summary>
        /// Controls must exist before SetText, because SetText adds the three mode items that
        /// SelectedIndex later indexes.
        /// </summary>
        public GeneralPanel(BG_ParticleEx parent)
        {
            _parent = parent;
            InitializeComponent();
            SetText();
        }

        // pass parameters from data to controls
        public void LoadParameters(ParameterParser p)
        {
            // general
            _onSet = true;
            // Read sequence: R, G, B; then for the background image the enabled flag, path, mode
            // index, width and height; then the same five values for the foreground image.
            _backColorPictureBox.Color = Color.FromArgb(p.GetInt(), p.GetInt(), p.GetInt());

            // image
            _imageEnabledCheckBox.Checked = p.GetInt() != 0;
            // Enabling is repeated here because the checkbox handler that normally does it is
            // skipped while _onSet is true.
            _imageModeComboBox.Enabled =
                _imageEnabledCheckBox.Checked;
            _imageModeLabel.Enabled = _imageEnabledCheckBox.Checked;
            _imageLabel.Enabled = _imageEnabledCheckBox.Checked;
            _imageButton.Enabled = _imageEnabledCheckBox.Checked;
            _imagePictureBox.Enabled = _imageEnabledCheckBox.Checked;
            _imageTextBox.Enabled = _imageEnabledCheckBox.Checked;

            // The path is read even when the image is disabled, to keep the reader aligned. It is
            // then discarded: a stored flag of 0 with any path leaves _image empty, and an empty
            // path is saved next time.
            _image = p.GetPath();
            if (_imageEnabledCheckBox.Checked)
            {
                _imageTextBox.Text =
                    GeneralTool.GetFilenameNoTimestamp(_image);
            }
            else
            {
                _image = String.Empty;
                _imageTextBox.Text = String.Empty;
            }
            // The index refers to the items from SetText: 0 Center, 1 Tile, 2 Stretch.
            _imageModeComboBox.SelectedIndex = p.GetInt();
            _imageWidth = p.GetInt();
            _imageHeight = p.GetInt();

            // foreground image
            _fgImageEnabledCheckBox.Checked = p.GetInt() != 0;
            _fgImageModeComboBox.Enabled =
                _fgImageEnabledCheckBox.Checked;
            _fgImageModeLabel.Enabled = _fgImageEnabledCheckBox.Checked;
            _fgImageLabel.Enabled = _fgImageEnabledCheckBox.Checked;
            _fgImageButton.Enabled = _fgImageEnabledCheckBox.Checked;
            _fgImagePictureBox.Enabled = _fgImageEnabledCheckBox.Checked;
            _fgImageTextBox.Enabled = _fgImageEnabledCheckBox.Checked;

            _fgImage = p.GetPath();
            if (_fgImageEnabledCheckBox.Checked)
            {
                _fgImageTextBox.Text =
                    GeneralTool.GetFilenameNoTimestamp(_fgImage);
            }
            else
            {
                _fgImage = String.Empty;
                _fgImageTextBox.Text = String.Empty;
            }
            _fgImageModeComboBox.SelectedIndex = p.GetInt();
            _fgImageWidth = p.GetInt();
            _fgImageHeight = p.GetInt();

            // set preview
            if (_imageTextBox.Text != String.Empty)
            {
                _imageTextBox.Text =
                    GeneralTool.GetFilenameNoTimestamp(_image);
                // Stored paths are relative to whatever AddFullPath prefixes, so they are expanded
                // before loading.
                _imagePictureBox.Image =
                    GeneralTool.LoadImageFromFile(
                    GeneralTool.AddFullPath(_image));
            }

            if (_fgImageTextBox.Text != String.Empty)
            {
                _fgImageTextBox.Text =
                    GeneralTool.GetFilenameNoTimestamp(_fgImage);
                _fgImagePictureBox.Image =
                    GeneralTool.LoadImageFromFile(
                    GeneralTool.AddFullPath(_fgImage));
            }

            // select
            backgroundChange();
            // Clearing the flag comes after backgroundChange, which has already sent the loaded
            // values to the parent once without CallValuesToParameter.
            _onSet = false;
        }

        // pass parameters from controls to data
        public void SaveParameters(ParameterParser p)
        {
            // general
            p.SetInt(_backColorPictureBox.Color.R);
            // Only R, G and B are written, and the three-argument Color.FromArgb in LoadParameters
            // makes a reloaded color fully opaque.
            p.SetInt(_backColorPictureBox.Color.G);
            p.SetInt(_backColorPictureBox.Color.B);

            // image
            if (_imageEnabledCheckBox.Checked)
            {
                // Written as 1 or 0. LoadParameters treats any non-zero value as enabled.
                p.SetInt(1);
            }
            else
            {
                p.SetInt(0);
            }

            // Saved regardless of the checkbox. Unchecking does not clear _image, so a picked
            // image's path survives an uncheck and is saved.
            p.SetString(_image);
            p.SetInt(_imageModeComboBox.SelectedIndex);
            p.SetInt(_imageWidth);
            p.SetInt(_imageHeight);

            // foreground image
            if (_fgImageEnabledCheckBox.Checked)
            {
                p.SetInt(1);
            }
            else
            {
                p.SetInt(0);
            }

            p.SetString(_fgImage);
            p.SetInt(_fgImageModeComboBox.SelectedIndex);
            p.SetInt(_fgImageWidth);
            p.SetInt(_fgImageHeight);
        }

        // set all labels in the panel
        private void SetText()
        {
            // general
            _backColorLabel.Text = Resources.BackgroundColorLabel;

            // image
            _imageGroupBox.Text = Resources.BackgroundImageGroupBox;
            // The foreground group reuses the background image's checkbox, file and browse texts.
            // Only its group title differs.
            _imageEnabledCheckBox.Text = Resources.BackgroundImageCheck;
            _imageLabel.Text = Resources.BackgroundImageFile;
            _imageButton.Text = Resources.BackgroundImageBrowse;

            _fgImageGroupBox.Text = Resources.MaskBackgroundImageGroupBox;
            _fgImageEnabledCheckBox.Text = Resources.BackgroundImageCheck;
            _fgImageLabel.Text = Resources.BackgroundImageFile;
            _fgImageButton.Text = Resources.BackgroundImageBrowse;

            _imageModeLabel.Text = Resources.LabelImageMode;
            // Item order fixes what each saved mode index means, so reordering would change how
            // stored indexes are read.
            _imageModeComboBox.AddItem(Resources.Center);
            _imageModeComboBox.AddItem(Resources.Tile);
            _imageModeComboBox.AddItem(Resources.Stretch);

            _fgImageModeLabel.Text = Resources.LabelImageMode;
            _fgImageModeComboBox.AddItem(Resources.Center);
            _fgImageModeComboBox.AddItem(Resources.Tile);
            _fgImageModeComboBox.AddItem(Resources.Stretch);
        }

        // choose the back color
        private void _chooseBackColorButton_Click(object sender, EventArgs e)
        {
            // Wired to the color control's ColorChanged, and unlike the other handlers it is not
            // guarded by _onSet.
            backgroundChange();
            _parent.CallValuesToParameter();
        }

        private void _imageEnabledCheckBox_CheckedChanged(object sender,
            EventArgs e)
        {
            // Ignores changes made while LoadParameters fills the controls.
            if (_onSet)
            {
                return;
            }

            _imageModeComboBox.Enabled =
                _imageEnabledCheckBox.Checked;
            _imageModeLabel.Enabled = _imageEnabledCheckBox.Checked;
            _imageLabel.Enabled = _imageEnabledCheckBox.Checked;
            _imageButton.Enabled = _imageEnabledCheckBox.Checked;
            _imagePictureBox.Enabled = _imageEnabledCheckBox.Checked;
            _imageTextBox.Enabled = _imageEnabledCheckBox.Checked;

            // The parent's background is updated first, then its parameters are resynced.
            backgroundChange();
            _parent.CallValuesToParameter();
        }

        // choose the background image
        private void _imageButton_Click(object sender, EventArgs e)
        {
            // Also runs when the preview picture is clicked, because InitializeComponent wires
            // that control's Clicked here too.
            SEOpenDialog d = new SEOpenDialog();
            d.SetFilter(Resources.FilterImages);
            if (d.Show())
            {
                string destFilename = GeneralTool.GetFilename(d.Filename);
                // The returned info supplies the file name and the width and height recorded for
                // this image. The argument 1024 is passed through as given.
                GeneralTool.TImageInfo info =
                    GeneralTool.ResizeImageEx(d.Filename, destFilename,
                        false, 1024);
                string tmpFilename = info.filename;
                _imageHeight = info.h;
                _imageWidth = info.w;
                // This value is what gets saved, and AddFullPath expands it for the preview below.
                _image = GeneralTool.GetTmpFilename(tmpFilename);
                _imageTextBox.Text =
                    GeneralTool.GetFilenameNoTimestamp(_image);
                _imagePictureBox.Image =
                    GeneralTool.LoadImageFromFile(
                    GeneralTool.AddFullPath(_image));

                backgroundChange();
                _parent.CallValuesToParameter();
            }
        }

        private void _imageModeComboBox_SelectedIndexChanged(object sender,
            EventArgs e)
        {
            if (_onSet)
            {
                return;
            }
            backgroundChange();
            _parent.CallValuesToParameter();
        }

        private void _fgImageEnabledCheckBox_CheckedChanged(object sender,
            EventArgs e)
        {
            if (_onSet)
            {
                return;
            }

            _fgImageModeComboBox.Enabled =
                _fgImageEnabledCheckBox.Checked;
            _fgImageModeLabel.Enabled = _fgImageEnabledCheckBox.Checked;
            _fgImageLabel.Enabled = _fgImageEnabledCheckBox.Checked;
            _fgImageButton.Enabled = _fgImageEnabledCheckBox.Checked;
            _fgImagePictureBox.Enabled = _fgImageEnabledCheckBox.Checked;
            _fgImageTextBox.Enabled = _fgImageEnabledCheckBox.Checked;

            backgroundChange();
            _parent.CallValuesToParameter();
        }

        // choose the foreground image
        private void _fgImageButton_Click(object sender, EventArgs e)
        {
            // Mirrors _imageButton_Click but fills the foreground fields. The foreground preview
            // picture also triggers it.
            SEOpenDialog d = new SEOpenDialog();
            d.SetFilter(Resources.FilterImages);
            if (d.Show())
            {
                string destFilename = GeneralTool.GetFilename(d.Filename);
                GeneralTool.TImageInfo info =
                    GeneralTool.ResizeImageEx(d.Filename, destFilename,
                        false, 1024);
                string tmpFilename = info.filename;
                _fgImageHeight = info.h;
                _fgImageWidth = info.w;
                _fgImage = GeneralTool.GetTmpFilename(tmpFilename);
                _fgImageTextBox.Text =
                    GeneralTool.GetFilenameNoTimestamp(_fgImage);
                _fgImagePictureBox.Image =
                    GeneralTool.LoadImageFromFile(
                    GeneralTool.AddFullPath(_fgImage));

                backgroundChange();
                _parent.CallValuesToParameter();
            }
        }

        private void _fgImageModeComboBox_SelectedIndexChanged(object sender,
            EventArgs e)
        {
            if (_onSet)
            {
                return;
            }
            backgroundChange();
            _parent.CallValuesToParameter();
        }

        /// <summary>
        /// A disabled image is passed as null rather than as its stored path. Its width, height and
        /// mode are still passed, so SetBackground must decide from the null alone.
        /// </summary>
        public void backgroundChange()
        {
            Color c = _backColorPictureBox.Color;
            string image = null;
            if (_imageEnabledCheckBox.Checked)
            {
                image = _image;
            }
            int imageW = _imageWidth;
            int imageH = _imageHeight;
            int imageMode = _imageModeComboBox.SelectedIndex;

            string fgImage = null;
            if (_fgImageEnabledCheckBox.Checked)
            {
                fgImage = _fgImage;
            }
            int fgImageW = _fgImageWidth;
            int fgImageH = _fgImageHeight;
            int fgImageMode =
                _fgImageModeComboBox.SelectedIndex;

            // Argument order: color, then path, width, height and mode for the background, then
            // the same four for the foreground.
            _parent.SetBackground(c, image, imageW, imageH, imageMode,
                fgImage, fgImageW, fgImageH, fgImageMode);
        }

        /// <summary>
        /// Mode combos raise their handlers through Clicked rather than a selection event. The
        /// image group sits at y 41 and the foreground group at y 147, and both share one inner
        /// layout.
        /// </summary>
        private void InitializeComponent()
        {
            _backColorPictureBox = new SEColorControl();
            _backColorLabel = new SELabel();
            _fgImageGroupBox = new SEGroupBox();
            _fgImageModeComboBox = new SEComboBox();
            _fgImageModeLabel = new SELabel();
            _fgImageButton = new SEButton();
            _fgImageTextBox = new SETextBox();
            _fgImageLabel = new SELabel();
            _fgImageEnabledCheckBox = new SECheckBox();
            _fgImagePictureBox = new SEPictureBox();
            _imageGroupBox = new SEGroupBox();
            _imageModeComboBox = new SEComboBox();
            _imageModeLabel = new SELabel();
            _imageButton = new SEButton();
            _imageTextBox = new SETextBox();
            _imageLabel = new SELabel();
            _imageEnabledCheckBox = new SECheckBox();
            _imagePictureBox = new SEPictureBox();

            // _backColorPictureBox
            _backColorPictureBox.Location = new Point(113, 17);
            _backColorPictureBox.Size = new Size(109, 21);
            _backColorPictureBox.ColorChanged += _chooseBackColorButton_Click;

            // _backColorLabel
            _backColorLabel.AutoSize = true;
            _backColorLabel.Location = new Point(12, 17);
            _backColorLabel.Size = new Size(95, 13);

            // _fgImageGroupBox
            _fgImageGroupBox.Add(_fgImageModeComboBox);
            _fgImageGroupBox.Add(_fgImageModeLabel);
            _fgImageGroupBox.Add(_fgImageButton);
            _fgImageGroupBox.Add(_fgImageTextBox);
            _fgImageGroupBox.Add(_fgImageLabel);
            _fgImageGroupBox.Add(_fgImageEnabledCheckBox);
            _fgImageGroupBox.Add(_fgImagePictureBox);
            _fgImageGroupBox.Location = new Point(15, 147);
            _fgImageGroupBox.Size = new Size(410, 100);

            // _fgImageModeComboBox
            _fgImageModeComboBox.Location = new Point(129, 68);
            _fgImageModeComboBox.Size = new Size(121, 21);
            _fgImageModeComboBox.Clicked +=
                _fgImageModeComboBox_SelectedIndexChanged;

            // _fgImageModeLabel
            _fgImageModeLabel.AutoSize = true;
            _fgImageModeLabel.Location = new Point(84, 71);
            _fgImageModeLabel.Size = new Size(35, 13);

            // _fgImageButton
            _fgImageButton.Location = new Point(329, 39);
            _fgImageButton.Size = new Size(75, 23);
            _fgImageButton.Text = "button1";
            _fgImageButton.Clicked += _fgImageButton_Click;

            // _fgImageTextBox
            _fgImageTextBox.Location = new Point(128, 41);
            _fgImageTextBox.ReadOnly = true;
            _fgImageTextBox.Size = new Size(195, 20);

            // _fgImageLabel
            _fgImageLabel.AutoSize = true;
            _fgImageLabel.Location = new Point(84, 44);
            _fgImageLabel.Size = new Size(35, 13);

            // _fgImageEnabledCheckBox
            _fgImageEnabledCheckBox.AutoSize = true;
            _fgImageEnabledCheckBox.Location = new Point(87, 20);
            _fgImageEnabledCheckBox.Size = new Size(80, 17);
            _fgImageEnabledCheckBox.Clicked +=
                _fgImageEnabledCheckBox_CheckedChanged;

            // _fgImagePictureBox
            _fgImagePictureBox.BackColor = SystemColors.ControlDarkDark;
            _fgImagePictureBox.Border = true;
            _fgImagePictureBox.Stretched = true;
            _fgImagePictureBox.Location = new Point(7, 20);
            _fgImagePictureBox.Size = new Size(73, 74);
            _fgImagePictureBox.Clicked += _fgImageButton_Click;

            // _imageGroupBox
            _imageGroupBox.Add(_imageModeComboBox);
            _imageGroupBox.Add(_imageModeLabel);
            _imageGroupBox.Add(_imageButton);
            _imageGroupBox.Add(_imageTextBox);
            _imageGroupBox.Add(_imageLabel);
            _imageGroupBox.Add(_imageEnabledCheckBox);
            _imageGroupBox.Add(_imagePictureBox);
            _imageGroupBox.Location = new Point(15, 41);
            _imageGroupBox.Size = new Size(410, 100);

            // _imageModeComboBox
            _imageModeComboBox.Location = new Point(129, 68);
            _imageModeComboBox.Size = new Size(121, 21);
            _imageModeComboBox.Clicked +=
                _imageModeComboBox_SelectedIndexChanged;

            // _imageModeLabel
            _imageModeLabel.AutoSize = true;
            _imageModeLabel.Location = new Point(84, 71);
            _imageModeLabel.Size = new Size(35, 13);

            // _imageButton
            _imageButton.Location = new Point(329, 39);
            _imageButton.Size = new Size(75, 23);
            _imageButton.Clicked += _imageButton_Click;

            // _imageTextBox
            _imageTextBox.Location = new Point(128, 41);
            _imageTextBox.ReadOnly = true;
            _imageTextBox.Size = new Size(195, 20);

            // _imageLabel
            _imageLabel.AutoSize = true;
            _imageLabel.Location = new Point(84, 44);
            _imageLabel.Size = new Size(35, 13);

            // _imageEnabledCheckBox
            _imageEnabledCheckBox.AutoSize = true;
            _imageEnabledCheckBox.Location = new Point(87, 20);
            _imageEnabledCheckBox.Size = new Size(80, 17);
            _imageEnabledCheckBox.Text = "checkBox3";
            _imageEnabledCheckBox.Clicked +=
                _imageEnabledCheckBox_CheckedChanged;

            // _imagePictureBox
            _imagePictureBox.BackColor = SystemColors.ControlDarkDark;
            _imagePictureBox.Border = true;
            _imagePictureBox.Stretched = true;
            _imagePictureBox.Location = new Point(7, 20);
            _imagePictureBox.Size = new Size(73, 74);
            _imagePictureBox.Clicked += _imageButton_Click;

            // panel
            Add(_fgImageGroupBox);
            Add(_imageGroupBox);
            Add(_backColorPictureBox);
            Add(_backColorLabel);
            Size = new Size(500, 250);
        }
    }
}
