using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GalleNia;
using GalleNia.DataHandling;
using GalleNia.DataHandling.Objects;
using GalleNia.Properties;
using Xunit;

namespace SelraFen.Tests
{
	/// <summary>
	/// The program's start with a project file, the About box, and the demo's five slides when a
	/// larger banner is opened.
	/// </summary>
	public class StartTests
	{
		static string TempBef()
		{
			return Path.Combine(Path.GetTempPath(), "start-" + Guid.NewGuid().ToString("N") + ".bef");
		}

		/// <summary>
		/// The number of slides the window's slide strip shows.
		/// </summary>
		static int Strip(MainForm form)
		{
			object strip = typeof(MainForm).GetField("_slidePanelCtrl", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
			return (int)strip.GetType().GetMethod("GetSlideNumber").Invoke(strip, null);
		}

		/// <summary>
		/// The texts of every control of each window that the action opens; each is then closed.
		/// </summary>
		static Dictionary<string, List<string>> Texts(Action action)
		{
			Dictionary<string, List<string>> texts = new Dictionary<string, List<string>>();
			TestApp.Answering(action, f =>
			{
				texts[f.Text] = TestApp.All(f).Select(c => c.Text).ToList();
				f.Close();
			});
			return texts;
		}

		[Fact]
		public void StartedWithAProjectFileTheWindowHoldsItsSlides()
		{
			// The shipped sample, made by the program's own Save.
			string bef = TempBef();
			File.Copy(Path.Combine(GeneralTool.GetAppDir(), "sample.bef"), bef);

			MainForm form = TestApp.Start(bef);

			SEFile doc = form.getCurrentDoc();
			Assert.Equal(bef, doc.Filename);
			Assert.Equal(3, doc.Slides.Count);
			Assert.Equal(3, Strip(form));
			Assert.Equal(new[] { "Welcome to SelraFen", "Animate your banners", "Export to HTML5" },
				doc.Objects.Select(o => ((SETextImageObject)o).Text));
			Assert.Equal(doc.Slides.Select(s => s.ID), doc.Objects.Select(o => o.SlideID));
			Assert.EndsWith(bef, TestApp.Window(form).Text);
			File.Delete(bef);
		}

		[Fact]
		public void AboutShowsTheNameAndTheVersion()
		{
			MainForm form = TestApp.Start(TempBef());
			ToolStripMenuItem about = TestApp.Window(form).MainMenuStrip.Items.OfType<ToolStripMenuItem>()
				.SelectMany(m => m.DropDownItems.OfType<ToolStripMenuItem>()).Single(i => i.Text == Resources.MenuAboutItem);

			Dictionary<string, List<string>> shown = Texts(about.PerformClick);

			Assert.Equal(new[] { "SelraFen" }, shown.Keys);
			Assert.Contains("SelraFen", shown["SelraFen"]);
			Assert.Contains("Version " + MainForm.VERSION, shown["SelraFen"]);
		}

		[Fact]
		public void ABannerOfSixSlidesOpensWithFiveAndTheBuyReminder()
		{
			MainForm form = TestApp.Start(TempBef());
			for (int i = 0; i < 6; i++)
			{
				form.OnToolbarClick("ADD");
			}
			// The demo's save writes the sixth slide before it refuses it.
			string bef = TempBef();
			form.getCurrentDoc().Filename = bef;
			Texts(form.getCurrentDoc().SaveArchive);

			Dictionary<string, List<string>> shown = Texts(() => form = TestApp.Start(bef));

			Assert.Contains(Resources.DemoVersionNoMoreThan3Slides_1, shown[Resources.MessageTitle_Banner]);
			Assert.Contains(Resources.ToolbarBuyText, shown[Resources.MessageTitle_Banner]);
			Assert.Equal(5, form.getCurrentDoc().Slides.Count);
			Assert.Equal(5, Strip(form));
			File.Delete(bef);
		}
	}
}
