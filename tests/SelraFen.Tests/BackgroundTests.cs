using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using GalleNia;
using GalleNia.DataHandling;
using GalleNia.tabs.common;
using SEForms.Forms;
using Xunit;

namespace SelraFen.Tests
{
	/// <summary>
	/// The selection tabs (Background, Border) of a started window holding one blank slide.
	/// </summary>
	internal static class Tabs
	{
		/// <summary>
		/// A new window with one slide added by the toolbar's Add. The tabs keep the size of their
		/// last list and their properties panel in statics (the program has one window); these are
		/// cleared so that the new window's tabs build their own.
		/// </summary>
		public static MainForm Start()
		{
			foreach (Type t in new[] { typeof(GalleNia.SelraFen.BannerBackgroundSelectionPanel), typeof(GalleNia.tabs.border.BorderSelectionPanel) })
			{
				t.GetField("_lastWidth", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, -1);
				t.GetField("_panel", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
			}
			MainForm form = TestApp.Start(Path.Combine(Path.GetTempPath(), "tabs-" + Guid.NewGuid().ToString("N") + ".bef"));
			form.OnToolbarClick("ADD");
			TestApp.Pump();
			return form;
		}

		/// <summary>
		/// Selects the list item of preset id, as a click in the tab's list does.
		/// </summary>
		public static void Choose(BaseSelectionPanel panel, int id)
		{
			ListView list = (ListView)((SEListView)TestApp.Field(panel, "_listview")).InnerControl;
			foreach (ListViewItem item in list.Items)
			{
				if ((int)item.Tag == id)
				{
					item.Selected = true;
				}
			}
			TestApp.Pump();
		}

		/// <summary>
		/// The slide view of the Main tab.
		/// </summary>
		public static object Canvas(MainForm form)
		{
			return TestApp.Field(TestApp.Field(TestApp.Field(form, "_tabMainPage"), "_container"), "_seSlideView");
		}

		/// <summary>
		/// What the user's pick in a colour box does: the colour is set and ColorChanged raised.
		/// </summary>
		public static void Pick(SEColorControl box, Color c)
		{
			box.Color = c;
			((EventHandler)TestApp.Field(box, "ColorChanged"))(box, EventArgs.Empty);
		}
	}

	/// <summary>
	/// The Background tab: presets from Data/BEbackgrounds and BG_BannerBasic.
	/// </summary>
	public class BackgroundTests
	{
		static SEBackground Background(SEFile doc)
		{
			return doc.getBackground(doc.Slides[0].BackgroundID);
		}

		/// <summary>
		/// BG_BannerBasic's layout: colour, picture on/off and name, gradient, second colour, gradient
		/// mode; returned as the nine numbers without the picture name.
		/// </summary>
		static int[] Values(SEBackground b)
		{
			ParameterParser p = new ParameterParser(b.Parameters);
			int[] v = new int[9];
			for (int i = 0; i < 9; i++)
			{
				v[i] = p.GetInt();
				if (i == 3)
				{
					p.GetString();
				}
			}
			return v;
		}

		static void Near(Color expected, Color actual)
		{
			Assert.True(Math.Abs(expected.R - actual.R) < 8 && Math.Abs(expected.G - actual.G) < 8 && Math.Abs(expected.B - actual.B) < 8,
				expected + " / " + actual);
		}

		[Fact]
		public void ChoosingAPresetSetsTheSlideBackgroundFromTheBgFile()
		{
			MainForm form = Tabs.Start();
			SEFile doc = form.getCurrentDoc();
			Tabs.Choose((BaseSelectionPanel)TestApp.Field(form, "_backPropertiesPanel"), 2);

			// 02_blue_gradient.bg: 30,60,160 to 180,210,255, gradient, horizontal.
			SEBackground b = Background(doc);
			Assert.Equal(2, b.TypeID);
			Assert.Equal(new[] { 30, 60, 160, 0, 1, 180, 210, 255, 1 }, Values(b));
			Assert.True(doc.canUndo());
			Bitmap canvas = (Bitmap)TestApp.Field(Tabs.Canvas(form), "_bgImage");
			Near(Color.FromArgb(30, 60, 160), canvas.GetPixel(0, canvas.Height / 2));
			Near(Color.FromArgb(180, 210, 255), canvas.GetPixel(canvas.Width - 1, canvas.Height / 2));
		}

		[Fact]
		public void ChangingTheGradientColourChangesTheSlideAndSurvivesSaveAndOpen()
		{
			MainForm form = Tabs.Start();
			SEFile doc = form.getCurrentDoc();
			Tabs.Choose((BaseSelectionPanel)TestApp.Field(form, "_backPropertiesPanel"), 2);
			object basic = TestApp.Field(typeof(GalleNia.SelraFen.BannerBackgroundSelectionPanel), "_panel");
			Tabs.Pick((SEColorControl)TestApp.Field(basic, "_backColor2PictureBox"), Color.FromArgb(200, 0, 0));

			Assert.Equal(new[] { 30, 60, 160, 0, 1, 200, 0, 0, 1 }, Values(Background(doc)));
			Bitmap canvas = (Bitmap)TestApp.Field(Tabs.Canvas(form), "_bgImage");
			Near(Color.FromArgb(200, 0, 0), canvas.GetPixel(canvas.Width - 1, canvas.Height / 2));

			string bef = Path.Combine(Path.GetTempPath(), "bg-" + Guid.NewGuid().ToString("N") + ".bef");
			doc.Filename = bef;
			TestApp.Answering(() => doc.SaveArchive(), f => f.Close());
			doc.NewDocument();
			TestApp.Answering(() => doc.OpenArchive(bef), f => f.Close());
			Assert.Equal(new[] { 30, 60, 160, 0, 1, 200, 0, 0, 1 }, Values(Background(doc)));
			File.Delete(bef);
		}
	}
}
