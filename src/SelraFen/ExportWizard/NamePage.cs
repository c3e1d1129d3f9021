using System;
using SEForms.Forms;
using System.Drawing;

namespace GalleNia.SelraFen.ExportWizard
{
    /// <summary>
    /// Names the banner, which names its files, and for a local export chooses the folder that
    /// receives them. Leaving forward exports the banner when no FTP page follows.
    /// </summary>
    class NamePage : SEWizardPage
    {
        private SELabel _nameLabel = new SELabel();
        private SETextBox _nameTextBox = new SETextBox();
        private SELabel _dirLabel = new SELabel();
        private SETextBox _dirTextBox = new SETextBox();
        private SEButton _browseButton = new SEButton();

        private bool _displayDir = true;

        public NamePage()
        {
            Title = Properties.Resources.ExportNameLabel;
            SubTitle = Properties.Resources.ExportNameLabel;
            _nameLabel.Text = Properties.Resources.ExportNameLabel;
            _dirLabel.Text = Properties.Resources.BannerWizardFtp_Dir;
            _browseButton.Text = Properties.Resources.browseLabel;

            _nameLabel.AutoSize = true;
            _dirLabel.AutoSize = true;

            _nameLabel.Location = new Point(40, 100);
            _nameTextBox.Location = new Point(200, 100);
            _nameTextBox.Size = new Size(300, 25);
            _dirLabel.Location = new Point(40, 140);
            _dirTextBox.Location = new Point(200, 140);
            _dirTextBox.Size = new Size(300, 25);
            _browseButton.Location = new Point(400, 175);
            _browseButton.Size = new Size(100, 25);

            _nameTextBox.Changed += new EventHandler(_textBox_Changed);
            _dirTextBox.Changed += new EventHandler(_textBox_Changed);
            _browseButton.Clicked += new EventHandler(_browseButton_Clicked);

            Add(_nameLabel);
            Add(_nameTextBox);
            Add(_dirLabel);
            Add(_dirTextBox);
            Add(_browseButton);
        }

        /// <summary>
        /// The folder fields are shown only for a local export.
        /// </summary>
        public bool DisplayDir
        {
            set
            {
                _displayDir = value;
                _dirLabel.Visible = value;
                _dirTextBox.Visible = value;
                _browseButton.Visible = value;
            }
        }

        void _textBox_Changed(object sender, EventArgs e)
        {
            checkNext();
        }

        void _browseButton_Clicked(object sender, EventArgs e)
        {
            using (System.Windows.Forms.FolderBrowserDialog dlg = new System.Windows.Forms.FolderBrowserDialog())
            {
                dlg.SelectedPath = _dirTextBox.Text;
                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    _dirTextBox.Text = dlg.SelectedPath;
                    checkNext();
                }
            }
        }

        /// <summary>
        /// A name is needed, and a folder as well while it is shown.
        /// </summary>
        private void checkNext()
        {
            EnableNext(_nameTextBox.Text != string.Empty && (!_displayDir || _dirTextBox.Text != string.Empty));
        }

        public override void OnShow(bool backward)
        {
            _nameTextBox.Text = PublicationSettings.Name;
            _dirTextBox.Text = PublicationSettings.OutDir;
            checkNext();
        }

        /// <summary>
        /// Saved in every direction, including exit. The FTP page exports the banner when it is
        /// left forward, but it is skipped for a local folder (0) and the hosting server (1), so
        /// for those the export runs here.
        /// </summary>
        public override void OnHide(bool backward, bool exit)
        {
            PublicationSettings.Name = _nameTextBox.Text;
            PublicationSettings.OutDir = _dirTextBox.Text;

            if (!backward && !exit && PublicationSettings.Destination != 2)
            {
                (_parent as BannerExportWizard).RegenerateBannerAndHtml();
            }
        }
    }
}
