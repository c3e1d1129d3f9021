/*
 * Starts the main window on a fresh file name, adds two slides with the toolbar's ADD, and then
 * works the transition tabs by selecting items in their inner ListView, which is reached through
 * private fields by reflection. One test checks that a Pro-only type is refused and that FADE is
 * stored as slide 2's end transition with its default duration and an undo step, then survives a
 * save and a reopen. The other checks that the Start tab is shown only for slide 1 and that it
 * sets how slide 1 starts.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GalleNia;
using GalleNia.DataHandling;
using GalleNia.tabs.common;
using GalleNia.Transitions;
using SEForms.Forms;
using Xunit;

namespace SelraFen.Tests
{
	/// <summary>
	/// The Start and End transition tabs of a window holding two slides added by the toolbar.
	/// </summary>
	public class TransitionTests
	{
		static MainForm StartWithTwoSlides()
		{
			// The name holds a new Guid, so no earlier file is found and opened.
			MainForm form = TestApp.Start(Path.Combine(Path.GetTempPath(), "none-" + Guid.NewGuid().ToString("N") + ".bef"));
			form.OnToolbarClick("ADD");
			form.OnToolbarClick("ADD");
			return form;
		}

		/// <summary>
		/// Picks the type in the tab's list, as a click on its item does.
		/// </summary>
		static void Choose(MainForm form, string tab, int type)
		{
			// Reads the panel in the named field, then that panel's "_listview" field, and unwraps
			// the WinForms ListView.
			ListView list = (ListView)((SEListView)TestApp.Field(TestApp.Field(form, tab), "_listview")).InnerControl;
			// Each item's Tag holds a transition type id, and Single throws unless exactly one
			// item has that id; Pump lets the selection handlers run before the test checks the
			// document.
			list.Items.Cast<ListViewItem>().Single(i => (int)i.Tag == type).Selected = true;
			TestApp.Pump();
		}

		static int Type(SEFile doc, int transitionId)
		{
			// A slide keeps only transition ids, and the document looks up the transition object
			// by id.
			return doc.getTransition(transitionId).TypeID;
		}

		[Fact]
		public void EndTransitionChosenForSlide2IsStoredInItAndKeptBySaveAndOpen()
		{
			MainForm form = StartWithTwoSlides();
			SEFile doc = form.getCurrentDoc();
			form.SetSelectedSlide(1);
			// ResetState comes before the choices, so the canUndo checks below judge only the
			// choices.
			doc.ResetState();

			// A Pro-only type is refused while the edition is not Pro.
			Choose(form, "_transitionPropertiesPanel", BaseTransition.STARS);
			// The refused choice leaves the end transition at NONE and adds no undo step.
			Assert.Equal(BaseTransition.NONE, Type(doc, doc.Slides[1].EndTransitionID));
			Assert.False(doc.canUndo());

			Choose(form, "_transitionPropertiesPanel", BaseTransition.FADE);
			Assert.Equal(BaseTransition.FADE, Type(doc, doc.Slides[1].EndTransitionID));
			Assert.Equal(BaseTransition.GetDuration(BaseTransition.FADE, false), doc.getTransition(doc.Slides[1].EndTransitionID).Duration);
			Assert.True(doc.canUndo());

			string bef = Path.Combine(Path.GetTempPath(), "trans-" + Guid.NewGuid().ToString("N") + ".bef");
			doc.Filename = bef;
			// Each modal window opened by saving is closed once it is up, so the save does not
			// wait on a user.
			TestApp.Answering(() => doc.SaveArchive(), f => f.Close());
			// The same document object is cleared and then reopened, so the checks below read what
			// the file kept.
			doc.NewDocument();
			TestApp.Answering(() => doc.OpenArchive(bef), f => f.Close());
			Assert.Equal(BaseTransition.FADE, Type(doc, doc.Slides[1].EndTransitionID));
			// Slide 1 was never changed and still ends with NONE, so the choice stayed on slide 2.
			Assert.Equal(BaseTransition.NONE, Type(doc, doc.Slides[0].EndTransitionID));
			File.Delete(bef);
		}

		[Fact]
		public void StartTransitionTabIsOfferedForSlide1OnlyAndSetsHowTheBannerStarts()
		{
			MainForm form = StartWithTwoSlides();
			SEFile doc = form.getCurrentDoc();
			TabControl tabs = (TabControl)((SETabControl)TestApp.Field(form, "_tabCtrl")).InnerControl;
			// The titles are read again on each call because the set of tabs changes with the
			// selected slide.
			Func<string[]> titles = () => tabs.TabPages.Cast<TabPage>().Select(p => p.Text).ToArray();
			string start = GalleNia.Properties.Resources.TabStartTransition;

			form.SetSelectedSlide(1);
			Assert.DoesNotContain(start, titles());
			form.SetSelectedSlide(0);
			Assert.Contains(start, titles());

			Choose(form, "_initialTransitionPropertiesPanel", BaseTransition.LEFT);
			Assert.Equal(BaseTransition.LEFT, Type(doc, doc.Slides[0].StartTransitionID));
			// Choosing a start transition leaves slide 1's end transition at NONE.
			Assert.Equal(BaseTransition.NONE, Type(doc, doc.Slides[0].EndTransitionID));
		}
	}
}
