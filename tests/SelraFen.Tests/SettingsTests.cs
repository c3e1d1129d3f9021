/*
 * Drives the banner's Settings dialog and the program's Options dialog through their own controls,
 * each test starting from a fresh window with one slide added by Banner. TestApp.Answering runs
 * the call that opens a dialog and hands the shown form to a callback, which fills in controls and
 * presses OK. The assertions then read the document or the files the next preview writes. The
 * preview-mode test runs inside PreviewTests.InMode so the stored preview setting is put back
 * after Options changes it.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GalleNia;
using GalleNia.DataHandling;
using GalleNia.Properties;
using MonoMac.AppKit;
using Xunit;

namespace SelraFen.Tests
{
	/// <summary>
	/// Project > Settings (the banner's own settings) and App > Options (the program's), filled in
	/// through the dialogs' controls.
	/// </summary>
	public class SettingsTests
	{
		/// <summary>
		/// Each test gets its own uniquely named project path in the temp folder.
		/// </summary>
		static MainForm Banner()
		{
			MainForm form = TestApp.Start(Path.Combine(Path.GetTempPath(), "settings-" + Guid.NewGuid().ToString("N") + ".bef"));
			form.OnToolbarClick("ADD");
			return form;
		}

		[Fact]
		public void SettingsOkWritesTheNewWidthUrlAndTransparencyToTheBanner()
		{
			MainForm form = Banner();
			SEFile doc = form.getCurrentDoc();
			int height = doc.Height;
			// OnSettings is non-public, so it is reached by reflection and invoked with null
			// sender and event arguments.
			MethodInfo onSettings = typeof(MainForm).GetMethod("OnSettings", BindingFlags.NonPublic | BindingFlags.Instance);

			TestApp.Answering(() => onSettings.Invoke(form, new object[] { null, null }), f =>
			{
				Control[] all = TestApp.All(f).ToArray();
				// The width box is found as the only numeric box showing the banner's current
				// width, so Single throws if another numeric box shows that same value.
				all.OfType<NumericUpDown>().Single(n => n.Value == doc.Width).Value = 300;
				ComboBox target = all.OfType<ComboBox>().Single(c => c.Items.Cast<object>().Any(i => i.ToString() == Resources.ClickTargetBlank));
				// The two Pro-only targets are not offered.
				Assert.Equal(4, target.Items.Count);
				target.SelectedIndex = 1;
				all.OfType<NSTextField>().Single().Text = "example.com";
				// Unlabelled check boxes are skipped, since an empty text is a start of any
				// string.
				TestApp.Press(all.OfType<CheckBox>().Single(c => c.Text.Length > 0 && Resources.BackgroundColorTransparent.StartsWith(c.Text)));
				TestApp.Click(f, Resources.okLabel);
			});

			Assert.Equal(300, doc.Width);
			// Height is read before the dialog to prove that setting the width leaves it
			// unchanged.
			Assert.Equal(height, doc.Height);
			Assert.Equal(1, doc.ClickTarget);
			Assert.Equal("http://example.com", doc.ClickUrl);
			Assert.Equal(0, doc.BackgroundColor.A);
		}

		[Fact]
		public void ThePreviewModeChosenInOptionsIsTheOneTheNextPreviewUses()
		{
			// Starting in HTML5 mode means a Flash file after Play can only come from the choice
			// made in Options.
			PreviewTests.InMode(0, () =>
			{
				MainForm form = Banner();
				string swf = GeneralTool.GetTmpPath() + form.TmpPath + "tmp_banner.swf";
				string page = GeneralTool.GetTmpPath() + form.TmpPath + "preview/index_preview.html";
				// Both outputs are deleted first, so which one exists afterwards shows which
				// preview ran.
				File.Delete(swf);
				File.Delete(page);

				TestApp.Answering(() => form.OnOptions(null, null), f =>
				{
					TestApp.All(f).OfType<ComboBox>().Single(c => c.Items.Cast<object>().Any(i => i.ToString() == "FLASH")).SelectedIndex = 1;
					TestApp.Click(f, Resources.okLabel);
				});
				form.OnToolbarClick("PLAY");

				Assert.True(File.Exists(swf));
				Assert.False(File.Exists(page));
			});
		}
	}
}
