/*
 * Holds one slideshow document in memory (slides, objects, backgrounds, transitions, borders and
 * music) and converts it to and from a versioned binary format. Open reads a "BE-FILE" header and
 * then tagged chunks in any order, upgrading older versions field by field. Save, the SaveTmp
 * variants and SavePlayer write the same chunk layout for the whole show, for one slide, for a
 * tail of slides, or as a pipe-delimited player string followed by embedded media. OpenArchive and
 * SaveArchive wrap that format in an SECompressedFile, passing it through a tmp_archive.bef file
 * in the temporary folder. Undo keeps up to ten whole-document copies in a static list that every
 * instance shares; SaveState takes them and copyData restores them. The remaining helpers allocate
 * IDs, look items up, and keep the links between slides, transitions and click orders consistent.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using GalleNia.DataHandling.Objects;
using GalleNia.Transitions;
using GalleNia.Backgrounds;
using GalleNia.SEControls;
using GalleNia.Properties;
using System.Diagnostics;
using GalleNia.Tools;
using GalleNia.SEControls.SEPropertyGrid;
using SEForms.Forms;

namespace GalleNia.DataHandling
{
    /// <summary>
    /// Slides refer to their background and their start and end transitions by ID, while objects,
    /// borders and music point back to a slide by its ID. Every editing method below keeps those
    /// links in step, so IDs must stay unique within each list or lookups will return the wrong
    /// item.
    /// </summary>
    public class SEFile
    {
        /// <summary>
        /// Constructor for undo snapshots. It builds a deep copy of b through copyData and shares
        /// only the parent form. The modified flag, clipboard object, open status and undo settings
        /// are not copied.
        /// </summary>
        public SEFile(SEFile b)
        {
            copyData(b);
        }

        /// <summary>
        /// Starts with empty lists and the field defaults: 1024×768, 30 fps, automatic ratio and a
        /// black background. A parent is needed because the Modified setter and every error display
        /// call back into it.
        /// </summary>
        public SEFile(MainForm parent)
        {
            _parent = parent;

            _slides = new List<SESlide>();
            _objects = new List<SEObject>();
            _backgrounds = new List<SEBackground>();
            _transitions = new List<SETransition>();
            _musics = new List<SEMusic>();
            _borders = new List<SEBorder>();
        }

        #region LastMachineName
        public string LastMachineName
        {
            get { return _lastMachineName; }
        }
        #endregion

        /// <summary>
        /// Form that is told to refresh its title, redraw after undo, and show errors. copyData
        /// copies it into undo snapshots, so a restored document still reports to the same form.
        /// </summary>
        private MainForm _parent;

        #region Modified
        public bool Modified
        {
            get { return _isModified; }
            set
            {
                // Every assignment refreshes the window title through the parent, even one that
                // repeats the current value.
                _isModified = value;
                _parent.UpdateTitle();
            }
        }
        #endregion

        /// <summary>
        /// Replaces this document's content with deep copies of b's content. Objects are copied
        /// with cloneKeepID so their IDs survive; every other item is copied through its copy
        /// constructor. New lists are assigned rather than cleared, so any caller that still holds
        /// a list taken earlier from Slides or Objects keeps the old list after an Undo or Redo.
        /// </summary>
        private void copyData(SEFile b)
        {
            _parent = b._parent;
            _filename = b._filename;
            _isLoop = b._isLoop;
            _ratio = b._ratio;
            _waitSpaceAtStart = b._waitSpaceAtStart;

            _fps = b._fps;
            _width = b._width;
            _height = b._height;
            _clickUrl = b._clickUrl;
            _clickTarget = b._clickTarget;
            _bgColor = b._bgColor;

            // When b has no deleted object, the value already held here is left as it is rather
            // than cleared.
            if (b._lastDeletedObject != null)
                _lastDeletedObject = (b._lastDeletedObject.clone());

            _slides = new List<SESlide>();
            foreach (SESlide c in b.Slides)
                _slides.Add(new SESlide(c));

            _objects = new List<SEObject>();
            foreach (SEObject c in b.Objects)
                _objects.Add(c.cloneKeepID());

            _backgrounds = new List<SEBackground>();
            foreach (SEBackground c in b.Backgrounds)
                _backgrounds.Add(new SEBackground(c));

            _transitions = new List<SETransition>();
            foreach (SETransition c in b.Transitions)
                _transitions.Add(new SETransition(c));

            _borders = new List<SEBorder>();
            foreach (SEBorder c in b.Borders)
                _borders.Add(new SEBorder(c));

            _musics = new List<SEMusic>();
            foreach (SEMusic c in b.Musics)
                _musics.Add(new SEMusic(c));
        }

        #region LastDeletedObject
        public SEObject LastDeletedObject
        {
            get { return _lastDeletedObject; }
            set
            {
                // Stores a copy that keeps the same ID, so later edits to the passed object don't
                // reach it. A null value throws, because cloneKeepID is called on it.
                _lastDeletedObject = value.cloneKeepID();
            }
        }
        #endregion

        #region ClipboardObject
        public SEObject ClipboardObject
        {
            get { return _clipboardObject; }
            set
            {
                // Same copy-on-set rule as LastDeletedObject: the clipboard holds its own copy
                // with the same ID.
                _clipboardObject = value.cloneKeepID();
            }
        }
        #endregion

        /// <summary>
        /// Written into every header this class produces and compared on open. A file with a higher
        /// number is refused; a lower number selects the upgrade branches in Open and in the Add
        /// readers.
        /// </summary>
        const int CURRENT_FILE_VERSION = 14;

        /// <summary>
        /// Object type codes stored in each [OBJECT] chunk and switched on in AddObject and Merge.
        /// AddObject loads TYPE_TEXT2D objects as TYPE_TEXT_IMAGE.
        /// </summary>
        const int TYPE_TEXT2D = 0;
        const int TYPE_MOVIE = 1;
        const int TYPE_IMAGE = 2;
        const int TYPE_TEXT3D = 3;
        const int TYPE_CUBE = 4;
        const int TYPE_TEXT_IMAGE = 5;
        const int TYPE_BUTTON = 8;

        #region Constructor/Destructor

        #endregion

        #region Public properties

        #region Slides
        public List<SESlide> Slides
        {
            get { return _slides; }
        }
        #endregion

        #region Objects
        public List<SEObject> Objects
        {
            get { return _objects; }
        }
        #endregion

        #region Backgrounds
        public List<SEBackground> Backgrounds
        {
            get { return _backgrounds; }
        }
        #endregion

        #region Borders
        public List<SEBorder> Borders
        {
            get { return _borders; }
        }
        #endregion

        #region Transitions
        public List<SETransition> Transitions
        {
            get { return _transitions; }
        }
        #endregion

        #region Musics
        public List<SEMusic> Musics
        {
            get { return _musics; }
        }
        #endregion

        #region Filename
        public string Filename
        {
            get { return _filename; }
            set { _filename = value; }
        }
        #endregion

        #region Loop
        public bool Loop
        {
            get { return _isLoop; }
            set { _isLoop = value; }
        }
        #endregion

        #region BackgroundColor
        public Color BackgroundColor
        {
            get { return _bgColor; }
            set { _bgColor = value; }
        }
        #endregion

        #region Ratio
        public float Ratio
        {
            get { return _ratio; }
            set { _ratio = value; }
        }
        #endregion

        #region Width
        public int Width
        {
            get { return _width; }
            set { _width = value; }
        }
        #endregion

        #region Height
        public int Height
        {
            get { return _height; }
            set { _height = value; }
        }
        #endregion

        #region FPS
        public float FPS
        {
            get { return _fps; }
            set { _fps = value; }
        }
        #endregion

        #region Click URL
        public string ClickUrl
        {
            get { return _clickUrl; }
            set { _clickUrl = value; }
        }
        #endregion

        #region Click target
        public int ClickTarget
        {
            get { return _clickTarget; }
            set { _clickTarget = value; }
        }
        #endregion

        #region RatioAsText
        /// <summary>
        /// Text label for the ratio code. A positive value is a literal width/height ratio, -1
        /// follows the first screen, -2 to -4 are fixed presets, and anything else is unknown. It
        /// matches RealRatio case for case, so a new code has to be added to both.
        /// </summary>
        public string RatioAsText
        {
            get
            {
                if (_ratio > 0)
                {
                    return "Custom Ratio (" + _ratio + ")";
                }

                if (_ratio == -1)
                {
                    // Automatic mode divides the first screen's width by its height and never goes
                    // below 4/3. For example, 1280×1024 gives 1.25 and is raised to 1.333…, while
                    // 1920×1080 gives 1.777… unchanged.
                    int height = Screen.AllScreens[0].Bounds.Height;
                    int width = Screen.AllScreens[0].Bounds.Width;
                    float fRatio = (float)width / (float)height;
                    if (fRatio < 4f / 3f) fRatio = 4f / 3f;
                    return "Automatic Ratio (" + fRatio + ")";
                }

                if (_ratio == -2)
                {
                    return "Standard Ratio (4/3)";
                }

                if (_ratio == -3)
                {
                    return "Widescreen Ratio (16/10)";
                }

                if (_ratio == -4)
                {
                    return "Widescreen Ratio (16/9)";
                }

                return "Unknown Ratio";
            }
        }
        #endregion

        #region RealRatio
        /// <summary>
        /// Numeric value for the same codes. Unrecognised codes fall back to 4/3, so callers get a
        /// positive ratio for every stored value.
        /// </summary>
        public float RealRatio
        {
            get
            {
                if (_ratio > 0)
                {
                    return _ratio;
                }

                if (_ratio == -1)
                {
                    int height = Screen.AllScreens[0].Bounds.Height;
                    int width = Screen.AllScreens[0].Bounds.Width;
                    float fRatio = (float)width / (float)height;
                    if (fRatio < 4f / 3f) fRatio = 4f / 3f;
                    return fRatio;
                }

                if (_ratio == -2)
                {
                    return 4.0f / 3.0f;
                }

                if (_ratio == -3)
                {
                    // Preset -3 is 16/10, which is exactly 1.6.
                    return 1.6f;
                }

                if (_ratio == -4)
                {
                    return 16.0f / 9.0f;
                }

                return 4.0f / 3.0f;
            }
        }
        #endregion

        #region WaitSpaceAtStart
        public bool WaitSpaceAtStart
        {
            get { return _waitSpaceAtStart; }
            set { _waitSpaceAtStart = value; }
        }
        #endregion

        #endregion

        #region New document
        /// <summary>
        /// Resets the header values and empties every content list in place, unlike copyData, which
        /// swaps in new lists. Width and height are not touched here.
        /// </summary>
        public void NewDocument()
        {
            _isLoop = false;
            _waitSpaceAtStart = false;

            // The ratio starts from the ScreenRatio registry value and defaults to -1, the
            // automatic mode.
            _ratio = Tools.Registry.GetFloat("ScreenRatio", -1f);
            _bgColor = Color.Black;

            _clickTarget = 0;
            _clickUrl = string.Empty;
            _isLoop = false;
            _fps = 30.0f;

            // _filename holds the new-document banner text, not a path, until OpenArchive or the
            // caller assigns a real one.
            _filename = Resources.NewDocumentBanner;
            _slides.Clear();
            _objects.Clear();
            _backgrounds.Clear();
            _transitions.Clear();
            _musics.Clear();
            _borders.Clear();

            // Clears the undo history shared by all instances; the Modified assignment after it
            // then refreshes the title.
            ResetState();
            Modified = false;
        }
        #endregion

        #region Open archive
        /// <summary>
        /// Overload without a progress dialog. Unlike the three-argument form, it shows the outcome
        /// straight away through DisplayOpenStatus: error text, the purchase prompt, the
        /// old-version warning or the corruption dialog.
        /// </summary>
        public bool OpenArchive(string filename)
        {
            bool ret = OpenArchive(filename, null, 0);

            DisplayOpenStatus();

            return ret;
        }

        /// <summary>
        /// Load result: 1 means opened, 2 means corrupted, anything else is fatal. Only 1 changes
        /// the document's content. The status of an earlier open is cleared first, so a fatal
        /// error shows none.
        /// </summary>
        public bool OpenArchive(string filename, SEWaitDialog dlg, int max)
        {
            _status = OpenStatus.STATUS_OK;
            // Unpacks the archive into the application's temporary folder. dlg and max are passed
            // straight to Load.
            SECompressedFile compressedFile = new SECompressedFile(filename, GeneralTool.GetTmpPath() + GeneralTool.Slash + MainForm.Instance().TmpPath);
            int ret = compressedFile.Load(dlg, max);
            if (ret == 1) // Archive opened OK
            {
                // Load leaves the document chunk as tmp_archive.bef in that folder. Open parses it
                // and sets _filename to the temporary file, so the next line points the name back
                // at the archive; without it, later saves would rewrite the temporary file.
                string tmpFilename = GeneralTool.GetTmpPath() + MainForm.Instance().TmpPath + "tmp_archive.bef";
                Open(tmpFilename);
                _filename = filename;
                return true;
            }
            else if (ret == 2) // File corrupted
            {
                // Corruption keeps the current content but records the archive path.
                // DisplayOpenStatus uses that path to offer a replacement file and reopen it.
                _status = OpenStatus.STATUS_CORRUPTED;
                _filename = filename;
                return true;
            }
            else // Fatal error
            {
                // Any other result clears the document, and the false return tells the caller
                // nothing was loaded.
                NewDocument();
            }

            return false;
        }
        #endregion

        #region Save archive
        public void SaveArchive()
        {
            SaveArchive(null);
        }

        /// <summary>
        /// Packs the document and its media into the archive at _filename. The model is first
        /// written as tmp_archive.bef, then that file and every referenced media path are added,
        /// and the archive is saved. With a dialog, progress moves through four 20-point bands from
        /// 20 to 100. Failures are shown through the parent with the dialog passed along, and
        /// Modified stays as it was.
        /// </summary>
        public void SaveArchive(SEWaitDialog dlg)
        {
            Log.WriteInFile("SEFile.SaveArchive | entering...");

            try
            {
                string tmpFilename = GeneralTool.GetTmpPath() + MainForm.Instance().TmpPath + "tmp_archive.bef";

                Log.WriteInFile("SEFile.SaveArchive | about to create dir : " + GeneralTool.GetTmpPath() + MainForm.Instance().TmpPath);

                // CreateDirectory also succeeds when the folder already exists, so repeated saves
                // reuse it.
                Directory.CreateDirectory(GeneralTool.GetTmpPath() + MainForm.Instance().TmpPath);

                Log.WriteInFile("SEFile.SaveArchive | about to save tmp");

                // Save tmp
                SaveTmp(tmpFilename);

                // Despite its name, this holds the temporary-folder path. Media entries that are
                // empty or equal to it are not added.
                string slash = GeneralTool.GetTmpPath();

                Log.WriteInFile("SEFile.SaveArchive | constructing SECompressedFile: " + _filename);
                SECompressedFile compressedFile = new SECompressedFile(_filename, GeneralTool.GetTmpPath() + GeneralTool.Slash + MainForm.Instance().TmpPath);
                Log.WriteInFile("SEFile.SaveArchive | Init for save");
                compressedFile.InitForSave();

                Log.WriteInFile("SEFile.SaveArchive | add " + tmpFilename);
                // The document file is added first, ahead of all media.
                compressedFile.Add(tmpFilename);

                // v counts items within the current list for the progress display and is reset
                // before each list.
                int v = 0;

                // Objects media
                foreach (SEObject o in _objects)
                {
                    List<string> lstMedias = o.GetMediaPathList();

                    for (int i = 0; i < lstMedias.Count; i++)
                    {
                        // The same filter is used for every list below. A path listed by more than
                        // one item is passed to Add once per occurrence.
                        if (lstMedias[i] != string.Empty && lstMedias[i] != slash)
                        {
                            string file = lstMedias[i];

                            compressedFile.Add(file);
                        }
                    }

                    if (dlg != null)
                    {
                        // Objects fill the 20–40 band; with 4 objects the dialog shows 20, 25, 30
                        // and 35. The division only runs inside the loop body, so Count is never
                        // zero when it does.
                        dlg.UpdateDisplay(20 + (v * 20 / _objects.Count));
                        v++;
                    }
                }

                // Backgrounds media
                v = 0;
                Log.WriteInFile("SEFile.SaveArchive | add bg");
                foreach (SEBase b in _backgrounds)
                {
                    List<string> lstMedias = b.GetMediaPathList();

                    for (int i = 0; i < lstMedias.Count; i++)
                    {
                        if (lstMedias[i] != string.Empty && lstMedias[i] != slash)
                        {
                            string file = lstMedias[i];

                            compressedFile.Add(file);
                        }
                    }

                    if (dlg != null)
                    {
                        dlg.UpdateDisplay(40 + (v * 20 / _backgrounds.Count));
                        v++;
                    }
                }

                // Transitions media
                v = 0;
                Log.WriteInFile("SEFile.SaveArchive | add tr");
                foreach (SETransition t in _transitions)
                {
                    List<string> lstMedias = t.GetMediaPathList();

                    for (int i = 0; i < lstMedias.Count; i++)
                    {
                        if (lstMedias[i] != string.Empty && lstMedias[i] != slash)
                        {
                            string file = lstMedias[i];

                            compressedFile.Add(file);
                        }
                    }

                    if (dlg != null)
                    {
                        dlg.UpdateDisplay(60 + (v * 20 / _transitions.Count));
                        v++;
                    }
                }

                // Borders media
                v = 0;
                Log.WriteInFile("SEFile.SaveArchive | add bo");
                foreach (SEBase b in _borders)
                {
                    List<string> lstMedias = b.GetMediaPathList();

                    for (int i = 0; i < lstMedias.Count; i++)
                    {
                        if (lstMedias[i] != string.Empty && lstMedias[i] != slash)
                        {
                            string file = lstMedias[i];

                            compressedFile.Add(file);
                        }
                    }

                    // Borders advance v but don't update the dialog, so the bar stays at its
                    // transitions value during this stage.
                    if (dlg != null)
                    {
                        v++;
                    }
                }
                
                // Musics
                v = 0;
                Log.WriteInFile("SEFile.SaveArchive | add music");
                foreach (SEMusic m in _musics)
                {
                    List<string> lstMedias = m.GetMediaPathList();

                    for (int i = 0; i < lstMedias.Count; i++)
                    {
                        if (lstMedias[i] != string.Empty && lstMedias[i] != slash)
                        {
                            string file = lstMedias[i];

                            compressedFile.Add(file);
                        }
                    }

                    if (dlg != null)
                    {
                        dlg.UpdateDisplay(80 + (v * 20 / _musics.Count));
                        v++;
                    }
                }

                Log.WriteInFile("SEFile.SaveArchive | save...");
                // Save in BEA
                compressedFile.Save();

                // Reached only when nothing above threw, so a failed save keeps the document
                // flagged as modified.
                Modified = false;
                Log.WriteInFile("SEFile.SaveArchive | leaving...");
            }
            catch (UnauthorizedAccessException)
            {
                // Access denial gets its own localized message; any other exception shows its raw
                // message.
                _parent.DisplayError(Resources.SaveAccessDenied, dlg);
            }
            catch (Exception ex)
            {
                _parent.DisplayError(ex.Message, dlg);
            }
        }
        #endregion

        #region GenerateTmpFiles
        /// <summary>
        /// Asks each object to produce its temporary files. Backgrounds, borders and music are not
        /// visited.
        /// </summary>
        public void GenerateTmpFiles()
        {
            foreach (SEObject o in _objects)
            {
                o.GenerateTmpFiles();
            }
        }
        #endregion

        #region Save tmp
        /// <summary>
        /// Writes the full document to tmpFilename by swapping _filename for the duration of the
        /// call, since Save always writes to _filename. Save reports its own exceptions, so control
        /// comes back here and the real name is restored. The return value is Save's.
        /// </summary>
        public bool SaveTmp(string tmpFilename)
        {
            string tmpString = _filename;
            _filename = tmpFilename;
            bool ret = Save();
            _filename = tmpString;

            return ret;
        }
        #endregion

        #region Save tmp player
        /// <summary>
        /// Same swap as SaveTmp, around SavePlayer. The javascript flag decides whether media named
        /// with "-JS-" are included.
        /// </summary>
        public bool SaveTmpPlayer(string tmpFilename, bool javascript)
        {
            string tmpString = _filename;
            _filename = tmpFilename;
            bool ret = SavePlayer(javascript);
            _filename = tmpString;

            return ret;
        }
        #endregion

        #region Save tmp one BG
        /// <summary>
        /// Writes a minimal one-slide document that shows only background bgID. It contains a
        /// reduced header, that background, two new transitions with IDs 1 and 2, and slide 1
        /// linking them with a duration of 1000. Errors are caught and shown through the parent;
        /// this includes an unknown bgID, which makes getBackground return null.
        /// </summary>
        public void SaveTmpOnlyBG(string tmpFilename, int bgID)
        {
            try
            {
                // The stream has no using block of its own; disposing the BinaryWriter closes it.
                FileStream fs = new FileStream(tmpFilename, FileMode.Create);

                using (BinaryWriter bw = new BinaryWriter(fs))
                {
                    WriteString(bw, "SE-FILE");                   // file format
                    WriteInt(bw, CURRENT_FILE_VERSION);     // version of the format

                    WriteBool(bw, false);     // Is it a loop ?
                    WriteBool(bw, false);     // Wait space at start
                    WriteFloat(bw, _ratio);    // Ratio
                    WriteInt(bw, 1);     // Width
                    WriteInt(bw, 1);     // Height
                    WriteInt(bw, 2);   // FPS
                    WriteInt(bw, 0);   // _clickUrl
                    WriteInt(bw, 0); // _clickTarget

                    WriteString(bw, Environment.MachineName);

                    // BACKGROUND
                    SEBackground b = getBackground(bgID);
                    SaveBackground(bw, b, CURRENT_FILE_VERSION);

                    // TRANSITIONS
                    SETransition t1 = new SETransition(1);
                    SETransition t2 = new SETransition(2);
                    SaveTransition(bw, t1);
                    SaveTransition(bw, t2);
                    
                    // SLIDE
                    SESlide se = new SESlide(1);
                    se.BackgroundID = b.ID;
                    se.StartTransitionID = 1;
                    se.EndTransitionID = 2;
                    se.Duration = 1000;
                    SaveSlide(bw, se);
                }
            }
            catch (Exception ex)
            {
                _parent.DisplayError(ex.Message);
            }
        }
        #endregion

        #region Save tmp one
        /// <summary>
        /// Writes a file holding one slide, chosen by list index, with only the items it
        /// references: its objects, background, border, music, and start and end transitions. Loop
        /// and wait-at-start are forced off in the header. An index out of range throws inside the
        /// try and is shown as an error.
        /// </summary>
        public void SaveTmpOne(string tmpFilename, int slideIndex)
        {
            try
            {
                FileStream fs = new FileStream(tmpFilename, FileMode.Create);

                using (BinaryWriter bw = new BinaryWriter(fs))
                {
                    WriteString(bw, "BE-FILE");                   // file format
                    WriteInt(bw, CURRENT_FILE_VERSION);     // version of the format

                    WriteBool(bw, false);     // Is it a loop ?
                    WriteBool(bw, false);     // Wait space at start
                    WriteFloat(bw, _ratio);    // Ratio
                    WriteInt(bw, _width);     // Width
                    WriteInt(bw, _height);     // Height
                    WriteFloat(bw, _fps);   // FPS
                    WriteString(bw, _clickUrl);   // _clickUrl
                    WriteInt(bw, _clickTarget); // _clickTarget
                    WriteInt(bw, _bgColor.R);      // Background Color
                    WriteInt(bw, _bgColor.G);      // Background Color
                    WriteInt(bw, _bgColor.B);      // Background Color
                    WriteInt(bw, _bgColor.A);      // Background Color


                    // Export wizard's settings
                    WriteInt(bw, SelraFen.ExportWizard.PublicationSettings.Destination);      // Destination
                    WriteString(bw, SelraFen.ExportWizard.PublicationSettings.Email);      // Email
                    WriteBool(bw, SelraFen.ExportWizard.PublicationSettings.Flash);      // Flash
                    WriteBool(bw, SelraFen.ExportWizard.PublicationSettings.Html5);      // Html5
                    WriteBool(bw, SelraFen.ExportWizard.PublicationSettings.FTPAnon);      // FTPAnon
                    WriteString(bw, SelraFen.ExportWizard.PublicationSettings.FTPDefaultHost);      // FTPDefaultHost
                    WriteString(bw, SelraFen.ExportWizard.PublicationSettings.FTPDir);      // FTPDir
                    WriteString(bw, SelraFen.ExportWizard.PublicationSettings.FTPHost);      // FTPHost
                    WriteString(bw, SelraFen.ExportWizard.PublicationSettings.Name);      // Name
                    WriteString(bw, SelraFen.ExportWizard.PublicationSettings.OutDir);      // OutDir
                    WriteInt(bw, SelraFen.ExportWizard.PublicationSettings.QualityText);      // QualityText
                    WriteInt(bw, SelraFen.ExportWizard.PublicationSettings.QualityPicture);      // QualityPicture

                    // OBJECTS
                    foreach (SEObject o in _objects)
                    {
                        // Objects, borders and music are matched by slide ID, not by list index.
                        if (o.SlideID == _slides[slideIndex].ID)
                        {
                            SaveObject(bw, o, CURRENT_FILE_VERSION);
                        }
                    }
                    // BACKGROUND
                    foreach (SEBackground b in _backgrounds)
                    {
                        if (b.ID == _slides[slideIndex].BackgroundID)
                        {
                            SaveBackground(bw, b, CURRENT_FILE_VERSION);
                        }
                    }

                    // BACKGROUND BORDER
                    foreach (SEBorder bo in _borders)
                    {
                        if (bo.SlideID == _slides[slideIndex].ID)
                        {
                            SaveBorder(bw, bo);
                        }
                    }
                    
                    // MUSIC
                    {
                        // Music started on an earlier slide may still be playing when this slide
                        // begins. The loop walks back from the previous slide, adding each timed
                        // slide's duration plus its end transition's duration, until it reaches a
                        // slide that owns music.
                        int sum = 0;
                        SEMusic m = null;
                        if (slideIndex > 0)
                        {
                            for (int i = slideIndex - 1; i >= 0; i--)
                            {
                                m = getMusic(Slides[i].ID);

                                int slideDur = _slides[i].Duration;

                                // A duration of -1 adds nothing, and that slide's transition is
                                // not looked up.
                                if (slideDur > -1)
                                {
                                    int tID = _slides[i].EndTransitionID;
                                    slideDur += getTransition(tID).Duration;
                                    sum += slideDur;
                                }

                                if (m != null)
                                {
                                    // Mode-2 music ends the search, and nothing is carried over.
                                    if (m.Mode == 2)
                                    {
                                        break;
                                    }

                                    // sum runs from the start of the music's own slide to the
                                    // start of this one, because slide i is added before the music
                                    // check. Example: previewing index 2 after slide 0 (5000 plus
                                    // a 500 transition, with music) and slide 1 (3000 plus 1000).
                                    // i=1 gives 4000, i=0 gives 9500, so the music is written with
                                    // StartTime 9500.
                                    m.StartTime = sum;

                                    int oldSlideId = m.SlideId;
                                    // SlideId -1 detaches the written copy from any slide. Both
                                    // fields are reset once it is written; StartTime goes to 0
                                    // rather than its earlier value, matching Save, which also
                                    // stores 0.
                                    m.SlideId = -1;
                                    SaveMusic(bw, m);
                                    m.SlideId = oldSlideId;
                                    m.StartTime = 0;
                                    break;
                                }
                            }
                        }

                        // The slide's own music is written unchanged, after any carried-over
                        // music.
                        m = getMusic(Slides[slideIndex].ID);

                        if (m != null)
                        {
                            SaveMusic(bw, m);
                        }
                    }

                    // TRANSITION
                    foreach (SETransition t in _transitions)
                    {
                        if (t.ID == _slides[slideIndex].StartTransitionID || t.ID == _slides[slideIndex].EndTransitionID)
                        {
                            SaveTransition(bw, t);
                        }
                    }

                    // SLIDE
                    SaveSlide(bw, _slides[slideIndex]);
                }
            }
            catch (Exception ex)
            {
                _parent.DisplayError(ex.Message);
            }
        }
        #endregion

        #region Save tmp preview
        /// <summary>
        /// Like SaveTmpOne, but covers every slide from slideIndex to the last, so playback can
        /// start mid-show. Each kind of chunk is gathered slide by slide in slide order, and the
        /// whole group is written before the next kind.
        /// </summary>
        public void SaveTmpPreview(string tmpFilename, int slideIndex)
        {
            try
            {
                FileStream fs = new FileStream(tmpFilename, FileMode.Create);

                using (BinaryWriter bw = new BinaryWriter(fs))
                {
                    WriteString(bw, "BE-FILE");                   // file format
                    WriteInt(bw, CURRENT_FILE_VERSION);     // version of the format

                    WriteBool(bw, false);     // Is it a loop ?
                    WriteBool(bw, false);     // Wait space at start
                    WriteFloat(bw, _ratio);    // Ratio
                    WriteInt(bw, _width);     // Width
                    WriteInt(bw, _height);     // Height
                    WriteFloat(bw, _fps);   // FPS
                    WriteString(bw, _clickUrl);   // _clickUrl
                    WriteInt(bw, _clickTarget); // _clickTarget
                    WriteInt(bw, _bgColor.R);      // Background Color
                    WriteInt(bw, _bgColor.G);      // Background Color
                    WriteInt(bw, _bgColor.B);      // Background Color
                    WriteInt(bw, _bgColor.A);      // Background Color


                    // Export wizard's settings
                    WriteInt(bw, SelraFen.ExportWizard.PublicationSettings.Destination);      // Destination
                    WriteString(bw, SelraFen.ExportWizard.PublicationSettings.Email);      // Email
                    WriteBool(bw, SelraFen.ExportWizard.PublicationSettings.Flash);      // Flash
                    WriteBool(bw, SelraFen.ExportWizard.PublicationSettings.Html5);      // Html5
                    WriteBool(bw, SelraFen.ExportWizard.PublicationSettings.FTPAnon);      // FTPAnon
                    WriteString(bw, SelraFen.ExportWizard.PublicationSettings.FTPDefaultHost);      // FTPDefaultHost
                    WriteString(bw, SelraFen.ExportWizard.PublicationSettings.FTPDir);      // FTPDir
                    WriteString(bw, SelraFen.ExportWizard.PublicationSettings.FTPHost);      // FTPHost
                    WriteString(bw, SelraFen.ExportWizard.PublicationSettings.Name);      // Name
                    WriteString(bw, SelraFen.ExportWizard.PublicationSettings.OutDir);      // OutDir
                    WriteInt(bw, SelraFen.ExportWizard.PublicationSettings.QualityText);      // QualityText
                    WriteInt(bw, SelraFen.ExportWizard.PublicationSettings.QualityPicture);      // QualityPicture

                    // OBJECTS
                    for (int i = slideIndex; i < _slides.Count; i++)
                    {
                        foreach (SEObject o in _objects)
                        {
                            if (o.SlideID == _slides[i].ID)
                            {
                                SaveObject(bw, o, CURRENT_FILE_VERSION);
                            }
                        }
                    }
                    // BACKGROUND
                    for (int i = slideIndex; i < _slides.Count; i++)
                    {
                        foreach (SEBackground b in _backgrounds)
                        {
                            if (b.ID == _slides[i].BackgroundID)
                            {
                                SaveBackground(bw, b, CURRENT_FILE_VERSION);
                            }
                        }
                    }
                    // BACKGROUND BORDER
                    for (int i = slideIndex; i < _slides.Count; i++)
                    {
                        foreach (SEBorder bo in _borders)
                        {
                            if (bo.SlideID == _slides[i].ID)
                            {
                                SaveBorder(bw, bo);
                            }
                        }
                    }

                    // MUSIC
                    {
                        // Same carry-over rule as SaveTmpOne. Only music from before slideIndex is
                        // shifted; music on the included slides is written as stored.
                        int sum = 0;
                        if(slideIndex > 0)
                        {
                            for (int i = slideIndex - 1 ; i >= 0 ; i--)
                            {
                                SEMusic m = getMusic(Slides[i].ID);

                                int slideDur = _slides[i].Duration;

                                if (slideDur > -1)
                                {
                                    int tID = _slides[i].EndTransitionID;
                                    slideDur += getTransition(tID).Duration;
                                    sum += slideDur;
                                }
                                
                                if (m != null)
                                {
                                    if (m.Mode == 2)
                                    {
                                        break;
                                    }

                                    m.StartTime = sum;

                                    int oldSlideId = m.SlideId;
                                    m.SlideId = -1;
                                    SaveMusic(bw, m);
                                    m.SlideId = oldSlideId;
                                    m.StartTime = 0;
                                    break;
                                }
                            }
                        }

                        // Every included slide's own music follows, in slide order.
                        for (int i = slideIndex; i < _slides.Count; i++)
                        {
                            SEMusic m = getMusic(Slides[i].ID);

                            if (m != null)
                            {
                                SaveMusic(bw, m);
                            }
                        }
                    }
                    
                    // TRANSITION
                    for (int i = slideIndex; i < _slides.Count; i++)
                    {
                        foreach (SETransition t in _transitions)
                        {
                            if (t.ID == _slides[i].StartTransitionID || t.ID == _slides[i].EndTransitionID)
                            {
                                SaveTransition(bw, t);
                            }
                        }
                    }
                    
                    // SLIDE
                    for (int i = slideIndex; i < _slides.Count; i++)
                    {
                        SaveSlide(bw, _slides[i]);
                    }
                }
            }
            catch (Exception ex)
            {
                _parent.DisplayError(ex.Message);
            }
        }
        #endregion

        #region Save
        /// <summary>
        /// Writes the whole document to _filename as version CURRENT_FILE_VERSION. Open reads the
        /// fields below in exactly this order for that version, so adding a field needs a version
        /// bump and a matching branch in Open. The method returns false only when the slide count
        /// stops the write.
        /// </summary>
        public bool Save()
        {
            try
            {
                FileStream fs = new FileStream(_filename, FileMode.Create);

                using (BinaryWriter bw = new BinaryWriter(fs))
                {
                    // Header for version 14: tag, version, loop, wait, ratio, width, height, FPS,
                    // click URL, click target, colour as R,G,B,A, then the export-wizard settings.
                    // Those settings are read through the type rather than this instance, so the
                    // current global values are written.
                    WriteString(bw, "BE-FILE");                   // file format
                    WriteInt(bw, CURRENT_FILE_VERSION);     // version of the format

                    WriteBool(bw, _isLoop);    // Is it a loop ?
                    WriteBool(bw, _waitSpaceAtStart);     // Wait space at start
                    WriteFloat(bw, _ratio);    // Ratio
                    WriteInt(bw, _width);     // Width
                    WriteInt(bw, _height);     // Height
                    WriteFloat(bw, _fps);   // FPS
                    WriteString(bw, _clickUrl);   // _clickUrl
                    WriteInt(bw, _clickTarget); // _clickTarget
                    WriteInt(bw, _bgColor.R);      // Background Color
                    WriteInt(bw, _bgColor.G);      // Background Color
                    WriteInt(bw, _bgColor.B);      // Background Color
                    WriteInt(bw, _bgColor.A);      // Background Color


                    // Export wizard's settings
                    WriteInt(bw, SelraFen.ExportWizard.PublicationSettings.Destination);      // Destination
                    WriteString(bw, SelraFen.ExportWizard.PublicationSettings.Email);      // Email
                    WriteBool(bw, SelraFen.ExportWizard.PublicationSettings.Flash);      // Flash
                    WriteBool(bw, SelraFen.ExportWizard.PublicationSettings.Html5);      // Html5
                    WriteBool(bw, SelraFen.ExportWizard.PublicationSettings.FTPAnon);      // FTPAnon
                    WriteString(bw, SelraFen.ExportWizard.PublicationSettings.FTPDefaultHost);      // FTPDefaultHost
                    WriteString(bw, SelraFen.ExportWizard.PublicationSettings.FTPDir);      // FTPDir
                    WriteString(bw, SelraFen.ExportWizard.PublicationSettings.FTPHost);      // FTPHost
                    WriteString(bw, SelraFen.ExportWizard.PublicationSettings.Name);      // Name
                    WriteString(bw, SelraFen.ExportWizard.PublicationSettings.OutDir);      // OutDir
                    WriteInt(bw, SelraFen.ExportWizard.PublicationSettings.QualityText);      // QualityText
                    WriteInt(bw, SelraFen.ExportWizard.PublicationSettings.QualityPicture);      // QualityPicture

                    // MUSICS
                    foreach (SEMusic m in _musics)
                    {
                        // StartTime is zeroed on the live object before writing, so both the file
                        // and the model hold 0. The preview writers change it only while writing
                        // their own copy.
                        m.StartTime = 0;
                        SaveMusic(bw, m);
                    }

                    // OBJECTS
                    foreach (SEObject o in _objects)
                    {
                        SaveObject(bw, o, CURRENT_FILE_VERSION);    
                    }
                    // BACKGROUND
                    foreach (SEBackground b in _backgrounds)
                    {
                        SaveBackground(bw, b, CURRENT_FILE_VERSION);
                    }
                    // TRANSITION
                    foreach (SETransition t in _transitions)
                    {
                        SaveTransition(bw, t);
                    }
                    // BACKGROUND BORDER 
                    foreach (SEBorder b in _borders)
                    {
                        SaveBorder(bw, b);
                    }

                    // SLIDE
                    {
                        // Slides are written until cnt reaches 6. After the sixth slide the
                        // slide-limit message is shown and false returned, so the file ends at
                        // that slide. Returning from inside the using block still disposes the
                        // writer and closes the file.
                        int cnt = 0;

                        foreach (SESlide s in _slides)
                        {
                            SaveSlide(bw, s);

                            cnt++;
                            if (cnt > 5)
                            {
                                MainForm.DisplayError(Resources.DemoVersionNoMoreThan3Slides_1, Resources.DemoVersionNoMoreThan3Slides_2);
                                return false;
                            }
                        }
                    

                        bw.Close();
                    }
                }

                fs.Close();
            }
            catch (Exception ex)
            {
                _parent.DisplayError(ex.Message);
            }

            return true;
        }
        #endregion

        #region Save player
        /// <summary>
        /// Writes the player package. It starts with the DumpToString text as one length-prefixed
        /// string, followed by a media table: the entry count, then each entry's name, byte length
        /// and raw bytes. Only objects, backgrounds and borders contribute media, and each name is
        /// stored once. When javascript is false, names containing "-JS-" are left out.
        /// </summary>
        public bool SavePlayer(bool javascript)
        {
            string slash = GeneralTool.GetTmpPath();
            
            try
            {
                FileStream fs = new FileStream(_filename, FileMode.Create);

                using (BinaryWriter bw = new BinaryWriter(fs))
                {
                    WriteString(bw, DumpToString());

                    #region Medias
                    // fullPath collects the entry names from GetPlayerOptimizedMediaList, used for
                    // duplicate checks and written to the table. optimizedPath collects, at the
                    // same position, the matching entry from GetPlayerOptimizedMediaPathList,
                    // which is the file read from disk.
                    List<string> fullPath = new List<string>();
                    List<string> optimizedPath = new List<string>();

                    // OBJECTS MEDIA
                    foreach (SEObject o in _objects)
                    {
                        List<string> lstFullPath = o.GetPlayerOptimizedMediaPathList();
                        List<string> lstPaths = o.GetPlayerOptimizedMediaList();

                        // i indexes both per-item lists together, so it advances for every entry,
                        // including empty, duplicate and skipped ones. For example, names [a.png,
                        // "", b.jpg] with files [f0, f1, f2] add a.png→f0 and b.jpg→f2.
                        int i = 0;
                        foreach (string file in lstPaths)
                        {
                            if (file != string.Empty && file != slash)
                            {
                                bool isPresent = false;
                                // Linear scan over the names already taken; the first item that
                                // lists a name supplies its file.
                                foreach (string comparator in fullPath)
                                {
                                    if (comparator == file)
                                    {
                                        isPresent = true;
                                        break;
                                    }
                                }
                                
                                if (isPresent == false)
                                {
                                    // check javascript stuff
                                    if (javascript == false)
                                    {
                                        if (file.Contains("-JS-"))
                                        {
                                            // continue skips the i++ at the bottom of the loop, so
                                            // i is advanced here to keep the two lists aligned.
                                            i++;
                                            continue;
                                        }
                                    }

                                    fullPath.Add(file);
                                    optimizedPath.Add(lstFullPath[i]);
                                }
                            }

                            i++;
                        }
                    }

                    // BACKGROUNDS MEDIA
                    foreach (SEBackground b in _backgrounds)
                    {
                        List<string> lstFullPath = b.GetPlayerOptimizedMediaPathList();
                        List<string> lstPaths = b.GetPlayerOptimizedMediaList();

                        int i = 0;
                        foreach (string file in lstPaths)
                        {
                            if (file != string.Empty && file != slash)
                            {
                                bool isPresent = false;
                                foreach (string comparator in fullPath)
                                {
                                    if (comparator == file)
                                    {
                                        isPresent = true;
                                        break;
                                    }
                                }

                                if (isPresent == false)
                                {
                                    // check javascript stuff
                                    if (javascript == false)
                                    {
                                        if (file.Contains("-JS-"))
                                        {
                                            i++;
                                            continue;
                                        }
                                    }

                                    fullPath.Add(file);
                                    optimizedPath.Add(lstFullPath[i]);
                                }
                            }

                            i++;
                        }
                    }

                    // BACKGROUNDS BORDERS MEDIA
                    foreach (SEBorder b in _borders)
                    {
                        List<string> lstFullPath = b.GetPlayerOptimizedMediaPathList();
                        List<string> lstPaths = b.GetPlayerOptimizedMediaList();

                        int i = 0;
                        foreach (string file in lstPaths)
                        {
                            if (file != string.Empty && file != slash)
                            {
                                bool isPresent = false;
                                foreach (string comparator in fullPath)
                                {
                                    if (comparator == file)
                                    {
                                        isPresent = true;
                                        break;
                                    }
                                }

                                if (isPresent == false)
                                {
                                    // check javascript stuff
                                    if (javascript == false)
                                    {
                                        if (file.Contains("-JS-"))
                                        {
                                            i++;
                                            continue;
                                        }
                                    }

                                    fullPath.Add(file);
                                    optimizedPath.Add(lstFullPath[i]);
                                }
                            }

                            i++;
                        }
                    }
                    #endregion

                    // The count is written before the entries and equals the number of iterations
                    // below, since both come from the same pair of lists.
                    WriteInt(bw, fullPath.Count);
                    int j = 0;
                    foreach (string file in optimizedPath)
                    {
                        WriteString(bw, fullPath[j]);
                        // Each file is read whole into memory before being copied into the stream.
                        byte[] bytes = File.ReadAllBytes(file);
                        WriteInt(bw, bytes.Length);
                        bw.Write(bytes);
                        bytes = null;

                        j++;
                    }

                    bw.Close();
                }

                fs.Close();
            }
            catch (Exception ex)
            {
                _parent.DisplayError(ex.Message);
            }

            return true;
        }

        /// <summary>
        /// A variant of the player package: the same DumpToString prefix and media table, but
        /// covering objects and backgrounds only, with no duplicate check and no "-JS-" filter.
        /// </summary>
        public bool OLD_SavePlayer()
        {
            string slash = GeneralTool.GetTmpPath();

            try
            {
                FileStream fs = new FileStream(_filename, FileMode.Create);

                using (BinaryWriter bw = new BinaryWriter(fs))
                {
                    WriteString(bw, DumpToString());

                    #region Medias
                    // A first pass only counts entries; both passes use the same empty and
                    // temporary-folder filter, so the count written matches the entries that
                    // follow.
                    int medCnt = 0;

                    // OBJECTS MEDIA
                    foreach (SEObject o in _objects)
                    {
                        List<string> lstPaths = o.GetPlayerOptimizedMediaList();

                        int i = 0;
                        foreach (string file in lstPaths)
                        {
                            if (file != string.Empty && file != slash)
                            {
                                i++;
                            }
                        }

                        medCnt += i;
                    }

                    // BACKGROUNDS MEDIA
                    foreach (SEBackground b in _backgrounds)
                    {
                        List<string> lstPaths = b.GetPlayerOptimizedMediaList();

                        int i = 0;
                        foreach (string file in lstPaths)
                        {
                            if (file != string.Empty && file != slash)
                            {
                                i++;
                            }
                        }

                        medCnt += i;
                    }


                    WriteInt(bw, medCnt);

                    // OBJECTS MEDIA
                    foreach (SEObject o in _objects)
                    {
                        List<string> lstFullPath = o.GetPlayerOptimizedMediaPathList();
                        List<string> lstPaths = o.GetPlayerOptimizedMediaList();

                        int i = 0;
                        foreach (string file in lstPaths)
                        {
                            if (file != string.Empty && file != slash)
                            {
                                string fullPath = lstFullPath[i];
                                WriteString(bw, file);
                                byte[] bytes = File.ReadAllBytes(fullPath);
                                WriteInt(bw, bytes.Length);
                                bw.Write(bytes);
                                bytes = null;
                                i++;
                            }
                        }
                    }

                    // BACKGROUNDS MEDIA
                    foreach (SEBackground b in _backgrounds)
                    {
                        List<string> lstFullPath = b.GetPlayerOptimizedMediaPathList();
                        List<string> lstPaths = b.GetPlayerOptimizedMediaList();

                        int i = 0;
                        foreach (string file in lstPaths)
                        {
                            if (file != string.Empty && file != slash)
                            {
                                string fullPath = lstFullPath[i];
                                WriteString(bw, file);
                                byte[] bytes = File.ReadAllBytes(fullPath);
                                WriteInt(bw, bytes.Length);
                                bw.Write(bytes);
                                bytes = null;

                                i++;
                            }
                        }
                    }
                    #endregion

                    bw.Close();
                }

                fs.Close();
            }
            catch (Exception ex)
            {
                _parent.DisplayError(ex.Message);
            }

            return true;
        }
        #endregion

        #region Dump to string
        /// <summary>
        /// Builds the player's text description: header values, then one record per item. Each
        /// record starts with a marker (|O|, |B|, |T|, |S|, |C|) and separates its fields with '|'.
        /// Records are joined directly, so the marker's own bars are the only separators between
        /// them. Music is not described here.
        /// </summary>
        public string DumpToString()
        {
            string s = string.Empty;
            s += _isLoop.ToString();
            s += "|";
            s += _width.ToString();
            s += "|";
            s += _height.ToString();
            s += "|";
            s += _fps.ToString();
            s += "|";
            s += _clickUrl.ToString();
            s += "|";
            s += _clickTarget.ToString();
            s += "|";
            s += _bgColor.R.ToString();
            s += "|";
            s += _bgColor.G.ToString();
            s += "|";
            s += _bgColor.B.ToString();
            s += "|";
            s += _bgColor.A.ToString();



            // OBJECTS
            foreach (SEObject o in _objects)
            {
                s = DumpToStringObject(s, o);
            }
            // BACKGROUNDS
            foreach (SEBackground b in _backgrounds)
            {
                s = DumpToStringBackground(s, b);
            }
            // TRANSITIONS
            foreach (SETransition t in _transitions)
            {
                s = DumpToStringTransition(s, t);
            }
            // SLIDES
            {
                // Same slide cap as Save. After the sixth slide record the slide-limit message is
                // shown and an empty string returned, so SavePlayer then writes an empty
                // description before the media.
                int cnt = 0;
                foreach (SESlide sl in _slides)
                {
                    s = DumpToStringSlide(s, sl);

                    cnt++;
                    if (cnt > 5)
                    {
                        MainForm.DisplayError(Resources.DemoVersionNoMoreThan3Slides_1, Resources.DemoVersionNoMoreThan3Slides_2);
                        return string.Empty;
                    }
                }
            }
            // BORDERS
            foreach (SEBorder b in _borders)
            {
                s = DumpToStringBorder(s, b);
            }

            return s;
        }
        #endregion

        #region Display open status
        /// <summary>
        /// Shows the outcome recorded by the last open. OK shows nothing; the other states show a
        /// purchase prompt, a message, or a two-line error. A corrupted archive gets a dialog that
        /// may supply a replacement file.
        /// </summary>
        public void DisplayOpenStatus()
        {
            if (_status == OpenStatus.STATUS_OK)
            {
                return;
            }

            if (_status == OpenStatus.STATUS_BUY)
            {
                MainForm.DisplayMessageBuy();
            }

            if (_status == OpenStatus.STATUS_MESSAGE)
            {
                MainForm.DisplayMessage(_statusInfo1);
            }

            if (_status == OpenStatus.STATUS_ERROR)
            {
                MainForm.DisplayError(_statusInfo1, _statusInfo2);
            }

            if (_status == OpenStatus.STATUS_CORRUPTED)
            {
                // Display returns a file path, or an empty string when nothing should happen.
                string str = LoadSefErrorDlg.Display(_filename);
                
                if (str != string.Empty)
                {
                    GeneralTool.CopyFileOverwrite(str, _filename);
                    // The replacement is copied over the archive and opened through the
                    // one-argument OpenArchive, which calls back into this method, so a
                    // still-corrupt copy brings the dialog up again.
                    OpenArchive(_filename);
                }
            }
        }
        #endregion

        #region Open
        /// <summary>
        /// Parses an uncompressed document file into this instance. The document is cleared first,
        /// so after any failure it is left empty or partly filled, and the problem is only recorded
        /// in _status for DisplayOpenStatus. Undo snapshots are disabled while reading, and the
        /// history is reset once the read completes or throws.
        /// </summary>
        public void Open(string filename)
        {
            _status = OpenStatus.STATUS_OK;

            NewDocument();
            EnableSaveState(false);

            // Kept so the two header rejections can restore the previous name; the content itself
            // is already gone at that point.
            string oldFilename = _filename;
            _filename = filename;
            int cntSlides = 0;
            bool err = false;

            try
            {
                // FileMode.Open means a missing file throws, and the catch below records it as
                // STATUS_ERROR.
                FileStream fs = new FileStream(filename, FileMode.Open);

                using (BinaryReader br = new BinaryReader(fs))
                {
                    string fileFormat = ReadString(br);

                    if (fileFormat != "BE-FILE")
                    {
                        _statusInfo1 = Resources.ErrorNotASEFileDocument;
                        _statusInfo2 = Resources.ErrorFile + filename;
                        _status = OpenStatus.STATUS_ERROR;
                        br.Close();
                        _filename = oldFilename;
                        EnableSaveState(true);
                        return;
                    }

                    int version = ReadInt(br);

                    // Older versions are accepted and upgraded below; only newer ones are refused.
                    // Both rejections return before ResetState, leaving the history as NewDocument
                    // cleared it.
                    if (version > CURRENT_FILE_VERSION)
                    {
                        _statusInfo1 = Resources.ErrorWrongVersionDocument;
                        _statusInfo2 = Resources.ErrorFile + filename;
                        _status = OpenStatus.STATUS_ERROR;
                        br.Close();
                        _filename = oldFilename;
                        EnableSaveState(true);
                        return;
                    }

                    // Is it a loop ?
                    _isLoop = ReadBool(br);
                    // Wait space to start
                    if (version >= 4)
                    {
                        _waitSpaceAtStart = ReadBool(br);
                    }
                    else
                    {
                        _waitSpaceAtStart = false;
                    }
                    // ratio
                    if (version >= 5)
                    {
                        _ratio = ReadFloat(br);
                    }
                    else
                    {
                        // Files before version 5 have no ratio and get -2, the fixed 4/3 preset.
                        // Files before version 4 get no wait-at-start.
                        _ratio = -2; // Standard 4/3
                    }

                    // width, height
                    _width = ReadInt(br);
                    _height = ReadInt(br);

                    // Versions 7 and 8 store an extra flag after FPS. It only sets the
                    // click-target default for version 7, because version 8 stores the target
                    // itself.
                    bool oldFileFormat = false;
                    
                    // FPS
                    if (version >= 7)
                    {
                        _fps = ReadFloat(br);
                        // old hasSound, report to background color:
                        if (version < 9)
                        {
                            oldFileFormat = ReadBool(br);
                        }
                        // URL
                        _clickUrl = ReadString(br);
                    }
                    else
                    {
                        // Files before version 7 have no FPS or click URL and get 30 and an empty
                        // URL.
                        _fps = 30.0f;
                        _clickUrl = string.Empty;
                    }

                    // ClickTarget
                    if (version >= 8)
                    {
                        _clickTarget = ReadInt(br);
                    }
                    else
                    {
                        _clickTarget = 0;
                        if (oldFileFormat)
                        {
                            // In a version 7 file, a set flag becomes click target 5.
                            _clickTarget = 5;
                        }
                    }

                    // Background color
                    if (version >= 9)
                    {
                        int r = ReadInt(br);
                        int g = ReadInt(br);
                        int b = ReadInt(br);
                        int a = ReadInt(br);

                        // The file stores R, G, B, A, but Color.FromArgb takes alpha first, hence
                        // the reordering.
                        _bgColor = Color.FromArgb(a, r, g, b);
                    }
                    else
                    {
                        _bgColor = Color.Black;
                    }

                    // Export wizard's settings
                    if (version >= 11)
                    {
                        // These settings are global, so opening any file of version 11 or later
                        // replaces the wizard's current values. Older files only clear the Name.
                        SelraFen.ExportWizard.PublicationSettings.Destination = ReadInt(br); // Destination
                        SelraFen.ExportWizard.PublicationSettings.Email = ReadString(br); // Email
                        SelraFen.ExportWizard.PublicationSettings.Flash = ReadBool(br); // Flash
                        SelraFen.ExportWizard.PublicationSettings.Html5 = ReadBool(br); // Html5
                        SelraFen.ExportWizard.PublicationSettings.FTPAnon = ReadBool(br); // FTPAnon
                        SelraFen.ExportWizard.PublicationSettings.FTPDefaultHost = ReadString(br); // FTPDefaultHost
                        SelraFen.ExportWizard.PublicationSettings.FTPDir = ReadString(br); // FTPDir
                        SelraFen.ExportWizard.PublicationSettings.FTPHost = ReadString(br); // FTPHost
                        SelraFen.ExportWizard.PublicationSettings.Name = ReadString(br); // Name
                        SelraFen.ExportWizard.PublicationSettings.OutDir = ReadString(br); // OutDir
                        SelraFen.ExportWizard.PublicationSettings.QualityText = ReadInt(br); // QualityText
                        SelraFen.ExportWizard.PublicationSettings.QualityPicture = ReadInt(br); // QualityPicture
                    }
                    else
                    {
                        SelraFen.ExportWizard.PublicationSettings.Name = string.Empty;
                    }

                    // Static flag cleared before the chunks are parsed and checked after them, so
                    // a missing font produces one warning per open.
                    SEText2DObject.FontNotFoundWhenLoading = false;

                    // PeekChar returns -1 at the end of the stream, which ends the loop; err ends
                    // it after the slide cap.
                    while (br.PeekChar() >= 0 && err == false)
                    {
                        string chunk = ReadString(br);

                        if (chunk == "[MUSIC]")
                        {
                            AddMusic(br, version);
                        }
                        else if (chunk == "[OBJECT]")
                        {
                            AddObject(br, version);
                        }
                        else if (chunk == "[BACKGROUND]")
                        {
                            AddBackground(br, version);
                        }
                        else if (chunk == "[TRANSITION]")
                        {
                            AddTransition(br, version);
                        }
                        else if (chunk == "[BORDER]")
                        {
                            AddBorder(br, version);
                        }
                        else if (chunk == "[SLIDE]")
                        {
                            // A sixth [SLIDE] chunk sets STATUS_BUY and ends the loop without
                            // being added. Its body is not read, so nothing after it is parsed.
                            if (cntSlides > 4)
                            {
                                _status = OpenStatus.STATUS_BUY;
                                err = true;
                            }

                            if (!err)
                            {
                                AddSlide(br, version);
                                cntSlides++;
                            }

                            // Add a default border for files loaded that do not have border added
                            if (version < 13)
                            {
                                // For files before version 13, each slide chunk also creates a
                                // default border (type 0, alpha and border off) linked to the last
                                // slide in the list, using the smallest free border ID.
                                SEBorder b = new SEBorder(GetNextFreeBorderID());
                                b.TypeID = 0;
                                b.SlideID = _slides[_slides.Count - 1].ID;
                                b.UseAlpha = false;
                                b.UseBorder = false;
                                _borders.Add(b);
                            }
                        }
                        else
                        {
                            // After an unknown tag the rest of the stream can't be followed.
                            // NewDocument discards the partial content and also resets _filename
                            // to the banner.
                            _statusInfo1 = Resources.ErrorUnrecognizedChunk;
                            _statusInfo2 = chunk;
                            _status = OpenStatus.STATUS_ERROR;
                            br.Close();
                            NewDocument();
                            EnableSaveState(true);
                            return;
                        }
                    }

                    br.Close();

                    // To have no orphan musics
                    if (version < 6 && _musics.Count > 0 && _slides.Count > 0)
                    {
                        // Before version 6, AddMusic gives every music SlideId -1, so the first
                        // music is attached to the first slide.
                        _musics[0].SlideId = _slides[0].ID;
                    }

                    // Convert to new format for version prior to BE
                    if (version < 9)
                    {
                        // For files before version 9, the effects of image and text-image objects
                        // are remapped, and the status becomes an informational message instead of
                        // OK.
                        ConvertToBENewFormat();

                        _statusInfo1 = Resources.BEOldVersionFileImportWarning;
                        _statusInfo2 = string.Empty;
                        _status = OpenStatus.STATUS_MESSAGE;
                    }
                }
            }
            catch (Exception er)
            {
                // Any read failure, including a truncated file that raises EndOfStreamException,
                // lands here. Whatever was parsed before the failure stays in the document.
                _statusInfo1 = er.Message;
                _statusInfo2 = string.Empty;
                _status = OpenStatus.STATUS_ERROR;
            }

            if (SEText2DObject.FontNotFoundWhenLoading)
            {
                MainForm.DisplayError(Resources.FontNotAvailableInFull1, Resources.FontNotAvailableInFull2);
            }

            // Runs on every path that gets this far, including after a caught exception, and sets
            // each referenced transition's IsStart from the slides' links.
            CheckAndCleanTransitionFlags();

            ResetState();
            EnableSaveState(true);
        }
        #endregion

        #region ReadString/Int/Bool
        /// <summary>
        /// Version 10 and later use BinaryReader's own string format (7-bit encoded length, then
        /// UTF-8 bytes); earlier files use this class's byte-per-character format. Only the callers
        /// that pass a version use this overload.
        /// </summary>
        public string ReadString(BinaryReader br, int version)
        {
            if (version < 10)
            {
                return ReadString(br);
            }
            else
            {
                return br.ReadString();
            }
        }

        /// <summary>
        /// Reads a 4-byte length, then that many bytes, turning each byte into the char with the
        /// same code. It pairs with the two-argument WriteString.
        /// </summary>
        public string ReadString(BinaryReader br)
        {
            int length = ReadInt(br);
            // A negative length, or on a seekable stream a length longer than the bytes left,
            // throws EndOfStreamException before the buffer is allocated, so a damaged length
            // can't request a huge array.
            if (length < 0 || (br.BaseStream.CanSeek && length > br.BaseStream.Length - br.BaseStream.Position))
            {
                throw new EndOfStreamException();
            }
            byte[] lstChar = new byte[length];
            string s = string.Empty;
            br.Read(lstChar, 0, length);
            for (int i = 0; i < length; i++)
            {
                s += (char)lstChar[i];
            }
            return s;
        }

        public int ReadInt(BinaryReader br)
        {
            return br.ReadInt32();
        }
        
        /// <summary>
        /// Floats are stored as whole thousandths: 29970 reads as 29.97 and -1000 as -1, so the
        /// ratio codes come back exactly.
        /// </summary>
        public float ReadFloat(BinaryReader br)
        {
            return (float)br.ReadInt32() / 1000.0f;
        }

        /// <summary>
        /// Any nonzero value reads as true; WriteBool only ever writes 1 or 0.
        /// </summary>
        public bool ReadBool(BinaryReader br)
        {
            if (ReadInt(br) == 0)
                return false;

            return true;
        }
        #endregion

        #region WriteString/Int/Bool
        public void WriteString(BinaryWriter bw, string str, int version)
        {
            if (version < 10)
            {
                WriteString(bw, str);
            }
            else
            {
                bw.Write(str);
            }
        }

        /// <summary>
        /// Null is written as an empty string. Each char is cast to byte, which keeps its low 8
        /// bits, so only characters 0–255 come back unchanged through ReadString.
        /// </summary>
        public void WriteString(BinaryWriter bw, string str)
        {
            if (str == null) str = string.Empty;
            char[] lstChar = str.ToCharArray();
            WriteInt(bw, lstChar.Length);

            for (int i = 0; i < lstChar.Length; i++)
                bw.Write((byte)lstChar[i]);
        }

        public void WriteInt(BinaryWriter bw, int n)
        {
            bw.Write(n);
        }

        /// <summary>
        /// The scaled value is truncated toward zero: 1.7777 becomes 1777 and reads back as 1.777,
        /// and 29.97 is stored as 29970.
        /// </summary>
        public void WriteFloat(BinaryWriter bw, float n)
        {
            int i = (int)(n * 1000.0f);
            bw.Write(i);
        }
        
        public void WriteBool(BinaryWriter bw, bool n)
        {
            if (n)
                WriteInt(bw, 1);
            else
                WriteInt(bw, 0);
        }
        #endregion

        #region Music
        /// <summary>
        /// Reads a [MUSIC] chunk body in the order SaveMusic writes it. Before version 6 there is
        /// no slide ID or fade flags, so the music gets SlideId -1 and both fades off.
        /// </summary>
        private void AddMusic(BinaryReader br, int version)
        {
            int id = ReadInt(br);
            int ver = ReadInt(br);
            string filename = ReadString(br);
            int mode = ReadInt(br);

            bool enabled = false;
            // Enabled is true only for exactly 1, not for any nonzero value as in ReadBool;
            // SaveMusic writes 1 or 0.
            if (ReadInt(br) == 1)
                enabled = true;

            int offset = ReadInt(br);
            int slideId = -1;
            bool fadeIn = false;
            bool fadeOut = false;

            if (version >= 6)
            {
                slideId = ReadInt(br);
                fadeIn = ReadBool(br);
                fadeOut = ReadBool(br);
            }

            SEMusic m = new SEMusic(id, ver);
            m.Filename = filename;
            m.Mode = mode;
            m.Enabled = enabled;
            m.StartTime = offset;
            m.SlideId = slideId;
            m.FadeIn = fadeIn;
            m.FadeOut = fadeOut;

            _musics.Add(m);
        }

        private void SaveMusic(BinaryWriter bw, SEMusic m)
        {
            WriteString(bw, "[MUSIC]");
            WriteInt(bw, m.ID);
            WriteInt(bw, m.Version);
            // Only the bare file name is stored; the directory part is dropped.
            WriteString(bw, m.getFilenameWithoutPath());
            WriteInt(bw, m.Mode);
            if (m.Enabled)
                WriteInt(bw, 1);
            else
                WriteInt(bw, 0);
            WriteInt(bw, m.StartTime);
            WriteInt(bw, m.SlideId);
            WriteBool(bw, m.FadeIn);
            WriteBool(bw, m.FadeOut);

        }
        #endregion

        #region Object
        /// <summary>
        /// Reads an [OBJECT] chunk body, applies each per-version change, and adds the resulting
        /// object. For version 14 the field order must match SaveObject's numbered fields.
        /// </summary>
        private void AddObject(BinaryReader br, int version)
        {
            int id = ReadInt(br);
            string name = ReadString(br);
            int slideId = ReadInt(br);
            int typeId = ReadInt(br);
            int subTypeId = 0;
            if (version > 11)
            {
                // The subtype field exists from version 12 and is used only to build text-3D
                // objects.
                subTypeId = ReadInt(br);
            }
            int objVersion = ReadInt(br);
            int startOffset = ReadInt(br);
            int duration = ReadInt(br);
            int startEffectId = ReadInt(br);
            int endEffectId = ReadInt(br);
            // Parameters are the only object field read with the versioned string format.
            string parameters = ReadString(br, version);
            // Scale is stored in thousandths, so 700 reads as 0.7.
            float scale = ((float)ReadInt(br) / 1000.0f);
            int x = ReadInt(br);
            int y = ReadInt(br);
            int animEffectId = ReadInt(br);

            int zOrder = 0;
            int angle = 0;
            // hasSound stays -1 when the file has no flag (before version 8), otherwise it is 1 or
            // 0. It is passed to HasSoundInt unchanged.
            int hasSound = -1;
            if (version > 1)
            {
                zOrder = ReadInt(br);
            }
            if (version > 2)
            {
                angle = ReadInt(br);
            }
            if (version < 3 && typeId == 0)
            {
                // Type-0 objects from versions 1 and 2 are scaled by 0.7, so 0.7 becomes 0.49
                // before the text conversion below uses it.
                scale *= 0.7f;
            }

            if (version >= 8)
            {
                bool s = ReadBool(br);
                if (s) hasSound = 1;
                else hasSound = 0;
            }

            // Transition effects begin
            SEObject.TEffect start = new SEObject.TEffect(SEObject.TEffect.TFX.START);
            SEObject.TEffect end = new SEObject.TEffect(SEObject.TEffect.TFX.END);
            SEObject.TEffect anim = new SEObject.TEffect(SEObject.TEffect.TFX.ANIM);
            SEObject.TClick clickTarget = new SEObject.TClick();

            // Start and end effect codes 100–199 are replaced by 0 before they are stored in the
            // effects.
            if (startEffectId >= 100 && startEffectId < 200)
            {
                startEffectId = 0;
            }

            if (endEffectId >= 100 && endEffectId < 200)
            {
                endEffectId = 0;
            }

            start._type = startEffectId;
            end._type = endEffectId;
            anim._type = animEffectId;

            // Effect and click blocks exist from version 9. Older objects keep the default blocks
            // built above, with only the effect types set.
            if (version >= 9)
            {
                start.Load(br, version);
                end.Load(br, version);
                anim.Load(br, version);
                clickTarget.Load(br);
            }
            // Transition effects end

            SEObject o = null;
            bool convertFromV1 = false;
            switch (typeId)
            {
                case (int)TYPE_TEXT2D:
                    {
                        // Type-0 text is loaded as a text-image object. The type becomes 5, the
                        // parameters are converted using the stored scale, and convertFromV1 makes
                        // the object's scale 1 further down.
                        o = new SETextImageObject(id);
                        typeId = (int)TYPE_TEXT_IMAGE;
                        parameters = SETextImageObject.ConvertText2DToTextImageParameters(parameters, scale);
                        convertFromV1 = true;
                    }
                    break;
                case (int)TYPE_MOVIE:
                    {
                        o = new SEMovieObject(id);
                    }
                    break;
                case (int)TYPE_IMAGE:
                    {
                        o = new SEImageObject(id);
                    }
                    break;
                case (int)TYPE_TEXT3D:
                    {
                        o = new SEText3DObject(id, subTypeId);
                    }
                    break;
                case (int)TYPE_CUBE:
                    {
                        o = new SECubeObject(id);
                    }
                    break;
                case (int)TYPE_TEXT_IMAGE:
                    {
                        o = new SETextImageObject(id);
                    }
                    break;
                case (int)TYPE_BUTTON:
                    {
                        o = new SEButtonObject(id);
                    }
                    break;
            }

            o.SlideID = slideId;
            o.TypeID = typeId;
            o.HasSoundInt = hasSound;
            o.Parameters = parameters;
            
            if (version < CURRENT_FILE_VERSION)
            {
                if (typeId == TYPE_TEXT2D)
                {
                    o.Parameters = SEText2DObject.TransformParameters(parameters, scale);
                    scale = 1f;
                }
            }

            // Movie and image parameters from files before version 8 are rewritten by each type's
            // TransformParameters.
            if (version < 8)
            {
                if (typeId == TYPE_MOVIE)
                {
                    o.Parameters = SEMovieObject.TransformParameters(parameters);
                }
            }

            if (version < 8)
            {
                if (typeId == TYPE_IMAGE)
                {
                    o.Parameters = SEImageObject.TransformParameters(parameters);
                }
            }

            // Image objects from files before version 9 get an opacity of 100.
            if (version < 9)
            {
                if (o is SEImageObject)
                {
                    (o as SEImageObject).Opacity = 100;
                }
            }

            o.StartOffset = startOffset;
            o.Duration = duration;
            o.StartEffect = start;
            o.EndEffect = end;
            o.ClickTarget = clickTarget;
            o.Name = name;

            if (convertFromV1)
            {
                o.Scale = 1.0f;
            }
            else
            {
                o.Scale = scale;
            }

            o.X = x;
            o.Y = y;
            o.AnimEffect = anim;
            o.ZOrder = zOrder;
            o.Angle = angle;
            _objects.Add(o);
        }

        /// <summary>
        /// Writes an object chunk; the trailing numbers give each field's position, and AddObject
        /// reads them in the same order. Every caller passes CURRENT_FILE_VERSION, so Parameters
        /// are written in BinaryWriter's own string format.
        /// </summary>
        private void SaveObject(BinaryWriter bw, SEObject o, int version)
        {
            WriteString(bw, "[OBJECT]");                              // 0
            WriteInt(bw, o.ID);                                       // 1
            WriteString(bw, o.Name);                                  // 2
            WriteInt(bw, o.SlideID);                                  // 3
            WriteInt(bw, o.TypeID);                                   // 4
            WriteInt(bw, o.SubtypeID);                                // 5
            WriteInt(bw, o.Version);                                  // 6      
            WriteInt(bw, o.StartOffset);                              // 7
            WriteInt(bw, o.Duration);                                 // 8
            WriteInt(bw, o.StartEffect._type);                        // 9
            WriteInt(bw, o.EndEffect._type);                          // 10
            WriteString(bw, o.Parameters, version);                   // 11
            // Scale is stored as truncated thousandths; 1.2345 is written as 1234.
            WriteInt(bw, ((int)(o.Scale * 1000.0f)));                 // 12
            WriteInt(bw, o.X);                                        // 13
            WriteInt(bw, o.Y);                                        // 14
            WriteInt(bw, o.AnimEffect._type);                         // 15
            WriteInt(bw, o.ZOrder);                                   // 16
            WriteInt(bw, o.Angle);                                    // 17
            WriteBool(bw, o.HasSound);                                // 18
            // The four blocks write their own layouts, which AddObject reads back through Load
            // from version 9 on.
            o.StartEffect.Save(bw);                                   // 19 (block)
            o.EndEffect.Save(bw);                                     // 20 (block)
            o.AnimEffect.Save(bw);                                    // 21 (block)
            o.ClickTarget.Save(bw);                             // 22 (block)
        }

        /// <summary>
        /// Appends one |O| record. Text-image objects pass their colour to the effect strings;
        /// other objects pass Color.Transparent.
        /// </summary>
        private string DumpToStringObject(string s, SEObject o)
        {
            Color c = Color.Transparent;
            if (o is SETextImageObject)
            {
                c = (o as SETextImageObject).Color;
            }

            s += "|O|";
            s += o.ID.ToString() + "|";
            s += o.SlideID.ToString() + "|";
            s += o.TypeID.ToString() + "|";
            s += o.StartOffset.ToString() + "|";
            s += o.Duration.ToString() + "|";
            s += o.StartEffect.ToString(c);
            s += o.EndEffect.ToString(c);
            s += o.ParametersForPlayer.ToString() + "|";
            s += ((int)(o.Scale * 1000.0f)).ToString() + "|";
            s += o.X.ToString() + "|";
            s += o.Y.ToString() + "|";
            s += o.AnimEffect.ToString(c);
            s += o.ZOrder.ToString() + "|";
            s += o.Angle.ToString() + "|";
            s += o.ClickTarget.ToString();
            
            return s;
        }
        #endregion

        #region Slide
        /// <summary>
        /// Reads a [SLIDE] chunk body; notes exist from version 12. Slides hold only the IDs of
        /// their background and transitions, which may appear before or after this chunk.
        /// </summary>
        private void AddSlide(BinaryReader br, int version)
        {
            int id = ReadInt(br);
            string name = ReadString(br);
            string icon = ReadString(br);

            int backgroundId = ReadInt(br);
            int startTransitionId = ReadInt(br);
            int endTransitionId = ReadInt(br);
            int duration = ReadInt(br);

            bool timeTransition = ReadBool(br);
            bool keyTransition = ReadBool(br);
            string notes = string.Empty;

            if (version >= 12)
            {
                notes = ReadString(br);
            }

            SESlide s = new SESlide(id);
            s.Notes = notes;
            s.BackgroundID = backgroundId;
            s.StartTransitionID = startTransitionId;
            s.EndTransitionID = endTransitionId;
            s.Duration = duration;
            s.Icon = icon;

            // Slide names must contain '_'. A name without one is replaced by "<ticks>_<id>", the
            // same form DuplicateSlide gives to new slides; id 3, for instance, ends in "_3".
            if (!name.Contains("_"))
            {
                name = DateTime.Now.Ticks.ToString() + "_" + id.ToString();
            }

            s.Name = name;
            s.KeyTransition = keyTransition;
            s.TimeTransition = timeTransition;

            _slides.Add(s);
        }

        private void SaveSlide(BinaryWriter bw, SESlide s)
        {
            WriteString(bw, "[SLIDE]");
            WriteInt(bw, s.ID);
            WriteString(bw, s.Name);
            WriteString(bw, s.Icon);
            WriteInt(bw, s.BackgroundID);
            WriteInt(bw, s.StartTransitionID);
            WriteInt(bw, s.EndTransitionID);
            WriteInt(bw, s.Duration);
            WriteBool(bw, s.TimeTransition);
            WriteBool(bw, s.KeyTransition);
            // Notes are always written, matching the version-12 branch in AddSlide.
            WriteString(bw, s.Notes);
        }

        private string DumpToStringSlide(string s, SESlide sl)
        {
            s += "|S|";
            s += sl.ID.ToString() + "|";
            s += sl.BackgroundID.ToString() + "|";
            s += sl.StartTransitionID.ToString() + "|";
            s += sl.EndTransitionID.ToString() + "|";
            s += sl.Duration.ToString() + "|";
            s += sl.TimeTransition.ToString() + "|";
            s += sl.KeyTransition.ToString();
            
            return s;
        }
        #endregion

        #region Background
        /// <summary>
        /// Reads a [BACKGROUND] chunk. version_file is the document version, while version is the
        /// background's own. The sound flag is present from file version 8, and parameters use the
        /// versioned string format.
        /// </summary>
        private void AddBackground(BinaryReader br, int version_file)
        {
            int id = ReadInt(br);
            int type = ReadInt(br);
            int version = ReadInt(br);

            bool hasSound = false;

            if (version_file >= 8)
            {
                hasSound = ReadBool(br);
            }

            string parameters = ReadString(br, version_file);

            SEBackground b = new SEBackground(id, version);
            b.TypeID = type;
            b.Parameters = parameters;
            b.HasSound = hasSound;
            b.checkAndUpdateMovieFiles();

            _backgrounds.Add(b);
        }

        private void SaveBackground(BinaryWriter bw, SEBackground b, int version)
        {
            WriteString(bw, "[BACKGROUND]");
            WriteInt(bw, b.ID);
            // A background whose type BaseBackground reports as unavailable is written as type 0,
            // version 0, no sound and empty parameters. Its ID is kept so the slide still resolves
            // it, and the chunk keeps the same field count either way.
            if (BaseBackground.IsAvailable(b.TypeID) == false)
            {
                WriteInt(bw, 0);                      // 2
                WriteInt(bw, 0);                      // 3
                WriteBool(bw, false);                      // 4
                WriteString(bw, string.Empty, version);        // 5
            }
            else
            {
                WriteInt(bw, b.TypeID);                      // 2
                WriteInt(bw, b.Version);                      // 3
                WriteBool(bw, b.HasSound);                      // 4
                WriteString(bw, b.Parameters, version);        // 5
            }
        }
        #endregion

        #region Border
        /// <summary>
        /// Border chunks have a single layout with no version branches, so they must match
        /// SaveBorder field for field.
        /// </summary>
        private void AddBorder(BinaryReader br, int version_file)
        {
            int id = ReadInt(br);
            int type = ReadInt(br);
            int slideId = ReadInt(br);
            int mode = ReadInt(br);
            bool useAlpha = ReadBool(br);
            bool useBorder = ReadBool(br);
            // C# evaluates arguments from left to right, so the four reads take A, R, G, B in the
            // order SaveBorder writes them, which is also FromArgb's (alpha, red, green, blue)
            // order.
            Color c = Color.FromArgb(ReadInt(br), ReadInt(br), ReadInt(br), ReadInt(br));
            string corner0 = ReadString(br);
            string corner1 = ReadString(br);
            string corner2 = ReadString(br);
            string corner3 = ReadString(br);
            string border0 = ReadString(br);
            string border1 = ReadString(br);
            string border2 = ReadString(br);
            string border3 = ReadString(br);
            string cornerAlpha0 = ReadString(br);
            string cornerAlpha1 = ReadString(br);
            string cornerAlpha2 = ReadString(br);
            string cornerAlpha3 = ReadString(br);
            string borderAlpha0 = ReadString(br);
            string borderAlpha1 = ReadString(br);
            string borderAlpha2 = ReadString(br);
            string borderAlpha3 = ReadString(br);
            int scale = ReadInt(br);
            
            SEBorder b = new SEBorder(id);
            b.TypeID = type;
            b.SlideID = slideId;
            b.Mode = mode;
            b.UseAlpha = useAlpha;
            b.UseBorder = useBorder;
            b.Corner0 = corner0;
            b.Corner1 = corner1;
            b.Corner2 = corner2;
            b.Corner3 = corner3;
            b.Border0 = border0;
            b.Border1 = border1;
            b.Border2 = border2;
            b.Border3 = border3;
            b.CornerAlpha0 = cornerAlpha0;
            b.CornerAlpha1 = cornerAlpha1;
            b.CornerAlpha2 = cornerAlpha2;
            b.CornerAlpha3 = cornerAlpha3;
            b.BorderAlpha0 = borderAlpha0;
            b.BorderAlpha1 = borderAlpha1;
            b.BorderAlpha2 = borderAlpha2;
            b.BorderAlpha3 = borderAlpha3;
            b.Color = c;
            b.Scale = scale;
           
            _borders.Add(b);
        }

        private void SaveBorder(BinaryWriter bw, SEBorder b)
        {
            WriteString(bw, "[BORDER]");
            WriteInt(bw, b.ID);
            WriteInt(bw, b.TypeID);
            WriteInt(bw, b.SlideID);
            WriteInt(bw, b.Mode);
            WriteBool(bw, b.UseAlpha);
            WriteBool(bw, b.UseBorder);
            WriteInt(bw, b.Color.A);
            WriteInt(bw, b.Color.R);
            WriteInt(bw, b.Color.G);
            WriteInt(bw, b.Color.B);
            WriteString(bw, b.Corner0);
            WriteString(bw, b.Corner1);
            WriteString(bw, b.Corner2);
            WriteString(bw, b.Corner3);
            WriteString(bw, b.Border0);
            WriteString(bw, b.Border1);
            WriteString(bw, b.Border2);
            WriteString(bw, b.Border3);
            WriteString(bw, b.CornerAlpha0);
            WriteString(bw, b.CornerAlpha1);
            WriteString(bw, b.CornerAlpha2);
            WriteString(bw, b.CornerAlpha3);
            WriteString(bw, b.BorderAlpha0);
            WriteString(bw, b.BorderAlpha1);
            WriteString(bw, b.BorderAlpha2);
            WriteString(bw, b.BorderAlpha3);
            WriteInt(bw, b.Scale);
        }

        /// <summary>
        /// Only the ID, the slide ID and the two file names are passed to the player.
        /// </summary>
        private string DumpToStringBorder(string s, SEBorder b)
        {
            s += "|C|";
            s += b.ID.ToString() + "|";
            s += b.SlideID.ToString() + "|";
            s += b.BorderFilename + "|";
            s += b.AlphaFilename;

            return s;
        }

        private string DumpToStringBackground(string s, SEBackground b)
        {
            s += "|B|";
            s += b.ID.ToString() + "|";
            s += b.TypeID.ToString() + "|";
            s += b.Parameters.ToString();

            return s;
        }
        #endregion

        #region Transition
        /// <summary>
        /// Parameters use the unversioned string format even in newer files. CustomTotalTime exists
        /// from version 11 and is -1 otherwise.
        /// </summary>
        private void AddTransition(BinaryReader br, int version)
        {
            int id = ReadInt(br);
            int type = ReadInt(br);
            int ver = ReadInt(br);
            string p = ReadString(br);
            int duration = ReadInt(br);
            bool isStart = ReadBool(br);
            int customTotalTime = -1;
            
            if (version >= 11)
            {
                customTotalTime = ReadInt(br);
            }

            SETransition t = new SETransition(id, ver);
            t.TypeID = type;
            t.Parameters = p;
            t.Duration = duration;
            t.IsStart = isStart;
            t.CustomTotalTime = customTotalTime;

            _transitions.Add(t);
        }

        private void SaveTransition(BinaryWriter bw, SETransition t)
        {
            WriteString(bw, "[TRANSITION]");
            WriteInt(bw, t.ID);
            // An unavailable type is written as type 0, version 1, empty parameters and duration
            // 0. ID, IsStart and CustomTotalTime are kept, so slide links and flags survive.
            if (BaseTransition.IsAvailable(t.TypeID) == false)
            {
                WriteInt(bw, 0);                      // 2
                WriteInt(bw, 1);                      // 3
                WriteString(bw, string.Empty);        // 4
                WriteInt(bw, 0);                      // 5
            }
            else
            {
                WriteInt(bw, t.TypeID);                      // 2
                WriteInt(bw, t.Version);                      // 3
                WriteString(bw, t.Parameters);        // 4
                WriteInt(bw, t.Duration);                      // 5
            }

            WriteBool(bw, t.IsStart);                      // 6
            WriteInt(bw, t.CustomTotalTime);               // 7
        }

        private string DumpToStringTransition(string s, SETransition t)
        {
            s += "|T|";
            s += t.ID.ToString() + "|";
            if (BaseTransition.IsAvailable(t.TypeID) == false)
            {
                // The placeholder fills the same four fields: type 0, empty parameters, duration 0
                // and custom time 0.
                s += "0||0|0|";
            }
            else
            {
                s += t.TypeID.ToString() + "|";
                s += t.Parameters.ToString() + "|";
                s += t.Duration.ToString() + "|";
                s += t.CustomTotalTime.ToString() + "|";
            }
            s += t.IsStart.ToString();
            
            return s;
        }
        #endregion

        #region ID functions
        /// <summary>
        /// Returns the smallest non-negative ID not used by any slide. It tries 0 up to Count-1; if
        /// all of those are taken, they are exactly the used IDs, so Count itself is free. For
        /// example, {0,1,3} gives 2, {0,1,2} gives 3 and {4,9} gives 0. Each candidate scans the
        /// whole list, so the cost grows with the square of the count.
        /// </summary>
        public int GetNextFreeSlideID()
        {
            int id = 0;

            foreach(SESlide si in _slides)
            {
                bool ok = false;
                foreach (SESlide si2 in _slides)
                {
                    if (si2.ID == id)
                    {
                        ok = true;
                        break;
                    }
                }

                if (ok == false)
                {
                    return id;
                }

                id++;
            }

            return id;
        }

        /// <summary>
        /// Returns 0 for an empty list, so an empty list looks the same as one whose highest ID is
        /// 0; Merge adds 1 in both cases.
        /// </summary>
        public int GetHighestSlideID()
        {
            int id = 0;

            foreach (SESlide si in _slides)
            {
                if (si.ID > id)
                    id = si.ID;
            }

            return id;
        }

        /// <summary>
        /// Object IDs are never reused from gaps: with IDs 1 and 5 the next is 6, and with no
        /// objects it is 1.
        /// </summary>
        public int GetNextFreeObjectID()
        {
            return GetHighestObjectID() + 1;
        }

        public int GetHighestObjectID()
        {
            int id = 0;

            foreach (SEObject si in _objects)
            {
                if (si.ID > id)
                    id = si.ID;
            }

            return id;
        }

        /// <summary>
        /// Same smallest-free-ID search as GetNextFreeSlideID, over borders.
        /// </summary>
        public int GetNextFreeBorderID()
        {
            int id = 0;

            foreach (SEBorder si in _borders)
            {
                bool ok = false;
                foreach (SEBorder si2 in _borders)
                {
                    if (si2.ID == id)
                    {
                        ok = true;
                        break;
                    }
                }

                if (ok == false)
                {
                    return id;
                }

                id++;
            }

            return id;
        }

        public int GetHighestBorderID()
        {
            int id = 0;

            foreach (SEBorder si in _borders)
            {
                if (si.ID > id)
                    id = si.ID;
            }

            return id;
        }

        /// <summary>
        /// Same smallest-free-ID search, over backgrounds; DuplicateSlide relies on it.
        /// </summary>
        public int GetNextFreeBackgroundID()
        {
            int id = 0;

            foreach (SEBackground si in _backgrounds)
            {
                bool ok = false;
                foreach (SEBackground si2 in _backgrounds)
                {
                    if (si2.ID == id)
                    {
                        ok = true;
                        break;
                    }
                }

                if (ok == false)
                {
                    return id;
                }

                id++;
            }

            return id;
        }

        public int GetHighestBackgroundID()
        {
            int id = 0;

            foreach (SEBackground si in _backgrounds)
            {
                if (si.ID > id)
                    id = si.ID;
            }

            return id;
        }

        /// <summary>
        /// Same smallest-free-ID search, over music.
        /// </summary>
        public int GetNextFreeMusicID()
        {
            int id = 0;

            foreach (SEMusic si in _musics)
            {
                bool ok = false;
                foreach (SEMusic si2 in _musics)
                {
                    if (si2.ID == id)
                    {
                        ok = true;
                        break;
                    }
                }

                if (ok == false)
                {
                    return id;
                }

                id++;
            }

            return id;
        }

        public int GetHighestMusicID()
        {
            int id = 0;

            foreach (SEMusic si in _musics)
            {
                if (si.ID > id)
                    id = si.ID;
            }

            return id;
        }

        /// <summary>
        /// Same smallest-free-ID search, over transitions.
        /// </summary>
        public int GetNextFreeTransitionID()
        {
            int id = 0;

            foreach (SETransition si in _transitions)
            {
                bool ok = false;
                foreach (SETransition si2 in _transitions)
                {
                    if (si2.ID == id)
                    {
                        ok = true;
                        break;
                    }
                }

                if (ok == false)
                {
                    return id;
                }

                id++;
            }

            return id;
        }

        public int GetHighestTransitionID()
        {
            int id = 0;

            foreach (SETransition si in _transitions)
            {
                if (si.ID > id)
                    id = si.ID;
            }

            return id;
        }
        #endregion

        #region RemoveSlide
        /// <summary>
        /// Deletes the slide at index along with its background, music, border, objects and both
        /// transitions. Only the first matching background, music and border is removed.
        /// </summary>
        public void RemoveSlide(int index)
        {
            SESlide oSlide = Slides[index];
            
            // Remove background
            foreach (SEBackground b in Backgrounds)
            {
                if (b.ID == oSlide.BackgroundID)
                {
                    // Removing from a List while enumerating it invalidates the enumerator, so
                    // each single removal is followed at once by break.
                    Backgrounds.Remove(b);
                    break;
                }
            }

            // Remove music from this slide
            foreach (SEMusic m in Musics)
            {
                if (m.SlideId == oSlide.ID)
                {
                    Musics.Remove(m);
                    break;
                }
            }

            // Remove border
            foreach (SEBorder b in Borders)
            {
                if (b.SlideID == oSlide.ID)
                {
                    Borders.Remove(b);
                    break;
                }
            }

            // Remove all objects that belong to this slide
            List<SEObject> lstRemovedObjects = new List<SEObject>();

            // Several objects may match, so they are collected first and removed after the
            // enumeration ends.
            foreach (SEObject o in Objects)
            {
                if (o.SlideID == oSlide.ID)
                {
                    lstRemovedObjects.Add(o);
                }
            }
            
            foreach (SEObject o in lstRemovedObjects)
            {
                Objects.Remove(o);
            }

            // Remove all transitions
            List<SETransition> lstRemovedTransitions = new List<SETransition>();

            // Transitions are collected the same way, since both the start and the end transition
            // can match.
            foreach (SETransition t in Transitions)
            {
                if (t.ID == oSlide.StartTransitionID
                    ||
                    t.ID == oSlide.EndTransitionID)
                {
                    lstRemovedTransitions.Add(t);
                }
            }

            foreach (SETransition t in lstRemovedTransitions)
            {
                Transitions.Remove(t);
            }


            // Remove the slide
            Slides.RemoveAt(index);
        }
        #endregion

        #region DuplicateSlide
        /// <summary>
        /// Inserts a copy of the slide at index, in front of the original, which moves to index+1.
        /// The copy gets its own background, border, music, objects and transitions under fresh
        /// IDs. The method refuses with the slide-limit message when five slides already exist.
        /// </summary>
        public bool DuplicateSlide(int index)
        {
            if (Slides.Count == 5)
            {
                MainForm.DisplayError(Resources.DemoVersionNoMoreThan3Slides_1, Resources.DemoVersionNoMoreThan3Slides_2);
                return false;
            }
            SESlide oSlide = Slides[index];
            SESlide sNewSlide = new SESlide(oSlide);
            // The ID is chosen before the insert, and the name follows the "<ticks>_<id>" rule
            // that AddSlide enforces.
            sNewSlide.ID = GetNextFreeSlideID();
            sNewSlide.Name = DateTime.Now.Ticks + "_" + sNewSlide.ID;

            Slides.Insert(index, sNewSlide);

            // Duplicate background
            foreach (SEBackground b in Backgrounds)
            {
                if (b.ID == oSlide.BackgroundID)
                {
                    SEBackground newB = new SEBackground(b);
                    newB.ID = GetNextFreeBackgroundID();
                    sNewSlide.BackgroundID = newB.ID;
                    Backgrounds.Add(newB);
                    break;
                }
            }

            // Duplicate border
            foreach (SEBorder b in Borders)
            {
                if (b.SlideID == oSlide.ID)
                {
                    SEBorder newB = new SEBorder(b);
                    newB.ID = GetNextFreeBorderID();
                    newB.SlideID = sNewSlide.ID;
                    Borders.Add(newB);
                    break;
                }
            }
            
            // Duplicate music
            foreach (SEMusic m in Musics)
            {
                if (m.SlideId == oSlide.ID)
                {
                    SEMusic newM = new SEMusic(m);
                    newM.ID = GetNextFreeMusicID();
                    newM.SlideId = sNewSlide.ID;
                    Musics.Add(newM);
                    break;
                }
            }

            // Duplicate all objects that belong to this slide
            List<SEObject> lstObjects = new List<SEObject>();

            foreach (SEObject o in Objects)
            {
                if (o.SlideID == oSlide.ID)
                {
                    lstObjects.Add(o);
                }
            }

            foreach (SEObject o in lstObjects)
            {
                SEObject newO = o.cloneKeepID();
                // Each call sees the copies already added, so the new objects get consecutive IDs
                // above the highest; a highest ID of 7 gives 8, 9, 10.
                newO.ID = GetNextFreeObjectID();
                newO.SlideID = sNewSlide.ID;
                Objects.Add(newO);
            }

            // Duplicate transitions
            foreach (SETransition t in Transitions)
            {
                if (t.ID == oSlide.StartTransitionID)
                {
                    SETransition newT = new SETransition(t);
                    newT.ID = GetNextFreeTransitionID();
                    sNewSlide.StartTransitionID = newT.ID;
                    Transitions.Add(newT);
                    break;
                }
            }

            SETransition sTrans = null;
            foreach (SETransition t in Transitions)
            {
                if (t.ID == oSlide.EndTransitionID)
                {
                    SETransition newT = new SETransition(t);
                    newT.ID = GetNextFreeTransitionID();
                    sNewSlide.EndTransitionID = newT.ID;
                    Transitions.Add(newT);
                    sTrans = newT;
                    break;
                }
            }

            // Finally, the original slide's start transition is replaced by a start-flagged copy
            // of the duplicate's end transition, using the default start duration for its type.
            // The original ID is kept so the slide's link still holds, which means the original
            // now enters with the effect the copy leaves with.
            foreach (SETransition t in Transitions)
            {
                if (t.ID == oSlide.StartTransitionID)
                {
                    SETransition newT = new SETransition(sTrans);
                    newT.ID = t.ID;
                    newT.IsStart = true;
                    newT.Duration = BaseTransition.GetDuration(newT.TypeID, true);
                    Transitions.Remove(t);
                    Transitions.Add(newT);
                    break;
                }
            }

            return true;
        }
        #endregion

        #region getBorder
        /// <summary>
        /// Linear search; returns the first border with this ID, or null.
        /// </summary>
        public SEBorder getBorder(int id)
        {
            foreach (SEBorder b in Borders)
            {
                if (b.ID == id)
                {
                    return b;
                }
            }

            return null;
        }
        #endregion

        #region getBorderFromSlideID
        /// <summary>
        /// Finds the border by its owning slide's ID; returns the first match or null.
        /// </summary>
        public SEBorder getBorderFromSlideID(int id)
        {
            foreach (SEBorder b in Borders)
            {
                if (b.SlideID == id)
                {
                    return b;
                }
            }

            return null;
        }
        #endregion

        #region getBackground
        /// <summary>
        /// Linear search by background ID; null when absent.
        /// </summary>
        public SEBackground getBackground(int id)
        {
            foreach (SEBackground b in Backgrounds)
            {
                if (b.ID == id)
                {
                    return b;
                }
            }

            return null;
        }
        #endregion

        #region getTransition
        /// <summary>
        /// Linear search by transition ID; null when absent.
        /// </summary>
        public SETransition getTransition(int id)
        {
            foreach (SETransition t in Transitions)
            {
                if (t.ID == id)
                {
                    return t;
                }
            }

            return null;
        }
        #endregion

        #region getSlide
        /// <summary>
        /// Finds a slide by ID, not by list index; null when absent.
        /// </summary>
        public SESlide getSlide(int id)
        {
            foreach (SESlide s in Slides)
            {
                if (s.ID == id)
                {
                    return s;
                }
            }

            return null;
        }
        #endregion

        #region getMusic
        /// <summary>
        /// Looks music up by the ID of the slide it belongs to, not by its own ID; returns the
        /// first match or null.
        /// </summary>
        public SEMusic getMusic(int slideId)
        {
            foreach (SEMusic m in Musics)
            {
                if (m.SlideId == slideId)
                {
                    return m;
                }
            }

            return null;
        }
        #endregion

        #region getTotalTime
        /// <summary>
        /// Sums each slide's duration plus its end transition's duration; if any slide has
        /// TimeTransition off, it returns 0. For example, slides of 4000+500 and 3000+1000 give
        /// 8500.
        /// </summary>
        public int getTotalTime()
        {
            int total = 0;

            foreach (SESlide s in Slides)
            {
                if (s.TimeTransition == false)
                {
                    return 0;
                }
                SETransition t = getTransition(s.EndTransitionID);
                total += s.Duration + t.Duration;
            }

            return total;
        }
        #endregion

        #region getStartTime
        /// <summary>
        /// Start time of slide sid, as the sum over the slides before it; in the example above the
        /// second slide starts at 4500. Returns 0 if an earlier slide is not time-driven, and the
        /// full total if sid is not found.
        /// </summary>
        public int getStartTime(int sid)
        {
            int total = 0;

            foreach (SESlide s in Slides)
            {
                if (s.ID == sid)
                {
                    return total;
                }
                if (s.TimeTransition == false)
                {
                    return 0;
                }
                SETransition t = getTransition(s.EndTransitionID);
                total += s.Duration + t.Duration;
            }

            return total;
        }
        #endregion

        #region Undo/Redo
        /// <summary>
        /// These static helpers act on the main form's current document, whichever instance they
        /// are called through.
        /// </summary>
        public static void SaveUndoState()
        {
            MainForm.Instance().getCurrentDoc().SaveState();
        }

        public static void ResetUndoState()
        {
            MainForm.Instance().getCurrentDoc().ResetState();
        }

        public static void FreezeUndoState()
        {
            MainForm.Instance().getCurrentDoc().EnableSaveState(false);
        }

        public static void UnfreezeUndoState()
        {
            MainForm.Instance().getCurrentDoc().EnableSaveState(true);
        }

        /// <summary>
        /// Call before a change. It pushes a deep copy of the current state, clears the redo item,
        /// updates the menu state and flags the document as modified. It does nothing while
        /// disabled through EnableSaveState(false).
        /// </summary>
        public void SaveState()
        {
            if (_enableSaveState == true)
            {
                StackTrace stackTrace = new StackTrace(true);

                _undoList.Add(new SEFile(this));
                // Keeps the 10 newest snapshots; the eleventh push drops the oldest.
                if (_undoList.Count > 10)
                {
                    _undoList.RemoveAt(0);
                }
                _redoItem = null;

                MainForm.Instance().UpdateUndoRedo();

                Modified = true;
            }
        }

        /// <summary>
        /// Open and Merge turn this off so their own steps add no snapshots, and turn it back on
        /// when they finish.
        /// </summary>
        public void EnableSaveState(bool enable)
        {
            _enableSaveState = enable;
        }

        public void ResetState()
        {
            _undoList.Clear();
            _redoItem = null;

            // Works even when no main form instance exists yet.
            if (MainForm.Instance() != null)
            {
                MainForm.Instance().UpdateUndoRedo();
            }
        }

        /// <summary>
        /// Moves one step back. The current state becomes the only redo item, then the newest
        /// snapshot is copied into this instance and removed from the history. There is a single
        /// redo level, so a second Undo overwrites the first redo item.
        /// </summary>
        public void Undo()
        {
            if (_undoList.Count > 0)
            {
                _redoItem = new SEFile(this);
                copyData(_undoList[_undoList.Count - 1]);
                _parent.UpdateAfterUndo();
                _undoList.RemoveAt(_undoList.Count - 1);
            }
            MainForm.Instance().UpdateUndoRedo();
        }

        /// <summary>
        /// Pushes the current state back onto the history so it can be undone again, then restores
        /// the redo item and clears it.
        /// </summary>
        public void Redo()
        {
            if (_redoItem != null)
            {
                _undoList.Add(new SEFile(this));
                copyData(_redoItem);
                _redoItem = null;
                _parent.UpdateAfterUndo();
            }
            MainForm.Instance().UpdateUndoRedo();
        }

        public bool canUndo()
        {
            return _undoList.Count > 0;
        }

        public bool canRedo()
        {
            return _redoItem != null;
        }
        #endregion

        #region Dump
        /// <summary>
        /// Debug text with the header values and each item's own Dump output; borders are not
        /// listed.
        /// </summary>
        public string Dump()
        {
            string s = string.Empty;
            s += "SEFile Dump\n";
            s += "Filename: " + _filename + "\n";
            if (_isLoop)
                s += "Is Loop: TRUE\n";
            else
                s += "Is Loop: FALSE\n";

            if (_isModified)
                s += "Is Modified: TRUE\n";
            else
                s += "Is Modified: FALSE\n";

            if (_waitSpaceAtStart)
                s += "Wait Space at start: TRUE\n";
            else
                s += "Wait Space at start: FALSE\n";

            s += "Ratio: " + _ratio + "\n";
            s += "Undo list size: " + _undoList.Count + "\n";
            s += "=====================\n";
            s += "SLIDES\n";
            s += "number: " + _slides.Count + "\n";
            s += "=====================\n";

            foreach (SESlide si in _slides)
            {
                s += si.Dump();
                s += "---------------------\n";
            }
            s += "=====================\n";
            s += "MUSICS\n";
            s += "number: " + _musics.Count + "\n";
            s += "=====================\n";

            foreach (SEMusic si in _musics)
            {
                s += si.Dump();
                s += "---------------------\n";
            }
            s += "=====================\n";
            s += "BACKGROUNDS\n";
            s += "number: " + _backgrounds.Count + "\n";
            s += "=====================\n";

            foreach (SEBackground si in _backgrounds)
            {
                s += si.Dump();
                s += "---------------------\n";
            }
            s += "=====================\n";
            s += "TRANSITIONS\n";
            s += "number: " + _transitions.Count + "\n";
            s += "=====================\n";

            foreach (SETransition si in _transitions)
            {
                s += si.Dump();
                s += "---------------------\n";
            }
            s += "=====================\n";
            s += "OBJECTS\n";
            s += "number: " + _objects.Count + "\n";
            s += "=====================\n";

            foreach (SEObject si in _objects)
            {
                s += si.Dump();
                s += "---------------------\n";
            }

            return s;
        }
        #endregion
        
        #region GetNextClickOrder
        /// <summary>
        /// Negative StartOffset values encode click order: -1 is the first click, -2 the second,
        /// and so on. The method returns one below the lowest negative offset among the other
        /// objects on obj's slide; offsets -1, -3 and 500 give -4, and no negative offsets give -1.
        /// </summary>
        public static int GetNextClickOrder(SEObject obj)
        {
            int min = 0;

            foreach (SEObject o in MainForm.Instance().getCurrentDoc().Objects)
            {
                if (o.SlideID == obj.SlideID)
                {
                    if (obj.Equals(o) == false)
                    {
                        if (o.StartOffset < 0 && o.StartOffset < min)
                        {
                            min = o.StartOffset;
                        }
                    }
                }
            }

            return min - 1;
        }
        #endregion
        
        #region UpdateClickOrder
        /// <summary>
        /// Renumbers the other click-ordered objects on obj's slide after obj's StartOffset changed
        /// from lastOrder. It acts only when lastOrder was a click order (negative) and the
        /// position actually changed.
        /// </summary>
        public static void UpdateClickOrder(SEObject obj, int lastOrder)
        {
            // Together with the next test, this returns for any lastOrder of 0 or more.
            if (obj.StartOffset >= 0 && lastOrder >= 0)
            {
                return;
            }

            if (lastOrder >= 0)
            {
                return;
            }

            // For a click-ordered obj, newOrder is its new position; an offset of -4 gives 4.
            int newOrder = -(obj.StartOffset);

            if (newOrder == -lastOrder)
            {
                return;
            }

            foreach (SEObject o in MainForm.Instance().getCurrentDoc().Objects)
            {
                if (o.SlideID == obj.SlideID)
                {
                    if (obj.Equals(o) == false)
                    {
                        if (o.StartOffset < 0)
                        {
                            // obj has left the click sequence, so every object at or after its old
                            // position moves up one. With orders 1–4 and obj at 2 becoming timed,
                            // 3 and 4 become 2 and 3.
                            if (obj.StartOffset >= 0)
                            {
                                if (-(o.StartOffset) >= -(lastOrder))
                                {
                                    o.StartOffset_internalForClickOrder = o.StartOffset + 1;
                                }
                            }
                            else
                            {
                                // obj moved from old position k to n. Moving later shifts the
                                // objects in k…n up by one; moving earlier shifts those in n…k
                                // down by one. For example, 2→4 turns 3 and 4 into 2 and 3, and
                                // 4→2 turns 2 and 3 into 3 and 4. Equal positions returned
                                // earlier, so the two ranges never both match.
                                if (-(o.StartOffset) >= -(lastOrder) && -(o.StartOffset) <= newOrder)
                                {
                                    o.StartOffset_internalForClickOrder = o.StartOffset + 1;
                                }

                                if (-(o.StartOffset) >= newOrder && -(o.StartOffset) <= -(lastOrder))
                                {
                                    o.StartOffset_internalForClickOrder = o.StartOffset - 1;
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion
        
        #region CheckAndCleanTransitionFlags
        /// <summary>
        /// Sets IsStart from each slide's links: true for its start transition, false for its end
        /// transition.
        /// </summary>
        private void CheckAndCleanTransitionFlags()
        {
            // To be sure that all transitions are correct
            foreach (SESlide s in Slides)
            {
                int startId = s.StartTransitionID;
                int endId = s.EndTransitionID;
                getTransition(startId).IsStart = true;
                getTransition(endId).IsStart = false;
            }
        }
        #endregion

        #region TMP function to clean dirty files
        /// <summary>
        /// Discards every transition and gives each slide a new pair with IDs 2n and 2n+1 by slide
        /// position, so three slides get 0/1, 2/3 and 4/5. All are type 0 with zero duration and
        /// empty parameters.
        /// </summary>
        public void caca()
        {
            this.Transitions.Clear();
            int n = 0;
            foreach (SESlide s in this.Slides)
            {
                s.StartTransitionID = n;
                s.EndTransitionID = n + 1;
                SETransition start = new SETransition(n);
                SETransition end = new SETransition(n + 1);
                start.TypeID = 0;
                start.Duration = 0;
                start.IsStart = true;
                start.Parameters = string.Empty;
                end.TypeID = 0;
                end.Duration = 0;
                end.IsStart = true;
                end.Parameters = string.Empty;
                this.Transitions.Add(start);
                this.Transitions.Add(end);
                n += 2;
            }
        }
        #endregion
        
        #region checkFileIsCorrect
        public void checkFileIsCorrect()
        {
        }
        #endregion

        #region hasSound
        /// <summary>
        /// True when this document has any music. Objects and backgrounds are checked on the main
        /// form's current document.
        /// </summary>
        public bool hasSound()
        {
            if (_musics.Count > 0)
            {
                return true;
            }

            foreach (SEObject o in MainForm.Instance().getCurrentDoc().Objects)
            {
                if (o.HasSound)
                {
                    return true;
                }
            }

            foreach (SEBackground o in MainForm.Instance().getCurrentDoc().Backgrounds)
            {
                if (o.HasSound)
                {
                    return true;
                }
            }

            return false;
        }
        #endregion

        #region Merge
        /// <summary>
        /// Imports another archive's slides at index, or appends them when index is -1, together
        /// with their music, transitions, backgrounds and objects. It is a single undo step: one
        /// snapshot is taken first, and further snapshots stay frozen until the end.
        /// </summary>
        public void Merge(string filename, int index, SEWaitDialog dlg)
        {
            SaveUndoState();
            FreezeUndoState();

            if (index == -1)
            {
                index = Slides.Count;
            }

            // Each imported ID is shifted by the current highest ID plus one, so non-negative
            // imported IDs land above every existing one. If the highest slide ID is 7, imported
            // slides 0 and 2 become 8 and 10, and every link is shifted by the same offsets.
            int startSlide = GetHighestSlideID() + 1;
            int startTransi = GetHighestTransitionID() + 1;
            int startMusic = GetHighestMusicID() + 1;
            int startBackg = GetHighestBackgroundID() + 1;
            int startObj = GetHighestObjectID() + 1;

            // The history is shared by every instance, and opening the temporary document clears
            // it, so it is copied here and put back after loading.
            List<SEFile> undoBackup = new List<SEFile>(_undoList);
            SEFile f = new SEFile(_parent);
            // A failed open leaves f empty, so nothing is imported.
            f.OpenArchive(filename,dlg,50);
            _undoList.Clear();
            _undoList.AddRange(undoBackup);
            MainForm.Instance().UpdateUndoRedo();

            // Each slide is inserted after the previous one, so the imported order is kept.
            int cnt = index; // where the new slides are inserted
            
            // SLIDES
            foreach (SESlide s in f.Slides)
            {
                SESlide news = new SESlide(s);
                news.ID += startSlide;
                news.StartTransitionID += startTransi;
                news.EndTransitionID += startTransi;
                news.BackgroundID += startBackg;
                Slides.Insert(cnt, news);
                cnt++;
            }

            // MUSICS
            foreach (SEMusic s in f.Musics)
            {
                SEMusic news = new SEMusic(s);
                news.ID += startMusic;
                news.SlideId += startSlide;
                Musics.Add(news);
            }

            // TRANSITIONS
            foreach (SETransition s in f.Transitions)
            {
                SETransition news = new SETransition(s);
                news.ID += startTransi;
                Transitions.Add(news);
            }

            // BACKGROUNDS
            foreach (SEBackground s in f.Backgrounds)
            {
                SEBackground news = new SEBackground(s);
                news.ID += startBackg;
                Backgrounds.Add(news);
            }

            // OBJECTS
            foreach (SEObject s in f.Objects)
            {
                SEObject news = null;
                
                // Text-image and button objects are copied with cloneKeepID; the other types use
                // their copy constructors. The ID shifts are applied only to the copies.
                switch (s.TypeID)
                {
                    case (int)TYPE_TEXT2D:
                        news = new SEText2DObject(s as SEText2DObject); break;
                    case (int)TYPE_MOVIE:
                        news = new SEMovieObject(s as SEMovieObject); break;
                    case (int)TYPE_IMAGE:
                        news = new SEImageObject(s as SEImageObject); break;
                    case (int)TYPE_TEXT3D:
                        news = new SEText3DObject(s as SEText3DObject); break;
                    case (int)TYPE_CUBE:
                        news = new SECubeObject(s as SECubeObject); break;
                    case (int)TYPE_TEXT_IMAGE:
                    case (int)TYPE_BUTTON:
                        news = s.cloneKeepID(); break;
                }

                news.ID += startObj;
                news.SlideID += startSlide;
                Objects.Add(news);
            }

            UnfreezeUndoState();
        }
        #endregion

        #region isFontUsed
        /// <summary>
        /// Checks only SEText2DObject instances, comparing Font to the exact name.
        /// </summary>
        public bool isFontUsed(string name)
        {
            foreach (SEObject o in Objects)
            {
                if (o is SEText2DObject)
                {
                    SEText2DObject obj = o as SEText2DObject;

                    if (obj.Font == name)
                    {
                        return true;
                    }
                }
            }

            return false;
        }
        #endregion
        
        #region ConvertToBENewFormat
        /// <summary>
        /// Upgrade for files before version 9, applied only to image and text-image objects.
        /// Unsupported animation and start-effect codes fall back to 0. Each effect then takes the
        /// default duration and display flags of the choice item with its ID.
        /// </summary>
        private void ConvertToBENewFormat()
        {
            foreach (SEObject o in this.Objects)
            {
                if (o is SEImageObject || o is SETextImageObject)
                {
                    // Animation effects other than 0, 9 and 10 become 0.
                    if (o.AnimEffectID != 0 && o.AnimEffectID != 9 && o.AnimEffectID != 10)
                    {
                        o.AnimEffect._type = 0;
                    }

                    List<SEPropertyItem.ChoiceItem> lst = SETextImageObject.GetAnimEffect();

                    foreach (SEPropertyItem.ChoiceItem item in lst)
                    {
                        if (item.ID == o.AnimEffectID)
                        {
                            o.AnimEffect._durationOrSpeed = item.defaultDuration;
                            o.AnimEffect._showAsSpeed = item.showAsSpeed;
                            o.AnimEffect._showProperties = item.showProperties;
                            o.AnimEffect._showAmplitude = item.useAmplitude;
                            o.AnimEffect._showColor = item.useColor;
                        }
                    }

                    // Start effects 18, 19 and 100–399 become 0.
                    if (o.StartEffectID == 18 || o.StartEffectID == 19 || (o.StartEffectID >= 100 && o.StartEffectID < 400))
                    {
                        o.StartEffect._type = 0;
                    }

                    lst = SETextImageObject.GetStartEndEffect(true);

                    foreach (SEPropertyItem.ChoiceItem item in lst)
                    {
                        if (item.ID == o.StartEffectID)
                        {
                            o.StartEffect._durationOrSpeed = item.defaultDuration;
                            o.StartEffect._showAsSpeed = item.showAsSpeed;
                            o.StartEffect._showProperties = item.showProperties;
                            o.StartEffect._showAmplitude = item.useAmplitude;
                            o.StartEffect._showColor = item.useColor;
                        }
                    }

                    if (o.StartEffectID == 18 || o.StartEffectID == 19 || (o.StartEffectID >= 100 && o.StartEffectID < 400))
                    {
                        o.StartEffect._type = 0;
                    }

                    // End effects take their defaults from the list GetStartEndEffect returns for
                    // false.
                    lst = SETextImageObject.GetStartEndEffect(false);

                    foreach (SEPropertyItem.ChoiceItem item in lst)
                    {
                        if (item.ID == o.EndEffectID)
                        {
                            o.EndEffect._durationOrSpeed = item.defaultDuration;
                            o.EndEffect._showAsSpeed = item.showAsSpeed;
                            o.EndEffect._showProperties = item.showProperties;
                            o.EndEffect._showAmplitude = item.useAmplitude;
                            o.EndEffect._showColor = item.useColor;
                        }
                    }
                }
            }
        }
        #endregion

        #region Fields

        #region Undo/Redo
        /// <summary>
        /// Static, so NewDocument or Open on any instance, including Merge's temporary document,
        /// clears the live document's history. SaveState caps it at 10 entries.
        /// </summary>
        private static List<SEFile> _undoList = new List<SEFile>();
        /// <summary>
        /// The single redo step; every new SaveState clears it.
        /// </summary>
        private static SEFile _redoItem = null;
        #endregion

        #region Fields : File specific
        private string _filename;
        private bool _isLoop;
        /// <summary>
        /// Ratio code: a positive value is used as is, -1 is automatic, -2 is 4/3, -3 is 16/10 and
        /// -4 is 16/9, as RealRatio decodes them.
        /// </summary>
        private float _ratio = -1; // Screen Ratio
        private int _clickTarget;
        private bool _waitSpaceAtStart;
        #endregion

        #region Fields : Contained user data
        private List<SESlide> _slides;
        private List<SEObject> _objects;
        private List<SEBackground> _backgrounds;
        private List<SETransition> _transitions;
        private List<SEMusic> _musics;
        private List<SEBorder> _borders;
        #endregion

        #region Fields : Used to track file info
        private bool _isModified;
        private SEObject _lastDeletedObject;
        private SEObject _clipboardObject;

        /// <summary>
        /// Outcome of the last open, read by DisplayOpenStatus. BUY comes from the slide cap, ERROR
        /// from rejected or failed reads, MESSAGE from the old-version warning, and CORRUPTED from
        /// archive loading.
        /// </summary>
        private enum OpenStatus
        {
            STATUS_OK,
            STATUS_BUY,
            STATUS_ERROR,
            STATUS_MESSAGE,
            STATUS_CORRUPTED,
        }
        private OpenStatus _status = OpenStatus.STATUS_OK;
        /// <summary>
        /// Starting values for a new instance. NewDocument leaves them unchanged, and Open
        /// overwrites them from the file.
        /// </summary>
        private int _width = 1024;
        private int _height = 768;
        private float _fps = 30;
        /// <summary>
        /// Texts for DisplayOpenStatus: the first is the message, the second a detail such as the
        /// file name or the unrecognised chunk tag.
        /// </summary>
        private string _statusInfo1;
        private string _statusInfo2;
        private string _clickUrl = string.Empty;
        private Color _bgColor = Color.Black;
        private string _lastMachineName = string.Empty;
        /// <summary>
        /// Checked by SaveState; switched off while Open or Merge runs.
        /// </summary>
        private bool _enableSaveState = true;
        #endregion

        #endregion
    }
}
