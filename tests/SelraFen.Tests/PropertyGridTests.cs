using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GalleNia;
using GalleNia.DataHandling;
using GalleNia.DataHandling.Objects;
using GalleNia.SEControls.SEPropertyGrid;
using GalleNia.SEControls.SEPropertyGrid.Editors;
using SEForms.Forms;
using Xunit;

namespace SelraFen.Tests
{
	/// <summary>
	/// Property editing of the selected object: the editor EditorFactory makes for a registered
	/// item writes what the user enters into the object.
	/// </summary>
	[Collection("MainForm")]
	public class PropertyGridTests
	{
		/// <summary>
		/// A new banner of one selected slide holding a text object, with nothing to undo and undo
		/// states saved again (other tests may have turned that off).
		/// </summary>
		static SETextImageObject NewText()
		{
			if (MainForm.Instance() == null)
			{
				new MainForm(null);
			}
			MainForm form = MainForm.Instance();
			SEFile doc = form.getCurrentDoc();
			doc.NewDocument();
			SESlide slide = AddSlideForm.InsertBlankSlide(doc, 0);
			// The border tab reads each slide's border: this is the "no frame" one that SEFile gives
			// a slide of an older file.
			SEBorder border = new SEBorder(doc.GetNextFreeBorderID());
			border.SlideID = slide.ID;
			border.UseAlpha = false;
			border.UseBorder = false;
			doc.Borders.Add(border);
			form.SetSelectedSlide(0);
			SETextImageObject text = new SETextImageObject(doc.GetNextFreeObjectID());
			text.SlideID = slide.ID;
			doc.Objects.Add(text);
			doc.EnableSaveState(true);
			doc.ResetState();
			return text;
		}

		static BaseEditor Editor(SEObject o, string name)
		{
			foreach (SEPropertyItem item in o.PropertyItems)
			{
				if (item.Name == name)
				{
					return EditorFactory.Create(item);
				}
			}
			return null;
		}

		[Fact]
		public void TextTypedInTheEditorChangesTheObjectAndItsImage()
		{
			SETextImageObject text = NewText();
			text.Text = "A";
			text.GetPlayerMediaList();
			int shortWidth = text.ImageInfo._image.Width;
			MainForm.Instance().getCurrentDoc().ResetState();

			BaseEditor editor = Editor(text, "Text");
			Assert.IsType<MultiLineStringEditor>(editor);
			// The text area is the editor's second control; typing sets its native text box.
			editor.GetControl(1).InnerControl.Text = "A much longer line";

			Assert.Equal("A much longer line", text.Text);
			Assert.True(MainForm.Instance().getCurrentDoc().canUndo());
			text.GetPlayerMediaList();
			Assert.True(text.ImageInfo._image.Width > shortWidth);
		}

		[Fact]
		public void DelayTypedInTheTimeEditorSetsTheStartOffset()
		{
			SETextImageObject text = NewText();
			BaseEditor editor = Editor(text, "StartOffset");
			Assert.IsType<StartTimeEditor>(editor);

			// The delay is entered in seconds and stored in milliseconds.
			((SENumericUpDown)editor.GetControl(1)).Value = 2.5f;

			Assert.Equal(2500, text.StartOffset);
		}

		[Fact]
		public void IntEditorShowsAStoredValueClampedAndWritesOnlyWhatIsEntered()
		{
			SETextImageObject text = NewText();
			text.Size = 5000;
			// Size is registered with the range 1 to 1000.
			BaseEditor editor = Editor(text, "Size");
			Assert.IsType<IntEditor>(editor);
			NumericUpDown box = (NumericUpDown)editor.GetControl(1).InnerControl;

			// A stored value out of range is shown at the bound but not written.
			Assert.Equal(1000m, box.Value);
			Assert.Equal(5000, text.Size);

			// An emptied box falls back to the value shown and writes nothing (reading Value
			// takes the typed text, as leaving the box does).
			box.Text = string.Empty;
			Assert.Equal(1000m, box.Value);
			Assert.Equal(5000, text.Size);

			// A number typed below the range is brought to the bound, which is written.
			box.Text = "0";
			Assert.Equal(1m, box.Value);
			Assert.Equal(1, text.Size);
		}

		/// <summary>
		/// The main window's property grid after a slide and a text are added from the toolbar, with
		/// nothing to undo.
		/// </summary>
		static SEPropertyControl GridOfAddedText(string bef)
		{
			MainForm form = TestApp.Start(bef);
			form.OnToolbarClick("ADD");
			form.OnToolbarClick("ADD_TEXT");
			form.getCurrentDoc().ResetState();
			return (SEPropertyControl)TestApp.Field(TestApp.Field(TestApp.Field(form, "_tabMainPage"), "_container"), "_properties");
		}

		/// <summary>
		/// The editor that the grid shows for the selected object's item of that name.
		/// </summary>
		static BaseEditor GridEditor(SEPropertyControl grid, string name)
		{
			return Enumerable.Range(0, grid.NumberControls).Select(grid.GetControl).OfType<BaseEditor>()
				.First(e => ((SEPropertyItem)TestApp.Field(e, "_item")).Name == name);
		}

		[Fact]
		public void ANumberTypedInAFieldIsAppliedWhenTabLeavesIt()
		{
			SEPropertyControl grid = GridOfAddedText(Path.Combine(Path.GetTempPath(), "grid-" + Guid.NewGuid().ToString("N") + ".bef"));
			SETextImageObject text = (SETextImageObject)grid.SelectedItem;
			NumericUpDown box = (NumericUpDown)GridEditor(grid, "OutlineWidth").GetControl(1).InnerControl;

			box.Focus();
			box.Controls.OfType<TextBox>().Single().Text = "3";
			TestApp.Window(MainForm.Instance()).SelectNextControl(box, true, true, true, true);

			Assert.Equal(3, text.OutlineWidth);
			Assert.True(MainForm.Instance().getCurrentDoc().canUndo());
		}

		[Fact]
		public void EffectChosenInTheGridAndSetInItsDialogIsKeptBySaveAndOpen()
		{
			string bef = Path.Combine(Path.GetTempPath(), "grid-" + Guid.NewGuid().ToString("N") + ".bef");
			SEPropertyControl grid = GridOfAddedText(bef + ".none");
			SEFile doc = MainForm.Instance().getCurrentDoc();
			SETextImageObject text = doc.Objects.OfType<SETextImageObject>().Single();

			// The added text is selected: the grid shows its items, the start effect first of the
			// effects. The first effect with settings is chosen in its combo.
			Assert.Same(text, grid.SelectedItem);
			EffectEditor editor = (EffectEditor)GridEditor(grid, "StartEffect");
			SEPropertyItem item = text.PropertyItems.Single(i => i.Name == "StartEffect");
			int choice = item.Choices.FindIndex(c => c.ID != 0 && c.showProperties && !c.showAsPath && c.useDuration && !c.showAsSpeed);
			((ComboBox)editor.GetControl(1).InnerControl).SelectedIndex = choice;
			Assert.Equal(item.Choices[choice].ID, text.StartEffect._type);
			Assert.True(doc.canUndo());

			// Its Edit button opens the settings dialog; the duration (the top number) is set.
			TestApp.Answering(() => TestApp.Press(editor.GetControl(2).InnerControl), f =>
			{
				TestApp.All(f).OfType<NumericUpDown>().OrderBy(c => c.Top).First().Value = 1.5m;
				TestApp.Press(TestApp.All(f).Single(c => c.Text == GalleNia.Properties.Resources.okLabel));
			});
			Assert.Equal(1500, text.StartEffect._durationOrSpeed);

			doc.Filename = bef;
			TestApp.Answering(() => doc.SaveArchive(), f => f.Close());
			doc.NewDocument();
			TestApp.Answering(() => doc.OpenArchive(bef), f => f.Close());
			SEObject.TEffect kept = doc.Objects.Single().StartEffect;
			Assert.Equal(item.Choices[choice].ID, kept._type);
			Assert.Equal(1500, kept._durationOrSpeed);
			File.Delete(bef);
		}
	}
}
