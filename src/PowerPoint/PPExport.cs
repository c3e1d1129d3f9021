/*
 * Builds a PowerPoint presentation from the current document through Office interop. The
 * constructor gets an application instance from PPImport, and Export runs ExportThread on the
 * calling thread while showing a wait cursor. ExportThread adds a presentation without a window
 * and records its slide size. It then builds one slide per document slide through CreateSlide,
 * saves and closes it. CreateSlide passes each object on that slide to a type-specific creator,
 * then places a full-slide background picture behind them. Every creator maps positions from a
 * 1024 by 768 space onto the slide and treats the object's position as its centre.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
using Microsoft.Win32;
using GalleNia.Properties;
using GalleNia.DataHandling.Objects;
using System.Drawing.Text;
using GalleNia.DataHandling;
using System.Drawing;

namespace GalleNia.PowerPoint
{
    class PPExport
    {
        /// <summary>
        /// Stays null when PowerPoint is unavailable or could not be started, and Export then does
        /// nothing.
        /// </summary>
        private Microsoft.Office.Interop.PowerPoint.Application _pp;
        private String _filename = "";
        /// <summary>
        /// Slide size in points, read in ExportThread; every Create method scales with these, so
        /// they must be set before CreateSlide runs.
        /// </summary>
        private float _height, _width;
        private GalleNia.DataHandling.SEFile _doc;
        /// <summary>
        /// Filled on first use by GetBestFontInstalled and reused for the rest of this instance.
        /// </summary>
        private FontFamily[] _fontCollection;
        /// <summary>
        /// Copied from the status PPImport reports; its values are defined there.
        /// </summary>
        private int _status;

        public PPExport()
        {
            // Any exception while acquiring PowerPoint leaves _pp null instead of failing
            // construction.
            try
            {
                _pp = null;
                if (PPImport.IsPowerpointAvailable())
                {
                    PPImport.TPowerpoint p = PPImport.GetPowerPoint();
                    _pp = p._application;
                    _status = p._status;
                }
            }
            catch (Exception)
            {
                _pp = null;
            }
        }
        ~PPExport()
        {
            if (_pp != null) _pp = null;
        }

        public int AvailableStatus
        {
            get { return _status; }
        }

        public void Export(string fn)
        {
            if (_pp == null) return;

            _doc = MainForm.Instance().getCurrentDoc();
            _filename = fn;
            MainForm.Instance().WaitCursor = true;
            // Runs synchronously, so the wait cursor stays on for the whole export.
            ExportThread();
            MainForm.Instance().WaitCursor = false;
            MainForm.DisplayMessage(Resources.PPExportSuccess + "\n" + _filename);
        }

        private void ExportThread()
        {
            Presentation pr = null;
            try
            {
                // msoFalse opens the new presentation without a window.
                pr = _pp.Presentations.Add(MsoTriState.msoFalse);
                _height = pr.PageSetup.SlideHeight;
                _width = pr.PageSetup.SlideWidth;

                int ind = 0;
                foreach (SESlide s in _doc.Slides)
                {
                    // The slide is selected before CreateSlide, whose background comes from
                    // MainForm.GetBackground, which takes no slide argument.
                    MainForm.Instance().SetSelectedSlide(ind);
                    // PowerPoint slide indices start at 1, hence ind + 1.
                    CreateSlide(s, pr, ind + 1);
                    ind++;
                }
                _Presentation p = (_Presentation)pr;
                // The third argument asks PowerPoint to embed TrueType fonts in the saved file.
                p.SaveAs(_filename, PpSaveAsFileType.ppSaveAsPresentation, MsoTriState.msoTrue);
            }
            catch (Exception e)
            {
                MainForm.Instance().DisplayError("Unable to export the PowerPoint presentation. Error: " + e.Message);
            }
            finally
            {
                // Runs after success or failure, so the presentation is closed either way once the
                // save has been attempted.
                if (pr != null) pr.Close();
            }

        }
        private void CreateSlide(SESlide s, Presentation p, int index)
        {
            // A blank layout keeps placeholders off the slide, so the last shape is always the one
            // just added.
            p.Slides.Add(index, PpSlideLayout.ppLayoutBlank);
            String tmpDir = GeneralTool.GetTmpDir();
            // Every document object is scanned for each slide and kept only if its SlideID
            // matches.
            foreach (SEObject o in _doc.Objects)
            {
                if (o.SlideID == s.ID)
                {
                    if (o is SEText2DObject)
                        CreateText((SEText2DObject)o, p.Slides[index]);
                    else if (o is SECubeObject)
                    {
                    }
                    else if (o is SEImageObject)
                        CreateImage((SEImageObject)o, p.Slides[index]);
                    else if (o is SEMovieObject)
                        CreateMovie((SEMovieObject)o, p.Slides[index]);
                    else if (o is SEText3DObject)
                        Create3DText((SEText3DObject)o, p.Slides[index]);
                }
            }
            {
                // The temp file name includes the slide index, so each slide writes its own
                // background file.
                String tmp = tmpDir + "\\PowerPointExportBG-" + index + ".png";
                Bitmap bm = MainForm.Instance().GetBackground();
                bm.Save(tmp);
                bm.Dispose();
                //Insert the background
                p.Slides[index].FollowMasterBackground = MsoTriState.msoFalse;
                // Linked off and saved with the document, stretched over the whole slide, then
                // sent to the back behind the shapes added above.
                p.Slides[index].Shapes.AddPicture(tmp, MsoTriState.msoFalse, MsoTriState.msoTrue, 0, 0, _width, _height).ZOrder(MsoZOrderCmd.msoSendToBack);
            }
        }
        private void CreateText(SEText2DObject o, Microsoft.Office.Interop.PowerPoint.Slide s)
        {
            float x = o.X, y = o.Y;
            // For example, x = 512 on a 720-point-wide slide gives 720 * 512 / 1024 = 360.
            float pptX = ((_width * x) / 1024);
            float pptY = ((_height * y) / 768);
            // The 200 by 200 size is temporary; the box is resized to the text bounds below.
            TextFrame tf = s.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, pptX, pptY, 200f, 200f).TextFrame;
            tf.TextRange.Text = o.Text;
            tf.TextRange.Font.Name = GetBestFontInstalled(o.Font);
            tf.WordWrap = MsoTriState.msoFalse;
            tf.AutoSize = PpAutoSize.ppAutoSizeShapeToFitText;
            tf.TextRange.Font.Size = o.FontSize;
            // Shapes[Count] is the textbox just added, being the last shape on the slide.
            s.Shapes[s.Shapes.Count].Height = tf.TextRange.BoundHeight;
            s.Shapes[s.Shapes.Count].Width = tf.TextRange.BoundWidth;
            // Moving by half the fitted size makes (pptX, pptY) the centre of the box rather than
            // its corner.
            s.Shapes[s.Shapes.Count].Top -= (s.Shapes[s.Shapes.Count].Height / 2);
            s.Shapes[s.Shapes.Count].Left -= (s.Shapes[s.Shapes.Count].Width / 2);
            Int32 red = o.Style._color.R;
            Int32 green = o.Style._color.G;
            Int32 blue = o.Style._color.B;
            // Red and blue are swapped because PowerPoint RGB keeps red in the low byte: pure red
            // (255,0,0) becomes 0xFF0000FF.
            Color _col = Color.FromArgb(blue, green, red);
            tf.TextRange.Font.Color.RGB = _col.ToArgb();
            // PowerPoint rotation is clockwise in degrees, so the object's angle is sign-flipped.
            s.Shapes[s.Shapes.Count].Rotation = -o.Angle;
            if (o.Shadow)
                tf.TextRange.Font.Shadow = MsoTriState.msoTrue;
            else
                tf.TextRange.Font.Shadow = MsoTriState.msoFalse;
            // Justify 0 is centre, 1 left, 2 right and 3 left with bullets; other values keep
            // PowerPoint's default alignment.
            if (o.Justify == 0)
                tf.TextRange.ParagraphFormat.Alignment = PpParagraphAlignment.ppAlignCenter;
            else if (o.Justify == 1)
                tf.TextRange.ParagraphFormat.Alignment = PpParagraphAlignment.ppAlignLeft;
            else if (o.Justify == 2)
                tf.TextRange.ParagraphFormat.Alignment = PpParagraphAlignment.ppAlignRight;
            else if (o.Justify == 3)
            {
                tf.TextRange.ParagraphFormat.Alignment = PpParagraphAlignment.ppAlignLeft;
                tf.TextRange.ParagraphFormat.Bullet.Visible = MsoTriState.msoTrue;
            }

        }
        private void Create3DText(SEText3DObject o, Microsoft.Office.Interop.PowerPoint.Slide s)
        {
            float x = o.X, y = o.Y;
            float pptX = ((_width * x) / 1024);
            float pptY = ((_height * y) / 768);
            TextFrame tf = s.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, pptX, pptY, 200f, 200f).TextFrame;
            // 3D text is always upper-cased and set in Impact.
            tf.TextRange.Text = o.Text.ToUpper();
            tf.TextRange.Font.Name = "Impact";
            tf.WordWrap = MsoTriState.msoFalse;
            tf.AutoSize = PpAutoSize.ppAutoSizeShapeToFitText;
            // Scale maps straight to point size: a scale of 0.5 gives 50 pt.
            tf.TextRange.Font.Size = o.Scale * 100;
            s.Shapes[s.Shapes.Count].Height = tf.TextRange.BoundHeight;
            s.Shapes[s.Shapes.Count].Width = tf.TextRange.BoundWidth;
            s.Shapes[s.Shapes.Count].Top -= (s.Shapes[s.Shapes.Count].Height / 2);
            s.Shapes[s.Shapes.Count].Left -= (s.Shapes[s.Shapes.Count].Width / 2);
            Int32 red = o.Color.R;
            Int32 green = o.Color.G;
            Int32 blue = o.Color.B;
            Color _col = Color.FromArgb(blue, green, red);
            tf.TextRange.Font.Color.RGB = _col.ToArgb();
            s.Shapes[s.Shapes.Count].Rotation = -o.Angle;

        }

        /// <summary>
        /// Returns the exact installed family name if present, else the first family whose name
        /// contains seFont or is contained in it, else "Arial". An empty seFont matches the first
        /// family, since any string contains the empty string.
        /// </summary>
        String GetBestFontInstalled(String seFont)
        {
            if (_fontCollection == null)
            {
                InstalledFontCollection fc = new InstalledFontCollection();
                _fontCollection = fc.Families;
            }
            int count = _fontCollection.Length;
            for (int j=0 ; j < count; j++)
            {
                String ff = _fontCollection[j].Name;
                if (ff == seFont) return seFont;
            }
            //Try to see if at least it contains it
            for (int j = 0; j < count; j++)
            {
                String ff = _fontCollection[j].Name;
                if (ff.Contains(seFont) || seFont.Contains(ff)) return ff;
            }
            return "Arial";

        }
        private void CreateImage(SEImageObject o, Microsoft.Office.Interop.PowerPoint.Slide s)
        {
            float x = o.X, y = o.Y;
            float pptX = ((_width * x) / 1024);
            float pptY = ((_height * y) / 768);
            // Size is the image's total size times its scale, mapped the same way as the position.
            float pptW = ((_width * o.TotalWidth * o.Scale) / 1024);
            float pptH = ((_height * o.TotalHeight * o.Scale) / 768);
            String file = o.Filename;
            // With no file, a 512-unit square placeholder from the application's Data folder is
            // inserted instead.
            if (file == "")
            {
                pptW = ((_width * 512 * o.Scale) / 1024);
                pptH = ((_height * 512 * o.Scale) / 768);
                // Shifted by half its size so the object's position is the centre.
                pptX -= (pptW / 2);
                pptY -= (pptH / 2);
                file = GeneralTool.GetAppDir() + "\\Data\\no_picture.png";
                s.Shapes.AddPicture(file, MsoTriState.msoFalse, MsoTriState.msoTrue, pptX, pptY, pptW, pptH);
            }
            else
            {
                pptX -= (pptW / 2);
                pptY -= (pptH / 2);
                s.Shapes.AddPicture(file, MsoTriState.msoFalse, MsoTriState.msoTrue, pptX, pptY, pptW, pptH);
            }
            s.Shapes[s.Shapes.Count].Rotation = -o.Angle;
        }
        private void CreateMovie(SEMovieObject o, Microsoft.Office.Interop.PowerPoint.Slide s)
        {
            float x = o.X, y = o.Y;
            float pptX = ((_width * x) / 1024);
            float pptY = ((_height * y) / 768);
            // 256-unit default, used as is only for the placeholder branch.
            float pptW = ((_width * 256 * o.Scale) / 1024);
            float pptH = ((_height * 256 * o.Scale) / 768);
            String file = o.Filename;
            if (file == "")
            {
                pptW = ((_width * 256 * o.Scale) / 1024);
                pptH = ((_height * 256 * o.Scale) / 768);
                pptX -= (pptW / 2);
                pptY -= (pptH / 2);
                file = GeneralTool.GetAppDir() + "\\Data\\no_movie.png";
                s.Shapes.AddPicture(file, MsoTriState.msoFalse, MsoTriState.msoTrue, pptX, pptY, pptW, pptH);
            }
            else
            {
                String name;
                String dest;
                // Named from slide index and current shape count, e.g. slide 2 with 3 shapes gives
                // "2_3.wmv", appended to the presentation's base name in its folder.
                name = s.SlideIndex + "_" + s.Shapes.Count + ".wmv";
                dest = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(_filename), System.IO.Path.GetFileNameWithoutExtension(_filename) + name);
                // The copy beside the saved presentation is what gets inserted; the source file is
                // only used to read its dimensions.
                GeneralTool.CopyFileOverwrite(file, dest);
                FFMpegWrapper f = new FFMpegWrapper();
                f.InFilename = file;
                // Width and Height are read after Analyze, so it must be called first.
                f.Analyze();
                Int32 w = f.Width;
                Int32 h = f.Height;
                pptW = ((_width * w * o.Scale) / 1024);
                pptH = ((_height * h * o.Scale) / 768);
                pptX -= (pptW / 2);
                pptY -= (pptH / 2);
                s.Shapes.AddMediaObject(dest, pptX, pptY, pptW, pptH);
            }

            // Applies to the last shape, whether the placeholder picture or the media object.
            s.Shapes[s.Shapes.Count].AnimationSettings.AdvanceMode = PpAdvanceMode.ppAdvanceOnTime;
        }
    }
}
