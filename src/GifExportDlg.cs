/*
 * Builds the controls in InitializeComponent, then gives them localized captions; the OK handler
 * sets DialogClosedWithOk before closing, while Cancel only closes, so callers can tell the two
 * apart.
 */
using System;
using System.Drawing;
using SEForms.Forms;

namespace GalleNia
{
    /// <summary>
    /// Asks the background colour and the frame rate of the GIF export. The caller sets BGColor
    /// before showing the dialog and reads BGColor and FPS after OK.
    /// </summary>
    public class GifExportDlg : SEForm
    {
        private SELabel _bgColorLabel;
        private SEColorControl _bgColor;
        private SELabel _fpsLabel;
        private SENumericUpDown _fps;
        private SEButton _okButton;
        private SEButton _cancelButton;

        public GifExportDlg()
            : base(300, 130, false, false, MainForm.Instance())
        {
            // Must run before the texts below are set, because the labels and buttons are only
            // created there; assigning Text first would hit null fields.
            InitializeComponent();

            Text = Properties.Resources.MenuItemFileExportGif;
            _bgColorLabel.Text = Properties.Resources.BackgroundColorLabel;
            _fpsLabel.Text = Properties.Resources.MovieExportFPS;
            _okButton.Text = Properties.Resources.okLabel;
            _cancelButton.Text = Properties.Resources.cancelButton;
        }

        public Color BGColor
        {
            get { return _bgColor.Color; }
            set { _bgColor.Color = value; }
        }

        public float FPS
        {
            get { return _fps.Value; }
        }

        private void _okButton_Click(object sender, EventArgs e)
        {
            // This is the only place that sets the flag, so a caller should check it before
            // trusting BGColor and FPS.
            DialogClosedWithOk = true;
            Close();
        }

        private void _cancelButton_Click(object sender, EventArgs e)
        {
            // Leaves DialogClosedWithOk unset, so the chosen values are not applied.
            Close();
        }

        private void InitializeComponent()
        {
            _bgColorLabel = new SELabel();
            _bgColor = new SEColorControl();
            _fpsLabel = new SELabel();
            _fps = new SENumericUpDown();
            _okButton = new SEButton();
            _cancelButton = new SEButton();

            _bgColorLabel.AutoSize = true;
            _bgColorLabel.Location = new Point(12, 20);
            _bgColor.Location = new Point(180, 16);
            _bgColor.Size = new Size(60, 22);

            // A GIF frame rate: 10 frames per second unless changed, from 1 to 30.
            _fpsLabel.AutoSize = true;
            _fpsLabel.Location = new Point(12, 56);
            _fps.Location = new Point(180, 53);
            _fps.Size = new Size(60, 22);
            _fps.Min = 1;
            _fps.Max = 30;
            _fps.Value = 10;

            _okButton.Location = new Point(132, 95);
            _okButton.Size = new Size(75, 23);
            _okButton.Clicked += _okButton_Click;

            _cancelButton.Location = new Point(213, 95);
            _cancelButton.Size = new Size(75, 23);
            _cancelButton.Clicked += _cancelButton_Click;

            Controls.Add(_bgColorLabel);
            Controls.Add(_bgColor);
            Controls.Add(_fpsLabel);
            Controls.Add(_fps);
            Controls.Add(_okButton);
            Controls.Add(_cancelButton);
        }
    }
}
