using System;
using System.Drawing;
using GalleNia.DataHandling;
using SEForms.Forms;

namespace GalleNia
{
    /// <summary>
    /// Puts a recorded voice file on the selected slide: on OK the file is copied to the working
    /// folder and becomes the slide's sound, played once from the slide's start (as the Audio
    /// panel's play mode does).
    /// </summary>
    public class TalkOverDlg : SEForm
    {
        /// <summary>
        /// SEMusic.Mode value for a sound played once, as in AudioSelectionPanel.
        /// </summary>
        private const int MODE_PLAY = 0;

        private string _filename = string.Empty;

        private SELabel _fileLabel;
        private SEButton _browseButton;
        private SEButton _okButton;
        private SEButton _cancelButton;

        public TalkOverDlg()
            : base(400, 100, false, false, MainForm.Instance())
        {
            InitializeComponent();

            Text = Properties.Resources.Menu_TalkOverMode;
            _fileLabel.Text = string.Empty;
            _browseButton.Text = Properties.Resources.browseLabel;
            _okButton.Text = Properties.Resources.okLabel;
            _cancelButton.Text = Properties.Resources.cancelButton;
        }

        /// <summary>
        /// MainForm opens it with the WinForms name; it is modal.
        /// </summary>
        public void ShowDialog()
        {
            ShowModal();
        }

        private void _browseButton_Click(object sender, EventArgs e)
        {
            SEOpenDialog fd = new SEOpenDialog();
            fd.SetFilter(Properties.Resources.FilterMusic);
            if (fd.Show())
            {
                _filename = fd.Filename;
                _fileLabel.Text = GeneralTool.GetFilename(_filename);
                _okButton.Enabled = true;
            }
        }

        /// <summary>
        /// An earlier sound of the slide is replaced, keeping its fades.
        /// </summary>
        private void _okButton_Click(object sender, EventArgs e)
        {
            SEFile f = MainForm.Instance().getCurrentDoc();
            SESlide slide = f.Slides[MainForm.Instance().GetSelectedSlide()];

            string filename = GeneralTool.GetTmpPath() + MainForm.Instance().TmpPath + DateTime.Now.Ticks + "_" + GeneralTool.GetFilename(_filename);
            GeneralTool.CopyFileOverwrite(_filename, filename);

            SEFile.SaveUndoState();
            SEMusic music = f.getMusic(slide.ID);
            if (music == null)
            {
                music = new SEMusic(f.GetNextFreeMusicID());
                music.SlideId = slide.ID;
                music.FadeIn = false;
                music.FadeOut = false;
                f.Musics.Add(music);
            }
            music.Mode = MODE_PLAY;
            music.Filename = filename;

            DialogClosedWithOk = true;
            Close();
        }

        private void _cancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            _fileLabel = new SELabel();
            _browseButton = new SEButton();
            _okButton = new SEButton();
            _cancelButton = new SEButton();

            _fileLabel.AutoSize = false;
            _fileLabel.Location = new Point(12, 20);
            _fileLabel.Size = new Size(250, 18);

            _browseButton.Location = new Point(268, 16);
            _browseButton.Size = new Size(120, 23);
            _browseButton.Clicked += _browseButton_Click;

            // OK needs a chosen file.
            _okButton.Location = new Point(232, 65);
            _okButton.Size = new Size(75, 23);
            _okButton.Enabled = false;
            _okButton.Clicked += _okButton_Click;

            _cancelButton.Location = new Point(313, 65);
            _cancelButton.Size = new Size(75, 23);
            _cancelButton.Clicked += _cancelButton_Click;

            Controls.Add(_fileLabel);
            Controls.Add(_browseButton);
            Controls.Add(_okButton);
            Controls.Add(_cancelButton);
        }
    }
}
