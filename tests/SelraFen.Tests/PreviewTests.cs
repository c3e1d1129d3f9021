using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using GalleNia;
using GalleNia.DataHandling;
using GalleNia.DataHandling.Objects;
using GalleNia.Tools;
using MonoMac.WebKit;
using Xunit;

namespace SelraFen.Tests
{
	/// <summary>
	/// Project > Preview (toolbar Play) and Preview slide (toolbar Play one) in the HTML5 and the
	/// Flash preview modes, on a two-slide banner with a text of its own on each slide.
	/// </summary>
	public class PreviewTests
	{
		static MainForm TwoSlides()
		{
			MainForm form = TestApp.Start(Path.Combine(Path.GetTempPath(), "preview-" + Guid.NewGuid().ToString("N") + ".bef"));
			for (int i = 0; i < 2; i++)
			{
				form.OnToolbarClick("ADD");
				form.OnToolbarClick("ADD_TEXT");
			}
			// Two like texts make one shared picture: the second slide gets a text of its own.
			((SETextImageObject)form.getCurrentDoc().Objects[1]).Text = "Second";
			return form;
		}

		/// <summary>
		/// Runs the action with the "BannerPreviewMode" setting at mode (0 HTML5, 1 Flash), then puts
		/// the setting back.
		/// </summary>
		internal static void InMode(int mode, Action action)
		{
			int saved = Registry.GetInt("BannerPreviewMode", 0);
			Registry.SetInt("BannerPreviewMode", mode);
			try
			{
				action();
			}
			finally
			{
				Registry.SetInt("BannerPreviewMode", saved);
			}
		}

		static string[] SlideRecords(string js)
		{
			return Regex.Matches(js, @"\|S\|\d+\|").Cast<Match>().Select(m => m.Value).ToArray();
		}

		[Fact]
		public void Html5PreviewWritesThePageAndPlayerFromTheSlideAsked()
		{
			InMode(0, () =>
			{
				MainForm form = TwoSlides();
				SEFile doc = form.getCurrentDoc();
				string dir = GeneralTool.GetTmpPath() + form.TmpPath + "preview/";

				form.OnToolbarClick("PLAY");

				string js = File.ReadAllText(dir + "tmp_banner.js");
				foreach (SEObject o in doc.Objects)
				{
					string media = o.GetPlayerMediaList()[0];
					Assert.Contains("[" + media + "]", js);
					Assert.True(File.Exists(dir + media), media);
				}
				Assert.Equal(new[] { "|S|" + doc.Slides[0].ID + "|", "|S|" + doc.Slides[1].ID + "|" }, SlideRecords(js));
				Assert.Contains("<canvas id=\"tmp_banner\"", File.ReadAllText(dir + "index_preview.html"));
				Assert.Contains("width=" + doc.Width + " height=" + doc.Height, File.ReadAllText(dir + "index_preview.html"));
				WebView view = Application.OpenForms.Cast<Form>().Where(f => f.Visible).SelectMany(TestApp.All).OfType<WebView>().Single();
				Assert.Equal(dir + "index_preview.html", view.MainFrameUrl);
				Form preview = view.FindForm();
				TestApp.Click(preview, GalleNia.Properties.Resources.CloseLabel);
				Assert.False(preview.Visible);

				form.SetSelectedSlide(1);
				form.OnToolbarClick("PLAYONE");

				Assert.Equal(new[] { "|S|" + doc.Slides[1].ID + "|" }, SlideRecords(File.ReadAllText(dir + "tmp_banner.js")));

				// A picture whose working copy is gone: the export shows the error, the page stays blank.
				SEImageObject image = new SEImageObject(doc.GetNextFreeObjectID());
				image.SlideID = doc.Slides[1].ID;
				image.Filename = "missing-" + Guid.NewGuid().ToString("N") + ".png";
				doc.Objects.Add(image);
				Assert.Single(TestApp.Answering(() => form.OnToolbarClick("PLAY"), f => f.Close()));
				Assert.Equal(string.Empty, view.MainFrameUrl);
			});
		}

		static int Bits(byte[] d, ref int bit, int n)
		{
			int v = 0;
			for (int i = 0; i < n; i++, bit++)
			{
				v = (v << 1) | ((d[bit / 8] >> (7 - bit % 8)) & 1);
			}
			return v;
		}

		[Fact]
		public void FlashPreviewWritesTheSwfAndStartsTheProjectorWithIt()
		{
			InMode(1, () =>
			{
				MainForm form = TwoSlides();
				SEFile doc = form.getCurrentDoc();
				doc.FPS = 12;
				string swf = GeneralTool.GetTmpPath() + form.TmpPath + "tmp_banner.swf";
				// The projector stand-in writes each .swf it is given to this file beside itself.
				string log = GeneralTool.GetAppDir() + "/Flash Player.app/Contents/MacOS/Flash Player.log";
				File.Delete(log);
				form.SetSelectedSlide(1);

				form.OnToolbarClick("PLAYONE");

				byte[] b = File.ReadAllBytes(swf);
				Assert.Equal("FWS", Encoding.ASCII.GetString(b, 0, 3));
				int bit = 64;
				int n = Bits(b, ref bit, 5);
				int[] rect = { Bits(b, ref bit, n), Bits(b, ref bit, n), Bits(b, ref bit, n), Bits(b, ref bit, n) };
				Assert.Equal(new[] { 0, doc.Width * 20, 0, doc.Height * 20 }, rect);
				Assert.Equal(12f, BitConverter.ToUInt16(b, (bit + 7) / 8) / 256f);
				for (int i = 0; i < 100 && !(File.Exists(log) && File.ReadAllText(log).EndsWith("\n")); i++)
				{
					Thread.Sleep(50);
				}
				Assert.Equal(swf + "\n", File.ReadAllText(log));
			});
		}
	}
}
