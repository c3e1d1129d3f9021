/*
 * Builds a fixed dialog owned by the main window that shows the logo, name, version and website
 * link, laid out right-aligned beside the logo; the OK button only closes it.
 */
using System;
using System.Drawing;
using SEForms.Forms;

namespace GalleNia
{
    /// <summary>
    /// About box: the program's name, its version (MainForm.VERSION) and its website.
    /// </summary>
    public class AboutSelraFen : SEForm
    {
        private SEButton _okButton;
        private SEPictureBox _pictureBox;
        private SELabel _nameLabel;
        private SELabel _versionLabel;
        private SELinkLabel _linkLabel;

        public AboutSelraFen(MainForm parent)
            : base(435, 200, false, false, parent)
        {
            InitializeComponent();
            Text = "SelraFen";
            // Set here because InitializeComponent creates the version label but leaves its text
            // empty.
            _versionLabel.Text = "Version " + MainForm.VERSION;
        }

        private void _okButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            _okButton = new SEButton();
            _pictureBox = new SEPictureBox();
            _nameLabel = new SELabel();
            _versionLabel = new SELabel();
            _linkLabel = new SELinkLabel();

            _pictureBox.Image = Properties.Resources.logo_be;
            _pictureBox.Location = new Point(12, 12);
            _pictureBox.Size = new Size(128, 128);

            _nameLabel.AutoSize = false;
            _nameLabel.Big = true;
            _nameLabel.Location = new Point(160, 12);
            _nameLabel.Size = new Size(263, 44);
            _nameLabel.Alignment = SELabel.Align.RIGHT;
            _nameLabel.Text = "SelraFen";

            _versionLabel.AutoSize = false;
            _versionLabel.Location = new Point(160, 64);
            _versionLabel.Size = new Size(263, 16);
            _versionLabel.Alignment = SELabel.Align.RIGHT;

            // The website MainForm's Help > Website opens.
            _linkLabel.AutoSize = false;
            _linkLabel.Location = new Point(160, 96);
            _linkLabel.Size = new Size(263, 16);
            _linkLabel.Text = "www.adstudio.example";
            _linkLabel.Url = "http://www.adstudio.example";
            _linkLabel.Alignment = SELinkLabel.Align.RIGHT;

            _okButton.Location = new Point(348, 165);
            _okButton.Size = new Size(75, 23);
            _okButton.Text = Properties.Resources.okLabel;
            _okButton.Clicked += _okButton_Click;

            Controls.Add(_versionLabel);
            Controls.Add(_nameLabel);
            Controls.Add(_linkLabel);
            Controls.Add(_pictureBox);
            Controls.Add(_okButton);
        }
    }
}
