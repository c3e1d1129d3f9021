/*
 * Checks three toolkit behaviours by driving the WinForms controls inside the wrappers: a context
 * menu reports the chosen id and check state to its Clicked handler, a wizard steps past a
 * disabled page in both directions, and a recent-files list written by one instance is read by a
 * new one with the latest file first. Each test clicks the inner items directly and collects what
 * the handlers see into a list, which one assertion then compares.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using SEForms.Forms;
using Xunit;

namespace SelraFen.Tests
{
	/// <summary>
	/// Context menus, the wizard's page order and the recent-files list of the toolkit.
	/// </summary>
	public class ToolkitMenuTests
	{
		[Fact]
		public void ContextMenuGivesTheChosenIdInsideClicked()
		{
			SEContextMenu menu = new SEContextMenu();
			menu.AddItem(1, "Front");
			// Strip item 1 is this Rotation item, and sub-item 11 below is the first entry of its
			// drop-down.
			menu.AddItem(10, "Rotation", true);
			menu.AddSubItem(11, 10, "90", true);
			menu.AddCheckItem(2, "Spline", false);
			List<string> seen = new List<string>();
			// LastSelectedId and LastCheckValue are static, so they are read inside the handler;
			// read after all three clicks, they would show only the last one.
			menu.Clicked += delegate { seen.Add(SEContextMenu.LastSelectedId + ":" + SEContextMenu.LastCheckValue); };

			ContextMenuStrip strip = (ContextMenuStrip)menu._innerControl;
			((ToolStripMenuItem)strip.Items[1]).DropDownItems[0].PerformClick();
			strip.Items[0].PerformClick();
			// Spline was added unchecked, and its click is expected to report True, the state
			// after the toggle.
			strip.Items[2].PerformClick();
			Assert.Equal(new[] { "11:False", "1:False", "2:True" }, seen);
		}

		class LogPage : SEWizardPage
		{
			readonly string _name;
			readonly List<string> _log;

			public LogPage(string name, List<string> log)
			{
				_name = name;
				_log = log;
			}

			public override void OnShow(bool backward)
			{
				_log.Add("show " + _name + (backward ? " back" : ""));
			}

			public override void OnHide(bool backward, bool exit)
			{
				_log.Add("hide " + _name + (backward ? " back" : ""));
			}
		}

		[Fact]
		public void WizardSkipsADisabledPageBothWays()
		{
			List<string> log = new List<string>();
			SEWizard wizard = new SEWizard(null);
			wizard.AddPage(new LogPage("a", log));
			LogPage b = new LogPage("b", log);
			wizard.AddPage(b);
			wizard.AddPage(new LogPage("c", log));
			b.Enabled = false;

			wizard.Init();
			wizard.Next();
			wizard.Back();
			// Init shows a; Next hides a and goes past disabled b straight to c; Back hides c and
			// shows a, both marked backward, so b is never shown.
			Assert.Equal(new[] { "show a", "hide a", "show c", "hide c back", "show a back" }, log);
		}

		[Fact]
		public void RecentFilesListTheLastOpenedFirstAcrossRuns()
		{
			// This instance holds the list as stored before the test, and the finally block writes
			// it back.
			SEMruMenu saved = new SEMruMenu();
			try
			{
				SEMruMenu mru = new SEMruMenu();
				mru.AddFile("one.bef");
				mru.AddFile("two.bef");
				// Adding one.bef again moves it to the front rather than listing it twice, as the
				// expected "0 one.bef" shows.
				mru.AddFile("one.bef");
				mru.Save();

				// A fresh instance reads what Save wrote, as a later run of the program would.
				SEMruMenu next = new SEMruMenu();
				List<string> chosen = new List<string>();
				next.Clicked += delegate { chosen.Add(next.GetLastClickedIndex() + " " + next.GetLastClicked()); };
				SEMenuItem[] items = next.GetMenuItems();
				((ToolStripMenuItem)items[0]._innerControl).PerformClick();
				((ToolStripMenuItem)items[1]._innerControl).PerformClick();
				Assert.Equal(new[] { "0 one.bef", "1 two.bef" }, chosen);
			}
			finally
			{
				saved.Save();
			}
		}
	}
}
