/*
 * Runs one export job for the current document on a worker thread and shows its progress in a
 * wizard panel. The constructor calls the load handler, which empties the temp export folder,
 * generates the document's temp files and picks a job by the parent wizard's Type. A movie render
 * turns clips into frames, has se.exe render the show into numbered images, then encodes them with
 * sound. An installer job fills an Inno Setup script and runs ISCC, and a self-executable job
 * appends every needed file to a copy of launcher.exe. The worker writes _progress, _progressText
 * and _displaySuccess, a 500 ms UI timer copies them into the controls until success is flagged,
 * and StopExport sets a flag that only the movie path polls.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Collections;
using SEForms.Forms;
using GalleNia.DataHandling;
using GalleNia.DataHandling.Objects;
using GalleNia.Properties;
using GalleNia.Tools;
using System.Threading;
using GalleNia.Backgrounds;
using System.Windows.Forms;
using System.Collections.Generic;

namespace GalleNia.Exportation
{
    public partial class ExportRunCtrl : SEPanel
    {
        /// <summary>
        /// Set by StopExport on the UI side and read by the movie worker's polling loops; it is
        /// also passed by ref to CreateMovieSound.
        /// </summary>
        private bool _bStopExport;
        /// <summary>
        /// Percent written by the worker and pushed into the progress bar by OnTimedEvent. On the
        /// movie path, clip extraction fills 0–25, rendering 25–75 (or 0–75 when there are no
        /// clips) and encoding 75–100.
        /// </summary>
        private int _progress = 0;
        /// <summary>
        /// Status text written by the worker and copied into _resultLabel on each timer tick.
        /// </summary>
        private string _progressText = string.Empty;
        /// <summary>
        /// Created in the load handler, so it exists once the constructor returns; StopExport
        /// relies on that.
        /// </summary>
        private SETimer _timer;
        /// <summary>
        /// Set true by the worker as its last step; the timer then applies the success state and
        /// stops itself.
        /// </summary>
        private bool _displaySuccess = false;
        /// <summary>
        /// Source of every export setting (type, file name, movie size, codecs, rates, title), and
        /// the target of EnableNavigation.
        /// </summary>
        private ExportWizardBase _parent;
        /// <summary>
        /// Maps each movie file path from the media lists to the longest duration in ms any use of
        /// it needs. UpdateMovieLength fills it before any clip is converted, and the values are
        /// boxed ints.
        /// </summary>
        private Hashtable _lengthMovies = new Hashtable();
        /// <summary>
        /// Window handle of the preview box, read once in the constructor so the worker thread uses
        /// the stored number instead of touching the control; it goes onto the se.exe command line.
        /// </summary>
        private nint _handle;
        /// <summary>
        /// Paths of clips already turned into frames in this run, so a clip shared by several
        /// objects or backgrounds is converted once.
        /// </summary>
        private List<string> _alreadyExportedMovies = new List<string>();

        public ExportRunCtrl(ExportWizardBase parent)
        {
            // Order matters: _parent must be set before DisplaySuccess and the load handler read
            // its Type, and InitializeComponent must run before the preview box handle is taken.
            _parent = parent;
            InitializeComponent();
            _handle = _previewBox.Handle;
            this.BackColor = System.Drawing.Color.Transparent;
            SetText();

            // Starts in the running state: navigation locked and the test button disabled or
            // hidden. The next call starts the worker and the timer, so constructing this control
            // begins the export.
            DisplaySuccess(false);
            ExportRunCtrl_Load(this, null);
        }

        /// <summary>
        /// Texte fixe a afficher (en fonction de la langue)
        /// </summary>
        private void SetText()
        {
            _testButton.Text = Resources.ExportTestInstallation;
            // The result label starts empty; afterwards the timer fills it from _progressText.
            _resultLabel.Text = string.Empty;
            _exportProgressLabel.Text = Resources.ExportProgress;
        }

        /// <summary>
        /// Met a jour l'apparence de l'interface
        /// en fonction de l'avancement de l'encodge
        /// </summary>
        private void DisplaySuccess(bool show)
        {
            // The self-executable export hides the test button entirely; the other types keep it
            // visible but clickable only once show is true.
            if (_parent.Type == ExportWizardBase.TExportType.EXPORT_EXE2)
            {
                _testButton.Visible = false;
            }
            else
            {
                _testButton.Enabled = show;
            }

            _successPicture.Visible = show;
            _resultLabel.Visible = true;
            // The wizard's navigation stays locked while show is false.
            _parent.EnableNavigation = show;
            // Only movie export shows the preview box, and only while the job is not yet
            // successful.
            if (_parent.Type == ExportWizardBase.TExportType.EXPORT_MOVIE)
            {
                _previewBox.Visible = !show;
            }
            else
            {
                _previewBox.Visible = false;
            }
        }

        /// <summary>
        /// genere les avi pour l'encodage bas niveau de la video
        /// </summary>
        void ExtractForMovie()
        {
            // This runs on the worker thread, so the UI language is applied to this thread for the
            // Resources strings it reads. Per-run state is cleared next so lengths and converted
            // clips from an earlier run do not carry over.
            GeneralTool.SetThreadLanguage();
            Log.Reset();
            Log.Write("Start Extracting Movie");
            _progressText = string.Empty;
            _progress = 0;
            _alreadyExportedMovies.Clear();
            _lengthMovies.Clear();

            float movieFps = _parent.MovieFps;

            // Despite its name this is a rate: fps rounded through a whole-millisecond frame time.
            // 25 fps gives 40 ms and back to 25; 30 fps gives 33.33, rounded to 33, so 1000 / 33 ≈
            // 30.30.
            float movieFrameDuration = 1000 / (float)Math.Round((1 / (float)movieFps * 1000));
            string appPath = GeneralTool.GetTmpPath();
            string exportPath = appPath + MainForm.Instance().TmpExportPath;

            string tmpPath = appPath + MainForm.Instance().TmpPath;

            SEFile seFile = MainForm.Instance().getCurrentDoc();

            Log.Write("appPath: " + appPath);
            Log.Write("ExportPath: " + exportPath);
            Log.Write("TmpPath: " + tmpPath);

            // First pass: count movie sources and record how long each clip must run. It has to
            // finish before conversion, because progress is scaled by currentMovie / nMovies and
            // ExportInnerMovies reads lengths from _lengthMovies.
            int nMovies = 0;
            foreach (SEObject o in seFile.Objects)
            {
                if (o.TypeID == (int)SEObject.Type.Movie)
                {
                    nMovies++;
                    UpdateMovieLength(o);
                }
            }
            foreach (SEBackground o in seFile.Backgrounds)
            {
                // Backgrounds with TypeID 130–139 count as one clip each, with a single filter
                // from BG_Movie.
                if (o.TypeID >= 130 && o.TypeID < 140)
                {
                    nMovies++;
                    UpdateMovieLength(o);
                }
                if (o.TypeID >= 170 && o.TypeID < 180)
                {
                    // Backgrounds with TypeID 170–179 add one count per entry of their BG_MovieEx
                    // filter list, matching the per-entry filters passed to ExportInnerMovies
                    // below.
                    nMovies += BG_MovieEx.GetFilter(o).Count;
                    UpdateMovieLength(o);
                }
            }

            Log.Write("Number of movie to export: " + nMovies);
            // Second pass: convert clips to frames in the same order as counted. currentMovie is
            // advanced before each call, so each call passes its own 1-based position and scaled
            // progress reaches 25 when the last one finishes.
            int currentMovie = 0;
            foreach (SEObject o in seFile.Objects)
            {
                if (o.TypeID == (int)SEObject.Type.Movie)
                {
                    SEMovieObject mo = o as SEMovieObject;
                    int fx = mo.Filter;
                    currentMovie++;
                    ExportInnerMovies(o, currentMovie, nMovies, appPath, fx);
                }
            }
            foreach (SEBackground o in seFile.Backgrounds)
            {
                if (o.TypeID >= 130 && o.TypeID < 140)
                {
                    int fx = BG_Movie.GetFilter(o);
                    currentMovie++;
                    ExportInnerMovies(o, currentMovie, nMovies, appPath, fx);
                }
                if (o.TypeID >= 170 && o.TypeID < 180)
                {
                    List<int> fx = BG_MovieEx.GetFilter(o);
                    // The counter jumps by the whole filter list before the call, so a multi-entry
                    // background reports progress as if all its entries were already done.
                    currentMovie += fx.Count;
                    ExportInnerMovies(o, currentMovie, nMovies, appPath, fx);
                }
            }

            _progressText = Resources.ExportMovieStep4;

            bool bMusic = false;
            // Builds the soundtrack file and receives the stop flag by ref. A stop during
            // ExportInnerMovies only returns from that method, so execution continues here and the
            // flag is next seen by this call and by the render loop.
            string soundFilename = CreateMovieSound.Create(ref _bStopExport);
            SEFile tmpFile = MainForm.Instance().getCurrentDoc();

            // With a soundtrack, a new SEFile is built from the current document and its music
            // list is replaced by one track: the generated sound file, tied to the first slide's
            // ID, which needs at least one slide. Without a soundtrack, tmpFile stays the current
            // document itself.
            if (soundFilename != string.Empty)
            {
                bMusic = true;
                tmpFile = new SEFile(tmpFile);
                tmpFile.Musics.Clear();
                SEMusic music = new SEMusic(0);
                tmpFile.Musics.Add(music);
                music.Filename = soundFilename;
                music.SlideId = tmpFile.Slides[0].ID;
            }
            Log.Write("music export ok");

            Log.Write("Launch player in export mode");
            string filename = GeneralTool.GetTmpPath() + MainForm.Instance().TmpPath + MainForm.Instance().TmpFilename;
            Log.Write("filename" + filename);
            Log.Write("Creating dir: " + GeneralTool.GetTmpPath() + MainForm.Instance().TmpPath);
            // The temp folder is created before SaveTmp writes the document that se.exe is given.
            System.IO.Directory.CreateDirectory(GeneralTool.GetTmpPath() + MainForm.Instance().TmpPath);
            Log.Write("dir created");
            // If SaveTmp returns false, rendering and encoding are skipped and control goes
            // straight to the result text and success flag after this block.
            if (tmpFile.SaveTmp(filename))
            {
                Log.Write("saved tmp file");
                string parameters = string.Empty;

                int msTot = MainForm.Instance().getCurrentDoc().getTotalTime();

                Log.Write("msTot: " + msTot);

                int nFrames = 0;

                Log.Write("FPS: " + movieFps);

                int movieWidth = _parent.MovieWidth;

                Log.Write("movie width: " + movieWidth);

                // A lossless codec passes -l and makes the frame poll below look for .png images;
                // any other codec passes -e and .jpg.
                if (VideoCodecs.GetCodecs()[_parent.MovieVCodec].LossLess)
                {
                    // Example: width 640 at 25 fps gives " {640} [25] #<handle>@ -l", where the
                    // handle is the preview box's stored number.
                    parameters = " {" + movieWidth + "} [" + movieFps + "] #" + _handle + "@ -l";
                }
                else
                {
                    parameters = " {" + movieWidth + "} [" + movieFps + "] #" + _handle + "@ -e";
                }

                // Frame count for the progress text: 60000 ms at 25 fps gives 1500 frames, and the
                // cast truncates any fraction.
                nFrames = (int)(msTot * movieFps / 1000f);

                Log.Write("Parameters: " + parameters);
                Log.Write("nFrames: " + nFrames);

                // se.exe is started from the application folder, with the temp document path
                // followed by the parameters and that folder as working directory.
                ProcessStartInfo info = new ProcessStartInfo(Application.StartupPath + "\\se.exe",
                    filename + parameters);
                info.WorkingDirectory = Application.StartupPath;
                Process p = new Process();
                p.StartInfo = info;

                Log.Write("start blitz in export");
                p.Start();
                Log.Write("started");

                // i estimates how many frames se.exe has written. Every 200 ms the loop checks
                // whether output_<i> exists in the export folder and, if so, moves i forward by
                // five, so the estimate grows at most five frames per poll and is held at nFrames.
                int i = 0;
                while (!p.HasExited)
                {
                    Thread.Sleep(200);
                    string image =
                                    GeneralTool.GetTmpPath()
                                    + MainForm.Instance().TmpExportPath
                                    + "/output_" + i + ".jpg";

                    if (VideoCodecs.GetCodecs()[_parent.MovieVCodec].LossLess)
                    {
                        image =
                                GeneralTool.GetTmpPath()
                                + MainForm.Instance().TmpExportPath
                                + "/output_" + i + ".png";
                    }

                    if (File.Exists(image))
                    {
                        i += 5;
                    }

                    if (i > nFrames)
                        i = nFrames;

                    _progressText = Resources.ExportMovieStep2a + i + Resources.ExportMovieStep2b + nFrames;
                    int progress;
                    if (nMovies > 0)
                    {
                        // With clips, rendering fills 25–75: frame 750 of 1500 gives 25 + 50 * 750
                        // / 1500 = 50. Without clips it fills 0–75 instead.
                        progress = 25 + ((50 * i) / nFrames);
                    }
                    else
                    {
                        progress = (75 * i) / nFrames;
                    }
                    if (progress > 100)
                        progress = 100;
                    _progress = progress;

                    // On stop, the render process is killed and the method returns without setting
                    // _displaySuccess; StopExport has already disabled the timer.
                    if (CheckForStopExport())
                    {
                        Log.Write("export stopped");
                        p.Kill();
                        return;
                    }
                }

                Log.Write("export finished");
                Log.WriteInFile("export finished");
                p.Close();
                Log.Write("music export ok");
                Log.WriteInFile("music export ok");

                _progressText = Resources.ExportMovieStep5;

                // The encoder is configured entirely from the wizard settings. Fps gets the same
                // millisecond-rounded rate used for clip extraction, and TotalLength the document
                // time in ms.
                PicturesToMovie make = new PicturesToMovie();

                make.OutFilename = _parent.ExportFilename;
                make.Fps = movieFrameDuration;

                make.AudioQuality = _parent.MovieSoundQuality;
                make.Width = _parent.MovieWidth;
                make.Height = _parent.MovieHeight;
                make.MovieFormat = _parent.MovieFormat;
                make.VideoCodec = _parent.MovieVCodec;
                make.AudioCodec = _parent.MovieACodec;
                make.VBitRate = _parent.MovieVideoBitRate;
                make.ABitRate = _parent.MovieAudioBitRate;
                make.Quality = _parent.Quality;
                make.TotalLength = msTot;
                make.AdditionalCommandLine = _parent.AdditionalCommandLine;


                Log.Write("avi filename: " + make.OutFilename);
                Log.Write("Avi fps: " + movieFps);
                Log.Write("Total length : " + msTot);

                Log.WriteInFile("avi filename: " + make.OutFilename);
                Log.WriteInFile("Avi fps: " + movieFps);
                Log.WriteInFile("Total length : " + msTot);

                Log.WriteInFile("Param  OutFilename: " + _parent.ExportFilename);
                Log.WriteInFile("Param  Width: " + _parent.MovieWidth);
                Log.WriteInFile("Param  Height: " + _parent.MovieHeight);
                Log.WriteInFile("Param  MovieFormat: " + _parent.MovieFormat);
                Log.WriteInFile("Param  MovieVCodec: " + _parent.MovieVCodec);
                Log.WriteInFile("Param  MovieACodec: " + _parent.MovieACodec);
                Log.WriteInFile("Param  MovieVideoBitRate: " + _parent.MovieVideoBitRate);
                Log.WriteInFile("Param  MovieAudioBitRate: " + _parent.MovieAudioBitRate);
                Log.WriteInFile("Param  Quality: " + _parent.Quality);
                Log.WriteInFile("Param  Additional Command Line: " + _parent.AdditionalCommandLine);

                // The soundtrack is attached only when CreateMovieSound produced a file.
                if (bMusic)
                {
                    Log.Write("Avi has sound");
                    Log.WriteInFile("Avi has sound");
                    make.Music = soundFilename;
                }

                // Encoding progress is mapped onto the last quarter: 60% done gives 60 / 4 + 75 =
                // 90.
                make.StartConversion();
                while (!make.IsConversionDone())
                {
                    Thread.Sleep(200);
                    int percent = make.GetPercentConversion();
                    percent /= 4;
                    _progress = percent + 75;
                    if (CheckForStopExport())
                    {
                        Log.WriteInFile("conversionn stopped");
                        Log.Write("conversionn stopped");
                        // Stopping leaves _displaySuccess false and returns.
                        make.StopConversion();
                        return;
                    }
                }
                Log.WriteInFile("cpnversion is done 3");
                Log.Write("cpnversion is done 3");

                _progress = 100;
                _progressText = Resources.ExportResultText + _parent.ExportFilename;
            }

            // Reached after the encode and also when SaveTmp returned false; in either case the
            // result text and success flag are set.
            _progressText = Resources.ExportResultText + _parent.ExportFilename;
            _displaySuccess = true;
        }

        /// <summary>
        /// Parameterless wrappers that let the load handler pass ExtractForExe to a ThreadStart:
        /// false builds a normal installer, true a screensaver installer.
        /// </summary>
        void ExtractForExeTrue()
        {
            ExtractForExe(true);
        }
        void ExtractForExeFalse()
        {
            ExtractForExe(false);
        }

        /// <summary>
        /// Builds a staging folder under the temp export path holding everything the player needs,
        /// then compiles it into an installer with ISCC. Progress moves in fixed 10% steps after
        /// each stage, and this path never reads the stop flag.
        /// </summary>
        void ExtractForExe(bool isScreenSaver)
        {
            GeneralTool.SetThreadLanguage();

            _progress = 0;

            string masterFlashPath = GeneralTool.GetUserFontDir();
            string appPath = MainForm.AppPath;
            string tmpPath = GeneralTool.GetTmpPath();
            string exportPath = tmpPath + MainForm.Instance().TmpExportPath;
            string exportDataPath = exportPath + "/data/";
            string filename = string.Empty;

            SEFile seFile = MainForm.Instance().getCurrentDoc();

            // Both the data and tmp subfolders are created up front because later copies write
            // into them directly.
            System.IO.Directory.CreateDirectory(exportDataPath);
            System.IO.Directory.CreateDirectory(exportPath + "/tmp");

            // Media entries are relative paths: each is resolved to a full source path by
            // AddFullPath and copied to the same relative path under the export folder. Empty
            // entries are skipped.
            foreach (SEObject o in seFile.Objects)
            {
                List<string> list = o.GetMediaList();

                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i] != string.Empty)
                    {
                        GeneralTool.CopyFileOverwrite(GeneralTool.AddFullPath(list[i]), exportPath + list[i]);
                    }
                }
            }
            _progress = 10;

            foreach (SEBackground o in seFile.Backgrounds)
            {
                List<string> list = o.GetMediaList();

                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i] != string.Empty)
                    {
                        // Background media from the built-in backgrounds folder is flattened into
                        // \tmp\ by file name alone, so two such files with the same name overwrite
                        // each other.
                        if (list[i].StartsWith("\\Data\\backgrounds"))
                        {
                            string fn = "\\tmp\\" + GeneralTool.GetFilename(list[i]);
                            GeneralTool.CopyFileOverwrite(GeneralTool.AddFullPath(list[i]),
                                exportPath + fn);
                        }
                        else
                        {
                            GeneralTool.CopyFileOverwrite(GeneralTool.AddFullPath(list[i]), exportPath + list[i]);
                        }
                    }
                }
            }
            _progress = 20;

            foreach (SETransition o in seFile.Transitions)
            {
                List<string> list = o.GetMediaList();

                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i] != string.Empty)
                    {
                        GeneralTool.CopyFileOverwrite(GeneralTool.AddFullPath(list[i]), exportPath + list[i]);
                    }
                }
            }
            _progress = 30;

            foreach (SEMusic o in seFile.Musics)
            {
                List<string> list = o.GetMediaList();

                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i] != string.Empty)
                    {
                        GeneralTool.CopyFileOverwrite(GeneralTool.AddFullPath(list[i]), exportPath + list[i]);
                    }
                }
            }
            _progress = 40;

            // Runtime files come from the application folder through copy(), which appends the
            // name directly to both roots.
            copy("se.exe");
            if (isScreenSaver)
            {
                // For a screensaver, SELauncher.dat is copied under the export title with a .scr
                // extension; a title "Holidays" gives "Holidays.scr".
                copy("SELauncher.dat", _parent.ExportTitle + ".scr");
            }
            // The bass audio libraries are copied only when the first music entry has a file name
            // and is enabled; later music entries are not checked here.
            if (seFile.Musics.Count > 0)
            {
                if (seFile.Musics[0].Filename != string.Empty && seFile.Musics[0].Enabled)
                {
                    copy("bass.dll");
                    copy("bass_ac3.dll");
                    copy("bass_cd.dll");
                    copy("bass_enc.dll");
                    copy("bass_flac.dll");
                    copy("bass_fx.dll");
                    copy("bass_midi.dll");
                    copy("bass_mix.dll");
                    copy("bass_tags.dll");
                    copy("bass_wma.dll");
                }
            }
            copy("FastExt.dll");
            copy("SE_BlitzMovie.dll");
            _progress = 50;
            // Built-in images go from <AppPath>/Data/ to <export>/data/ through copyData.
            copyData("particles_ds.png");
            copyData("no_picture.png");
            copyData("cube_default_image.png");
            copyData("Equa_tex.jpg");
            copyData("Reflection.jpg");
            copyData("water.jpg");
            copyData("water_anim.jpg");
            copyData("cloud1.png");
            copyData("cloud2.png");
            copyData("cloud3.png");
            copyData("cloud4.png");
            copyData("cloud5.png");
            copyData("cloud6.png");
            copyData("cloud7.png");
            copyData("cloud8.png");
            _progress = 60;
            // The document is saved as data.sef in the staging folder; the self-executable path
            // stores it under the same name.
            seFile.SaveTmp(exportPath + "data.sef");
            _progress = 70;

            foreach (SEObject o in seFile.Objects)
            {
                // The first Sliding object triggers a single copy of the standard 3D fonts and the
                // materials folder; break stops the repeat, and documents without one skip both.
                if (o.TypeID == (int)SEObject.Type.Sliding)
                {
                    copyDir(appPath + "Data/3DFonts/Standard", exportPath + "Data/3DFonts/Standard");
                    copyDir(appPath + "Data/materials", exportPath + "Data/materials");
                    break;
                }
            }
            _progress = 80;

            string filename2 = GeneralTool.GetTmpPath();

            foreach (SEObject o in seFile.Objects)
            {
                if (o.TypeID == (int)SEObject.Type.Picture)
                {
                    // The same relative name \tmp\txt_<ID> is used under the temp root as source
                    // and under the export folder as target.
                    string fn = "\\tmp\\txt_" + o.ID;

                    // CopyFileOverwrite replaces any file left in the export folder. It relies on
                    // GenerateTmpFiles having left txt_<ID>.png and .dat in the temp path.
                    GeneralTool.CopyFileOverwrite(filename2 + fn + ".png", exportPath + fn + ".png");
                    GeneralTool.CopyFileOverwrite(filename2 + fn + ".dat", exportPath + fn + ".dat");
                }
            }

            // Textures are copied for every export whatever the content; copyDir copies top-level
            // files only.
            copyDir(appPath + "Data/Textures", exportPath + "Data/Textures");

            _progress = 90;

            // The screensaver flag chooses which Inno Setup template is filled in.
            string setup = appPath + "/inno/setup_executable.iss";
            if (isScreenSaver)
                setup = appPath + "/inno/setup_screensaver.iss";

            string ofilename = exportPath + "/setup.iss";

            string txt = GeneralTool.ReadFile(setup);



            string title = _parent.ExportTitle;
            // Placeholders are swapped by plain Replace: @TITLE@ with the export title, @APP_PATH@
            // with the temp root (not the application folder), @OUT_PATH@ with the target's
            // directory and @OUT_NAME@ with its name minus extension.
            txt = txt.Replace("@TITLE@", title);
            txt = txt.Replace("@APP_PATH@", tmpPath);

            filename = _parent.ExportFilename;
            string dstFilename = GeneralTool.GetFilename(filename);
            // The last four characters are dropped, so "Show.exe" becomes "Show". This expects a
            // dot plus a three-letter extension, and a name shorter than four characters makes
            // Substring throw.
            dstFilename = dstFilename.Substring(0, dstFilename.Length - 4);

            txt = txt.Replace("@OUT_PATH@", GeneralTool.GetPath(filename));
            txt = txt.Replace("@OUT_NAME@", dstFilename);

            GeneralTool.WriteFile(ofilename, txt);

            // ISCC runs hidden, with the generated script path in quotes. Both output streams are
            // redirected and read to the end before WaitForExit, so the method blocks until the
            // compiler finishes.
            Process innoProcess = new Process();
            innoProcess.StartInfo.UseShellExecute = false;
            innoProcess.StartInfo.RedirectStandardOutput = true;
            innoProcess.StartInfo.RedirectStandardError = true;
            innoProcess.StartInfo.Arguments = " \"" + ofilename + "\"";
            innoProcess.StartInfo.FileName = appPath + "/inno/ISCC.exe";
            innoProcess.StartInfo.CreateNoWindow = true;
            innoProcess.Start();

            string sStandardOutput = innoProcess.StandardOutput.ReadToEnd();
            string sStandardError = innoProcess.StandardError.ReadToEnd();

            innoProcess.WaitForExit();
            innoProcess.Close();
            _progress = 100;
            _displaySuccess = true;

            _progressText = Resources.ExportResultText + _parent.ExportFilename;
        }


        /// <summary>
        /// Builds one executable: launcher.exe is copied to the target path, then an
        /// SEExecutableFile on that path collects (source, stored name) pairs and writes them on
        /// Save. It packs the same content as ExtractForExe into the file instead of a staging
        /// folder, and it never reads the stop flag.
        /// </summary>
        void ExtractForSelfExe()
        {
            GeneralTool.SetThreadLanguage();

            _progress = 0;

            // The copy must exist before SEExecutableFile is constructed on that same path.
            GeneralTool.CopyFileOverwrite(MainForm.AppPath + "\\launcher.exe",
                                          _parent.ExportFilename);

            string appPath = MainForm.AppPath;
            string masterFlashPath = GeneralTool.GetUserFontDir();
            string tmpPath = GeneralTool.GetTmpPath();
            string exportPath = tmpPath + MainForm.Instance().TmpExportPath;

            SEExecutableFile exe = new SEExecutableFile(_parent.ExportFilename);
            // Every Add below sits between InitForSave here and Save at the end.
            exe.InitForSave();

            SEFile seFile = MainForm.Instance().getCurrentDoc();

            foreach (SEObject o in seFile.Objects)
            {
                List<string> list = o.GetMediaList();

                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i] != string.Empty)
                    {
                        exe.Add(GeneralTool.AddFullPath(list[i]),
                                list[i]);
                    }
                }
            }
            _progress = 10;

            foreach (SEBackground o in seFile.Backgrounds)
            {
                List<string> list = o.GetMediaList();

                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i] != string.Empty)
                    {
                        // Entries whose path contains \BGTemplates\ are added from their path as
                        // it stands and stored under the name GetTmpFilename gives. The others are
                        // resolved with AddFullPath and stored under their relative path.
                        if (list[i].Contains("\\BGTemplates\\"))
                        {
                            exe.Add(list[i], GeneralTool.GetTmpFilename(list[i]));
                                    
                        }
                        else
                        {
                            exe.Add(GeneralTool.AddFullPath(list[i]),
                                    list[i]);
                        }
                    }
                }
            }
            _progress = 20;

            foreach (SETransition o in seFile.Transitions)
            {
                List<string> list = o.GetMediaList();

                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i] != string.Empty)
                    {
                        exe.Add(GeneralTool.AddFullPath(list[i]),
                                list[i]);
                    }
                }
            }
            _progress = 30;

            foreach (SEMusic o in seFile.Musics)
            {
                List<string> list = o.GetMediaList();

                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i] != string.Empty)
                    {
                        exe.Add(GeneralTool.AddFullPath(list[i]),
                                list[i]);
                    }
                }
            }
            _progress = 40;

            bool hasSound = false;
            // Unlike the installer path, any enabled music entry with a non-null, non-empty file
            // name turns on the bass libraries.
            foreach (SEMusic m in seFile.Musics)
            {
                if (m.Filename != null && m.Filename != "" && m.Enabled)
                {
                    hasSound = true;
                }
            }

            if (hasSound)
            {
                exe.Add(GeneralTool.GetAppDir() + "\\bass.dll", "bass.dll");
                exe.Add(GeneralTool.GetAppDir() + "\\bass_ac3.dll", "bass_ac3.dll");
                exe.Add(GeneralTool.GetAppDir() + "\\bass_cd.dll", "bass_cd.dll");
                exe.Add(GeneralTool.GetAppDir() + "\\bass_enc.dll", "bass_enc.dll");
                exe.Add(GeneralTool.GetAppDir() + "\\bass_flac.dll", "bass_flac.dll");
                exe.Add(GeneralTool.GetAppDir() + "\\bass_fx.dll", "bass_fx.dll");
                exe.Add(GeneralTool.GetAppDir() + "\\bass_midi.dll", "bass_midi.dll");
                exe.Add(GeneralTool.GetAppDir() + "\\bass_mix.dll", "bass_mix.dll");
                exe.Add(GeneralTool.GetAppDir() + "\\bass_tags.dll", "bass_tags.dll");
                exe.Add(GeneralTool.GetAppDir() + "\\bass_wma.dll", "bass_wma.dll");
            }
            exe.Add(GeneralTool.GetAppDir() + "\\FastExt.dll", "FastExt.dll");
            exe.Add(GeneralTool.GetAppDir() + "\\SE_BlitzMovie.dll", "SE_BlitzMovie.dll");
            _progress = 50;
            exe.Add(GeneralTool.GetAppDir() + "\\Data\\particles_ds.png", "Data\\particles_ds.png");
            exe.Add(GeneralTool.GetAppDir() + "\\Data\\no_picture.png", "Data\\no_picture.png");
            exe.Add(GeneralTool.GetAppDir() + "\\Data\\cube_default_image.png", "Data\\cube_default_image.png");
            exe.Add(GeneralTool.GetAppDir() + "\\Data\\Equa_tex.jpg", "Data\\Equa_tex.jpg");
            exe.Add(GeneralTool.GetAppDir() + "\\Data\\Reflection.jpg", "Data\\Reflection.jpg");
            exe.Add(GeneralTool.GetAppDir() + "\\Data\\water.jpg", "Data\\water.jpg");
            exe.Add(GeneralTool.GetAppDir() + "\\Data\\water_anim.jpg", "Data\\water_anim.jpg");
            exe.Add(GeneralTool.GetAppDir() + "\\Data\\cloud1.png", "Data\\cloud1.png");
            exe.Add(GeneralTool.GetAppDir() + "\\Data\\cloud2.png", "Data\\cloud2.png");
            exe.Add(GeneralTool.GetAppDir() + "\\Data\\cloud3.png", "Data\\cloud3.png");
            exe.Add(GeneralTool.GetAppDir() + "\\Data\\cloud4.png", "Data\\cloud4.png");
            exe.Add(GeneralTool.GetAppDir() + "\\Data\\cloud5.png", "Data\\cloud5.png");
            exe.Add(GeneralTool.GetAppDir() + "\\Data\\cloud6.png", "Data\\cloud6.png");
            exe.Add(GeneralTool.GetAppDir() + "\\Data\\cloud7.png", "Data\\cloud7.png");
            exe.Add(GeneralTool.GetAppDir() + "\\Data\\cloud8.png", "Data\\cloud8.png");

            _progress = 60;
            // data.sef is first written to the temp export folder so it can be added as a file.
            seFile.SaveTmp(exportPath + "data.sef");
            exe.Add(exportPath + "data.sef", "data.sef");

            _progress = 70;

            foreach (SEObject o in seFile.Objects)
            {
                if (o.TypeID == (int)SEObject.Type.Sliding)
                {
                    // As in the installer path, the first Sliding object adds the fonts and
                    // materials once.
                    copyDir2Exe(appPath + "Data/3DFonts/Standard", "Data/3DFonts/Standard", exe);
                    copyDir2Exe(appPath + "Data/materials", "Data/materials", exe);
                    break;
                }
            }
            _progress = 80;

            string src = GeneralTool.GetTmpPath();

            foreach (SEObject o in seFile.Objects)
            {
                if (o.TypeID == (int)SEObject.Type.Picture)
                {
                    string fn = "\\tmp\\txt_" + o.ID;
                    // Stored names keep the \tmp\txt_<ID> layout; the sources come from
                    // GenerateTmpFiles, which ran before this thread started.
                    exe.Add(src + fn + ".png", fn + ".png");
                    exe.Add(src + fn + ".dat", fn + ".dat");
                }
            }

            copyDir2Exe(appPath + "Data/Textures", "Data/Textures", exe);
            // se.exe is added last, just before Save.
            exe.Add(GeneralTool.GetAppDir() + "\\se.exe", "se.exe");


            _progress = 90;

            exe.Save();

            _progress = 100;
            _displaySuccess = true;
            _progressText = Resources.ExportResultText + _parent.ExportFilename;
        }

        /// <summary>
        /// Copies the top-level files of s into d, creating d first. Subfolders are not walked and
        /// existing files are overwritten.
        /// </summary>
        void copyDir(string s, string d)
        {
            System.IO.Directory.CreateDirectory(d);
            string[] files = System.IO.Directory.GetFiles(s);
            for (int i = 0; i < files.Length; i++)
            {
                string fn = GeneralTool.GetFilename(files[i]);
                GeneralTool.CopyFileOverwrite(files[i], d + "/" + fn);
            }
        }

        /// <summary>
        /// Adds each top-level file of s to the executable under d + "/" + file name; unlike
        /// copyDir, it creates no folder.
        /// </summary>
        void copyDir2Exe(string s, string d, GalleNia.Exportation.SEExecutableFile exe)
        {
            string[] files = System.IO.Directory.GetFiles(s);
            for (int i = 0; i < files.Length; i++)
            {
                string fn = GeneralTool.GetFilename(files[i]);
                exe.Add(files[i], d + "/" + fn);
            }
        }

        /// <summary>
        /// Copies one file from &lt;AppPath&gt;/Data/ to &lt;temp export&gt;/data/ under its own
        /// name.
        /// </summary>
        void copyData(string src)
        {
            string appPath = MainForm.AppPath;
            string exportPath = GeneralTool.GetTmpPath() + MainForm.Instance().TmpExportPath;
            GeneralTool.CopyFileOverwrite(appPath + "/Data/" + src,
                exportPath + "/data/" + src);
        }

        /// <summary>
        /// src is appended directly to AppPath and to the temp export path with no separator added,
        /// so the file keeps the same relative place.
        /// </summary>
        void copy(string src)
        {
            string appPath = MainForm.AppPath;
            string exportPath = GeneralTool.GetTmpPath() + MainForm.Instance().TmpExportPath;
            GeneralTool.CopyFileOverwrite(appPath + src,
                exportPath + src);
        }

        /// <summary>
        /// Same as copy(src), but stores the file under another name; the screensaver .scr uses it.
        /// </summary>
        void copy(string src, string dst)
        {
            string appPath = MainForm.AppPath;
            string exportPath = GeneralTool.GetTmpPath() + MainForm.Instance().TmpExportPath;
            GeneralTool.CopyFileOverwrite(appPath + src,
                exportPath + dst);
        }

        /// <summary>
        /// Starts the job: clears the temp export folder, prepares temp files on the calling
        /// thread, launches the worker for the parent's Type and starts the UI timer.
        /// </summary>
        private void ExportRunCtrl_Load(object sender, EventArgs e)
        {
            string filename = GeneralTool.GetTmpPath() + MainForm.Instance().TmpExportPath;

            // An IOException while deleting is ignored, and whatever could not be deleted stays in
            // the folder; other exception types are not caught.
            try
            {
                if (System.IO.Directory.Exists(filename))
                {
                    System.IO.Directory.Delete(filename, true);
                }
            }
            catch (System.IO.IOException)
            {
            }

            System.IO.Directory.CreateDirectory(filename);

            if (_parent.Type == ExportWizardBase.TExportType.EXPORT_MOVIE)
            {
                _resultLabel.Visible = true;
                _testButton.Visible = false;
                _previewBox.Visible = true;
                // GenerateTmpFiles runs before the thread starts, so the txt_<ID> files and other
                // temp output exist when the worker copies them.
                MainForm.Instance().getCurrentDoc().GenerateTmpFiles();
                Thread t = new Thread(new ThreadStart(ExtractForMovie));
                t.Start();
            }
            else if (_parent.Type == ExportWizardBase.TExportType.EXPORT_EXE)
            {
                _resultLabel.Text = string.Empty;
                // DoEvents lets the cleared label repaint before the worker starts, and again
                // after.
                SEApplication.DoEvents();
                MainForm.Instance().getCurrentDoc().GenerateTmpFiles();
                Thread t = new Thread(new ThreadStart(ExtractForExeFalse));
                t.Start();
                SEApplication.DoEvents();
            }
            else if (_parent.Type == ExportWizardBase.TExportType.EXPORT_EXE2)
            {
                _resultLabel.Text = string.Empty;
                SEApplication.DoEvents();
                MainForm.Instance().getCurrentDoc().GenerateTmpFiles();
                Thread t = new Thread(new ThreadStart(ExtractForSelfExe));
                t.Start();
                SEApplication.DoEvents();
            }
            else
            {
                // Any other Type ends up here and builds the screensaver installer.
                _resultLabel.Text = string.Empty;
                SEApplication.DoEvents();
                MainForm.Instance().getCurrentDoc().GenerateTmpFiles();
                Thread t = new Thread(new ThreadStart(ExtractForExeTrue));
                t.Start();
                SEApplication.DoEvents();
            }
            // The timer is created after the worker already runs; the worker only writes fields,
            // so no update is lost before the first tick.
            _timer = new SETimer();
            _timer.Tick += new EventHandler(OnTimedEvent);
            _timer.Interval = 500;
            _timer.Enabled = true;
        }

        /// <summary>
        /// Copies the worker's shared fields into the controls every 500 ms and reapplies
        /// DisplaySuccess. The timer stops on the first tick that sees success, after which the
        /// fields are no longer shown.
        /// </summary>
        private void OnTimedEvent(object myObject, EventArgs myEventArgs)
        {
            _exportProgressBar.Value = _progress;
            _resultLabel.Text = _progressText;
            DisplaySuccess(_displaySuccess);
            if (_displaySuccess)
            {
                _timer.Enabled = false;
            }
            SEApplication.DoEvents();
        }

        private void _testButton_Click(object sender, EventArgs e)
        {
            // Launches the exported file itself (installer or executable) with no window and
            // redirected output; the process object is not kept.
            Process process = new Process();
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.RedirectStandardOutput = true;
            process.StartInfo.RedirectStandardError = true;
            process.StartInfo.FileName = _parent.ExportFilename;
            process.StartInfo.CreateNoWindow = true;
            process.Start();
        }

        public void StopExport()
        {
            // The worker notices at its next poll: every 100 ms during clip conversion, 200 ms
            // while rendering or encoding. Disabling the timer freezes the display at once.
            _bStopExport = true;
            _timer.Enabled = false;
        }
        private bool CheckForStopExport()
        {
            if (_bStopExport == true)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Records for each movie file in o's media list the longest time it must play. Only
        /// entries ending in .wmv, .avi or .mov count, and EndsWith is case-sensitive, so ".AVI" is
        /// ignored both here and in ExportInnerMovies.
        /// </summary>
        private void UpdateMovieLength(SEBase o)
        {
            SEFile s = MainForm.Instance().getCurrentDoc();
            List<string> list = o.GetMediaList();
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i] != string.Empty)
                {
                    if (list[i].EndsWith(".wmv") ||
                        list[i].EndsWith(".avi") ||
                        list[i].EndsWith(".mov"))
                    {
                        int realDuration = 0;
                        SESlide slide;
                        int slideDuration = 0;
                        int startOffset = 0;
                        if (o is SEObject)
                        {
                            slide = s.getSlide(((SEObject)o).SlideID);
                            slideDuration = slide.Duration;
                            startOffset = ((SEObject)o).StartOffset;
                            int objDuration = ((SEObject)o).Duration;

                            // A movie object with Duration 0 plays to the end of its slide;
                            // otherwise it is capped there. Slide 10000 ms, StartOffset 2000:
                            // Duration 0 gives 8000, Duration 5000 gives 5000, Duration 9000 gives
                            // 8000.
                            if (objDuration == 0)
                            {
                                realDuration = slideDuration - startOffset;
                            }
                            else
                            {
                                int dur1 = slideDuration - startOffset;
                                int dur2 = objDuration;
                                if (dur1 > dur2)
                                {
                                    realDuration = dur2;
                                }
                                else
                                {
                                    realDuration = dur1;
                                }
                            }
                        }
                        else if (o is SEBackground)
                        {
                            //### Il y a synchro entre la vid√©o d'un bg
                            //### tant que le bg est identique sur plusieurs slides
                            bool ok = false;

                            // Each slide using this background restarts the sum with its own
                            // duration. Slides that follow it with a background of the same family
                            // and equal Parameters are added on. Any other background ends the
                            // run. The result is the longest of these runs.
                            foreach (SESlide tmpSlide in s.Slides)
                            {
                                // Example: slides A (this bg, 3000), B (same family and
                                // Parameters, 2000), C (other, 4000), D (this bg, 1000). A starts
                                // a run of 3000 and B makes it 5000; C ends it. D stores 5000 and
                                // starts 1000, and the final Max keeps 5000.
                                if (tmpSlide.BackgroundID == o.ID)
                                {
                                    slide = tmpSlide;
                                    realDuration = Math.Max(realDuration, slideDuration);
                                    slideDuration = slide.Duration;
                                    ok = true;
                                }
                                else
                                {
                                    if (ok)
                                    {
                                        SEBackground bg1 = s.getBackground(tmpSlide.BackgroundID);
                                        SEBackground bg2 = o as SEBackground;
                                        if (bg1.TypeID / 10 == bg2.TypeID / 10
                                            && bg1.Parameters == bg2.Parameters) //regroupement des 2 bg                                
                                        {
                                            slideDuration += tmpSlide.Duration;
                                        }
                                        else
                                        {
                                            ok = false;
                                        }
                                    }
                                }
                            }
                            realDuration = Math.Max(realDuration, slideDuration);
                        }

                        // Keeps the largest need per file, so a clip used for 4000 ms in one place
                        // and 6000 ms in another is extracted for 6000.
                        if (_lengthMovies.Contains(list[i]))
                        {
                            int len = (int)_lengthMovies[list[i]];
                            if (len < realDuration)
                                _lengthMovies[list[i]] = realDuration;
                        }
                        else
                        {
                            _lengthMovies[list[i]] = realDuration;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Expands a single filter into a list of nMovies copies so the list overload can index it
        /// by movie entry.
        /// </summary>
        private void ExportInnerMovies(SEBase o, int currentMovie, int nMovies, string appPath, int fx)
        {
            List<int> fxList = new List<int>();
            for (int i = 0; i < nMovies; i++)
            {
                fxList.Add(fx);
            }

            ExportInnerMovies(o, currentMovie, nMovies, appPath, fxList);
        }
        /// <summary>
        /// Converts each movie entry of o into frames at the export rate, for the length stored in
        /// _lengthMovies. j counts movie entries whether converted or skipped, so fxs[j] stays
        /// matched to the entry's position among o's movies. A clip already in
        /// _alreadyExportedMovies is skipped, so when several users share a clip, the first one's
        /// filter is used.
        /// </summary>
        private void ExportInnerMovies(SEBase o, int currentMovie, int nMovies, string appPath, List<int> fxs)
        {
            Log.Write("entering ExportInnerMovies...");
            List<string> list = o.GetMediaList();
            Log.Write("entering ExportInnerMovies... (2)");
            int j = 0;
            for (int i = 0; i < list.Count; i++)
            {
                _progressText = Resources.ExportMovieStep1;

                if (list[i] != string.Empty)
                {
                    if (list[i].EndsWith(".wmv") ||
                        list[i].EndsWith(".avi") ||
                        list[i].EndsWith(".mov"))
                    {
                        Log.Write("entering ExportInnerMovies (3)");
                        // The unboxing cast needs the key, so UpdateMovieLength must have run on o
                        // first, as ExtractForMovie's first pass does.
                        int totalTime = (int)_lengthMovies[list[i]];
                        Log.Write("entering ExportInnerMovies (4)");

                        bool bOk = false;
                        foreach (string film in _alreadyExportedMovies)
                        {
                            if (list[i] == film)
                            {
                                bOk = true;
                            }
                        }

                        if (!bOk)
                        {
                            _alreadyExportedMovies.Add(list[i]);
                            Log.Write("entering ExportInnerMovies (5)");
                            MovieToPictures mov = new MovieToPictures();
                            // Entries under \data\backgrounds\ (any case) are joined to the
                            // application folder, and BGTemplates entries are used as they stand.
                            // All others are joined to appPath, which ExtractForMovie passes as
                            // the temp root.
                            if (list[i].ToLower().StartsWith("\\data\\backgrounds\\"))
                            {
                                mov.InFilename = GeneralTool.GetAppDir() + list[i];
                            }
                            else if (list[i].ToLower().Contains("\\bgtemplates\\"))
                            {
                                mov.InFilename = list[i];
                            }
                            else
                            {
                                mov.InFilename = appPath + list[i];
                            }

                            Log.Write("Movie: " + mov.InFilename + " analyze...");
                            mov.Analyze();
                            Log.Write("Analyze done");

                            float movieFps = _parent.MovieFps;
                            // Same millisecond-rounded rate as in ExtractForMovie.
                            float movieFrameDuration = 1000 / (float)Math.Round((1 / (float)movieFps * 1000));
                            mov.Fps = movieFrameDuration;
                            mov.Length = totalTime;

                            Log.Write("FPS: " + movieFrameDuration);

                            mov.Filter = fxs[j];
                            mov.StartConversion();
                            Log.Write("Starting conversion...");

                            while (!mov.IsConversionDone())
                            {
                                System.Threading.Thread.Sleep(100);
                                // Progress is a quarter of the clip's percent scaled by position:
                                // clip 2 of 4 at 80% gives 80 / 4 = 20, then 20 * 2 / 4 = 10.
                                int percent = mov.GetPercentConversion();
                                percent /= 4;
                                percent = (percent * currentMovie) / nMovies;
                                _progress = percent;

                                if (CheckForStopExport())
                                {
                                    Log.Write("Trying to stop conversion");
                                    // Stopping returns from this method only; the caller goes on
                                    // with the next steps.
                                    mov.StopConversion();
                                    Log.Write("conversion stoped");
                                    return;
                                }
                            }
                        }
                        j++;
                    }
                }
            }
        }
    }
}
