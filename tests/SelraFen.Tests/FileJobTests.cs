using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GalleNia;
using GalleNia.DataHandling;
using GalleNia.Properties;
using Xunit;

namespace SelraFen.Tests
{
	/// <summary>
	/// The File and Edit jobs of the main window, from its menus and toolbar: New, Save then Open,
	/// Quit, Undo and Redo, and the status shown after a file that cannot be opened.
	/// </summary>
	public class FileJobTests
	{
		static string TempBef()
		{
			return Path.Combine(Path.GetTempPath(), "file-" + Guid.NewGuid().ToString("N") + ".bef");
		}

		/// <summary>
		/// The window's menu item with that shortcut (Ctrl+N is the File menu's New).
		/// </summary>
		static ToolStripMenuItem Item(MainForm form, Keys shortcut)
		{
			return Items(TestApp.Window(form).MainMenuStrip.Items).Single(i => i.ShortcutKeys == shortcut);
		}

		static IEnumerable<ToolStripMenuItem> Items(ToolStripItemCollection items)
		{
			foreach (ToolStripMenuItem i in items.OfType<ToolStripMenuItem>())
			{
				yield return i;
				foreach (ToolStripMenuItem d in Items(i.DropDownItems))
				{
					yield return d;
				}
			}
		}

		/// <summary>
		/// Answers a file dialog with the file, a message box with the button given.
		/// </summary>
		static Action<Form> Answer(string file, string button)
		{
			return f =>
			{
				List<Control> all = TestApp.All(f).ToList();
				ComboBox name = all.OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
				if (name == null)
				{
					TestApp.Click(f, button, "&" + button);
					return;
				}
				name.Text = file;
				((Button)f.AcceptButton).PerformClick();
			};
		}

		/// <summary>
		/// The texts of the File menu's items; the recent files come last, the latest first.
		/// </summary>
		static List<string> Recent(MainForm form)
		{
			ToolStripMenuItem file = (ToolStripMenuItem)Item(form, Keys.Control | Keys.O).OwnerItem;
			return file.DropDownItems.OfType<ToolStripMenuItem>().Select(i => i.Text).Where(t => t.EndsWith(".bef")).ToList();
		}

		static List<string> Content(SEFile doc)
		{
			List<string> l = new List<string> { doc.Width + "x" + doc.Height };
			l.AddRange(doc.Slides.Select(s => "S " + s.ID + " " + s.StartTransitionID + " " + s.EndTransitionID));
			l.AddRange(doc.Objects.Select(o => "O " + o.ID + " " + o.SlideID + " " + o.X + " " + o.Y));
			return l;
		}

		[Fact]
		public void NewAsksForTheModifiedBannerAndGivesOneBlankSlideOfTheCustomSize()
		{
			MainForm form = TestApp.Start(TempBef());
			form.OnToolbarClick("ADD");
			form.OnToolbarClick("ADD");
			SEFile doc = form.getCurrentDoc();
			Assert.True(doc.Modified);

			// Cancel keeps the banner.
			List<string> seen = TestApp.Answering(Item(form, Keys.Control | Keys.N).PerformClick, Answer(null, "Cancel"));
			Assert.Single(seen);
			Assert.Equal(2, doc.Slides.Count);

			seen = TestApp.Answering(() => form.OnToolbarClick("NEW"), f =>
			{
				if (f.Text != Resources.BannerChooseSize)
				{
					TestApp.Click(f, "No", "&No");
					return;
				}
				List<Control> all = TestApp.All(f).ToList();
				all.OfType<TabControl>().Single().SelectedIndex = 1;
				NumericUpDown[] size = all.OfType<NumericUpDown>().OrderBy(n => n.Top).ToArray();
				size[0].Value = 300;
				size[1].Value = 120;
				// The dialog's button is an NSButton, a check box drawn as a push button.
				Control add = all.OfType<CheckBox>().Single(c => c.Text == Resources.BannerNewBanner);
				typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(add, new object[] { EventArgs.Empty });
			});

			Assert.Equal(2, seen.Count);
			Assert.Equal(Resources.BannerChooseSize, seen[1]);
			Assert.Single(doc.Slides);
			Assert.Empty(doc.Objects);
			Assert.Equal(300, doc.Width);
			Assert.Equal(120, doc.Height);
			Assert.Equal(Resources.NewDocumentBanner, doc.Filename);
			Assert.False(doc.Modified);
		}

		[Fact]
		public void SaveThenOpenGivesBackTheSavedBannerAndListsItInTheRecentFiles()
		{
			MainForm form = TestApp.Start(TempBef());
			form.OnToolbarClick("ADD");
			form.OnToolbarClick("ADD");
			form.OnToolbarClick("ADD_TEXT");
			SEFile doc = form.getCurrentDoc();
			List<string> saved = Content(doc);
			string bef = TempBef();

			// Untitled: Save goes through Save As.
			TestApp.Answering(() => form.OnToolbarClick("SAVE"), Answer(bef, null));
			Assert.True(File.Exists(bef));
			Assert.Equal(bef, doc.Filename);
			Assert.False(doc.Modified);
			Assert.Contains(bef, Recent(form));

			// An unsaved change is dropped by No, then the file is opened from the menu.
			form.OnToolbarClick("ADD");
			TestApp.Answering(Item(form, Keys.Control | Keys.O).PerformClick, Answer(bef, "No"));

			Assert.Equal(saved, Content(doc));
			Assert.Equal(bef, doc.Filename);
			Assert.False(doc.Modified);
			Assert.EndsWith(bef, TestApp.Window(form).Text);
			Assert.Equal(bef, Recent(form).First());

			// The save's wait window is gone (left hidden, it held up Quit) and the keyboard is
			// back in the window.
			Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f.Text == Resources.FileSaving);
			Assert.True(TestApp.Window(form).ContainsFocus);
			File.Delete(bef);
		}

		/// <summary>
		/// Quit on a modified banner, answered Cancel: the window stays and goes on working.
		/// </summary>
		[Fact]
		public void CancelledQuitKeepsTheWindowOpen()
		{
			MainForm form = TestApp.Start(TempBef());
			form.OnToolbarClick("ADD");
			form.OnToolbarClick("ADD");
			// As SEApplication.DisplaySE leaves it: the main window decides whether the program ends.
			FieldInfo main = typeof(SEForms.Forms.SEApplication).GetField("_mainWindow", BindingFlags.Static | BindingFlags.NonPublic);
			main.SetValue(null, form);
			try
			{
				Assert.Single(TestApp.Answering(Item(form, Keys.Control | Keys.Q).PerformClick, Answer(null, "Cancel")));
				Assert.True(TestApp.Window(form).Visible);
				Assert.False(form.IsExiting);
				Assert.Equal(2, form.getCurrentDoc().Slides.Count);
			}
			finally
			{
				main.SetValue(null, null);
			}
		}

		/// <summary>
		/// A recent file that is gone after a damaged one: no replacement offer for the old file.
		/// </summary>
		[Fact]
		public void AFileThatIsGoneShowsNoStatusLeftFromADamagedOne()
		{
			string bad = TempBef();
			File.WriteAllText(bad, "not a zip");
			MainForm form = null;
			Assert.Single(TestApp.Answering(() => form = TestApp.Start(bad), Answer(null, "No")));

			Assert.Empty(TestApp.Answering(() => form.OpenProject(TempBef(), false, 0), Answer(null, "No")));
			Assert.Equal(Resources.NewDocumentBanner, form.getCurrentDoc().Filename);
			File.Delete(bad);
		}

		[Fact]
		public void UndoRestoresTheSlideOrderAndRedoMovesItAgain()
		{
			MainForm form = TestApp.Start(TempBef());
			for (int i = 0; i < 3; i++)
			{
				form.OnToolbarClick("ADD");
			}
			SEFile doc = form.getCurrentDoc();
			int[] before = doc.Slides.Select(s => s.ID).ToArray();
			int[] moved = { before[0], before[2], before[1] };
			ToolStripMenuItem undo = Item(form, Keys.Control | Keys.Z);
			ToolStripMenuItem redo = Item(form, Keys.Control | Keys.Y);
			form.SetSelectedSlide(2);

			form.OnToolbarClick("UP");
			Assert.Equal(moved, doc.Slides.Select(s => s.ID));
			Assert.True(undo.Enabled);
			Assert.False(redo.Enabled);

			undo.PerformClick();
			Assert.Equal(before, doc.Slides.Select(s => s.ID));
			Assert.True(redo.Enabled);

			redo.PerformClick();
			Assert.Equal(moved, doc.Slides.Select(s => s.ID));
			Assert.False(redo.Enabled);
		}
	}
}
