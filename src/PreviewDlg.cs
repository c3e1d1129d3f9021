/*
 * Shows a preview of the current document in a dialog. Refresh exports a temporary HTML file that
 * starts at the chosen slide and uses the chosen background colour, then points the embedded web
 * view at that file. The colour picker and the refresh button both rerun Refresh, and Close only
 * hides the dialog, so it can be shown again. Callers set StartSlideIndex before calling Refresh;
 * if they don't, it stays 0.
 */
using System;
using System.Drawing;
using SEForms.Forms;

namespace GalleNia
{
    class PreviewDlg : SEForm
    {
        private int _startSlideIndex;

        private SEWebBrowser _html = new SEWebBrowser();
        private SEButton _closeButton = new SEButton();
        private SEButton _refreshButton = new SEButton();
        /// <summary>
        /// Starts from the current document's background colour; whatever is picked here is what
        /// Refresh passes to the export.
        /// </summary>
        private SEColorControl _bgColor = new SEColorControl();
        private SELabel _bgColorLabel = new SELabel();

        public PreviewDlg(SEForm parent, int w, int h, int x, int y)
            : base(w, h, x, y, false, false, parent, false, false, true)
        {
            SetText();
            // The first layout uses the sizes given to the constructor; Refresh later lays the
            // dialog out again for the document's own width and height.
            SetSize(w, h);
            Controls.Add(_html);
            Controls.Add(_bgColor);
            Controls.Add(_bgColorLabel);
            Controls.Add(_refreshButton);
            Controls.Add(_closeButton);
            _bgColor.Color = MainForm.Instance().getCurrentDoc().BackgroundColor;
            _closeButton.Clicked += new EventHandler(_closeButton_Clicked);
            _refreshButton.Clicked += new EventHandler(_refreshButton_Clicked);
            _bgColor.ColorChanged += new EventHandler(_bgColor_ColorChanged);
        }

        public int StartSlideIndex { set { _startSlideIndex = value; } }

        public void Refresh()
        {
            _html.HtmlFile = String.Empty;
            int w = MainForm.Instance().getCurrentDoc().Width;
            int h = MainForm.Instance().getCurrentDoc().Height;
            SetSize(w, h);
            // Save state is switched off only around the export call and switched back on right
            // after it.
            MainForm.Instance().getCurrentDoc().EnableSaveState(false);
            String path = SelraFen.BannerExporter.GenerateTmpHtmlFile(_startSlideIndex, _bgColor.Color);
            MainForm.Instance().getCurrentDoc().EnableSaveState(true);
            _html.HtmlFile = path;
        }

        void _bgColor_ColorChanged(object sender, EventArgs e)
        {
            Refresh();
        }

        void _refreshButton_Clicked(object sender, EventArgs e)
        {
            Refresh();
        }

        void _closeButton_Clicked(object sender, EventArgs e)
        {
            Visible = false;
        }

        /// <summary>
        /// Lays out the dialog for a preview area of w by h. Width is raised to at least 400;
        /// height is not raised. Example: a 300x250 document gives w 400, a 500x400 form, a 500x300
        /// browser at the origin, and a control row at y 330 with Refresh at x 270 and Close at x
        /// 380.
        /// </summary>
        private void SetSize(int w, int h)
        {
            if (w < 400) w = 400;
            // margin
            int margin = 50;
            int W = w + 2 * margin;
            int H = h + 150;
            Size = new Size(W, H);
            _html.Size = new Size(w + 100, h + margin);
            _html.Location = new Point(0, 0);
            _bgColor.Size = new System.Drawing.Size(40, 30);
            _bgColor.Location = new Point(160, h + 80);
            _bgColorLabel.AutoSize = true;
            _bgColorLabel.Location = new Point(10, h + 80);
            _refreshButton.Size = new Size(100, 30);
            _closeButton.Size = new Size(100, 30);
            _refreshButton.Location = new Point(W - 230, h + 80);
            _closeButton.Location = new Point(W - 120, h + 80);
        }

        private void SetText()
        {
            Text = GalleNia.Properties.Resources.previewLabel;
            _bgColorLabel.Text = GalleNia.Properties.Resources.BackgroundColorLabel;
            _closeButton.Text = GalleNia.Properties.Resources.CloseLabel;
            _refreshButton.Text = GalleNia.Properties.Resources.Refresh;
        }
    }
}
