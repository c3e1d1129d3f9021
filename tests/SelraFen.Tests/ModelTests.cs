/*
 * Round-trips a banner project through SEFile's archive methods in a freshly started main window,
 * and checks what a damaged archive leaves behind. Banner fills a document with slides,
 * backgrounds, transitions and objects, and Content flattens every stored value into lines, so
 * that two documents compare as plain lists. The save test deletes the working pictures and the
 * temporary archive before reopening, so equal content can only come from the saved file. Closing
 * closes any window that opens during a save or an open, and its returned list must be empty when
 * nothing was shown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using GalleNia;
using GalleNia.DataHandling;
using GalleNia.DataHandling.Objects;
using GalleNia.Transitions;
using Xunit;

namespace SelraFen.Tests
{
	/// <summary>
	/// The project file (.bef) through SEFile, as the main window uses it: saving and reopening a
	/// banner, a damaged archive.
	/// </summary>
	public class ModelTests
	{
		/// <summary>
		/// The current document of a freshly started window, given a project file that does not
		/// exist yet: an empty banner.
		/// </summary>
		static SEFile Doc()
		{
			return TestApp.Start(TempBef()).getCurrentDoc();
		}

		static List<string> Closing(Action action)
		{
			// Every window that opens while the action runs is closed at once; the list is what
			// TestApp.Answering reports having seen.
			return TestApp.Answering(action, f => f.Close());
		}

		static string TempBef()
		{
			// A new GUID in each name keeps tests from sharing or overwriting a project file.
			return Path.Combine(Path.GetTempPath(), "model-" + Guid.NewGuid().ToString("N") + ".bef");
		}

		/// <summary>
		/// The document filled with slides, each with a banner background and its two transitions;
		/// slide 0 gets a text object and, when the pictures are given, slide 1 an image object and
		/// a background picture.
		/// </summary>
		internal static SEFile Banner(SEFile doc, int slides, string picture, string backPicture)
		{
			doc.EnableSaveState(false);
			for (int i = 0; i < slides; i++)
			{
				// BG_BannerBasic's layout: colour, picture on/off and name, gradient, second colour, modes.
				bool withPicture = i == 1 && backPicture != null;
				// The fields follow the layout above: slide 1 gets 10, 20, 30 as its first colour,
				// while slide 0 gets 0, 20, 30.
				ParameterParser p = new ParameterParser();
				p.SetInt(10 * i);
				p.SetInt(20);
				p.SetInt(30);
				p.SetBool(withPicture);
				// An empty string keeps the same number of fields when no picture is used.
				p.SetString(withPicture ? GeneralTool.GetTmpFilename(backPicture) : string.Empty);
				p.SetInt(1);
				p.SetInt(255);
				p.SetInt(128);
				p.SetInt(0);
				p.SetInt(2);
				p.SetInt(0);
				SEBackground b = new SEBackground(i);
				b.TypeID = 0;
				b.Parameters = p.Buffer;
				doc.Backgrounds.Add(b);

				// Slide i owns transitions 2i and 2i+1 and background i, so slide 1 gets
				// transitions 2 and 3.
				SETransition start = new SETransition(2 * i);
				start.IsStart = true;
				start.TypeID = BaseTransition.FADE;
				start.Duration = BaseTransition.GetDuration(BaseTransition.FADE, true);
				SETransition end = new SETransition(2 * i + 1);
				end.TypeID = BaseTransition.LEFT;
				// Values such as 700 + i and 3000 + i differ per slide, so any mix-up between
				// slides shows in Content.
				end.Duration = 700 + i;
				ParameterParser tp = new ParameterParser();
				tp.SetString("C:\\pics\\wipe " + i + ".png");
				tp.SetFloat(0.25f);
				end.Parameters = tp.Buffer;
				doc.Transitions.Add(start);
				doc.Transitions.Add(end);

				SESlide s = new SESlide(i);
				s.BackgroundID = i;
				s.StartTransitionID = 2 * i;
				s.EndTransitionID = 2 * i + 1;
				s.Duration = 3000 + i;
				s.Notes = "notes " + i;
				doc.Slides.Add(s);
			}

			SETextImageObject text = new SETextImageObject(1);
			text.SlideID = 0;
			// The semicolon, percent sign, pipe and newline must survive the archive; the save
			// test compares this text again on its own.
			text.Text = "Sale; 50% | off\nnow";
			text.Color = Color.FromArgb(200, 30, 40);
			text.X = 120;
			text.Y = -15;
			text.Angle = 12;
			text.Duration = 2500;
			// A follow-path start effect with two keyframes, one of them negative.
			SEObject.TEffect path = new SEObject.TEffect(SEObject.TEffect.TFX.START);
			path._type = (int)EffectList.AVAILABLE_EFFECTS.FOLLOW_PATH;
			path._durationOrSpeed = 5000;
			path._pathKeyframes.Add(new Point(0, 0));
			path._pathKeyframes.Add(new Point(-100, 40));
			text.StartEffect = path;
			text.ClickTarget._target = SEObject.TClick.TARGET_GOTO_SLIDE;
			text.ClickTarget._url = "2";
			doc.Objects.Add(text);

			// The damaged-archive test passes null, so its document holds only the text object.
			if (picture != null)
			{
				SEImageObject image = new SEImageObject(2);
				image.SlideID = 1;
				image.Filename = picture;
				// 8 x 6 matches the bitmap that the save test writes to this file.
				image.RealWidth = 8;
				image.RealHeight = 6;
				image.Scale = 1.5f;
				image.StartOffset = 400;
				image.AnimEffect._type = (int)EffectList.AVAILABLE_EFFECTS.SHAKE;
				image.AnimEffect._amplitude = 30;
				image.ClickTarget._target = SEObject.TClick.TARGET_BLANK_URL;
				image.ClickTarget._url = "http://example.com/a?b=1";
				doc.Objects.Add(image);
			}
			return doc;
		}

		/// <summary>
		/// Every stored value of the document, one line per item.
		/// </summary>
		static List<string> Content(SEFile doc)
		{
			List<string> l = new List<string>();
			foreach (SESlide s in doc.Slides)
				l.Add("S " + s.ID + " " + s.Name + " " + s.BackgroundID + " " + s.StartTransitionID + " " + s.EndTransitionID + " "
					+ s.Duration + " " + s.TimeTransition + " " + s.KeyTransition + " " + s.Notes);
			foreach (SEObject o in doc.Objects)
				l.Add("O " + o.GetType().Name + " " + o.ID + " " + o.SlideID + " " + o.TypeID + " " + o.X + " " + o.Y + " " + o.Scale
					+ " " + o.Angle + " " + o.StartOffset + " " + o.Duration + " " + o.ZOrder + " [" + o.Parameters + "] "
					+ o.StartEffect.ToString(Color.Black) + o.EndEffect.ToString(Color.Black) + o.AnimEffect.ToString(Color.Black)
					+ o.ClickTarget);
			foreach (SEBackground b in doc.Backgrounds)
				l.Add("B " + b.ID + " " + b.TypeID + " [" + b.Parameters + "]");
			foreach (SETransition t in doc.Transitions)
				l.Add("T " + t.ID + " " + t.TypeID + " " + t.Duration + " " + t.IsStart + " [" + t.Parameters + "]");
			return l;
		}

		[Fact]
		public void SavedBannerReopensWithTheSameSlidesObjectsParametersAndMedia()
		{
			SEFile doc = Doc();
			// Both pictures sit in the window's working folder, where the reopened archive has to
			// put them back.
			string work = GeneralTool.GetTmpPath() + MainForm.Instance().TmpPath;
			string picture = work + "model_picture.png";
			string back = work + "model_back.png";
			using (Bitmap bmp = new Bitmap(8, 6))
			{
				bmp.SetPixel(3, 2, Color.Red);
				bmp.Save(picture, ImageFormat.Png);
				// The background image differs from the first by one blue pixel, so the two files
				// cannot be swapped unnoticed.
				bmp.SetPixel(1, 1, Color.Blue);
				bmp.Save(back, ImageFormat.Png);
			}
			byte[] pictureBytes = File.ReadAllBytes(picture);
			byte[] backBytes = File.ReadAllBytes(back);

			Banner(doc, 2, picture, back);
			List<string> before = Content(doc);
			string bef = TempBef();
			doc.Filename = bef;
			Assert.Empty(Closing(() => doc.SaveArchive()));
			Assert.False(doc.Modified);

			// The working copies go, so the document and the picture can only come from the archive.
			File.Delete(picture);
			File.Delete(back);
			// The working archive copy goes too, so the reopened content cannot come from it.
			File.Delete(work + "tmp_archive.bef");
			// The document is cleared before opening, so its values after the open come only from
			// the archive.
			doc.NewDocument();
			bool opened = false;
			Assert.Empty(Closing(() => opened = doc.OpenArchive(bef)));

			Assert.True(opened);
			Assert.Equal(bef, doc.Filename);
			Assert.Equal(before, Content(doc));
			Assert.Equal("Sale; 50% | off\nnow", ((SETextImageObject)doc.Objects[0]).Text);
			// These bytes were read before the deletes, which shows the media came back at the
			// same paths.
			Assert.Equal(pictureBytes, File.ReadAllBytes(picture));
			Assert.Equal(backBytes, File.ReadAllBytes(back));
			File.Delete(bef);
		}

		[Fact]
		public void DamagedArchiveEndsInTheCorruptedStatusAndTheReplacementOffer()
		{
			SEFile doc = Banner(Doc(), 1, null, null);
			string bef = TempBef();
			File.WriteAllBytes(bef, new byte[] { 0x50, 0x4B, 0x03, 0x04, 1, 2, 3, 4, 5, 6, 7, 8, 9 });

			// OpenArchive still returns true for this file; the failure is recorded only in the
			// private _status field.
			Assert.True(doc.OpenArchive(bef, null, 0));
			FieldInfo status = typeof(SEFile).GetField("_status", BindingFlags.NonPublic | BindingFlags.Instance);
			Assert.Equal("STATUS_CORRUPTED", status.GetValue(doc).ToString());
			Assert.Equal(bef, doc.Filename);
			// The slide built by Banner is still there after the failed open.
			Assert.Single(doc.Slides);

			// DisplayOpenStatus hands the file to LoadSefErrorDlg; declining leaves the document.
			List<string> shown = Closing(() => doc.DisplayOpenStatus());
			Assert.Single(shown);
			Assert.Single(doc.Slides);
			File.Delete(bef);
		}
	}
}
