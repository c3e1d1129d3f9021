/*
 * Searches for banner quality settings whose exported size fits a 50,000-byte limit. Once the form
 * is shown, it calls compute repeatedly. Each pass lowers one setting through computeAdwordValue,
 * asks BannerExporter.ComputeSize for the new size, updates the labels and pumps events. The loop
 * ends, and the form closes, when the size is at or under the limit or nothing can be lowered
 * further. The caller then reads the five quality properties.
 */
using System;


using GalleNia.Properties;

using SEForms.Forms;

namespace GalleNia.SelraFen {

    internal class BannerSettingsAdWordComputing : SEForm {
        SELabel _currentSizeLabel;
        SELabel _googleSizeLabel;
        SELabel _labelComputing;
        SEProgressBar progressBar1;

        int _textQuality = 100;
        int _imageQuality = 100;
        int _jpegQuality = 100;
        int _gifQuality = 255;
        int _transQuality = 0;
        /// <summary>
        /// Target size in bytes, shown in the second label and compared with each measured size.
        /// </summary>
        int _totalSize = 50000;
        int _currentSize = 0;
        /// <summary>
        /// Step counter shown in the computing label; it goes up by one after each measurement.
        /// </summary>
        int _number = 1;

        public BannerSettingsAdWordComputing()
            : base(492, 121, false, true, MainForm.Instance()) {
                InitializeComponent();
                SetText();
        }

        /// <summary>
        /// The Shown handler runs the whole search on the UI thread and then closes the form, so a
        /// modal caller regains control only after the search has finished.
        /// </summary>
        private void InitializeComponent() {
            progressBar1 = new SEProgressBar();
            _currentSizeLabel = new SELabel();
            _googleSizeLabel = new SELabel();
            _labelComputing = new SELabel();

            progressBar1.Location = new System.Drawing.Point(12, 12 + 32);
            progressBar1.Size = new System.Drawing.Size(468, 23);
            progressBar1.SetUnlimited();

            _currentSizeLabel.AutoSize = true;
            _currentSizeLabel.Location = new System.Drawing.Point(12, 12 + 78);
            _currentSizeLabel.Size = new System.Drawing.Size(35, 13);

            _googleSizeLabel.AutoSize = true;
            _googleSizeLabel.Location = new System.Drawing.Point(242, 12 + 78);
            _googleSizeLabel.Size = new System.Drawing.Size(35, 13);

            _labelComputing.AutoSize = true;
            _labelComputing.Location = new System.Drawing.Point(12, 9);
            _labelComputing.Size = new System.Drawing.Size(52, 17);

            Controls.Add(_labelComputing);
            Controls.Add(_googleSizeLabel);
            Controls.Add(_currentSizeLabel);
            Controls.Add(progressBar1);

            ForceShow = true;
            Shown += delegate {
                do {
                } while (compute());
                Close();

            };
        }

        private void SetText() {
            Text = Properties.Resources.BannerSettingsGoogleComputingTitle;
            _googleSizeLabel.Text = Properties.Resources.BannerSettingsGoogleComputingTotal + " " + _totalSize + " bytes";
            _currentSizeLabel.Text = String.Empty;
            _labelComputing.Text = String.Empty;
        }

      

        /// <summary>
        /// Runs one search step and returns true while another step is needed. It returns false
        /// when computeAdwordValue has nothing left to lower, or when the measured size is at or
        /// below _totalSize. Only image and text quality are passed to ComputeSize. DoEvents lets
        /// the labels repaint, since the loop blocks the UI thread.
        /// </summary>
        private bool compute() {
            if (!computeAdwordValue()) {
                return false;
          }
            _currentSize = BannerExporter.ComputeSize(_imageQuality, _textQuality);
            _currentSizeLabel.Text = Properties.Resources.BannerSettingsGoogleComputingCurrent + _currentSize + " bytes";
            _labelComputing.Text = Properties.Resources.BannerSettingsGoogleComputingTitle2 + _number;
            SEApplication.DoEvents();
            _number++;
            if (_currentSize <= _totalSize) {
                return false;
            }

            return true;
        }

        public int TextQuality {
            get { return _textQuality; }
        }
        public int ImageQuality {
            get { return _imageQuality; }
        }
        public int JpegQuality {
            get { return _jpegQuality; }
        }
        public int GifQuality {
            get { return _gifQuality; }
        }
        public int TransparencyQuality {
            get { return _transQuality; }
        }

        /// <summary>
        /// Lowers one setting per call, always taking the first rule that still holds, so the check
        /// order is the order of degradation. Traced from the defaults: JPEG 100 to 30 by 10,
        /// transparency 0 to 1, GIF 255 to 63 by 8, image then text 100 to 50, transparency to 2,
        /// JPEG 30 to 5, GIF 63 to 3, then image and text 50 to 10.
        /// </summary>
        private bool computeAdwordValue() {

            // Above 75,000 bytes with the default target, transparency drops to 1 before any JPEG
            // step. This can fire only once, because it requires level 0.
            if (_currentSize > (_totalSize * 1.5f) && _transQuality == 0) {
                _transQuality = 1;
                return true;
            }
            if (_jpegQuality > 30) {
                _jpegQuality -= 10;
                return true;
            }
            if (_transQuality == 0) {
                _transQuality = 1;
                return true;
            }
            if (_gifQuality > 64) {
                _gifQuality -= 8;
                return true;
            }
            if (_imageQuality > 50) {
                _imageQuality -= 10;
                return true;
            }
            if (_textQuality > 50) {
                _textQuality -= 10;
                return true;
            }
            if (_transQuality < 2) {
                _transQuality = 2;
                return true;
            }

            if (_jpegQuality > 5) {
                _jpegQuality -= 5;
                return true;
            }

            if (_gifQuality > 4) {
                _gifQuality -= 4;
                return true;
            }
            if (_imageQuality > 10) {
                _imageQuality -= 10;
                return true;
            }
            if (_textQuality > 10) {
                _textQuality -= 10;
                return true;
            }
            // Reached only when every setting sits at its floor. False ends the loop with the
            // floor values left in place.
            MainForm.DisplayMessage(Properties.Resources.BannerSettingsUnableToCompressForAdwords);
            return false;

        }
    }
}
