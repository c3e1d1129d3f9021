/*
 * Lets the user pick where the banner is published: a local folder, the hosting server or their
 * own FTP server. For the hosting server, Next stays disabled until an e-mail address passes a
 * basic check. OnShow loads the choice and the e-mail from PublicationSettings and syncs the
 * controls. OnHide writes both back and has the wizard adjust the later pages through UpdatePages.
 * The three radio buttons share one click handler, which toggles the e-mail controls and re-runs
 * the e-mail check; every text change re-runs the check as well.
 */
using System;
using SEForms.Forms;
using System.Drawing;
using GalleNia.SEControls;

namespace GalleNia.SelraFen.ExportWizard
{
    class DestinationPage : SEWizardPage
    {
        private SERadioButton _locallyRadio = new SERadioButton();
        private SERadioButton _ftpServer = new SERadioButton();
        private SERadioButton _beServer = new SERadioButton();
        private SELabel _emailLabel = new SELabel();
        private SETextBox _emailTextbox = new SETextBox();
        private SELabel _emailInfoLabel = new SELabel();

        public DestinationPage()
        {
            _locallyRadio.Text = Properties.Resources.BannerWizardDest_Locally;
            _ftpServer.Text = Properties.Resources.BannerWizardDest_Ftp;
            _beServer.Text = Properties.Resources.BannerWizardDest_Banner;
            Title = Properties.Resources.BannerWizardDest_Title;
            SubTitle = Properties.Resources.BannerWizardDest_Subtitle;
            _emailLabel.Text = Properties.Resources.BannerWizardDest_EmailLabel;
            _emailInfoLabel.Text = Properties.Resources.BannerWizardDest_EmailInfo;
            _emailInfoLabel.TextColor = Color.Gray;
            _emailLabel.AutoSize = true;
            _emailInfoLabel.AutoSize = false;

            // Each radio button is grouped with both of the others, in both directions.
            _locallyRadio.GroupedWith(_ftpServer);
            _locallyRadio.GroupedWith(_beServer);
            _ftpServer.GroupedWith(_locallyRadio);
            _ftpServer.GroupedWith(_beServer);
            _beServer.GroupedWith(_locallyRadio);
            _beServer.GroupedWith(_ftpServer);

            _locallyRadio.AutoSize = true;
            _beServer.AutoSize = true;
            _ftpServer.AutoSize = true;            

            // On screen the order is local (y 100), FTP (y 140), hosting server (y 180), which
            // differs from the Add order below.
            _locallyRadio.Location = new Point(40, 100);
            _beServer.Location = new Point(40, 180);
            _ftpServer.Location = new Point(40, 140);
            _emailLabel.Location = new Point(100, 220);
            _emailTextbox.Location = new Point(200, 220);
            _emailTextbox.Size = new Size(300, 25);
            _emailInfoLabel.Location = new Point(200, 250);
            _emailInfoLabel.Size = new Size(300, 100);

            Add(_locallyRadio);
            Add(_beServer);
            Add(_ftpServer);
            Add(_emailInfoLabel);
            Add(_emailLabel);
            Add(_emailTextbox);

            _locallyRadio.Clicked += new EventHandler(_locallyRadio_Clicked);
            _beServer.Clicked += new EventHandler(_locallyRadio_Clicked);
            _ftpServer.Clicked += new EventHandler(_locallyRadio_Clicked);
            _emailTextbox.Changed += new EventHandler(_emailTextbox_Changed);
        }

        void _emailTextbox_Changed (object sender, EventArgs e)
        {
 	        checkEmail();
        }
       
        /// <summary>
        /// Shared by all three radios and also called by OnShow with null arguments. The e-mail
        /// controls are enabled only when the hosting server is chosen.
        /// </summary>
        void _locallyRadio_Clicked(object sender, EventArgs e)
        {
            if (_beServer.Checked)
            {
                _emailInfoLabel.Enabled = true;
                _emailLabel.Enabled = true;
                _emailTextbox.Enabled = true;
            }
            else
            {
                _emailInfoLabel.Enabled = false;
                _emailLabel.Enabled = false;
                _emailTextbox.Enabled = false;
            }

            checkEmail();
        }

        private void checkEmail()
        {
            if (_beServer.Checked)
            {
                if (_emailTextbox.Text != string.Empty)
                {
                    if (_emailTextbox.Text.Contains("@"))
                    {
                        if (_emailTextbox.Text.Contains("."))
                        {
                            if (_emailTextbox.Text.Length > 5)
                            {
                                EnableNext(true);
                            }
                            else EnableNext(false);
                        }
                        else EnableNext(false);
                    }
                    else EnableNext(false);
                }
                else EnableNext(false);
            }
            else EnableNext(true); // if upload for publishing is disabled you can continue all time
        }

        public override void OnShow(bool backward)
        {
            int destination = PublicationSettings.Destination;
            // A stored value outside 0 to 2 checks none of the radios here.
            if (destination == 0) _locallyRadio.Checked = true;
            if (destination == 1) _beServer.Checked = true;
            if (destination == 2) _ftpServer.Checked = true;

            string email = PublicationSettings.Email;
            _emailTextbox.Text = email;

            // Brings the e-mail controls and the Next button in line with the loaded values.
            _locallyRadio_Clicked(null, null);
        }

        public override void OnHide(bool backward, bool exit)
        {
            // Defaults to 0 when no radio is checked. If several were checked, the last test would
            // win.
            int destination = 0;
            if (_locallyRadio.Checked) destination = 0;
            if (_beServer.Checked) destination = 1;
            if (_ftpServer.Checked) destination = 2;

            // The e-mail is stored whatever the destination, and UpdatePages follows on every
            // hide, including going back or exiting.
            PublicationSettings.Destination = destination;
            PublicationSettings.Email = _emailTextbox.Text;
            (_parent as BannerExportWizard).UpdatePages();
        }
    }
}
