using System;
using System.Drawing;
using SEForms.Forms;
using GalleNia.DataHandling;

namespace GalleNia
{
	/// <summary>
	/// Page choosing the screen ratio, in the codes SEFile.Ratio stores: -1 automatic (the
	/// screen's, at least 4/3), -2 4/3, -3 16/10, -4 16/9, or a custom ratio above 0. The choices
	/// are worded as SEFile.RatioAsText words them.
	/// </summary>
	public class ScreenFormatTabCtrl : SEPanel
	{
		private static readonly float[] CODES = { -1f, -2f, -3f, -4f };

		private SERadioButton[] _codeRadios = new SERadioButton[CODES.Length];
		private SERadioButton _customRadio = new SERadioButton();
		private SENumericUpDown _customValue = new SENumericUpDown();
		private float _ratio = -1f;

		public ScreenFormatTabCtrl()
		{
			// A scratch document gives the wording of each code.
			SEFile names = new SEFile(MainForm.Instance());

			for (int i = 0; i < CODES.Length; i++)
			{
				names.Ratio = CODES[i];
				_codeRadios[i] = new SERadioButton();
				_codeRadios[i].Text = names.RatioAsText;
				_codeRadios[i].AutoSize = true;
				_codeRadios[i].Location = new Point(20, 20 + i * 30);
				_codeRadios[i].Clicked += new EventHandler(OnRadioClicked);
				Add(_codeRadios[i]);
			}

			// "Custom Ratio (1.5)" without its number.
			names.Ratio = 1.5f;
			string custom = names.RatioAsText;
			_customRadio.Text = custom.Substring(0, custom.IndexOf(" ("));
			_customRadio.AutoSize = true;
			_customRadio.Location = new Point(20, 20 + CODES.Length * 30);
			_customRadio.Clicked += new EventHandler(OnRadioClicked);
			Add(_customRadio);

			_customValue.Min = 0.1f;
			_customValue.Max = 10f;
			_customValue.Increment = 0.01f;
			_customValue.DecimalPlaces = 3;
			_customValue.Value = 1.5f;
			_customValue.Location = new Point(200, 18 + CODES.Length * 30);
			_customValue.Size = new Size(80, 22);
			_customValue.Changed += new EventHandler(OnCustomValueChanged);
			Add(_customValue);

			// Checking one radio unchecks all the others.
			SERadioButton[] all = { _codeRadios[0], _codeRadios[1], _codeRadios[2], _codeRadios[3], _customRadio };
			foreach (SERadioButton a in all)
			{
				foreach (SERadioButton b in all)
				{
					if (a != b)
					{
						a.GroupedWith(b);
					}
				}
			}

			Ratio = _ratio;
		}

		/// <summary>
		/// An unknown negative code checks no choice and is kept as it is until one is made.
		/// </summary>
		public float Ratio
		{
			get { return _ratio; }
			set
			{
				_ratio = value;
				for (int i = 0; i < CODES.Length; i++)
				{
					_codeRadios[i].Checked = (CODES[i] == value);
				}
				_customRadio.Checked = (value > 0);
				if (value > 0)
				{
					_customValue.Value = value;
				}
				_customValue.Enabled = (value > 0);
			}
		}

		private void OnRadioClicked(object sender, EventArgs e)
		{
			_ratio = _customValue.Value;
			for (int i = 0; i < CODES.Length; i++)
			{
				if (sender == _codeRadios[i])
				{
					_ratio = CODES[i];
				}
			}
			_customValue.Enabled = _customRadio.Checked;
		}

		private void OnCustomValueChanged(object sender, EventArgs e)
		{
			if (_customRadio.Checked)
			{
				_ratio = _customValue.Value;
			}
		}
	}
}
