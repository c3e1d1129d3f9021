/*
 * Drives the export wizard as a four-step page sequence kept in _pageIndex, swapping one page
 * control into the form at each step. Setting Type from the first page runs checkSettings, which
 * can reset the index, then advances the page and rebuilds the view and buttons. Next and Previous
 * move the index by one. UpdateButton works out from the page, the type, _displayWarning and
 * _enableNavigation which buttons are active and when Next reads Finish. Movie settings are plain
 * fields that the page controls read and write through properties.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using SEForms.Forms;
using SEForms.Drawing;

using GalleNia.Properties;
using GalleNia.DataHandling;

namespace GalleNia.Exportation
{
    public class ExportWizardBase : SEForm
    {
        /// <summary>
        /// Page 0 is type choice; page 1 is movie settings or the name page; page 2 is the movie
        /// warning or the run page; page 3 is the run page after the warning.
        /// </summary>
        private int _pageIndex = 0;

        private string _exportTitle = String.Empty;
        private string _filename = String.Empty;

        private bool _enableNavigation = true;

        private TExportType _type = TExportType.EXPORT_MOVIE;

        private SEControl _ctrl = null;

        private int _fps = 25;
        private int _width = 400;
        private int _height = 300;

        private int _vbitRate = 500;
        private int _abitRate = 500;
        private int _audioCodec = 0;
        private int _videoCodec = 0;
        private int _movieFormat = 0;

        private int _quality = 0;
        private int _soundQuality = 22050;

        private int _moviePreset = 0;
        protected bool _hasSound = false;

        private bool _ratioConstrain = true;

        private string _additionalCommandLine = String.Empty;

        /// <summary>
        /// When true, a movie export passes through ExportWarningCtrl on page 2 and runs on page 3.
        /// When false, page 2 is already the run page.
        /// </summary>
        private bool _displayWarning = true;

        public ExportWizardBase() : base(733, 456, false, false, MainForm.Instance())
        {
            InitializeComponent();
            UpdateView();
            SetText();
            UpdateButton();

            // The form sees key events before its child controls do.
            KeyPreview = true;

            // Read once at construction from the current document. Later changes to the document's
            // sound are not reflected.
            _hasSound = MainForm.Instance().getCurrentDoc().hasSound();
        }

        public bool HasSound
        {
            get { return _hasSound; }
        }

        public bool EnableNavigation
        {
            get { return _enableNavigation; }
            // Rebuilds the buttons at once. False disables Cancel, Previous and Next together,
            // except Cancel on a movie run page (see UpdateButton).
            set 
            { 
                _enableNavigation = value;
                UpdateButton();
            }
        }

        public bool MovieRatioConstrain
        {
            get { return _ratioConstrain; }
            set { _ratioConstrain = value; }
        }

        public string AdditionalCommandLine
        {
            get { return _additionalCommandLine; }
            set { _additionalCommandLine = value; }
        }

        public int Quality
        { get { return _quality; } set { _quality = value; } }

        public int MovieFps
        { get { return _fps; } set { _fps = value; } }

        public int MoviePreset
        { get { return _moviePreset; } set { _moviePreset = value; } }

        public int MovieWidth
        { get { return _width; } set { _width = value; } }

        public int MovieHeight
        { get { return _height; } set { _height = value; } }

        public int MovieVideoBitRate
        { get { return _vbitRate; } set { _vbitRate = value; } }

        public int MovieAudioBitRate
        { get { return _abitRate; } set { _abitRate = value; } }

        public int MovieSoundQuality
        { get { return _soundQuality; } set { _soundQuality = value; } }

        public int MovieFormat
        { get { return _movieFormat; } set { _movieFormat = value; } }

        public int MovieVCodec
        { get { return _videoCodec; } set { _videoCodec = value; } }

        public int MovieACodec
        { get { return _audioCodec; } set { _audioCodec = value; } }

        public int MovieTime
        { 
            get 
            {
                return 10000; 
            } 
            
            set
            {
            }
        }

        public string ExportTitle
        {
            get { return _exportTitle; }
            set { _exportTitle = value; }
        }

        public string ExportFilename
        {
            get { return _filename; }
            set { _filename = value; }
        }

        /// <summary>
        /// checkSettings must run while _pageIndex is still 0, because it checks nothing on other
        /// pages. On failure it sets the index to -1, so the increment below lands back on 0 and
        /// the type page is rebuilt. For example, choosing a movie while the document loops gives
        /// -1, then 0, and the type page again.
        /// </summary>
        public TExportType Type
        {
            get { return _type; }
            set 
            { 
                _type = value;

                checkSettings();

                _pageIndex++;
                UpdateView();
                UpdateButton();
            }
        }

        #region Private methods

        private void SetText()
        {
            _title.Text = Resources.ExportVerticalTitle;
            Text = Resources.ExportTitle;
            _nextButton.Text = Resources.ExportButtonNext;
            _previousButton.Text = Resources.ExportButtonPrevious;
            _cancelButton.Text = Resources.ExportButtonCancel;
        }

        private void UpdateView()
        {
            // On the first call _ctrl is null, and the chrome added by InitializeComponent stays
            // as it is. After that, everything is cleared and only the title and three buttons are
            // put back, which drops the previous page control.
            if (_ctrl != null)
            {
                Controls.Clear();

                Controls.Add(_title);
                Controls.Add(_cancelButton);
                Controls.Add(_previousButton);
                Controls.Add(_nextButton);
            }

            if (_pageIndex == 0)
            {
                _ctrl = new ExportTypeCtrl(this);
            }

            if (_pageIndex == 1)
            {
                if (_type == TExportType.EXPORT_MOVIE)
                {
                    _ctrl = new ExportMovieCtrl(this);
                }
                else
                {
                    _ctrl = new ExportNameCtrl(this);
                }
            }

            // A movie on page 2 shows the warning only when _displayWarning is set. Every other
            // type runs straight away on page 2.
            if (_pageIndex == 2)
            {
                if (_type == TExportType.EXPORT_MOVIE)
                {
                    if (_displayWarning)
                    {
                        _ctrl = new ExportWarningCtrl(this);
                    }
                    else
                    {
                        _ctrl = new ExportRunCtrl(this);
                    }
                }
                else
                {
                    _ctrl = new ExportRunCtrl(this);
                }
            }

            if (_pageIndex == 3)
            {
                _ctrl = new ExportRunCtrl(this);
            }

            // An index outside 0–3 matches no branch, and the previous control is moved and
            // re-added unchanged.
            _ctrl.Location = new Point(55, 5);

            Controls.Add(_ctrl);
        }

        /// <summary>
        /// Enables Next whatever the page. The next call to UpdateButton, on any page change or
        /// EnableNavigation change, applies the page rules again.
        /// </summary>
        public void AuthorizeNext()
        {
            _nextButton.Enabled = true;
        }

        private void UpdateButton()
        {
            // The text is reset to Next on every call. Only the finish-page branch changes it to
            // Finish.
            _nextButton.Text = Resources.ExportButtonNext;

            if (_pageIndex == 0)
            {
                _previousButton.Enabled = false;
                _nextButton.Enabled = false;
            }
            else
            {
                _previousButton.Enabled = true;
                // Finish pages: page 2 for any non-movie type, page 3, or page 2 for a movie
                // without the warning. Going back is blocked there.
                if (_pageIndex == 2 && _type != TExportType.EXPORT_MOVIE || _pageIndex == 3 || (_pageIndex == 2 && !_displayWarning && _type == TExportType.EXPORT_MOVIE))
                {
                    _previousButton.Enabled = false;
                    _nextButton.Enabled = true;
                    _nextButton.Text = Resources.ExportButtonFinish;
                }
                else
                {
                    _nextButton.Enabled = true;
                }
            }

            if (_enableNavigation)
            {
                _cancelButton.Enabled = true;

                // Cancel is disabled on the non-movie run page and on page 3. The movie case is
                // re-enabled at the end of this method.
                if (_pageIndex == 2 && _type != TExportType.EXPORT_MOVIE || _pageIndex == 3)
                {
                    _nextButton.Enabled = true;
                    _cancelButton.Enabled = false;
                }
                if (_pageIndex == 2 && _type == TExportType.EXPORT_MOVIE)
                {
                    _nextButton.Enabled = true;
                }
            }
            else
            {
                _cancelButton.Enabled = false;
                _nextButton.Enabled = false;
                _previousButton.Enabled = false;
            }

            // Applied after the navigation block, so Cancel stays usable during a movie run even
            // when navigation is disabled. Cancel is then the only way to stop that export.
            if (_pageIndex == 3 && Type == TExportType.EXPORT_MOVIE)
            {
                _cancelButton.Enabled = true;
            }
        }

        private void _cancelButton_Click(object sender, EventArgs e)
        {
            // Stops a running movie export before the form closes. Other types just close.
            if (_pageIndex == 3 && Type == TExportType.EXPORT_MOVIE && _ctrl is ExportRunCtrl)
            {
                ((ExportRunCtrl)_ctrl).StopExport();
            }

            Close();
        }

        private void _previousButton_Click(object sender, EventArgs e)
        {
            // No lower bound is checked here. Previous is disabled on page 0 by UpdateButton.
            _pageIndex--;

            UpdateButton();
            UpdateView();
        }

        public void checkSettings()
        {
            if (_pageIndex == 0)
            {
                // Both EXE types skip every check below.
                if (_type != TExportType.EXPORT_EXE && _type != TExportType.EXPORT_EXE2)
                {
                    string exportError = String.Empty;

                    // A movie needs a non-looping document with a non-zero total time. Any other
                    // non-EXE type (the saver) needs a looping document. Within the movie branch,
                    // a later failing check assigns its message over an earlier one.
                    if (Type == TExportType.EXPORT_MOVIE)
                    {
                        if (MainForm.Instance().getCurrentDoc().Loop)
                        {
                            exportError = Resources.ExportCannotNoLoop;
                        }
                        int TotalTime = MainForm.Instance().getCurrentDoc().getTotalTime();

                        if (TotalTime == 0)
                        {
                            exportError = Resources.ExportTime0;                            
                        }

                        int MovieFps = this.MovieFps;

                        // Time is in milliseconds. For example, 60000 ms at the default 25 fps
                        // gives 1500 frames, and needed becomes (long)(1500 * 1.1f) = 1650.
                        int MovieFrames = TotalTime * MovieFps / 1000;

                        long neededSize = (long)(MovieFrames * 1.1f);
                        long availableSize = 0;

                        // Only the drive letter of the application path is kept. It is compared
                        // with drive names of the form "X:\".
                        string movieDrive = MainForm.AppPath.ToString()[0].ToString();

                        System.IO.DriveInfo[] drives = System.IO.DriveInfo.GetDrives();
                        for (int i = 0; i < drives.Length; i++)
                        {
                            if (movieDrive + ":\\" == drives[i].Name)
                            {
                                // TotalFreeSpace is in bytes, so available is in units of 1024
                                // bytes.
                                availableSize = drives[i].TotalFreeSpace / 1024;
                            }
                        }

                        // If no drive name matched, available stays 0 and the size check is
                        // skipped.
                        if (neededSize > availableSize && availableSize > 0)
                        {
                            exportError = Resources.ExportFreeSize1 + movieDrive + Resources.ExportFreeSize2 + neededSize
                                + Resources.ExportFreeSize3 + availableSize + Resources.ExportFreeSize4;
                        }
                    }
                    else
                    {
                        if (!MainForm.Instance().getCurrentDoc().Loop)
                        {
                            exportError = Resources.ExportCannotLoop;
                        }
                    }

                    // A single slide without a time transition is enough. Its message is appended
                    // after any earlier one, separated by a blank line, and the loop stops.
                    foreach (SESlide slide in MainForm.Instance().getCurrentDoc().Slides)
                    {
                        if (!slide.TimeTransition)
                        {
                            if (exportError != String.Empty)
                            {
                                exportError += "\n\n";
                            }
                            exportError += Resources.ExportCannotClick;
                            break;
                        }
                    }
                    if (exportError != String.Empty)
                    {
                        // Set to -1 so that the increment in the Type setter returns the wizard to
                        // page 0.
                        _pageIndex = -1;
                        MainForm.DisplayMessage(exportError);

                    }
                }
            }
        }

        private void _nextButton_Click(object sender, EventArgs e)
        {
            // Same finish-page test as in UpdateButton: on these pages Next acts as Finish and
            // closes the form.
            if (_pageIndex == 2 && _type != TExportType.EXPORT_MOVIE || _pageIndex == 3 || (_pageIndex == 2 && !_displayWarning && _type == TExportType.EXPORT_MOVIE))
            {
                Close();
            }
            else if (_filename == String.Empty)
            {
                // Every advance past a finish page needs a filename, and the type buttons clear
                // it. The page shown on page 1 has to set ExportFilename before Next can move on.
                MainForm.DisplayMessage(Resources.ExportChooseFilename);
            }
            else
            {
                _pageIndex++;

                UpdateButton();
                UpdateView();
            }
        }

        /// <summary>
        /// Builds the fixed chrome: a vertical title strip down the left 50 pixels and three
        /// buttons along the bottom. UpdateView restores these same four controls every time it
        /// swaps pages.
        /// </summary>
        private void InitializeComponent()
        {
            this._nextButton = new SEButton();
            this._previousButton = new SEButton();
            this._cancelButton = new SEButton();
            this._title = new SELabel(SELabel.LabelType.VERTICAL);

            this._nextButton.Location = new Point(613, 421);
            this._nextButton.Size = new Size(108, 23);
            this._nextButton.Clicked += new EventHandler(_nextButton_Click);

            this._previousButton.Location = new Point(499, 421);
            this._previousButton.Size = new Size(108, 23);
            this._previousButton.Clicked += new EventHandler(_previousButton_Click);

            this._cancelButton.Location = new Point(56, 421);
            this._cancelButton.Size = new Size(75, 23);
            this._cancelButton.Clicked += new EventHandler(_cancelButton_Click);

            this._title.Location = new Point(0, 0);
            this._title.Size = new Size(50, 457);

            Controls.Add(this._title);
            Controls.Add(this._cancelButton);
            Controls.Add(this._previousButton);
            Controls.Add(this._nextButton);
        }

        #endregion

        public enum TExportType
        {
            EXPORT_MOVIE,
            EXPORT_SAVER,
            EXPORT_EXE,
            EXPORT_EXE2
        };

        private SEButton _nextButton;
        private SEButton _previousButton;
        private SEButton _cancelButton;

        private SELabel _title;
    }
}
