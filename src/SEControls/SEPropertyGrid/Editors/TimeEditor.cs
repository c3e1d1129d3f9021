/*
 * Shows a property held as a string count of seconds as two spinners, one for minutes and one for
 * seconds, and writes each change back as minutes*60+seconds. Reading parses the string, clamps it
 * to 0..5999 and splits it, so 125 shows as 2 m 5 s.
 */
using System;
using System.Windows.Forms;
using SEForms.Forms;

namespace GalleNia.SEControls.SEPropertyGrid.Editors
{
	internal class TimeEditor : BaseEditor
	{
		public const int ID = 24;
		SELabel _name = new SELabel();
		SELabel _sLabel = new SELabel();
		SELabel _mLabel = new SELabel();
		SENumericUpDown _value_s = new SENumericUpDown();
		SENumericUpDown _value_m = new SENumericUpDown();
		
		public TimeEditor(SEPropertyItem item): base(item)
		{
			_name.Text = item.DisplayName + ":";
			_sLabel.Text = "[s]";
			_mLabel.Text = "[m]";

			_value_s.Max = 60;
			// Seconds may reach -1 or 60 so that the change handler can carry them into minutes.
			_value_s.Min = -1;
			// 99*60+59 gives the 5999 clamp limit used when reading.
			_value_m.Max = 99;
			_value_m.Min = 0;

			string s = (string)SEAttributeReflection.GetValue(item.Object, item.Name);
			int value = int.Parse(s);
			// Counts over 5999 show as 99 m 59 s, and negative counts show as 0.
			if (value > 5999) { value = 5999; }
			if (value < 0) { value = 0; }
			_value_m.Value = value / 60;
			_value_s.Value = value % 60;

			_value_s.Changed += new EventHandler(_value_s_ValueChanged);
			_value_m.Changed += new EventHandler(_value_m_ValueChanged);

			Add(_name);
			Add(_value_s);
			Add(_value_m);
			Add(_sLabel);
			Add(_mLabel);
		}

		#region Properties
		public override bool NeedKeyEvents
		{
			get
			{
				// Key events are wanted only while one of the two spinners has focus.
				return _value_s.Focused || _value_m.Focused;
			}
		}
		#endregion

		public override void refreshValue()
		{
			string s = (string)SEAttributeReflection.GetValue(_item.Object, _item.Name);
			int value = int.Parse(s);
			if (value > 5999) { value = 5999; }
			if (value < 0) { value = 0; }
			_value_m.Value = value / 60;
			_value_s.Value = value % 60;
		}

		#region Events handlers

		public override void SEInitLayout(int x1, int w1, int x2, int w2)
		{
			Size = new System.Drawing.Size(Size.Width, dy(28 + 7));
            _name.Location = new System.Drawing.Point(x1, 8);
			_name.Size = new System.Drawing.Size(w1, dy(13 + 2));
            _value_m.Location = new System.Drawing.Point(x2, 5);
            // Each spinner fills half of w2 less 25 pixels, and its unit label takes those 25
            // pixels.
            _value_m.Size = new System.Drawing.Size(w2 / 2 - 25, dy(13 + 2));
            _mLabel.AutoSize = true;
            _mLabel.Location = new System.Drawing.Point(x2 + w2 / 2 - 25, 8);
            _value_s.Location = new System.Drawing.Point(x2 + w2 / 2, 5);
            _value_s.Size = new System.Drawing.Size(w2 / 2 - 25, dy(13 + 2));
            _sLabel.AutoSize = true;
			_sLabel.Location = new System.Drawing.Point(x2 + w2 - 25, 8);
		}

		private void _value_s_ValueChanged(object sender, EventArgs e)
		{
			// 60 wraps to 0 with one minute more. -1 wraps to 59 with one minute less, or back to
			// 0 when minutes are already 0, so the total stays non-negative.
			if (_value_s.Value == 60) { _value_s.Value = 0; _value_m.Value = _value_m.Value + 1; }
			if (_value_s.Value == -1) {	_value_s.Value = 59;
											if (_value_m.Value > 0) { _value_m.Value = _value_m.Value - 1; }
											else { _value_s.Value = 0; }
			}

			int value = (int)(_value_m.Value * 60 + _value_s.Value);
			SEAttributeReflection.SetValue(_item.Object, _item.Name, value.ToString());
		}

		private void _value_m_ValueChanged(object sender, EventArgs e)
		{
			int value = (int)(_value_m.Value * 60 + _value_s.Value);
			SEAttributeReflection.SetValue(_item.Object, _item.Name, value.ToString());
		}
		#endregion	
				
	}
}
