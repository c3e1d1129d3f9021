using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using GalleNia;
using GalleNia.DataHandling;
using GalleNia.tabs.border;
using GalleNia.tabs.common;
using Xunit;

namespace SelraFen.Tests
{
	/// <summary>
	/// The Border tab: frames from Data/borders and BG_BorderBasic.
	/// </summary>
	public class BorderTests
	{
		static SEBorder Border(SEFile doc)
		{
			return doc.getBorderFromSlideID(doc.Slides[0].ID);
		}

		[Fact]
		public void ChoosingAFrameSetsTheBorderFromTheFileAndTheCanvasGetsIt()
		{
			MainForm form = Tabs.Start();
			SEFile doc = form.getCurrentDoc();
			Tabs.Choose((BaseSelectionPanel)TestApp.Field(form, "_borderPanel"), 2);

			// 02_thick.border: tiled, alpha and border on, corner/edge images, 200,40,40 opaque, 200%.
			SEBorder b = Border(doc);
			Assert.Equal(2, b.TypeID);
			Assert.Equal(1, b.Mode);
			Assert.True(b.UseBorder && b.UseAlpha);
			Assert.Equal(MainForm.BorderPath + "corner.png", b.Corner2);
			Assert.Equal(MainForm.BorderPath + "edge.png", b.BorderAlpha3);
			Assert.Equal(Color.FromArgb(255, 200, 40, 40).ToArgb(), b.Color.ToArgb());
			Assert.Equal(200, b.Scale);
			Assert.NotNull(TestApp.Field(Tabs.Canvas(form), "_alphaImage"));

			// With white pictures in the eight slots (a working file, as the file choosers store
			// it), Stretch picked and the scale set to 100%, the top edge is drawn in the frame's
			// colour across the canvas.
			using (Bitmap white = new Bitmap(16, 16))
			{
				using (Graphics g = Graphics.FromImage(white))
				{
					g.Clear(Color.White);
				}
				white.Save(GeneralTool.GetTmpPath() + "border-test.png");
			}
			b.Corner0 = b.Corner1 = b.Corner2 = b.Corner3 = "border-test.png";
			b.Border0 = b.Border1 = b.Border2 = b.Border3 = "border-test.png";
			BG_BorderBasic basic = (BG_BorderBasic)TestApp.Field(typeof(BorderSelectionPanel), "_panel");
			((ComboBox)((SEForms.Forms.SEComboBox)TestApp.Field(basic, "_modeCombo")).InnerControl).SelectedIndex = 0;
			((SEForms.Forms.SENumericUpDown)TestApp.Field(basic, "_scaleValue")).Value = 100;
			Assert.Equal(0, b.Mode);
			Assert.Equal(100, b.Scale);
			Bitmap canvas = (Bitmap)TestApp.Field(Tabs.Canvas(form), "_borderImage");
			Assert.Equal(new Size(doc.Width, doc.Height), canvas.Size);
			for (int x = 0; x < canvas.Width; x++)
			{
				Color c = canvas.GetPixel(x, 8);
				Assert.True(c.A > 128 && c.R > 150 && c.G < 80, x + ": " + c);
			}

			// A new slide's border has no pictures: its buttons show none of frame 2's.
			form.OnToolbarClick("ADD");
			TestApp.Pump();
			Assert.Null(((SEForms.Forms.SEButton)TestApp.Field(basic, "_b0aButton")).Image);
		}

		[Fact]
		public void TurningTheBorderOffRemovesItFromTheCanvas()
		{
			MainForm form = Tabs.Start();
			SEFile doc = form.getCurrentDoc();
			Tabs.Choose((BaseSelectionPanel)TestApp.Field(form, "_borderPanel"), 1);
			Assert.NotNull(TestApp.Field(Tabs.Canvas(form), "_borderImage"));

			// A click on the Enabled box of the Border group.
			CheckBox box = (CheckBox)((SEForms.Forms.SECheckBox)TestApp.Field(TestApp.Field(typeof(BorderSelectionPanel), "_panel"), "_borderCheck")).InnerControl;
			typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { EventArgs.Empty });
			TestApp.Pump();

			Assert.False(Border(doc).UseBorder);
			Assert.Null(TestApp.Field(Tabs.Canvas(form), "_borderImage"));

			// The click saved an undo state of its own: undoing it brings the frame back.
			doc.Undo();
			Assert.True(Border(doc).UseBorder);
			Assert.NotNull(TestApp.Field(Tabs.Canvas(form), "_borderImage"));
		}
	}
}
