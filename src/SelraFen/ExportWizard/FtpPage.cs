/*
 * Collects FTP connection data for publishing to the user's own server and can test that
 * connection. OnShow fills the fields from PublicationSettings, and OnHide writes them all back.
 * Only a forward hide that is not an exit then calls RegenerateBannerAndHtml, which uses FTPHost
 * and FTPDir to build the public address. The test button builds an FTPHelper from the current
 * field values and shows the result in a label. The anonymous check box disables the user and
 * password fields through UpdateGUI.
 */
using System;
using SEForms.Forms;
using GalleNia.Tools;
using System.Drawing;
using System.Web.UI;
using GalleNia.SEControls;

namespace GalleNia.SelraFen.ExportWizard
{
    class FtpPage : SEWizardPage
    {
        private SELabel _hostLabel = new SELabel();
        private SELabel _dirLabel = new SELabel();
        private SELabel _userLabel = new SELabel();
        private SELabel _passLabel = new SELabel();
        private SELabel _testResultLabel = new SELabel();

        private SECheckBox _anonCheck = new SECheckBox();
        private SETextBox _hostTextBox = new SETextBox();
        private SETextBox _dirTextBox = new SETextBox();
        private SETextBox _userTextBox = new SETextBox();
        private SETextBox _passTextBox = new SETextBox(true);


        private SEButton _testButton = new SEButton();

        /// <summary>
        /// This field is stored as FTPDefaultHost and is the directory given to
        /// FTPHelper.DirectoryFTP in the test. The directory field above, FTPDir, is used only for
        /// the public address.
        /// </summary>
        private SELabel _defaultHostDirLabel = new SELabel();
        private SELabel _defaultHostDirInfoLabel = new SELabel();
        private SETextBox _defaultHostDirTextBox = new SETextBox();
        private SELabel _infoLabel = new SELabel();


        public FtpPage()
        {
            Title = Properties.Resources.BannerWizardFtp_Title;
            SubTitle = Properties.Resources.BannerWizardFtp_Title;
            _hostLabel.Text = Properties.Resources.BannerWizardFtp_Host;
            _dirLabel.Text = Properties.Resources.BannerWizardFtp_Dir;
            _userLabel.Text = Properties.Resources.BannerWizardFtp_User;
            _passLabel.Text = Properties.Resources.BannerWizardFtp_Pass;
            _anonCheck.Text = Properties.Resources.BannerWizardFtp_Anon;
            _testButton.Text = Properties.Resources.BannerWizardFtp_Test;
            _infoLabel.Text = Properties.Resources.BannerWizardFtp_info;
            _defaultHostDirLabel.Text = Properties.Resources.BannerWizardFTP_defaultHostLabel;
            _defaultHostDirInfoLabel.Text = Properties.Resources.BannerWizardFTP_defaultHostInfoLabel;
            _testResultLabel.Text = string.Empty; 

            _hostLabel.AutoSize = true;
            _dirLabel.AutoSize = true;
            _userLabel.AutoSize = true;
            _passLabel.AutoSize = true;
            _anonCheck.AutoSize = true;
            _infoLabel.AutoSize = true;
            _defaultHostDirLabel.AutoSize = true;
            _defaultHostDirInfoLabel.AutoSize = false;
            _defaultHostDirInfoLabel.TextColor = Color.Gray;

            // location
            _infoLabel.Location = new Point(60, 50);
            // Rows are 30 pixels apart starting at y 80; labels sit at x 40 or 60, and inputs at x
            // 200, 300 pixels wide.
            _hostLabel.Location = new Point(40, 80);
            _hostTextBox.Location = new Point(200, 80);
            _hostTextBox.Size = new Size(300, 25);
            _dirLabel.Location = new Point(40, 110);
            _dirTextBox.Location = new Point(200, 110);
            _dirTextBox.Size = new Size(300, 25);
            _defaultHostDirLabel.Location = new Point(40, 140);
            _defaultHostDirTextBox.Location = new Point(200, 140);
            _defaultHostDirTextBox.Size = new Size(300, 25);
            _defaultHostDirInfoLabel.Location = new Point(200, 170);
            _defaultHostDirInfoLabel.Size = new Size(300, 55);
            
            _anonCheck.Location = new Point(40, 200);
            _userLabel.Location = new Point(60, 230);
            _userTextBox.Location = new Point(200, 230);
            _userTextBox.Size = new Size(300, 25);
            _passLabel.Location = new Point(60, 260);
            _passTextBox.Location = new Point(200, 260);
            _passTextBox.Size = new Size(300, 25);
            _testButton.Size = new Size(160, 25);
            _testButton.Location = new Point(420, 300);

            _testResultLabel.AutoSize = true;
            _testResultLabel.Location = new Point(10, 300);
            
            _testButton.Clicked += new EventHandler(_testButton_Clicked);
            _anonCheck.Clicked += new EventHandler(_anonCheck_Clicked);

            Add(_hostLabel);
            Add(_dirLabel);
            Add(_anonCheck);
            Add(_userLabel);
            Add(_passLabel);
            Add(_hostTextBox);
            Add(_dirTextBox);
            Add(_defaultHostDirTextBox);
            Add(_userTextBox);
            Add(_passTextBox);
            Add(_testButton);
            Add(_infoLabel);
            Add(_testResultLabel);
            Add(_defaultHostDirInfoLabel);
            Add(_defaultHostDirLabel);
        }

        void _anonCheck_Clicked(object sender, EventArgs e)
        {
            UpdateGUI();
        }

        void _testButton_Clicked(object sender, EventArgs e)
        {
            // Disabling the button and calling DoEvents lets the form repaint before Test runs on
            // this thread.
            _testResultLabel.Text = string.Empty;
            _testButton.Enabled = false;
            _parent.WaitCursor = true;
            SEApplication.DoEvents();
            FTPHelper ftp = new FTPHelper();

            // Values come straight from the fields, so a test needs no prior OnHide. The FTPDir
            // field is not passed.
            ftp.Anonymous = _anonCheck.Checked;
            ftp.Hostname = _hostTextBox.Text;
            ftp.Password = _passTextBox.Text;
            ftp.Username = _userTextBox.Text;
            ftp.DirectoryFTP = _defaultHostDirTextBox.Text;

            bool conn = ftp.Test();

            if (conn)
            {
                _testResultLabel.TextColor = Color.Green;
                _testResultLabel.Text = Properties.Resources.BannerWizardFtp_TestOk;
            }
            else
            {
                _testResultLabel.TextColor = Color.Red;
                // The error resource and LastError are joined with no separator.
                _testResultLabel.Text = Properties.Resources.BannerWizardFtp_TestError + ftp.LastError;
            }

            // Restored after either outcome, so the test can be run again.
            _testButton.Enabled = true;
            _parent.WaitCursor = false;
        }      

        private void UpdateGUI()
        {
            // Only the enabled state changes. The typed user and password are kept and are still
            // saved by OnHide.
            if (_anonCheck.Checked)
            {
                _userLabel.Enabled = false;
                _userTextBox.Enabled = false;           
                _passLabel.Enabled = false;
                _passTextBox.Enabled = false;
            }
            else
            {
                _userLabel.Enabled = true;
                _userTextBox.Enabled = true;
                _passLabel.Enabled = true;
                _passTextBox.Enabled = true;
            }
        }

        public override void OnShow(bool backward)
        {
                                  
            _hostTextBox.Text = PublicationSettings.FTPHost;
            _dirTextBox.Text = PublicationSettings.FTPDir;
            _userTextBox.Text = PublicationSettings.FTPUser;
            _passTextBox.Text = PublicationSettings.FTPPass;
            _anonCheck.Checked = PublicationSettings.FTPAnon;
            _defaultHostDirTextBox.Text = PublicationSettings.FTPDefaultHost;

            // Called explicitly so the user and password fields match the loaded FTPAnon flag.
            UpdateGUI();            
        }

        public override void OnHide(bool backward, bool exit)
        {
            PublicationSettings.FTPHost = _hostTextBox.Text;
            PublicationSettings.FTPDir = _dirTextBox.Text;
            PublicationSettings.FTPUser = _userTextBox.Text;
            PublicationSettings.FTPPass = _passTextBox.Text;
            PublicationSettings.FTPAnon = _anonCheck.Checked;
            PublicationSettings.FTPDefaultHost = _defaultHostDirTextBox.Text;

            // Going back or exiting only saves the fields. Moving forward also rebuilds the
            // banner, the HTML and the file list before the upload and final pages that follow.
            if (!backward && !exit)
            {
                (_parent as BannerExportWizard).RegenerateBannerAndHtml();
            }
        }
    }
}
