/*
 * Modal settings form for choosing whether a countdown plays music, which audio file it uses and
 * whether that music loops. The caller sets AudioEnabled, Filename and AudioLoop before showing
 * it. Those setters push the values into the controls, and AudioEnabled also runs UpdateUI so the
 * file and loop controls are enabled only while the music radio is checked. Radio and loop choices
 * reach the backing fields only when OK is pressed, but browsing copies the chosen file into a
 * temporary folder and stores that copy's path at once. DialogClosedWithOk tells the caller which
 * button closed the form.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;

using SEForms.Forms;
using SEForms.Skin;
using SEForms.Interfaces;

using GalleNia;
using GalleNia.Tools;
using GalleNia.DataHandling;
using GalleNia.Properties;

namespace GalleNia.EasyCountdown
{
    class AudioSettingsDlg : SEForm
    {
        /// <summary>
        /// Backing values the caller reads after the dialog closes; _audioEnabled and _audioLoop
        /// are copied from the controls only in the OK handler.
        /// </summary>
        private bool _audioEnabled;
        private string _filename;
        private bool _audioLoop;

        private SERadioButton _noMusicRadio = new SERadioButton();
        private SERadioButton _musicRadio = new SERadioButton();
        private SETextBox _filenameBox = new SETextBox();
        private SEButton _filenameButton = new SEButton();
        private SEButton _okButton = new SEButton();
        private SEButton _cancelButton = new SEButton();
        private SECheckBox _loopCheckBox = new SECheckBox();
        private SELabel _filenameLabel = new SELabel();

        /// <summary>
        /// Places every control at a fixed pixel position on the 600 by 300 form, adds the
        /// controls, and then wires their click handlers.
        /// </summary>
        public AudioSettingsDlg(SEForm parent) 
            : base(600, 300, false, false, parent)
        {
            this.Text = GalleNia.Properties.Resources.musicGroupText;

            _noMusicRadio.Text = GalleNia.Properties.Resources.Countdown_nomusic;
            _musicRadio.Text = GalleNia.Properties.Resources.Countdown_music;
            _filenameLabel.Text = GalleNia.Properties.Resources.Countdown_audioFilename;
            _filenameButton.Text = "...";
            _loopCheckBox.Text = GalleNia.Properties.Resources.Countdown_LoopMusic;
            _okButton.Text = GalleNia.Properties.Resources.okLabel;
            _cancelButton.Text = GalleNia.Properties.Resources.cancelButton;

            _noMusicRadio.Location = new System.Drawing.Point(20, 30);
            _noMusicRadio.Size = new System.Drawing.Size(400, 20);
            _musicRadio.Location = new System.Drawing.Point(20, 60);
            _musicRadio.Size = new System.Drawing.Size(400, 20);
            _filenameLabel.AutoSize = true;
            _filenameLabel.Location = new System.Drawing.Point(40, 90);
            _filenameBox.Location = new System.Drawing.Point(150, 90);
            _filenameBox.Size = new System.Drawing.Size(380, 20);
            _filenameButton.Location = new System.Drawing.Point(540, 90);
            _filenameButton.Size = new System.Drawing.Size(50, 20);
            _loopCheckBox.AutoSize = true;
            _loopCheckBox.Location = new System.Drawing.Point(40, 120);
            _okButton.Size = new Size(150, 30);
            _okButton.Location = new Point(250, 260);
            _cancelButton.Size = new Size(150, 30);
            _cancelButton.Location = new Point(420, 260);
            
            this.Controls.Add(_noMusicRadio);
            this.Controls.Add(_musicRadio);
            this.Controls.Add(_filenameLabel);
            this.Controls.Add(_filenameBox);
            this.Controls.Add(_filenameButton);
            this.Controls.Add(_loopCheckBox);
            this.Controls.Add(_okButton);
            this.Controls.Add(_cancelButton);

            // The box is read-only, so a path can only come from the browse button or the Filename
            // setter.
            _filenameBox.ReadOnly = true;
            // _audioEnabled still holds its default false here, so the form starts with no music
            // chosen and the dependent controls disabled until the AudioEnabled setter runs.
            if (_audioEnabled)
            {
                _musicRadio.Checked = true;
                _noMusicRadio.Checked = false;
                _filenameLabel.Enabled = true;
                _filenameButton.Enabled = true;
                _filenameBox.Enabled = true;
                _loopCheckBox.Enabled = true;
            }
            else
            {
                _musicRadio.Checked = false;
                _noMusicRadio.Checked = true;
                _filenameLabel.Enabled = false;
                _filenameButton.Enabled = false;
                _filenameBox.Enabled = false;
                _loopCheckBox.Enabled = false;
            }
            _noMusicRadio.Clicked += new EventHandler(_noMusicRadio_Clicked);
            _musicRadio.Clicked += new EventHandler(_musicRadio_Clicked);
            _filenameButton.Clicked += new EventHandler(_filenameButton_Clicked);
            _loopCheckBox.Clicked += new EventHandler(_loopCheckBox_Clicked);
            _okButton.Clicked += new EventHandler(_okButton_Clicked);
            _cancelButton.Clicked += new EventHandler(_cancelButton_Clicked);
            
        }
        #region Property
        public bool AudioEnabled
        {
            get { return _audioEnabled; }
            set 
            {
                _audioEnabled = value;
                // Both radios are set explicitly, and UpdateUI then brings the dependent controls
                // into line with the new choice.
                _noMusicRadio.Checked = !value;
                _musicRadio.Checked = value;
                UpdateUI();
            }
        }
        public bool AudioLoop
        {
            get { return _audioLoop; }
            set 
            { 
                _audioLoop = value; 
                _loopCheckBox.Checked = value; 
            }
        }
        /// <summary>
        /// This value can also change while the dialog is open, through the browse button, and
        /// Cancel does not restore it.
        /// </summary>
        public string Filename
        {
            get { return _filename; }
            set { _filename = value; _filenameBox.Text = value; }
        }

        #endregion Property

        private void _cancelButton_Clicked(object sender, EventArgs e)
        {
            // The radio and loop fields keep the values they had before the dialog opened, so
            // those changes are discarded.
            this.DialogClosedWithOk = false;
            this.Close();
        }

        private void _okButton_Clicked(object sender, EventArgs e)
        {
            this.DialogClosedWithOk = true;
            // Control states are captured only here; reading the properties after Cancel returns
            // the values the caller originally set.
            _audioEnabled = _musicRadio.Checked;
            _audioLoop = _loopCheckBox.Checked;
            this.Close();
        }

        private void _loopCheckBox_Clicked(object sender, EventArgs e)
        {
        }

        void _filenameButton_Clicked(object sender, EventArgs e)
        {
            SEOpenDialog openDlg = new SEOpenDialog();
            openDlg.SetFilter(Resources.FilterMusicNoWMA);
            if (openDlg.Show())
            {
                // The target path is the temporary folder, a backslash, the main form's TmpPath as
                // it stands, and then the chosen file's bare name.
                string fn = GeneralTool.GetTmpPath() + "\\" + MainForm.Instance().TmpPath + GeneralTool.GetFilename(openDlg.Filename);
                
                try
                {
                    GeneralTool.CopyFileOverwrite(openDlg.Filename, fn);
                }
                catch (IOException)
                {
                    // A failed copy returns silently and leaves the previous filename in place.
                    return;
                }

                _filename = fn;
                _filenameBox.Text = _filename;
            }
        }

        private void _musicRadio_Clicked(object sender, EventArgs e)
        {
            UpdateUI();
        }
        private void _noMusicRadio_Clicked(object sender, EventArgs e)
        {
            UpdateUI();
        }
        /// <summary>
        /// This is the one place that maps the music radio's state to the enabled state of the
        /// label, text box, browse button and loop check box.
        /// </summary>
        private void UpdateUI()
        {
            if (_musicRadio.Checked)
            {
                _filenameLabel.Enabled = true;
                _filenameButton.Enabled = true;
                _filenameBox.Enabled = true;
                _loopCheckBox.Enabled = true;
            }
            else
            {
                _filenameLabel.Enabled = false;
                _filenameButton.Enabled = false;
                _filenameBox.Enabled = false;
                _loopCheckBox.Enabled = false;
            }
        }
    }
}
