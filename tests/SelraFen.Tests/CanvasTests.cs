using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using GalleNia;
using GalleNia.DataHandling;
using GalleNia.DataHandling.Objects;
using GalleNia.SEControls.SEPropertyGrid;
using GalleNia.tabs.main;
using GalleNia.tabs.main.SlideDisplayCtrl;
using SEForms.Forms;
using Xunit;

namespace SelraFen.Tests
{
	/// <summary>
	/// Objects on the Main tab's canvas: the toolbar's Add text, then moving, deleting and copying
	/// the object through the slide view's own mouse and keyboard handlers.
	/// </summary>
	public class CanvasTests
	{
		static object Get(object o, string name)
		{
			return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
		}

		static void Call(object o, string name, params object[] args)
		{
			o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(o, args);
		}

		static SESlideViewContainer Container(MainForm form)
		{
			return (SESlideViewContainer)Get((Tab)Get(form, "_tabMainPage"), "_container");
		}

		static SESlideView View(MainForm form)
		{
			return (SESlideView)Get(Container(form), "_seSlideView");
		}

		/// <summary>
		/// A started window with one slide (toolbar Add) and a text added by the toolbar's Add text.
		/// </summary>
		static MainForm WithText()
		{
			MainForm form = TestApp.Start(Path.Combine(Path.GetTempPath(), "canvas-" + Guid.NewGuid().ToString("N") + ".bef"));
			form.OnToolbarClick("ADD");
			form.OnToolbarClick("ADD_TEXT");
			TestApp.Pump();
			return form;
		}

		[Fact]
		public void AddTextPutsASelectedTextAtTheBannerCentreOfTheCurrentSlide()
		{
			MainForm form = WithText();
			SEFile doc = form.getCurrentDoc();

			SETextImageObject text = Assert.IsType<SETextImageObject>(doc.Objects.Single());
			Assert.Equal(doc.Slides[0].ID, text.SlideID);
			Assert.Equal(new Point(doc.Width / 2, doc.Height / 2), new Point(text.X, text.Y));
			Assert.Equal(text.ID, View(form).Selected);
			Assert.Same(text, ((SEPropertyControl)Get(Container(form), "_properties")).SelectedItem);
		}

		[Fact]
		public void DraggingTheTextMovesItInTheDocument()
		{
			MainForm form = WithText();
			SETextImageObject text = (SETextImageObject)form.getCurrentDoc().Objects.Single();
			// A new text takes the size last set in the session (a test that leaves 1 gives a
			// 12x6 text whose centre lies on the rotate handle): at 24 the press hits its body.
			text.Size = 24;
			SESlideView view = View(form);
			Point inner = (Point)Get(view, "_innerLocation");
			int x = inner.X + view.ConvertToXScreen(text.X);
			int y = inner.Y + view.ConvertToYScreen(text.Y);

			Call(view, "OnMouseDown", true, x, y);
			Call(view, "OnMouseMove", true, x + 20, y + 10);
			Call(view, "OnMouseUp", true, x + 20, y + 10);

			Assert.Equal(new Point(form.getCurrentDoc().Width / 2 + view.ConvertToXFinal(20), form.getCurrentDoc().Height / 2 + view.ConvertToYFinal(10)),
				new Point(text.X, text.Y));
		}

		[Fact]
		public void DeleteKeyThenUndoBringsTheTextBack()
		{
			MainForm form = WithText();
			SEFile doc = form.getCurrentDoc();
			int id = doc.Objects.Single().ID;

			Call(form, "OnKeyDown", TKeys.DELETE);
			Assert.Empty(doc.Objects);
			Assert.Equal(-1, View(form).Selected);

			Call(form, "OnUndo", form, EventArgs.Empty);
			Assert.Equal(id, doc.Objects.Single().ID);
			Assert.Single(View(form).getObjectList());
		}

		[Fact]
		public void CopyThenPasteAddsASecondTextAtTheCentre()
		{
			MainForm form = WithText();
			SEFile doc = form.getCurrentDoc();
			SETextImageObject text = (SETextImageObject)doc.Objects.Single();
			text.Text = "SALE";
			text.X = 10;

			Call(View(form), "OnKeyboardCopy");
			Call(View(form), "OnKeyboardPaste");

			Assert.Equal(2, doc.Objects.Count);
			SETextImageObject copy = (SETextImageObject)doc.Objects[1];
			Assert.NotEqual(text.ID, copy.ID);
			Assert.Equal("SALE", copy.Text);
			Assert.Equal(doc.Width / 2, copy.X);
			Assert.Equal(2, View(form).getObjectList().Count);
			Assert.Equal(copy.ID, View(form).Selected);
		}
	}
}
