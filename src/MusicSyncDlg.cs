using System;
using System.Drawing;
using GalleNia.DataHandling;
using SEForms.Forms;

namespace GalleNia
{
    /// <summary>
    /// Fits the banner to the length of its music: on OK every slide becomes time-driven and the
    /// time left after the end transitions is shared evenly between the slides, so the banner
    /// lasts the given number of seconds.
    /// </summary>
    public class MusicSyncDlg : SEForm
    {
        private SELabel _lengthLabel;
        private SENumericUpDown _length;
        private SEButton _okButton;
        private SEButton _cancelButton;

        public MusicSyncDlg()
            : base(300, 100, false, false, MainForm.Instance())
        {
            InitializeComponent();

            Text = Properties.Resources.Menu_MusicSyncMode;
            _lengthLabel.Text = Properties.Resources.Duration + " (s)";
            _okButton.Text = Properties.Resources.okLabel;
            _cancelButton.Text = Properties.Resources.cancelButton;

            // Starts from the banner's current length when every slide is time-driven.
            int total = MainForm.Instance().getCurrentDoc().getTotalTime();
            if (total > 0)
            {
                _length.Value = total / 1000;
            }
        }

        /// <summary>
        /// MainForm opens it with the WinForms name; it is modal.
        /// </summary>
        public void ShowDialog()
        {
            ShowModal();
        }

        /// <summary>
        /// A music shorter than the transitions gives slides of 0 ms.
        /// </summary>
        private void _okButton_Click(object sender, EventArgs e)
        {
            SEFile f = MainForm.Instance().getCurrentDoc();
            int transitions = 0;
            foreach (SESlide s in f.Slides)
            {
                transitions += f.getTransition(s.EndTransitionID).Duration;
            }
            int slideTime = Math.Max(0, ((int)(_length.Value * 1000) - transitions) / f.Slides.Count);

            SEFile.SaveUndoState();
            foreach (SESlide s in f.Slides)
            {
                s.TimeTransition = true;
                s.Duration = slideTime;
            }

            DialogClosedWithOk = true;
            Close();
        }

        private void _cancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            _lengthLabel = new SELabel();
            _length = new SENumericUpDown();
            _okButton = new SEButton();
            _cancelButton = new SEButton();

            _lengthLabel.AutoSize = true;
            _lengthLabel.Location = new Point(12, 20);

            _length.Location = new Point(180, 17);
            _length.Size = new Size(80, 22);
            _length.Min = 1;
            _length.Max = 3600;
            _length.Value = 10;

            _okButton.Location = new Point(132, 65);
            _okButton.Size = new Size(75, 23);
            _okButton.Clicked += _okButton_Click;

            _cancelButton.Location = new Point(213, 65);
            _cancelButton.Size = new Size(75, 23);
            _cancelButton.Clicked += _cancelButton_Click;

            Controls.Add(_lengthLabel);
            Controls.Add(_length);
            Controls.Add(_okButton);
            Controls.Add(_cancelButton);
        }
    }
}
