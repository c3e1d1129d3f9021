/*
 * Collects picture paths one browse at a time and echoes each file name into a read-only list. On
 * OK it turns them, in the order picked, into slides through AddSlideForm.InsertBlankSlide, which
 * also adds each slide's background, transitions and border. The whole import sits inside one
 * saved undo state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using GalleNia.DataHandling;
using GalleNia.DataHandling.Objects;
using SEForms.Forms;

namespace GalleNia
{
    /// <summary>
    /// Makes one slide per chosen picture: each is a blank slide added at the end of the banner
    /// with the picture as an image object, centred and scaled to fit the banner. ShowModal
    /// answers true when slides were added.
    /// </summary>
    public class BatchPictureImportDlg : SEForm
    {
        /// <summary>
        /// Full paths in the order picked; a file picked twice is imported twice.
        /// </summary>
        private List<string> _files = new List<string>();

        private SETextArea _listArea;
        private SEButton _addButton;
        private SEButton _okButton;
        private SEButton _cancelButton;

        public BatchPictureImportDlg()
            : base(400, 260, false, false, MainForm.Instance())
        {
            InitializeComponent();

            Text = Properties.Resources.BatchPictures_Menu;
            _addButton.Text = Properties.Resources.browseLabel;
            _okButton.Text = Properties.Resources.okLabel;
            _cancelButton.Text = Properties.Resources.cancelButton;
        }

        private void _addButton_Click(object sender, EventArgs e)
        {
            SEOpenDialog fd = new SEOpenDialog();
            fd.SetFilter(Properties.Resources.FilterImages);
            if (fd.Show())
            {
                _files.Add(fd.Filename);
                _listArea.Text += GeneralTool.GetFilename(fd.Filename) + Environment.NewLine;
                _okButton.Enabled = true;
            }
        }

        /// <summary>
        /// One undo state covers the whole import.
        /// </summary>
        private void _okButton_Click(object sender, EventArgs e)
        {
            SEFile f = MainForm.Instance().getCurrentDoc();
            WaitCursor = true;
            SEFile.SaveUndoState();
            // InsertBlankSlide saves an undo state whenever the banner already has slides, so
            // freezing stops it from adding one state per picture.
            SEFile.FreezeUndoState();

            foreach (string file in _files)
            {
                // Inserting at Slides.Count appends, so each new slide copies the end transition
                // of the slide that was last before it.
                SESlide slide = AddSlideForm.InsertBlankSlide(f, f.Slides.Count);

                GeneralTool.TImageInfo infos = GeneralTool.ResizeImageEx(file, GeneralTool.GetFilename(file), false, 1024);
                SEImageObject img = new SEImageObject(f.GetNextFreeObjectID());
                img.Filename = infos.filename;
                img.RealWidth = infos.w;
                img.RealHeight = infos.h;
                img.TotalWidth = infos.wt;
                img.TotalHeight = infos.ht;
                img.SlideID = slide.ID;
                img.X = f.Width / 2;
                img.Y = f.Height / 2;
                // For a 728 by 90 banner and a 1024 by 768 picture, the ratios are 0.71 and 0.117,
                // so the scale is 0.117 and the picture's height fills the banner.
                img.Scale = Math.Min((float)f.Width / infos.w, (float)f.Height / infos.h);
                f.Objects.Add(img);
            }

            SEFile.UnfreezeUndoState();
            WaitCursor = false;
            // This is the only place the flag is set, so Cancel or closing the window reports that
            // nothing was added.
            DialogClosedWithOk = true;
            Close();
        }

        private void _cancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            _listArea = new SETextArea();
            _addButton = new SEButton();
            _okButton = new SEButton();
            _cancelButton = new SEButton();

            _listArea.Location = new Point(12, 12);
            _listArea.Size = new Size(376, 170);
            _listArea.ReadOnly = true;
            _listArea.Scrollable = true;

            _addButton.Location = new Point(12, 190);
            _addButton.Size = new Size(120, 23);
            _addButton.Clicked += _addButton_Click;

            // OK needs at least one picture.
            _okButton.Location = new Point(232, 225);
            _okButton.Size = new Size(75, 23);
            _okButton.Enabled = false;
            _okButton.Clicked += _okButton_Click;

            _cancelButton.Location = new Point(313, 225);
            _cancelButton.Size = new Size(75, 23);
            _cancelButton.Clicked += _cancelButton_Click;

            Controls.Add(_listArea);
            Controls.Add(_addButton);
            Controls.Add(_okButton);
            Controls.Add(_cancelButton);
        }
    }
}
