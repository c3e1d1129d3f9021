/*
 * Imports a PowerPoint presentation into the current SEFile through PowerPoint's COM automation.
 * The constructor checks for an installed PowerPoint and then attaches to a running Application or
 * starts one. Import runs ImportThread on a worker thread while a modal wait dialog blocks the
 * caller until that thread closes it. For each slide, CreateSlide builds a slide with its own
 * background and start and end transitions, then turns each shape into a text, movie or image
 * object. Positions are mapped from slide points onto a 1024x768 space using the slide size saved
 * in _width and _height, and ComputeTextFormat leaves the widest line and total height in shared
 * fields that Create2DText reads right after.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using GalleNia.DataHandling;
using Tsunami;
using GalleNia.DataHandling.Backgrounds;
using GalleNia.DataHandling.Objects;
using GalleNia.SEControls;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
using System.Drawing;
using System.Threading;
using GalleNia.Tools;

namespace GalleNia.PowerPoint
{
    class PPImport
    {
        /// <summary>
        /// Result of GetPowerPoint: the Application found or started, or null, with status 0 when
        /// one was obtained, 2 when a POWERPNT process is running but could not be attached to, and
        /// 1 when every attempt failed.
        /// </summary>
        public class TPowerpoint
        {
            public Application _application;
            public int _status;
        };

        /// <summary>
        /// Version of the executable found by IsPowerpointAvailable; it stays -1 until that method
        /// reads a version, so IsPptxAvailable reports false before then or when the version can't
        /// be read.
        /// </summary>
        private static int _major = -1;
        private static int _minor = -1;
        private Application _pp = null;

        /// <summary>
        /// Presentation path set by Import; CreateMovie also uses its folder to look for linked
        /// movies.
        /// </summary>
        private string _filename = "";
        /// <summary>
        /// Slide height and width in points, set by ImportThread before any slide is converted;
        /// every position is scaled by these into the 1024x768 space.
        /// </summary>
        private float _height;
        private float _width;
        SEWaitDialog _waitDlg;
        /// <summary>
        /// Widest measured line and summed line heights of the text last formatted by
        /// ComputeTextFormat, read by Create2DText for positioning.
        /// </summary>
        int _lastMaxTextWidth;
        int _lastMaxTextHeight;
        /// <summary>
        /// Slide width over height, or -2, -3 or -4 when it matches 4:3, 16:10 or 16:9 within
        /// RatioCheck's tolerance.
        /// </summary>
        float _ratio;
        int _status;

        /// <summary>
        /// When PowerPoint isn't found or anything throws, _pp stays null and Import does nothing;
        /// _status then keeps its default of 0.
        /// </summary>
        public PPImport()
        {
            try
            {
                _pp = null;
                if (IsPowerpointAvailable() == true)
                {
                    TPowerpoint r = GetPowerPoint();
                    _status = r._status;
                    _pp = r._application;
                }
            }
            catch (Exception) { _pp = null; }
        }

        ~PPImport()
        {
            if (_pp != null)
            {
                _pp = null;
            }
        }

        public int AvailableStatus { get { return _status; } }
        public float Ratio { get { return _ratio; } }

        /// <summary>
        /// Starts ImportThread, then shows the wait dialog modally, so this call returns only after
        /// the thread calls CloseMe on either its success or its error path.
        /// </summary>
        public void Import(string fn)
        {
            if (_pp == null) return;
            _filename = fn;
            _waitDlg = new SEWaitDialog(true);
            ThreadStart tsCheckUpgrade = new ThreadStart(ImportThread);
            Thread checkUpgradeThread = new Thread(tsCheckUpgrade);
            checkUpgradeThread.Start();
            _waitDlg.ShowModal();
        }

        /// <summary>
        /// True when r1 lies within 0.1 of r2, ends included. Example: a 720x540 slide gives 1.333,
        /// which matches 4:3.
        /// </summary>
        private bool RatioCheck(float r1, float r2)
        {
            float value = 0.1f;
            if (r1 >= r2 - value && r1 <= r2 + value) return true;
            return false;
        }

        private void ImportThread()
        {
            int i;
            Presentation pres = null;
            // The presentation is opened writable and without a window, because shapes are later
            // edited in place (text cleared, rotation zeroed, slides duplicated and deleted); it
            // is closed in finally.
            try
            {
                //Opening the powerpoint document
                pres = _pp.Presentations.Open(_filename, MsoTriState.msoFalse, MsoTriState.msoFalse, MsoTriState.msoFalse);

                _height = pres.PageSetup.SlideHeight;
                _width = pres.PageSetup.SlideWidth;
                _ratio = (float)_width / (float)_height;
                // The checks run in this order, so a ratio of 1.69, within 0.1 of both 1.6 and
                // 1.778, becomes -3 for 16:10. Any other ratio stays as the positive width/height
                // value.
                if (RatioCheck(_ratio, (float)4.0 / (float)3.0)) _ratio = -2;
                else if (RatioCheck(_ratio, (float)16.0 / (float)10.0)) _ratio = -3;
                else if (RatioCheck(_ratio, (float)16.0 / (float)9.0)) _ratio = -4;

                //Converting every slide
                i = 0;
                foreach (Slide slide in pres.Slides)
                {
                    // Conversion stops after five slides: when a sixth is reached the message is
                    // shown and the loop ends.
                    if (i == 5)
                    {
                        MainForm.DisplayError(Properties.Resources.DemoVersionNoMoreThan3Slides_1, Properties.Resources.DemoVersionNoMoreThan3Slides_2);
                        break;
                    }

                    _waitDlg.Status = Properties.Resources.PPImportSlideNumber + (i + 1) + " of " + pres.Slides.Count;
                    // Integer percentage of slides finished before this one; for example, the
                    // second of four slides shows 25.
                    _waitDlg.Progress = (100 * i) / pres.Slides.Count;
                    // The loop index also names the background PNG, so each slide exports to its
                    // own file.
                    CreateSlide(slide, i);
                    i++;
                }
                _waitDlg.CloseMe();
            }
            catch (Exception e)
            {
                // Any exception ends the whole import; slides already added to the document stay,
                // and the dialog is still closed so the modal Import call returns.
                MainForm.Instance().DisplayError("Unable to import the PowerPoint presentation. Error: " + e.Message);
                _waitDlg.CloseMe();
            }
            finally
            {
                if (pres != null)
                {
                    // The presentation is closed whether or not the import failed; errors from
                    // Close are ignored.
                    try { pres.Close(); }
                    catch (Exception) { }
                }
            }
        }

        /// <summary>
        /// Each call takes fresh slide, background and two transition IDs from the document and
        /// registers them before converting shapes, so the slide is added even if every shape
        /// fails.
        /// </summary>
        private void CreateSlide(Slide s, int index)
        {
            SEFile f = MainForm.Instance().getCurrentDoc();
            SESlide slide = new SESlide(f.GetNextFreeSlideID());
            SEBackground background = new SEBackground(f.GetNextFreeBackgroundID());
            SETransition tstart = new SETransition(f.GetNextFreeTransitionID());
            tstart.IsStart = true;
            f.Transitions.Add(tstart);
            SETransition tend = new SETransition(f.GetNextFreeTransitionID());
            tend.IsStart = false;
            f.Transitions.Add(tend);
            slide.Icon = "blank.png";
            slide.BackgroundID = background.ID;
            slide.StartTransitionID = tstart.ID;
            slide.EndTransitionID = tend.ID;
            f.Slides.Add(slide);
            f.Backgrounds.Add(background);            
            CreateBackground(s, background, index);
            // COM shape collections are 1-based, hence i + 1; the count is read once and shapes
            // are only edited here, never removed.
            int j = s.Shapes.Count;
            for (int i = 0; i < j; i++)
            {
                // A failing shape reports an error and the loop moves on to the next one.
                try
                {
                    Shape sh = s.Shapes[i + 1];
                    if (sh.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue)
                    {
                        if (sh.TextFrame.HasText == Microsoft.Office.Core.MsoTriState.msoTrue)
                        {
                            Create2DText(sh, slide, f);
                            // The text is cleared after becoming a text object, so the image
                            // export of the same shape below renders only its fill and outline; if
                            // that leaves nothing visible, CreateImage skips it.
                            sh.TextFrame.TextRange.Text = "";
                        }
                    }
                    // Reading MediaType can throw for shapes that aren't media; those, like every
                    // non-movie shape, go to CreateImage.
                    try
                    {
                        if (sh.MediaType == PpMediaType.ppMediaTypeMovie)
                        {
                            CreateMovie(sh, slide, f);
                        }
                        else CreateImage(sh, slide, f, s);
                    }
                    catch (Exception) { CreateImage(sh, slide, f, s); }
                }
                catch (Exception e) { MainForm.Instance().DisplayError("Problem importing an object of the presentation. Error: " + e.Message); }
            }
        }

        /// <summary>
        /// Finds the linked movie file, converts it synchronously with FFMpegWrapper, and adds a
        /// movie object centred on the shape.
        /// </summary>
        private void CreateMovie(Shape sh, SESlide slide, SEFile f)
        {
            string name = sh.LinkFormat.SourceFullName;
            // If the linked path is missing, the same file name is looked for in the
            // presentation's folder; if that is missing too, an error is shown and no object is
            // added.
            if (System.IO.File.Exists(name) == false)
            {
                string fn1 = _filename;
                string fn2 = GeneralTool.GetFilename(name);
                name = GeneralTool.GetPath(fn1) + "\\" + fn2;
                if (System.IO.File.Exists(name) == false)
                {
                    MainForm.Instance().DisplayError(Properties.Resources.PPMovieNotAvailable + " " + fn2);
                    return;
                }
            }

            //Creation of the movie
            FFMpegWrapper ffmpeg = new FFMpegWrapper();
            ffmpeg.InFilename = name;
            ffmpeg.EnableAudio = true;
            ffmpeg.Codec = Tools.Registry.GetString("VideoCodec", "wmv2");
            ffmpeg.BitRate = Tools.Registry.GetInt("VideoInputBitRate", 2000);
            ffmpeg.Analyze();
            ffmpeg.StartConversion();
            // Polls every 500 ms until the conversion finishes, blocking the import thread
            // meanwhile.
            while (!ffmpeg.IsConversionDone())
            {
                ffmpeg.GetPercentConversion();
                Thread.Sleep(500);
            }

            // Only the output's file name is kept, placed under a relative \tmp\ path.
            string fn = "\\tmp\\" + GeneralTool.GetFilename(ffmpeg.OutFilename);
            int h = ffmpeg.Height;
            int w = ffmpeg.Width;
            // Each movie dimension is capped at 512; the capped width w is what the scale below
            // divides by.
            if (h > 512) h = 512;
            if (w > 512) w = 512;
            SEMovieObject img = new SEMovieObject(f.GetNextFreeObjectID());
            float ang;
            // The rotation is negated and the shape set upright; if setting Rotation throws, the
            // angle is dropped to 0.
            ang = -sh.Rotation;
            try
            {
                sh.Rotation = 0;
            }
            catch (Exception) { ang = 0; }
            float oh, ow;
            ow = sh.Width;
            oh = sh.Height;
            int sw = 512;
            int sh2 = 512;
            if (ow > oh)
                sh2 = (int)((sw * oh) / ow);
            else
                sw = (int)((sh2 * ow) / oh);
            img.Angle = (int)(ang);
            img.Filename = fn;
            img.Name = sh.Name;
            img.ZOrder = sh.ZOrderPosition;
            img.SlideID = slide.ID;
            img.MovieHeight = (int)oh;
            img.MovieWidth = (int)ow;

            float x = sh.Left;
            float y = sh.Top;
            // Left and top plus half the size give the shape's centre, which is what X and Y hold.
            x +=(float)(ow / 2);
            y +=(float)(oh / 2);

            // Example: on a 720x540 slide, a centre at (360, 270) maps to (512, 384).
            x = (float)((x * 1024) / _width);
            y = (float)((y * 768) / _height);

            // Scale is the shape's width in the 1024 space over the movie's pixel width: ow = 360
            // on a 720-wide slide spans 512 units, so a 512-wide movie gets 1.0.
            float scale = (float)((ow * 1024) / (w * _width));
            img.X = (int)x; img.Y = (int)y;
            img.Scale = scale;
            f.Objects.Add(img);
        }

        /// <summary>
        /// Carriage returns are removed and vertical tabs (char 11) become line breaks, so "Hi" +
        /// (char)11 + "there" yields two lines, each wrapped separately. The width and height
        /// fields are reset first so they describe only this shape's text.
        /// </summary>
        private string ComputeTextFormat(Shape sh)
        {
            string t = sh.TextFrame.TextRange.Text;
            _lastMaxTextWidth = 0;
            _lastMaxTextHeight = 0;
            t = t.Replace("\r", "");
            t = t.Replace((char)11, '\n');
            string[] t2 = t.Split('\n');
            string result = "";            
            for (int i = 0; i < t2.Length; i++)
            {
                // Each line gets a trailing CRLF before wrapping, and the last two characters of
                // the joined result are cut off, so lines end up separated by CRLF.
                result += ComputeTextFormatString(sh, t2[i] + "\r\n");
            }
            result = result.Substring(0, result.Length - 2);
            return result;
        }

        /// <summary>
        /// Greedily wraps one line to the shape's width, measuring with the shape's font on a
        /// 1024x768 bitmap set to 66.67 dpi, and returns the pieces joined by CRLF.
        /// </summary>
        private string ComputeTextFormatString(Shape sh, string text)
        {
            TextRange tf = sh.TextFrame.TextRange;
            bool bold, italic;
            float width, height;
            string fontname;
            float fsize;
            width = sh.Width;
            height = sh.Height;
            bold = tf.Font.Bold == MsoTriState.msoTrue ? true : false;
            italic = tf.Font.Italic == MsoTriState.msoTrue ? true : false;
            fontname = tf.Font.Name;
            fsize = tf.Font.Size;
            if (fsize < 0) fsize = 30 - fsize;
            if (fsize < 0) fsize = 30;
            FontStyle f = FontStyle.Regular;
            if (bold == true) f |= FontStyle.Bold;
            if (italic == true) f |= FontStyle.Italic;

            System.Drawing.Font font = new System.Drawing.Font(fontname, fsize, f);
            Bitmap bmp = new Bitmap(1024, 768);
            float sres = bmp.HorizontalResolution;
            bmp.SetResolution(66.67f, 66.67f);
            Graphics g = Graphics.FromImage(bmp);
            string t2 = "", t3 = "";

            string txt = text; 
            while (txt != "")
            {
                t3 = txt;
                SizeF s = g.MeasureString(txt, font);
                float s2 = s.Width;
                // Strings of three characters or fewer are never trimmed; longer ones lose one
                // character at a time until they fit the shape width, keeping at least one
                // character, so each pass consumes text and the loop ends.
                if (t3.Length > 3)
                {
                    while (s2 > width && t3.Length > 1)
                    {
                        t3 = t3.Substring(0, t3.Length - 1);
                        s = g.MeasureString(t3, font);
                        s2 = s.Width;
                    }
                }
                // A cut piece is shortened to end just after its last space only when that space
                // is among its last five characters; otherwise the cut falls mid-word. Example:
                // for a 20-character piece, a space at index 15 or later is used.
                if (t3 != txt)
                {
                    int idxmax = t3.Length - 5;
                    int idx = t3.LastIndexOf(' ');
                    if (idx != -1)
                    {
                        if (idx >= idxmax) t3 = t3.Substring(0, idx + 1);
                    }
                }
                s = g.MeasureString(t3, font);
                // Tracks the widest piece and adds up every piece's height across all lines of the
                // shape, for Create2DText's positioning.
                if (s.Width > _lastMaxTextWidth) _lastMaxTextWidth = (int)s.Width;
                _lastMaxTextHeight += (int)s.Height;
                t2 = t2 + t3 + "\r\n";
                txt = txt.Substring(t3.Length);
            }
            // Removes the CRLF appended after the last piece.
            t2 = t2.Substring(0, t2.Length - 2);
            g.Dispose();
            bmp.Dispose();
            return t2; ;
        }

        /// <summary>
        /// Builds a text object from the shape; ComputeTextFormat runs before the alignment code
        /// because it fills _lastMaxTextWidth and _lastMaxTextHeight, which that code reads.
        /// </summary>
        private void Create2DText(Shape sh, SESlide slide, SEFile f)
        {
            SEText2DObject text = new SEText2DObject(f.GetNextFreeObjectID());
            TextRange tf = sh.TextFrame.TextRange;
            float x, y, width, height;
            string fontname;
            float fsize;
            text.SlideID = slide.ID;
            text.Text = TrimOfficeChars(ComputeTextFormat(sh));
            x = sh.Left;
            y = sh.Top;
            width = sh.Width;
            height = sh.Height;
            text.Angle = -(int)sh.Rotation;
            fontname = tf.Font.Name;
            fsize = tf.Font.Size;
            text.Scale = 1.0f;
            text.FontSize = (int)fsize;
            text.Font = fontname;
            Microsoft.Office.Interop.PowerPoint.ColorFormat cf = tf.Font.Color;

            // Brutal: cf return RGB but in fact, it's BGR !
            Color c = Color.FromArgb(cf.RGB);
            // Color.FromArgb(int) reads blue from the low byte, where Office keeps red, so R and B
            // are swapped back, and the three-argument FromArgb makes the colour opaque. Example:
            // Office red 0x0000FF reads as B = 255 and becomes (255, 0, 0).
            int b = c.B;
            int g = c.G;
            int r = c.R;
            Color c2 = Color.FromArgb(b, g, r);
            text.Style._color = c2;

            // One above the shape's own z-order, so the text sits over the image exported from the
            // same shape.
            text.ZOrder = sh.ZOrderPosition + 1;
            // Reading Font.Shadow may throw; the object then gets no shadow.
            try
            {
                if (tf.Font.Shadow == MsoTriState.msoTrue) text.Shadow = true;
            }
            catch (Exception) { text.Shadow = false; }
            // X ends up at the centre of the text block: the box centre when centred, the left
            // edge plus half the widest line when left-aligned, the right edge minus half of it
            // when right-aligned. Bullets then replace the justify code with 3 but keep that X.
            if (tf.ParagraphFormat.Alignment == PpParagraphAlignment.ppAlignCenter) { text.Justify = 0; x = (float)(x + (float)(width / 2.0)); }
            if (tf.ParagraphFormat.Alignment == PpParagraphAlignment.ppAlignLeft) { text.Justify = 1; x = (float)(x + (float)(_lastMaxTextWidth / 2.0)); }
            if (tf.ParagraphFormat.Alignment == PpParagraphAlignment.ppAlignRight) { text.Justify = 2; x = (float)(x + (float)(width - (float)(_lastMaxTextWidth / 2.0))); }
            if (tf.ParagraphFormat.Bullet.Visible == MsoTriState.msoTrue) text.Justify = 3;
            // Y is the top plus half the summed line heights; both coordinates are then scaled
            // into the 1024x768 space.
            y = (float)(y + (float)(_lastMaxTextHeight / 2.0));
            x = (float)((x * 1024) / _width);
            y = (float)((y * 768) / _height);
            text.X = (int)x; text.Y = (int)y;
            f.Objects.Add(text);
        }

        /// <summary>
        /// Replaces the typographic apostrophe and the single ellipsis character with their plain
        /// ASCII forms.
        /// </summary>
        private string TrimOfficeChars(string txt)
        {
            txt = txt.Replace('’', '\'');
            txt = txt.Replace("…", "...");
            return txt;
        }

        /// <summary>
        /// Returns false without adding anything when the shape has zero width or height or its
        /// exported image is blank; otherwise adds an image object centred on the shape.
        /// </summary>
        private bool CreateImage(Shape sh, SESlide slide, SEFile f, Slide s)
        {
            float ang;
            // As in CreateMovie, the angle is carried on the object and the shape is exported
            // upright.
            ang = -sh.Rotation;
            try
            {
                sh.Rotation = 0;
            }
            catch (Exception) { ang = 0; }

            float oh, ow;
            ow = sh.Width;
            oh = sh.Height;            
            if (ow == 0 || oh == 0) return false;
            int sw= 512;
            int sh2 = 512;
            if (ow > oh)
                sh2 = (int)((sw * oh) / ow);
            else
                sw = (int)((sh2 * ow) / oh);
            string fn = ExportAsImage(sh, s);
            bool isblank = GeneralTool.IsImageBlank(fn);
            if (isblank) return false;
            string fnpng = GeneralTool.GetFilename(fn);
            // The resized image's info supplies the file name and sizes; infos.w is the width the
            // scale below divides by.
            GeneralTool.TImageInfo infos = GeneralTool.ResizeImageEx(fn, fnpng, false, 1024);            
            SEImageObject img = new SEImageObject(f.GetNextFreeObjectID());
            img.Angle = (int)(ang);
            img.Filename = infos.filename;
            img.Name = sh.Name;
            img.Outline = 0;
            img.RealHeight = infos.h;
            img.RealWidth =  infos.w;
            img.TotalHeight =  infos.ht;
            img.TotalWidth = infos.wt;
            img.ZOrder = sh.ZOrderPosition;
            img.SlideID = slide.ID;
            
            float x = sh.Left;
            float y = sh.Top;
            x +=(float)(ow / 2);
            y +=(float)(oh / 2);

            x = (float)((x * 1024) / _width);
            y = (float)((y * 768) / _height);

            // Example: ow = 360 on a 720-wide slide spans 512 units, so an image 1024 pixels wide
            // gets scale 0.5.
            float scale = (float)((ow*1024) / (infos.w * _width));
            img.X = (int)x; img.Y = (int)y;
            img.Scale = scale;
            f.Objects.Add(img);
            return true;
        }

		/// <summary>
		/// Exports the shape as PNG at twice the master slide size relative to the slide, then
		/// writes a 72 dpi copy under a second name and returns that path; both files are named
		/// after the shape.
		/// </summary>
		private string ExportAsImage(Shape s, Slide slide)
		{
            
            string t = GeneralTool.GetTmpDir();
            string fn = t + "\\PowerPointTmp-" + s.Name + ".png";
            string fn2 = t + "\\PowerPoint-" + s.Name + ".png";
            // An earlier export with the same name is removed first.
            if (System.IO.File.Exists(fn))
                System.IO.File.Delete(fn);

            s.Export(fn, PpShapeFormat.ppShapeFormatPNG, (int)slide.Master.Width * 2, (int)slide.Master.Height * 2, PpExportMode.ppRelativeToSlide);
            
 			Bitmap png = (Bitmap)Image.FromFile(fn);
            
            // Reducing resolution to 72dpi
            float oldXRes = png.HorizontalResolution;
            float oldYRes = png.VerticalResolution;
            float newXRes = 72;
            float newYRes = (float)(72.0 * (float)oldYRes / (float)oldXRes);
            int oldW = png.Width;
            int oldH = png.Height;
            // Since newXRes is 72 the width is unchanged, and the height is scaled by horizontal
            // over vertical dpi, so an image with square dpi keeps its pixel size and only its
            // resolution tag becomes 72.
            int newW = (int)((oldW * 72) / newXRes);
            int newH = (int)((oldH * 72) / newYRes);

            Bitmap newpng = new Bitmap(newW, newH);
            newpng.SetResolution(72,72);
            Graphics g = Graphics.FromImage(newpng);
            g.DrawImage(png, 0, 0, newW, newH);
            g.Dispose();
            newpng.Save(fn2);

            png.Dispose();
            newpng.Dispose();
            return fn2;
		}

        /// <summary>
        /// Renders the slide's background alone: a duplicate of the slide is stripped of every
        /// shape, exported at 1024x768 and deleted, so the original slide keeps its shapes.
        /// </summary>
        private void CreateBackground(Slide s, SEBackground b, int index)
        {
            string t = GeneralTool.GetTmpDir();
            string fn = t + "\\PowerPoint-Background" + index + ".png";

            Slide dummy = s.Duplicate()[1];
            int i, j;
            j = dummy.Shapes.Count;
            // Always deleting index 1 empties the collection, because the remaining shapes shift
            // down after each delete.
            for (i = 0; i < j; i++)
                dummy.Shapes[1].Delete();

            dummy.Export(fn, "PNG", 1024, 768);
            dummy.Delete();
            string fnpng = GeneralTool.GetFilename(fn);
            GeneralTool.TImageInfo infos = GeneralTool.ResizeImageEx(fn, fnpng, false, 1024);
            // The resized image's temp file name and its width and height are packed with the
            // fixed values into the background's parameter buffer, in this order.
            ParameterParser p = new ParameterParser();
            p.SetInt(255);
            p.SetInt(255);
            p.SetInt(255);

            p.SetBool(true);
            p.SetString(GeneralTool.GetTmpFilename(infos.filename));
            p.SetInt(2);
            p.SetInt(0);
            p.SetInt(0);
            p.SetInt(0);
            p.SetInt(infos.w);
            p.SetInt(infos.h);
            b.Parameters = p.Buffer;
        }

        /// <summary>
        /// Tries, in order, to attach to a registered running PowerPoint, to stop with status 2 if
        /// a POWERPNT process exists anyway, and to create a new instance from the fixed class ID;
        /// status 1 means all three failed.
        /// </summary>
        public static TPowerpoint GetPowerPoint()
        {
            TPowerpoint r = new TPowerpoint();
            r._application = null;
            r._status = 0;

            try
            {
                r._application = (Application)Marshal.GetActiveObject("Powerpoint.Application");
                if (r._application != null)
                {
                    r._status = 0;
                    return r;
                }
            }
            catch (Exception) { r._application = null; }



            // Check already running instance of powerpoint application
            System.Diagnostics.Process[] processes;
            try
            {
                // Reached only when attaching failed; a running process that can't be attached to
                // is reported rather than starting a second instance.
                processes = System.Diagnostics.Process.GetProcessesByName("POWERPNT");
                if (processes.Length > 0)
                {
                    r._application = null;
                    r._status = 2;
                    return r;
                }
            }
            catch (Exception) { }

            try
            {
                r._application = (Application)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("91493441-5A91-11CF-8700-00AA0060263B")));
                if (r._application != null)
                {
                    r._status = 0;
                    return r;
                }
            }
            catch (Exception) { }

            r._application = null;
            r._status = 1;
            return r;

        }  // GetPowerPoint

		
        /// <summary>
        /// Relies on _major set by an earlier IsPowerpointAvailable call; true for major version 12
        /// and above.
        /// </summary>
        public static bool IsPptxAvailable()
        { 
            if (_major >= 12)
                return true;
            return false; 
        }
		
        /// <summary>
        /// Looks up the path in the current user's App Paths registry key, then the local
        /// machine's, and failing both probes short-name folders on C:. It also records the file
        /// version in _major and _minor, returning false for major versions below 9.
        /// </summary>
        public static bool IsPowerpointAvailable()
        {
            string pathToExe = string.Empty;
            string regAppKey = "powerpnt.exe";
            Microsoft.Win32.RegistryKey localKey = Microsoft.Win32.Registry.CurrentUser;
            try
            {
                // Registry errors, including a missing default value, are ignored and leave the
                // path empty.
                localKey = localKey.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\App Paths\" + regAppKey, false);
                if (localKey != null)
                    pathToExe = localKey.GetValue(string.Empty).ToString();
            }
            catch
            {
                //suppress error
            }

            localKey = Microsoft.Win32.Registry.LocalMachine;
            if (string.IsNullOrEmpty(pathToExe))
            {
                try
                {
                    localKey = localKey.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\App Paths\" + regAppKey, false);
                    if (localKey != null)
                        pathToExe = localKey.GetValue(string.Empty).ToString();
                }
                catch
                {
                    //suppress error
                }
            }

            if (string.IsNullOrEmpty(pathToExe))
            {
                // If it is not registered, we try to find by path 
                int maxCutter = 6;
                int i;
                int j;
                int k;
                string path;
                // Probes C:\PROGRA~i\MICROS~j\Officek\POWERPNT.EXE for i and j from 0 to 5 and k
                // from 1 to 19; each match overwrites the previous one, so the last found wins.
                for (i = 0; i < maxCutter; i++)
                    for (j = 0; j < maxCutter; j++)
                        for (k = 1; k < 20; k++)
                        {

                            path = "C:\\PROGRA~" + i.ToString() + "\\MICROS~" + j.ToString() + "\\Office" + k.ToString() + "\\POWERPNT.EXE";
                            if (System.IO.File.Exists(path) == true)
                                pathToExe = path;
                        }
            }
            if (localKey != null)
                localKey.Close();
            if (pathToExe != "")
            {
                //The microsoft powerpoint is installed ?
                if (System.IO.File.Exists(pathToExe) == true)
                {
                    try
                    {
                        // If the version can't be read, _major and _minor go back to -1 and the
                        // method still returns true.
                        System.Diagnostics.FileVersionInfo version = System.Diagnostics.FileVersionInfo.GetVersionInfo(pathToExe);
                        _major = version.FileMajorPart;
                        _minor = version.FileMinorPart;
                        if (_major < 9)
                            return false;
                    }
                    catch
                    {
                        _major = _minor = -1;
                    }
                }
            }
            return pathToExe != "";


        }  // IsPowerpointAvailable               
    }
}
