/*
 * Wizard page that edits the two export qualities kept in PublicationSettings: it loads them into
 * two spinners when shown and writes them back whenever it is left, by Back, Next or exit. On
 * request it computes the Flash banner size for the current spinner values. The size check reads
 * the spinners, not the saved settings, so it reflects edits not yet saved.
 */
using System;
using SEForms.Forms;
using System.Drawing;

namespace GalleNia.SelraFen.ExportWizard
{
    /// <summary>
    /// Chooses the quality of the text and picture images (0 to 10, 10 keeps them as they are) and
    /// shows the size of the Flash banner they give.
    /// </summary>
    class SizePage : SEWizardPage
    {
        private SELabel _textQualityLabel = new SELabel();
        private SENumericUpDown _textQuality = new SENumericUpDown();
        private SELabel _pictureQualityLabel = new SELabel();
        private SENumericUpDown _pictureQuality = new SENumericUpDown();
        private SEButton _computeButton = new SEButton();
        private SELabel _sizeLabel = new SELabel();

        public SizePage()
        {
            Title = Properties.Resources.BannerSettingsSize;
            SubTitle = Properties.Resources.BannerSettingsTitle;
            _textQualityLabel.Text = Properties.Resources.BannerSettingsTextQuality;
            _pictureQualityLabel.Text = Properties.Resources.BannerSettingsImageQuality;
            _computeButton.Text = Properties.Resources.BannerSettingsSize;
            _sizeLabel.Text = string.Empty;

            _textQualityLabel.AutoSize = true;
            _pictureQualityLabel.AutoSize = true;
            _sizeLabel.AutoSize = true;

            // Both spinners are limited to 0 to 10, the range of QualityText and QualityPicture.
            _textQuality.Min = 0;
            _textQuality.Max = 10;
            _pictureQuality.Min = 0;
            _pictureQuality.Max = 10;

            _textQualityLabel.Location = new Point(40, 100);
            _textQuality.Location = new Point(300, 100);
            _textQuality.Size = new Size(80, 22);
            _pictureQualityLabel.Location = new Point(40, 140);
            _pictureQuality.Location = new Point(300, 140);
            _pictureQuality.Size = new Size(80, 22);
            _computeButton.Location = new Point(40, 200);
            _computeButton.Size = new Size(180, 25);
            _sizeLabel.Location = new Point(240, 204);

            _computeButton.Clicked += new EventHandler(_computeButton_Clicked);

            Add(_textQualityLabel);
            Add(_textQuality);
            Add(_pictureQualityLabel);
            Add(_pictureQuality);
            Add(_computeButton);
            Add(_sizeLabel);
        }

        /// <summary>
        /// Exports the Flash banner to the temp folder with the chosen qualities and shows its
        /// size in KB.
        /// </summary>
        void _computeButton_Clicked(object sender, EventArgs e)
        {
            // ComputeSize returns the size directly, so the window waits for it; the wait cursor
            // is shown on the wizard meanwhile.
            _parent.WaitCursor = true;
            // Picture quality is passed first, then text quality, and both spinner values are cast
            // to int.
            int size = BannerExporter.ComputeSize((int)_pictureQuality.Value, (int)_textQuality.Value);
            // Integer division rounds down: 1,500,000 bytes gives 1464 KB, and anything under 1024
            // bytes gives 0 KB.
            _sizeLabel.Text = (size / 1024) + " KB";
            _parent.WaitCursor = false;
        }

        public override void OnShow(bool backward)
        {
            _textQuality.Value = PublicationSettings.QualityText;
            _pictureQuality.Value = PublicationSettings.QualityPicture;
        }

        public override void OnHide(bool backward, bool exit)
        {
            // Saved in every direction, including exit, so Cancel keeps the edited qualities as
            // well.
            PublicationSettings.QualityText = (int)_textQuality.Value;
            PublicationSettings.QualityPicture = (int)_pictureQuality.Value;
        }
    }
}
