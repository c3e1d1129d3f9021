/*
 * Checks the event rules of the toolkit wrappers. Values set through a wrapper's properties raise
 * no Clicked, while a click or a selection made on the inner WinForms control does. A numeric
 * value set in code does raise Changed, and a toolbar click reaches every listener in the order
 * they were added. Clicks are simulated by invoking Control's protected OnClick through
 * reflection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using SEForms.Forms;
using Xunit;

namespace SelraFen.Tests
{
	/// <summary>
	/// The event rules of the toolkit's controls and toolbar.
	/// </summary>
	public class ToolkitTests
	{
		/// <summary>
		/// Invokes the protected OnClick, as a real click would, because the toolkit's buttons are
		/// check boxes without PerformClick.
		/// </summary>
		static void UserClick(Control c)
		{
			typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { EventArgs.Empty });
		}

		[Fact]
		public void ValuesSetInCodeRaiseNoClickedButAUserClickDoes()
		{
			List<object> clicked = new List<object>();
			SECheckBox check = new SECheckBox();
			SEComboBox combo = new SEComboBox();
			SEImageButton image = new SEImageButton();
			check.Clicked += delegate(object s, EventArgs e) { clicked.Add(s); };
			combo.Clicked += delegate(object s, EventArgs e) { clicked.Add(s); };
			image.Clicked += delegate(object s, EventArgs e) { clicked.Add(s); };
			combo.AddItem("a");
			// The third argument, 7, becomes the data of item "b" and is read back as SelectedData
			// once "b" is selected.
			combo.AddItem("b", null, 7);

			check.Checked = true;
			combo.SelectedIndex = 1;
			combo.SelectedItem = "a";
			image.Value = true;
			// None of the four values set in code reached a Clicked handler.
			Assert.Empty(clicked);

			// The check box was set to true in code, so this click toggles it back to false, as
			// asserted below.
			UserClick(check.InnerControl);
			((ComboBox)combo.InnerControl).SelectedIndex = 1;
			// Selecting on the inner ComboBox counts as a user action, so the combo follows the
			// check box in the list.
			Assert.Equal(new object[] { check, combo }, clicked);
			Assert.False(check.Checked);
			// Index 1 is "b", the item added with data 7.
			Assert.Equal(7, combo.SelectedData);
		}

		[Fact]
		public void NumericValueSetInCodeRaisesChanged()
		{
			SENumericUpDown numeric = new SENumericUpDown();
			numeric.Max = 1000;
			List<float> seen = new List<float>();
			numeric.Changed += delegate { seen.Add(numeric.Value); };
			numeric.Value = 10;
			numeric.Value = 2.5f;
			// 2.5 is kept as it is, so the control keeps fractions, and each of the two
			// assignments raises Changed.
			Assert.Equal(new[] { 10f, 2.5f }, seen);
		}

		class Listener : SEToolbarListener
		{
			readonly string _name;
			readonly List<string> _log;

			public Listener(string name, List<string> log)
			{
				_name = name;
				_log = log;
			}

			public void OnToolbarClick(string id)
			{
				_log.Add(_name + " " + id);
			}
		}

		[Fact]
		public void ToolbarClickReachesEveryListenerInOrder()
		{
			SEToolbar toolbar = new SEToolbar();
			// The separator is a strip item too, so the strip has three items and SAVE sits at
			// index 2.
			toolbar.AddButton("NEW", "New", "New banner", new Bitmap(32, 32));
			toolbar.AddSeparator();
			toolbar.AddButton("SAVE", "Save", "Save banner", new Bitmap(32, 32));
			List<string> log = new List<string>();
			toolbar.AddListener(new Listener("first", log));
			toolbar.AddListener(new Listener("second", log));

			ToolStrip strip = (ToolStrip)toolbar._innerControl;
			Assert.Equal(3, strip.Items.Count);
			// Each click reaches first and then second before the next click is handled.
			strip.Items[2].PerformClick();
			strip.Items[0].PerformClick();
			Assert.Equal(new[] { "first SAVE", "second SAVE", "first NEW", "second NEW" }, log);
		}
	}
}
