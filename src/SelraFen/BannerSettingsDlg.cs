/*
 * Lets the user pick banner quality settings, either from a preset or by editing them, and then
 * choose an SWF file to save. The preset combo drives the controls. Each preset writes fixed
 * values, except the AdWords entry, which runs BannerSettingsAdWordComputing modally and copies
 * its results. Only the custom entry leaves the controls editable. The _recomputeSizeAuto flag
 * silences OnValueChange while a preset writes its values, so UpdateSize runs once at the end of
 * the preset handler instead of once per control.
 */
using System;

using GalleNia.Properties;
using System.Drawing;
using SEForms.Forms;

namespace GalleNia.SelraFen {
    /// <summary>
    /// BannerSettingsDlg permet de regler la qualit du banner en fonction d'une taille
    /// </summary>
    internal class BannerSettingsDlg : SEForm {
        SELabel _presetLabel;
        SEComboBox _presetCombo;
        SEButton _cancelButton;
        SEButton _createButton;
        SELabel _sizeLabel;
        SEGroupBox _textGroup;
        SENumericUpDown _textQualityValue;
        SELabel _textQualityLabel;
        SEPictureBox pictureBox1;
        SEGroupBox _imageGroup;
        SEComboBox _transparencyCombo;
        SELabel _transparencyLabel;
        SENumericUpDown _gifColorValue;
        SELabel _gifColorLabel;
        SENumericUpDown _jpegQualityValue;
        SELabel _jpgCompressionLabel;
        SENumericUpDown _imageQualityValue;
        SELabel _imageQualityLabel;
        SELabel _sizeValueLabel;
        SEPictureBox pictureBox2;
        SEButton _previewButton;
        SEButton _browserPreviewButton;

        /// <summary>
        /// While true, any change to a quality control reaches UpdateSize through OnValueChange. It
        /// is cleared around bulk writes.
        /// </summary>
        private bool _recomputeSizeAuto = true;

        public BannerSettingsDlg()
            : base(640, 411, false, true, MainForm.Instance()) {

                InitializeComponent();
                SetText();

                setCombo();
                // Applies whatever preset the combo currently reports, so the enabled state and
                // the values agree with it from the start.
                _presetCombo_SelectedIndexChanged(this, null);
        }

       

        private void InitializeComponent() {
            _presetLabel = new SELabel();
            _presetCombo = new SEComboBox();
            _cancelButton = new SEButton();
            _createButton = new SEButton();
            _sizeLabel = new SELabel();
            _textGroup = new SEGroupBox();
            _textQualityValue = new SENumericUpDown();
            _textQualityLabel = new SELabel();
            pictureBox1 = new SEPictureBox();
            _imageGroup = new SEGroupBox();
            _transparencyCombo = new SEComboBox();
            _transparencyLabel = new SELabel();
            _gifColorValue = new SENumericUpDown();
            _gifColorLabel = new SELabel();
            _jpegQualityValue = new SENumericUpDown();
            _jpgCompressionLabel = new SELabel();
            _imageQualityValue = new SENumericUpDown();
            _imageQualityLabel = new SELabel();
            pictureBox2 = new SEPictureBox();
            _sizeValueLabel = new SELabel();
            _previewButton = new SEButton();
            _browserPreviewButton = new SEButton();
            _presetLabel.AutoSize = true;
            _presetLabel.Location = new System.Drawing.Point(23, 22);
            _presetLabel.Size = new System.Drawing.Size(35, 13);
            _presetCombo.Location = new System.Drawing.Point(139, 19);
            _presetCombo.Size = new System.Drawing.Size(489, 21);
            _presetCombo.Clicked += new System.EventHandler(this._presetCombo_SelectedIndexChanged);
            _cancelButton.Location = new System.Drawing.Point(553, 376);
            _cancelButton.Size = new System.Drawing.Size(75, 23);
            _cancelButton.Clicked += new System.EventHandler(this._cancelButton_Click);
            _createButton.Location = new System.Drawing.Point(403, 376);
            _createButton.Size = new System.Drawing.Size(144, 23);
            _createButton.Clicked += new System.EventHandler(this._createButton_Click);
            _sizeLabel.AutoSize = true;
            _sizeLabel.Location = new System.Drawing.Point(13, 343);
            _sizeLabel.Size = new System.Drawing.Size(41, 13);
            _textGroup.Location = new System.Drawing.Point(12, 46);
            _textGroup.Size = new System.Drawing.Size(616, 98);
            _textQualityValue.Location = new System.Drawing.Point(447, 34);
            _textQualityValue.Min = 10F;
            _textQualityValue.Size = new System.Drawing.Size(120, 20);
            _textQualityValue.Value = 10F;
            _textQualityValue.Changed += new System.EventHandler(this.OnValueChange);
            _textQualityLabel.AutoSize = true;
            _textQualityLabel.Location = new System.Drawing.Point(124, 36);
            _textQualityLabel.Size = new System.Drawing.Size(35, 13);
            pictureBox1.Image = Resources.texticon;
            pictureBox1.Location = new System.Drawing.Point(6, 19);
            pictureBox1.Size = new System.Drawing.Size(48, 48);
            _imageGroup.Location = new System.Drawing.Point(12, 150);
            _imageGroup.Size = new System.Drawing.Size(616, 171);
            _transparencyCombo.Location = new System.Drawing.Point(447, 113);
            _transparencyCombo.Size = new System.Drawing.Size(121, 21);
            _transparencyCombo.Clicked += new System.EventHandler(this.OnValueChange);
            _transparencyLabel.AutoSize = true;
            _transparencyLabel.Location = new System.Drawing.Point(124, 116);
            _transparencyLabel.Size = new System.Drawing.Size(35, 13);
            _gifColorValue.Location = new System.Drawing.Point(447, 86);
            _gifColorValue.Max = 255F;
            _gifColorValue.Min = 2F;
            _gifColorValue.Size = new System.Drawing.Size(120, 20);
            _gifColorValue.Value = 2F;
            _gifColorValue.Changed += new System.EventHandler(this.OnValueChange);
            _gifColorLabel.AutoSize = true;
            _gifColorLabel.Location = new System.Drawing.Point(124, 88);
            _gifColorLabel.Size = new System.Drawing.Size(35, 13);
            _jpegQualityValue.Location = new System.Drawing.Point(447, 60);
            _jpegQualityValue.Size = new System.Drawing.Size(120, 20);
            _jpegQualityValue.Changed += new System.EventHandler(this.OnValueChange);
            _jpgCompressionLabel.AutoSize = true;
            _jpgCompressionLabel.Location = new System.Drawing.Point(124, 62);
            _jpgCompressionLabel.Size = new System.Drawing.Size(35, 13);
            _imageQualityValue.Location = new System.Drawing.Point(447, 34);
            _imageQualityValue.Min = 10F;
            _imageQualityValue.Size = new System.Drawing.Size(120, 20);
            _imageQualityValue.Value = 10F;
            _imageQualityValue.Changed += new System.EventHandler(this.OnValueChange);
            _imageQualityLabel.AutoSize = true;
            _imageQualityLabel.Location = new System.Drawing.Point(124, 36);
            _imageQualityLabel.Size = new System.Drawing.Size(35, 13);
            pictureBox2.Image = Resources.imageicon;
            pictureBox2.Location = new System.Drawing.Point(6, 19);
            pictureBox2.Size = new System.Drawing.Size(48, 48);
            _sizeValueLabel.AutoSize = true;
            _sizeValueLabel.Location = new System.Drawing.Point(175, 343);
            _sizeValueLabel.Size = new System.Drawing.Size(35, 13);
            _previewButton.Location = new System.Drawing.Point(293, 376);
            _previewButton.Size = new System.Drawing.Size(104, 23);
            _previewButton.Clicked += new System.EventHandler(this._previewButton_Click);
            _browserPreviewButton.Location = new System.Drawing.Point(103, 376);
            _browserPreviewButton.Size = new System.Drawing.Size(184, 23);
            _browserPreviewButton.Clicked += new System.EventHandler(this._browserPreviewButton_Click);
            _imageGroup.Add(_transparencyCombo);
            _imageGroup.Add(_transparencyLabel);
            _imageGroup.Add(_gifColorValue);
            _imageGroup.Add(_gifColorLabel);
            _imageGroup.Add(_jpegQualityValue);
            _imageGroup.Add(_jpgCompressionLabel);
            _imageGroup.Add(_imageQualityValue);
            _imageGroup.Add(_imageQualityLabel);
            _imageGroup.Add(pictureBox2);
            _textGroup.Add(_textQualityValue);
            _textGroup.Add(_textQualityLabel);
            _textGroup.Add(pictureBox1);
            Controls.Add(_browserPreviewButton);
            Controls.Add(_previewButton);
            Controls.Add(_sizeValueLabel);
            Controls.Add(_imageGroup);
            Controls.Add(_textGroup);
            Controls.Add(_sizeLabel);
            Controls.Add(_createButton);
            Controls.Add(_cancelButton);
            Controls.Add(_presetCombo);
            Controls.Add(_presetLabel);

        }

        private void SetText() {
            Text = Properties.Resources.BannerSettingsTitle;
            _presetLabel.Text = Properties.Resources.BannerSettingsPreset;
            _presetCombo.AddItem(Properties.Resources.BannerSettingsPresetHigh);
            _presetCombo.AddItem(Properties.Resources.BannerSettingsPresetMedium);
            _presetCombo.AddItem(Properties.Resources.BannerSettingsPresetLow);
            _presetCombo.AddItem(Properties.Resources.BannerSettingsPresetAdWords);
            _presetCombo.AddItem(Properties.Resources.BannerSettingsPresetCustom);
            _textGroup.Text = Properties.Resources.BannerSettingsTextTitle;
            _imageGroup.Text = Properties.Resources.BannerSettingsImageTitle;
            _sizeLabel.Text = Properties.Resources.BannerSettingsSize;
            _createButton.Text = Properties.Resources.BannerSettingsButtonCreate;
            _cancelButton.Text = Properties.Resources.cancelButton;
            _textQualityLabel.Text = Properties.Resources.BannerSettingsTextQuality;
            _imageQualityLabel.Text = Properties.Resources.BannerSettingsImageQuality;
            _jpgCompressionLabel.Text = Properties.Resources.BannerSettingsJpegQuality;
            _gifColorLabel.Text = Properties.Resources.BannerSettingsGifColors;
            _transparencyLabel.Text = Properties.Resources.BannerSettingsTransparencyQuality;
            _previewButton.Text = Properties.Resources.previewLabel;
            _browserPreviewButton.Text = Properties.Resources.previewBrowserLabel;
            // Item order matters: indices 0, 1 and 2 are the transparency levels 0, 1 and 2 that
            // the presets and the computing dialog write straight into SelectedIndex.
            _transparencyCombo.AddItem(Properties.Resources.BannerSettingsTransparencyHigh);
            _transparencyCombo.AddItem(Properties.Resources.BannerSettingsTransparencyLow);
            _transparencyCombo.AddItem(Properties.Resources.BannerSettingsTransparencyNone);
        }

        private void updateEnable() {
            // Index 4 is the custom entry added last in SetText. Any other selection locks all
            // five quality controls.
            bool enable = _presetCombo.SelectedIndex == 4;
            _textQualityValue.Enabled = enable;
            _imageQualityValue.Enabled = enable;
            _jpegQualityValue.Enabled = enable;
            _gifColorValue.Enabled = enable;
            _transparencyCombo.Enabled = enable;

        }

        /// <summary>
        /// Hooked to the combo's Clicked event and also called from the constructor. Indices follow
        /// SetText: 0 high, 1 medium, 2 low, 3 AdWords, 4 custom. The custom branch writes nothing,
        /// so the previous preset's values stay as the starting point for editing.
        /// </summary>
        private void _presetCombo_SelectedIndexChanged(object sender, EventArgs e) {
            updateEnable();

            _recomputeSizeAuto = false;
            if (_presetCombo.SelectedIndex == 3) {
                BannerSettingsAdWordComputing dlg = new BannerSettingsAdWordComputing();

                // Blocks until the computing dialog has finished its search and closed. Its
                // properties then hold the last step's values.
                dlg.ShowModal();

                _textQualityValue.Value = dlg.TextQuality;
                _imageQualityValue.Value = dlg.ImageQuality;
                _jpegQualityValue.Value = dlg.JpegQuality;
                // The search floors are 3 GIF colours and text and image quality of 10. These stay
                // within the Min values set on these controls: 2 for GIF colours and 10 for text
                // and image quality.
                _gifColorValue.Value = dlg.GifQuality;
                _transparencyCombo.SelectedIndex = dlg.TransparencyQuality;
            } else if (_presetCombo.SelectedIndex == 0) {
                _textQualityValue.Value = 100;
                _imageQualityValue.Value = 100;
                _jpegQualityValue.Value = 100;
                _gifColorValue.Value = 255;
                _transparencyCombo.SelectedIndex = 0;
            } else if (_presetCombo.SelectedIndex == 1) {
                _textQualityValue.Value = 100;
                _imageQualityValue.Value = 100;
                _jpegQualityValue.Value = 30;
                _gifColorValue.Value = 128;
                _transparencyCombo.SelectedIndex = 0;
            } else if (_presetCombo.SelectedIndex == 2) {
                _textQualityValue.Value = 50;
                _imageQualityValue.Value = 50;
                _jpegQualityValue.Value = 10;
                _gifColorValue.Value = 64;
                _transparencyCombo.SelectedIndex = 1;
            } else if (_presetCombo.SelectedIndex == 4) {
             
            }
            // The flag is restored before the single UpdateSize call, so later manual edits
            // trigger updates again.
            _recomputeSizeAuto = true;
            UpdateSize();

        }

        private void setCombo() {

        }

        /// <summary>
        /// Hides and disposes the dialog without saving.
        /// </summary>
        private void _cancelButton_Click(object sender, System.EventArgs e) {
            Visible = false;
            Dispose();
        }

        /// <summary>
        /// Only a confirmed file dialog closes this form. Cancelling the file dialog leaves this
        /// one open with its settings.
        /// </summary>
        private void _createButton_Click(object sender, System.EventArgs e) {

            SESaveDialog dlg = new SESaveDialog();

            dlg.SetFilter(Properties.Resources.FilterSwfDocuments);

            if (dlg.Show()) {
                GeneralTool.CleanGC();

                WaitCursor = true;
                _recomputeSizeAuto = false;

                
                _recomputeSizeAuto = true;

                WaitCursor = false;
                Visible = false;
                Dispose();
            }
        }


        /// <summary>
        /// Shared handler for all five quality controls, including the transparency combo.
        /// </summary>
        private void OnValueChange(object sender, EventArgs e) {
            if (_recomputeSizeAuto) {
                UpdateSize();
            }
        }

        private void UpdateSize() {





        }

      
        private void _previewButton_Click(object sender, EventArgs e) {



        }

        private void _browserPreviewButton_Click(object sender, EventArgs e) {






        }
    }
}
