/*
 * Page with two check boxes that choose Flash and HTML5 output and mirror
 * PublicationSettings.Flash and Html5. OnShow loads the stored flags. OnHide stores the boxes back
 * on every hide, including going back or exiting, and RegenerateBannerAndHtml later reads them.
 * Nothing on this page requires either box to be checked.
 */
using SEForms.Forms;
using GalleNia.Tools;
using System.Drawing;
using GalleNia.SEControls;

namespace GalleNia.SelraFen.ExportWizard
{
    class FormatPage : SEWizardPage
    {
        private SELabel _note = new SELabel();
        private SECheckBox _flash = new SECheckBox();
        private SECheckBox _html5 = new SECheckBox();

        private SELabel _html5Label2 = new SELabel();
        private SELabel _flashLabel2 = new SELabel();

        public FormatPage()
        {
            SubTitle = Properties.Resources.BannerWizardFormat_title;
            _note.Text = Properties.Resources.BannerWizardFormat_note;
            _flash.Text = Properties.Resources.BannerWizardFormat_flash1;
            _html5.Text = Properties.Resources.BannerWizardFormat_html51;
            _html5Label2.Text = Properties.Resources.BannerWizardFormat_html52;
            _flashLabel2.Text = Properties.Resources.BannerWizardFormat_flash2;


            _flash.AutoSize = true;
            _flash.Location = new Point(40, 100);
            _html5.AutoSize = true;
            _html5.Location = new Point(40, 150);

            // Each gray hint label sits 20 pixels below its check box and 10 pixels to the right.
            _flashLabel2.AutoSize = true;
            _flashLabel2.Location = new Point(50, 120);
            _flashLabel2.TextColor = Color.Gray;
            _html5Label2.AutoSize = true;
            _html5Label2.Location = new Point(50, 170);
            _html5Label2.TextColor = Color.Gray;

            _note.AutoSize = false;
            _note.Size = new Size(550, 60);
            _note.Location = new Point(10, 300);

            Title = Properties.Resources.BannerWizardFormat_title2;

            Add(_note);
            Add(_flash);
            Add(_html5);
            Add(_html5Label2);
            Add(_flashLabel2);
        }

        public override void OnShow(bool backward)
        {
            bool flash = PublicationSettings.Flash;
            bool html5 = PublicationSettings.Html5;

            _flash.Checked = flash;
            _html5.Checked = html5;
        }

        /// <summary>
        /// Saved whatever the direction, so the choices survive going back.
        /// </summary>
        public override void OnHide(bool backward, bool exit)
        {
            PublicationSettings.Flash = _flash.Checked;
            PublicationSettings.Html5 = _html5.Checked;
        }
    }
}
