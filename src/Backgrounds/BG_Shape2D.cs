/*
 * Edits a background that draws a 2D shape in two colours, with shape, rotation speed and effect
 * speed chosen from combos and an optional foreground image set through an advanced dialog. State
 * lives in private fields: getValues fills them from a ParameterParser, updateGUI pushes them into
 * the controls, and setValues writes them back after refreshing shape, rotation and scale from the
 * current combo selections. The paired Convert methods translate between stored integers and
 * localized combo texts. SetMediaList reads the same parameter layout statically to list the
 * foreground image.
 */
using System;
using System.Drawing;
using GalleNia.DataHandling;
using SEForms;
using SEForms.Forms;

namespace GalleNia.Backgrounds
{
	public class BG_Shape2D : BaseBackground
	{
		private Color _color1;
		private Color _color2;
		private int _effectMode;

		/**
		 * the rotation speed in degrees per second
		 */
		private int _rotateSpeed;

		/**
		 * scaling speed: 1 = the effect repeats every second, 10 = it repeats every 10 seconds
		 */
		private int _scaleSpeed;

		/**
		 * the shape
		 */
		private int _shape;
		
		/// <summary>
		/// Foreground image settings; only the advanced dialog changes them, and the path is kept
		/// and saved even while the image is disabled.
		/// </summary>
		private string _fgImage;
		private int _fgImageMode;
		private int _fgImageWidth;
		private int _fgImageHeight;
		private bool _fgImageEnabled;

		private SELabel _firstColorLabel;
		private SEColorControl _firstColorPictureBox;
		private SEComboBox _shapeComboBox;
		private SELabel _shapeLabel;
		private SEColorControl _secondColorPictureBox;
		private SELabel _secondColorLabel;
		
		private SEComboBox _effectSpeedComboBox;
		private SELabel _effectSpeedLabel;
		private SEComboBox _rotateSpeedComboBox;
		private SELabel _rotateSpeedLabel;
		private SEButton _advancedButton;

		/// <summary>
		/// Compared against _bg.TypeID in SetText; a background with this type ID gets no Off
		/// choice for effect speed.
		/// </summary>
		public static int BASE_BACKGROUND_ID = 30;

		public BG_Shape2D ()
		: base()
		{
			InitializeComponent ();
			SetText ();
		}
		
		public BG_Shape2D (DataHandling.SEBackground b)
		: base (b)
		{
			InitializeComponent ();
			SetText ();
			// BaseBackgroundInit runs last, after the controls exist and the combos hold their
			// items; the parameterless constructor does not call it.
			BaseBackgroundInit ();
		}

		private void SetText ()
		{
			_firstColorLabel.Text = Properties.Resources.FirstColorLabel;
			_secondColorLabel.Text = Properties.Resources.SecondColorLabel;
			_shapeLabel.Text = Properties.Resources.ShapeLabel;
			_effectSpeedLabel.Text = Properties.Resources.EffectSpeedLabel;
			_rotateSpeedLabel.Text = Properties.Resources.RotateSpeedLabel;

			// The five shape texts are added in the order of ConvertShape's indices 0 to 4.
			_shapeComboBox.AddItem (Properties.Resources.Star);
			_shapeComboBox.AddItem (Properties.Resources.Star2);
			_shapeComboBox.AddItem (Properties.Resources.Rectangle);
			_shapeComboBox.AddItem (Properties.Resources.DotRing);
			_shapeComboBox.AddItem (Properties.Resources.Circle);

			_rotateSpeedComboBox.AddItem (Properties.Resources.Off);
			_rotateSpeedComboBox.AddItem (Properties.Resources.LeftVerySlow);
			_rotateSpeedComboBox.AddItem (Properties.Resources.LeftSlow);
			_rotateSpeedComboBox.AddItem (Properties.Resources.LeftFast);
			_rotateSpeedComboBox.AddItem (Properties.Resources.LeftVeryFast);
			_rotateSpeedComboBox.AddItem (Properties.Resources.RightVerySlow);
			_rotateSpeedComboBox.AddItem (Properties.Resources.RightSlow);
			_rotateSpeedComboBox.AddItem (Properties.Resources.RightFast);
			_rotateSpeedComboBox.AddItem (Properties.Resources.RightVeryFast);

			// For type 30 the effect-speed list starts at Slow; for other types Off comes first.
			if (_bg.TypeID != BASE_BACKGROUND_ID)
			{
				_effectSpeedComboBox.AddItem (Properties.Resources.Off);
			}

			_effectSpeedComboBox.AddItem (Properties.Resources.Slow);
			_effectSpeedComboBox.AddItem (Properties.Resources.Medium);
			_effectSpeedComboBox.AddItem (Properties.Resources.Fast);

			_advancedButton.Text = Properties.Resources.advancedSettingsButtonText;
		}
		

		/// <summary>
		/// Defaults: a _scaleSpeed of 5 maps to Medium and a _rotateSpeed of 0 maps to Off; the
		/// foreground fields are not set here.
		/// </summary>
		protected override void initValues ()
		{
			_color1 = Color.FromArgb (0, 64, 128);
			_color2 = Color.FromArgb (0, 128, 255);
			_shape = 0;
			_rotateSpeed = 0;
			_scaleSpeed = 5;
			_effectMode = 0;
		}

		/// <summary>
		/// Fixed layout: colour 1 as r, g, b, then colour 2 likewise, then shape, rotation, scale
		/// and effect mode, then the foreground flag, path, mode, width and height. setValues
		/// writes the same sequence, and SetMediaList skips the first ten ints, so all three must
		/// change together.
		/// </summary>
		protected override void getValues (ParameterParser p)
		{
			int r = p.GetInt ();
			int g = p.GetInt ();
			int b = p.GetInt ();
			_color1 = Color.FromArgb (r, g, b);
			r = p.GetInt ();
			g = p.GetInt ();
			b = p.GetInt ();
			_color2 = Color.FromArgb (r, g, b);
			_shape = p.GetInt ();
			_rotateSpeed = p.GetInt ();
			_scaleSpeed = p.GetInt ();
			_effectMode = p.GetInt ();

			// Only the value 1 enables the image; any other stored number, such as 2, reads as
			// disabled.
			_fgImageEnabled = (p.GetInt () == 1);
			_fgImage = p.GetPath ();
			_fgImageMode = p.GetInt ();
			_fgImageWidth = p.GetInt ();
			_fgImageHeight = p.GetInt ();
		}

		protected override void setValues (ParameterParser p)
		{
			// Colours are written from the fields, which the ColorChanged handlers keep current,
			// not from the colour controls.
			p.SetInt (_color1.R);
			p.SetInt (_color1.G);
			p.SetInt (_color1.B);
			p.SetInt (_color2.R);
			p.SetInt (_color2.G);
			p.SetInt (_color2.B);

			// These three values are re-derived from the selected texts before writing, so the
			// combos rather than the fields decide what is saved; a text no converter recognises
			// is saved as 0.
			_shape = ConvertShape (_shapeComboBox.SelectedItem);
			_rotateSpeed = ConvertRotate (_rotateSpeedComboBox.SelectedItem);
			_scaleSpeed = ConvertScale (_effectSpeedComboBox.SelectedItem);

			p.SetInt (_shape);
			p.SetInt (_rotateSpeed);
			p.SetInt (_scaleSpeed);
			p.SetInt (_effectMode);

			if (_fgImageEnabled)
			{
				p.SetInt (1);
			}
			else
			{
				p.SetInt (0);
			}

			p.SetString (_fgImage);
			p.SetInt (_fgImageMode);
			p.SetInt (_fgImageWidth);
			p.SetInt (_fgImageHeight);

			// setBackColor gets the path only while the image is enabled, and null otherwise.
			string foregroundImage = null;
			if (_fgImageEnabled)
			{
				foregroundImage = _fgImage;
			}

			MainForm.Instance ().setBackColor (_color1, null, 0, 0, 0, foregroundImage, _fgImageWidth, _fgImageHeight, _fgImageMode);
		}

		protected override void updateGUI ()
		{
			_firstColorPictureBox.Color = _color1;
			_secondColorPictureBox.Color = _color2;
			// Combos are selected by text, so a stored value with no mapping, such as a rotation
			// of 30, yields the text <UNKNOWN>.
			_rotateSpeedComboBox.SelectedItem = ConvertRotate (_rotateSpeed);
			_effectSpeedComboBox.SelectedItem = ConvertScale (_scaleSpeed);
			_shapeComboBox.SelectedItem = ConvertShape (_shape);
		}
		
		/// <summary>
		/// Negative values map to the Left texts and positive ones to the Right texts; magnitudes
		/// 20, 50, 100 and 200 go from very slow to very fast. Any other number returns
		/// &lt;UNKNOWN&gt; rather than throwing.
		/// </summary>
		private string ConvertRotate (int r)
		{
			if (r == 0)
			{
				return Properties.Resources.Off;
			}
			else if (r == -20)
			{
				return Properties.Resources.LeftVerySlow;
			}
			else if (r == -50)
			{
				return Properties.Resources.LeftSlow;
			}
			else if (r == -100)
			{
				return Properties.Resources.LeftFast;
			}
			else if (r == -200)
			{
				return Properties.Resources.LeftVeryFast;
			}
			else if (r == 20)
			{
				return Properties.Resources.RightVerySlow;
			}
			else if (r == 50)
			{
				return Properties.Resources.RightSlow;
			}
			else if (r == 100)
			{
				return Properties.Resources.RightFast;
			}
			else if (r == 200)
			{
				return Properties.Resources.RightVeryFast;
			}

			return "<UNKNOWN>";
		}

		/// <summary>
		/// Inverse of the integer overload; string == compares contents, the first matching branch
		/// wins, and an unknown or null text gives 0, the same as Off. For example, -50 maps to
		/// LeftSlow and LeftSlow maps back to -50.
		/// </summary>
		private int ConvertRotate (string r)
		{
			if (r == Properties.Resources.Off)
			{
				return 0;
			}
			else if (r == Properties.Resources.LeftVerySlow)
			{
				return -20;
			}
			else if (r == Properties.Resources.LeftSlow)
			{
				return -50;
			}
			else if (r == Properties.Resources.LeftFast)
			{
				return -100;
			}
			else if (r == Properties.Resources.LeftVeryFast)
			{
				return -200;
			}
			else if (r == Properties.Resources.RightVerySlow)
			{
				return 20;
			}
			else if (r == Properties.Resources.RightSlow)
			{
				return 50;
			}
			else if (r == Properties.Resources.RightFast)
			{
				return 100;
			}
			else if (r == Properties.Resources.RightVeryFast)
			{
				return 200;
			}

			return 0;
		}

		private string ConvertShape (int r)
		{
			if (r == 0)
			{
				return Properties.Resources.Star;
			}
			else if (r == 1)
			{
				return Properties.Resources.Star2;
			}
			else if (r == 2)
			{
				return Properties.Resources.Rectangle;
			}
			else if (r == 3)
			{
				return Properties.Resources.DotRing;
			}
			else if (r == 4)
			{
				return Properties.Resources.Circle;
			}

			return "<UNKNOWN>";
		}

		/// <summary>
		/// An unmatched text falls back to 0, so an unrecognised selection is saved as the first
		/// shape, Star.
		/// </summary>
		private int ConvertShape (string r)
		{
			if (r == Properties.Resources.Star)
			{
				return 0;
			}
			else if (r == Properties.Resources.Star2)
			{
				return 1;
			}
			else if (r == Properties.Resources.Rectangle)
			{
				return 2;
			}
			else if (r == Properties.Resources.DotRing)
			{
				return 3;
			}
			else if (r == Properties.Resources.Circle)
			{
				return 4;
			}

			return 0;
		}

		/// <summary>
		/// Larger numbers mean slower: 10 is Slow, 5 is Medium, 1 is Fast and 0 is Off. A value
		/// such as 3 has no text and shows as &lt;UNKNOWN&gt;.
		/// </summary>
		private string ConvertScale (int r)
		{
			if (r == 0)
			{
				return Properties.Resources.Off;
			}
			else if (r == 10)
			{
				return Properties.Resources.Slow;
			}
			else if (r == 5)
			{
				return Properties.Resources.Medium;
			}
			else if (r == 1)
			{
				return Properties.Resources.Fast;
			}

			return "<UNKNOWN>";
		}

		/// <summary>
		/// An unmatched text returns 0, the Off value, even for type 30, where Off is not offered.
		/// </summary>
		private int ConvertScale (string r)
		{
			if (r == Properties.Resources.Off)
			{
				return 0;
			}
			else if (r == Properties.Resources.Slow)
			{
				return 10;
			}
			else if (r == Properties.Resources.Medium)
			{
				return 5;
			}
			else if (r == Properties.Resources.Fast)
			{
				return 1;
			}

			return 0;
		}
		
		/// <summary>
		/// Reads only the foreground flag and path, without an editor instance: it discards ten
		/// leading ints (six colour components plus shape, rotation, scale and effect mode), clears
		/// the media list, and re-adds the path only when the flag is 1, so a disabled image leaves
		/// the list empty.
		/// </summary>
		public static void SetMediaList (SEBackground b)
		{
			ParameterParser p = new ParameterParser (b.Parameters);
			p.GetInt ();
			p.GetInt ();
			p.GetInt ();
			p.GetInt ();
			p.GetInt ();
			p.GetInt ();
			p.GetInt ();
			p.GetInt ();
			p.GetInt ();
			p.GetInt ();
			
			bool fgImageEnabled = (p.GetInt () == 1);
			string fgImage = p.GetPath ();
			
			b.ClearMediaList ();
			if (fgImageEnabled)
			{
				b.AddToMediaList (fgImage);
			}
		}
		
		/// <summary>
		/// The field is updated first because setValues writes colours from _color1, not from the
		/// control.
		/// </summary>
		private void _chooseButton_Click (object sender, EventArgs e)
		{
			_color1 = _firstColorPictureBox.Color;
			ValuesToParameter ();
		}

		private void _chooseSecondButton_Click (object sender, EventArgs e)
		{
			_color2 = _secondColorPictureBox.Color;
			ValuesToParameter ();
		}
		
		/// <summary>
		/// Shared by the shape, effect speed and rotation combos; setValues reads all three
		/// selections whichever one changed.
		/// </summary>
		private void OnCombo(object sender, System.EventArgs e)
		{
			ValuesToParameter ();
		}
		
		private void _firstColorPictureBox_Click (object sender, EventArgs e)
		{
		}
		
		private void _firstColorLabel_Click(object sender, EventArgs e)
		{
		}
		
		private void _secondColorPictureBox_Click(object sender, EventArgs e)
		{
		}
		
		private void _secondColorLabel_Click(object sender, EventArgs e)
		{
		}
		
		private void _shapeLabel_Click(object sender, EventArgs e)
		{
		}
		
		/// <summary>
		/// Copies the five foreground settings into the dialog and copies them back only when
		/// ShowModal returns true; otherwise the fields stay as they were and ValuesToParameter is
		/// not called.
		/// </summary>
		private void _advancedButton_Click(object sender, EventArgs e)
		{
			StdAdvancedDlg d = new StdAdvancedDlg ();
			d.ForegroundImage = _fgImage;
			d.ForegroundImageHeight = _fgImageHeight;
			d.ForegroundImageWidth = _fgImageWidth;
			d.ForegroundImageEnabled = _fgImageEnabled;
			d.ForegroundImageMode = _fgImageMode;
			
			if (d.ShowModal ())
			{
				_fgImage = d.ForegroundImage;
				_fgImageEnabled = d.ForegroundImageEnabled;
				_fgImageHeight = d.ForegroundImageHeight;
				_fgImageWidth = d.ForegroundImageWidth;
				_fgImageMode = d.ForegroundImageMode;

				ValuesToParameter ();
			}
		}
		
		/// <summary>
		/// Lays out labels at x 13 and controls at x 158: first colour at y 11, second colour at
		/// 40, shape at 64, effect speed at 91, rotation at 118, and the wide advanced button at
		/// 180. Colour controls report through ColorChanged, and the combos and button through
		/// Clicked.
		/// </summary>
		private void InitializeComponent ()
		{
			_firstColorLabel = new SELabel ();
			_firstColorPictureBox = new SEColorControl ();
			_shapeComboBox = new SEComboBox ();
			_shapeLabel = new SELabel ();
			_secondColorPictureBox = new SEColorControl ();
			_secondColorLabel = new SELabel ();
			_effectSpeedComboBox = new SEComboBox ();
			_effectSpeedLabel = new SELabel ();
			_rotateSpeedComboBox = new SEComboBox ();
			_rotateSpeedLabel = new SELabel ();
			_advancedButton = new SEButton ();

			_firstColorLabel.AutoSize = true;
			_firstColorLabel.Location = new Point (13, 11);
			_firstColorLabel.Size = new Size (56, 13);

			_firstColorPictureBox.Location = new Point (158, 11);
			_firstColorPictureBox.Size = new Size (109, 21);
			_firstColorPictureBox.ColorChanged += new EventHandler (_chooseButton_Click);

			_shapeComboBox.Location = new Point (158, 64);
			_shapeComboBox.Size = new Size (109, 21);
			_shapeComboBox.Clicked += new EventHandler (OnCombo);

			_shapeLabel.AutoSize = true;
			_shapeLabel.Location = new Point (13, 67);
			_shapeLabel.Size = new Size (41, 13);

			_secondColorPictureBox.Location = new Point (158, 40);
			_secondColorPictureBox.Size = new Size (109, 21);
			_secondColorPictureBox.ColorChanged += new EventHandler (_chooseSecondButton_Click);

			_secondColorLabel.AutoSize = true;
			_secondColorLabel.Location = new Point (13, 40);
			_secondColorLabel.Size = new Size (56, 13);

			_effectSpeedComboBox.Location = new Point (158, 91);
			_effectSpeedComboBox.Size = new Size (109, 21);
			_effectSpeedComboBox.Clicked += new EventHandler (OnCombo);

			_effectSpeedLabel.AutoSize = true;
			_effectSpeedLabel.Location = new Point (13, 94);
			_effectSpeedLabel.Size = new Size (72, 13);

			_rotateSpeedComboBox.Location = new Point (158, 118);
			_rotateSpeedComboBox.Size = new Size (109, 21);
			_rotateSpeedComboBox.Clicked += new EventHandler (OnCombo);

			_rotateSpeedLabel.AutoSize = true;
			_rotateSpeedLabel.Location = new Point (13, 121);
			_rotateSpeedLabel.Size = new Size (84, 13);

			_advancedButton.Location = new Point (16, 180);
			_advancedButton.Size = new Size (251, 23);
			_advancedButton.Clicked += new EventHandler (_advancedButton_Click);

			Add (_advancedButton);
			Add (_rotateSpeedComboBox);
			Add (_rotateSpeedLabel);
			Add (_effectSpeedComboBox);
			Add (_effectSpeedLabel);
			Add (_secondColorPictureBox);
			Add (_secondColorLabel);
			Add (_firstColorPictureBox);
			Add (_shapeComboBox);
			Add (_shapeLabel);
			Add (_firstColorLabel);

			Size = new Size (361, 227);
		}
	}
}
