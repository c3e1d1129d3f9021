/*
 * Tests slide editing in the main window: adding, removing, moving, duplicating, keyboard paging
 * and the demo's five-slide limit. Banner builds a window through toolbar ADD, and Ids snapshots
 * the slide order by ID so moves can be compared as arrays. Start and AssertLinked check the
 * transition chain, where each slide's start type must equal the previous slide's end type.
 * Handlers are called directly, or by reflection where they are non-public. Dialogs are answered
 * through TestApp.Answering, whose result the tests compare with the titles of the windows shown.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GalleNia;
using GalleNia.DataHandling;
using GalleNia.Properties;
using GalleNia.tabs.transitions;
using GalleNia.Transitions;
using MonoMac.AppKit;
using Xunit;

namespace SelraFen.Tests
{
	/// <summary>
	/// The slide jobs of the main window: the toolbar's Add, Remove, Up and Down, the slide strip's
	/// Duplicate, PageDown, and the demo's refusal of a sixth slide.
	/// </summary>
	public class SlideTests
	{
		/// <summary>
		/// A started window whose banner got its slides from the toolbar's Add; the last is selected.
		/// </summary>
		static MainForm Banner(int slides)
		{
			MainForm form = TestApp.Start(Path.Combine(Path.GetTempPath(), "slides-" + Guid.NewGuid().ToString("N") + ".bef"));
			for (int i = 0; i < slides; i++)
			{
				form.OnToolbarClick("ADD");
			}
			return form;
		}

		/// <summary>
		/// IDs in current slide order; comparing these arrays shows reordering without relying on
		/// object identity.
		/// </summary>
		static int[] Ids(SEFile doc)
		{
			return doc.Slides.Select(s => s.ID).ToArray();
		}

		static SETransition Start(SEFile doc, int index)
		{
			return doc.getTransition(doc.Slides[index].StartTransitionID);
		}

		/// <summary>
		/// Each slide after the first starts with the type the slide before it ends with.
		/// </summary>
		static void AssertLinked(SEFile doc)
		{
			for (int i = 1; i < doc.Slides.Count; i++)
			{
				// Example: once slide 0 ends with FADE, slide 1 must start with FADE.
				Assert.Equal(doc.getTransition(doc.Slides[i - 1].EndTransitionID).TypeID, Start(doc, i).TypeID);
			}
		}

		[Fact]
		public void AddPutsABlankSlideAfterTheSelectedOneAndSelectsIt()
		{
			MainForm form = Banner(3);
			SEFile doc = form.getCurrentDoc();
			int[] before = Ids(doc);
			// With three slides and slide 0 selected, ADD inserts at index 1, so dropping index 1
			// from the new order must give back the old order.
			form.SetSelectedSlide(0);

			form.OnToolbarClick("ADD");

			Assert.Equal(4, doc.Slides.Count);
			Assert.Equal(new[] { before[0], before[1], before[2] }, Ids(doc).Where((id, i) => i != 1).ToArray());
			Assert.Equal(1, form.GetSelectedSlide());
		}

		[Fact]
		public void RemoveJoinsTheNeighboursAndIsDisabledForTheLastSlide()
		{
			MainForm form = Banner(3);
			SEFile doc = form.getCurrentDoc();
			// Slide 0 ends with FADE so the join is visible: after removing slide 1, the old slide
			// 2 sits at index 1 and must start with FADE at FADE's start duration.
			StandardTransitionSelectionPanel.SetEndTransition(doc, 0, BaseTransition.FADE);
			int[] before = Ids(doc);
			form.SetSelectedSlide(1);

			form.OnToolbarClick("REMOVE");

			Assert.Equal(new[] { before[0], before[2] }, Ids(doc));
			Assert.Equal(BaseTransition.FADE, Start(doc, 1).TypeID);
			Assert.Equal(BaseTransition.GetDuration(BaseTransition.FADE, true), Start(doc, 1).Duration);

			// The selection is now on a remaining slide, and removing it leaves one slide.
			form.OnToolbarClick("REMOVE");
			NSToolbar toolbar = TestApp.All(TestApp.Window(form)).OfType<NSToolbar>().Single();
			Assert.Single(doc.Slides);
			Assert.False(toolbar.Items.Single(item => item.Identifier == "REMOVE").Enabled);
		}

		[Fact]
		public void UpAndDownSwapSlidesKeepingTheBannerStartOnTheFirst()
		{
			MainForm form = Banner(3);
			SEFile doc = form.getCurrentDoc();
			StandardTransitionSelectionPanel.SetEndTransition(doc, 0, BaseTransition.FADE);
			StandardTransitionSelectionPanel.SetEndTransition(doc, 1, BaseTransition.LEFT);
			// The first slide's start transition ID is kept by position: after each swap,
			// whichever slide is first must still carry it.
			int bannerStart = doc.Slides[0].StartTransitionID;
			int[] before = Ids(doc);
			form.SetSelectedSlide(1);

			form.OnToolbarClick("UP");
			Assert.Equal(new[] { before[1], before[0], before[2] }, Ids(doc));
			Assert.Equal(0, form.GetSelectedSlide());
			Assert.Equal(bannerStart, doc.Slides[0].StartTransitionID);
			AssertLinked(doc);

			form.OnToolbarClick("DOWN");
			Assert.Equal(before, Ids(doc));
			Assert.Equal(1, form.GetSelectedSlide());
			Assert.Equal(bannerStart, doc.Slides[0].StartTransitionID);
			AssertLinked(doc);
		}

		/// <summary>
		/// Right after the add, before thumbnailTimer has drawn the slide's thumbnail.
		/// </summary>
		[Fact]
		public void DuplicateCopiesTheSlideWithItsObjects()
		{
			MainForm form = Banner(2);
			SEFile doc = form.getCurrentDoc();
			form.SetSelectedSlide(0);
			form.OnToolbarClick("ADD_TEXT");
			// This slide now holds the only text object.
			int original = doc.Slides[0].ID;

			form.OnSlideDuplicate();

			Assert.Equal(3, doc.Slides.Count);
			// The original moves to index 1 and stays selected, while the copy at index 0 gets a
			// new ID and one object of its own.
			Assert.Equal(original, doc.Slides[1].ID);
			Assert.Equal(1, form.GetSelectedSlide());
			Assert.Single(doc.Objects, o => o.SlideID == doc.Slides[0].ID);
			Assert.Single(doc.Objects, o => o.SlideID == original);
		}

		[Fact]
		public void PageDownSelectsTheNextSlideAndStopsAtTheLast()
		{
			MainForm form = Banner(2);
			form.SetSelectedSlide(0);
			// OnKeyDown is protected on Control, so it is invoked by reflection on the main window
			// with a PageDown key.
			MethodInfo keyDown = typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance);
			Action pageDown = () => keyDown.Invoke(TestApp.Window(form), new object[] { new KeyEventArgs(Keys.PageDown) });

			pageDown();
			Assert.Equal(1, form.GetSelectedSlide());
			pageDown();
			Assert.Equal(1, form.GetSelectedSlide());
		}

		[Fact]
		public void ASixthSlideByAddOrDuplicationIsRefusedAndUndoStillWorks()
		{
			// Five slides is the demo's limit: ADD and Duplicate must each show one error window
			// and leave the order and selection unchanged.
			MainForm form = Banner(5);
			SEFile doc = form.getCurrentDoc();
			form.SetSelectedSlide(0);
			int[] before = Ids(doc);

			Assert.Equal(new[] { Resources.ErrorTitle_Banner }, TestApp.Answering(() => form.OnToolbarClick("ADD"), f => f.Close()));
			Assert.Equal(before, Ids(doc));
			Assert.Equal(0, form.GetSelectedSlide());
			Assert.Equal(new[] { Resources.ErrorTitle_Banner }, TestApp.Answering(form.OnSlideDuplicate, f => f.Close()));
			Assert.Equal(before, Ids(doc));

			// Each later move is its own undo step.
			form.OnToolbarClick("DOWN");
			// After the second DOWN, undo must return exactly to this order, not to the order from
			// before the first DOWN.
			int[] moved = Ids(doc);
			form.OnToolbarClick("DOWN");
			// OnUndo is non-public and is invoked by reflection with null arguments.
			typeof(MainForm).GetMethod("OnUndo", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, null });
			Assert.Equal(moved, Ids(doc));
		}
	}
}
