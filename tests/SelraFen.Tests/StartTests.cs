using System;
using System.Collections.Generic;
using System.Drawing;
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
		public void AboutShowsTheNameTheVersionAndTheWebsiteLink()
		{
			MainForm form = TestApp.Start(TempBef());
			ToolStripMenuItem about = TestApp.Window(form).MainMenuStrip.Items.OfType<ToolStripMenuItem>()
				.SelectMany(m => m.DropDownItems.OfType<ToolStripMenuItem>()).Single(i => i.Text == Resources.MenuAboutItem);

			List<string> texts = null;
			int linkPixels = 0;

			Assert.Equal(new[] { "SelraFen" }, TestApp.Answering(about.PerformClick, f =>
			{
				texts = TestApp.All(f).Select(c => c.Text).ToList();
				// The website link's text is drawn, in the link's blue.
				LinkLabel link = TestApp.All(f).OfType<LinkLabel>().Single();
				using (Bitmap b = new Bitmap(link.Width, link.Height))
				{
					link.DrawToBitmap(b, new Rectangle(Point.Empty, link.Size));
					for (int x = 0; x < b.Width; x++)
					{
						for (int y = 0; y < b.Height; y++)
						{
							Color c = b.GetPixel(x, y);
							linkPixels += (c.B - Math.Max(c.R, c.G) > 100) ? 1 : 0;
						}
					}
				}
				f.Close();
			}));
			Assert.Contains("SelraFen", texts);
			Assert.Contains("Version " + MainForm.VERSION, texts);
			Assert.True(linkPixels > 0);
		}

		[Fact]
		public void ASixthSlideIsSavedWithTheDemoMessageAndOpensAsFiveWithTheBuyReminder()
		{
			SEFile doc = ModelTests.Banner(TestApp.Start(TempBef()).getCurrentDoc(), 6, null, null);
			string bef = TempBef();
			doc.Filename = bef;
			StringWriter console = new StringWriter();
			TextWriter stdout = Console.Out;
			Console.SetOut(console);
			try
			{
				// The demo's save writes the sixth slide before it refuses it.
				Assert.Equal(new[] { Resources.ErrorTitle_Banner }, Texts(() => doc.SaveArchive()).Keys);
			}
			finally
			{
				Console.SetOut(stdout);
			}
			Assert.Contains(Resources.DemoVersionNoMoreThan3Slides_1, console.ToString());

			MainForm form = null;
			Dictionary<string, List<string>> shown = Texts(() => form = TestApp.Start(bef));

			Assert.Contains(Resources.DemoVersionNoMoreThan3Slides_1, shown[Resources.MessageTitle_Banner]);
			Assert.Contains(Resources.ToolbarBuyText, shown[Resources.MessageTitle_Banner]);
			Assert.Equal(new[] { 0, 1, 2, 3, 4 }, form.getCurrentDoc().Slides.Select(s => s.ID));
			Assert.Equal(5, Strip(form));
			File.Delete(bef);
		}
	}
}
