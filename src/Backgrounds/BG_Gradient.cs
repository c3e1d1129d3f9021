/*
 * Edits a two-colour gradient background. The chosen colours, shape, invert flag and optional
 * foreground image are kept in fields, and getValues and setValues move them to and from a
 * ParameterParser in one fixed order. updateGUI copies the fields into the controls. Each control
 * handler copies its control's value into a field and then calls ValuesToParameter. After writing
 * the parameters, setValues renders a 128x128 preview and hands it, with the foreground settings,
 * to MainForm. The static SetMediaList reads the same stored layout to list the foreground image
 * as media.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GalleNia;
using GalleNia.Properties;
using SEForms.Forms;

namespace GalleNia.Backgrounds
{
	public class BG_Gradient : BaseBackground
	{
		public static int BASE_BACKGROUND_ID = 100;

		public const bool FULL_ONLY = true;

		/// <summary>
		/// These are the gradient's two ends: t = 0 gives _color1 and t = 1 gives _color2, unless
		/// _invert swaps them in updateGradientPreview.
		/// </summary>
		private Color _color1;
		private Color _color2;

		private bool _invert;
		int _shape;

		private string _fgImage;
		private int    _fgImageMode;
		private int    _fgImageWidth;
		private int    _fgImageHeight;
		private bool   _fgImageEnabled;

		private Bitmap _preview;
		
		public BG_Gradient()
		{
			InitializeComponent();
			SetText();
		}

		public BG_Gradient(GalleNia.DataHandling.SEBackground b) : base(b)
		{
			InitializeComponent();
			SetText();
			BaseBackgroundInit();
		}

		private void SetText()
		{
			_firstColorLabel.Text = Resources.FirstColorLabel;
			_secondColorLabel.Text = Resources.SecondColorLabel;
			_shapeLabel.Text = Resources.ShapeLabel;
			_invertLabel.Text = Resources.InvertLabel;

			// The order of the items sets the _shape values: Vertical is 0 through Diamond at 4,
			// matching the cases of the switch in updateGradientPreview.
			_shapeComboBox.AddItem(Resources.Vertical);
			_shapeComboBox.AddItem(Resources.Horizontal);
			_shapeComboBox.AddItem(Resources.MirroredVertical);
			_shapeComboBox.AddItem(Resources.MirroredHorizontal);
			_shapeComboBox.AddItem(Resources.Diamond);
			_advancedButton.Text = Resources.advancedSettingsButtonText;
		}

		protected override void initValues()
		{
			// The defaults are light grey to dark grey, vertical, not inverted; the foreground
			// fields are not set here.
			_color1 = Color.FromArgb(160, 160, 160);
			_color2 = Color.FromArgb(80, 80, 80);
			_shape = 0;
			_invert = false;
		}

		protected override void getValues(GalleNia.DataHandling.ParameterParser p)
		{
			// The read order must match setValues and the ints skipped in SetMediaList: six colour
			// channels, shape, invert, then the five foreground values.
			int r1 = p.GetInt();
			int g1 = p.GetInt();
			int b1 = p.GetInt();
			_color1 = Color.FromArgb(r1, g1, b1);

			int r2 = p.GetInt();
			int g2 = p.GetInt();
			int b2 = p.GetInt();
			_color2 = Color.FromArgb(r2, g2, b2);

			_shape = p.GetInt();
			_invert = (p.GetInt() == 1);

			_fgImageEnabled = (p.GetInt() == 1);
			_fgImage = p.GetPath();
			_fgImageMode = p.GetInt();
			_fgImageWidth = p.GetInt();
			_fgImageHeight = p.GetInt();
		}

		protected override void setValues(GalleNia.DataHandling.ParameterParser p)
		{
			p.SetInt(_color1.R);
			p.SetInt(_color1.G);
			p.SetInt(_color1.B);

			p.SetInt(_color2.R);
			p.SetInt(_color2.G);
			p.SetInt(_color2.B);

			p.SetInt(_shape);
			if (_invert)
				p.SetInt(1);
			else
				p.SetInt(0);

			if (_fgImageEnabled)
				p.SetInt(1);
			else
				p.SetInt(0);
			p.SetString(_fgImage);
			p.SetInt(_fgImageMode);
			p.SetInt(_fgImageWidth);
			p.SetInt(_fgImageHeight);

			// MainForm gets the foreground path only while it is enabled, so a disabled image is
			// still stored but not shown.
			string fg = null;
			if (_fgImageEnabled)
				fg = _fgImage;

			updateGradientPreview();
			MainForm.Instance().setBackColor(_color1, _preview, 2, fg, _fgImageWidth, _fgImageHeight, _fgImageMode);
		}

		private unsafe void updateGradientPreview()
		{
			if (_preview != null)
				_preview.Dispose();

			_preview = new Bitmap(128, 128, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

			System.Drawing.Imaging.BitmapData imgdata = _preview.LockBits(new Rectangle(0, 0, _preview.Width, _preview.Height), System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

			uint c1r = (uint)_color1.R;
			uint c1g = (uint)_color1.G;
			uint c1b = (uint)_color1.B;

			uint c2r = (uint)_color2.R;
			uint c2g = (uint)_color2.G;
			uint c2b = (uint)_color2.B;

			if (_invert)
			{
				c2r = (uint)_color1.R;
				c2g = (uint)_color1.G;
				c2b = (uint)_color1.B;

				c1r = (uint)_color2.R;
				c1g = (uint)_color2.G;
				c1b = (uint)_color2.B;
			}

			// Each pixel is a 32-bit value at byte offset (w + h * Width) * 4, written as alpha
			// 0xFF followed by red, green and blue.
			uint* ptr = (uint*)imgdata.Scan0.ToPointer();
			for (int h = 0; h < _preview.Height; h++)
				for (int w = 0; w < _preview.Width; w++)
				{
					// t is the blend weight. A _shape outside 0 to 4 leaves it at 0, so the whole
					// preview takes the first colour.
					float t = 0f;
					switch(_shape)
					{
						// Shape 0 runs top to bottom, so h = 64 gives t = 0.5. Shape 1 runs right
						// to left, so w = 0 gives t = 1.
						case 0: t = ((float)((float)h / (float)(_preview.Height))); break;
						case 1: t = ((float)(1 - ((float)w / (float)(_preview.Width)))); break;
						case 2: {
							// The mirrored vertical ramp rises from 0 at the top to 63/64 at h =
							// 63. At h = 64 it restarts at t = 1 and falls to 1/64 at the bottom
							// row.
							if (h * 2 < _preview.Height)
								t = ((float)((float)h / ((float)_preview.Height / 2f)));
							else
							{
								t = ((float)(((float)h - (float)(_preview.Height / 2f)) / ((float)_preview.Height / 2f)));
								t = 1f - t;
							}
						} break;
						case 3: {
							if (w * 2 < _preview.Width)
								t = ((float)((float)w / ((float)_preview.Width / 2f)));
							else
							{
								t = ((float)(((float)w - (float)(_preview.Width / 2f)) / ((float)_preview.Width / 2f)));
								t = 1f - t;
							}
							// This second flip makes the horizontal mirror run from 1 at the left
							// edge down to 0 at w = 64, then back up to 63/64.
							t = 1f - t;
						} break;
						case 4: {
							float ytemp;
							float xtemp;

							if (h * 2 < _preview.Height)
								ytemp = ((float)((float)h / ((float)_preview.Height / 2f)));
							else
							{
								ytemp = ((float)(((float)h - (float)(_preview.Height / 2f)) / ((float)_preview.Height / 2f)));
								ytemp = 1f - ytemp;
							}
							if (w * 2 < _preview.Width)
								xtemp = ((float)((float)w / ((float)_preview.Width / 2f)));
							else
							{
								xtemp = ((float)(((float)w - (float)(_preview.Width / 2f)) / ((float)_preview.Width / 2f)));
								xtemp = 1f - xtemp;
							}
							// Diamond combines the mirrored row and column ramps into a length
							// divided by 1.41. The corners give t = 0, and the centre pixel, where
							// both ramps are 1, gives the largest t.
							t = (float)(System.Math.Sqrt((double)(ytemp * ytemp + xtemp * xtemp)) / 1.41);
						} break;
						
					}

					// This is a linear blend per channel: with the default channels 160 and 80 and
					// t = 0.5, each channel comes out as 120.
					byte r = (byte)((float)c1r * (1 - t) + (float)c2r * t);
					byte g = (byte)((float)c1g * (1 - t) + (float)c2g * t);
					byte b = (byte)((float)c1b * (1 - t) + (float)c2b * t);

					uint rgb = ((uint)r << 16) + ((uint)g << 8) + (uint)b;

					*(int*)((byte*)ptr + (w + h * _preview.Width) * 4) = (int)(0xFF000000 + rgb);
				}

			_preview.UnlockBits(imgdata);
		}

		protected override void updateGUI()
		{
			_firstColorPictureBox.Color = _color1;
			_secondColorPictureBox.Color = _color2;
			_shapeComboBox.SelectedIndex = _shape;
			_invertCheckBox.Checked = _invert;
		}

		/// <summary>
		/// Skips the eight colour, shape and invert ints to reach the foreground flag and path. The
		/// media list is cleared first, so it ends up holding at most the foreground image.
		/// </summary>
		public static void SetMediaList(GalleNia.DataHandling.SEBackground b)
		{
			GalleNia.DataHandling.ParameterParser p = new GalleNia.DataHandling.ParameterParser(b.Parameters);
			p.GetInt();
			p.GetInt();
			p.GetInt();
			p.GetInt();
			p.GetInt();
			p.GetInt();
			p.GetInt();
			p.GetInt();
			bool useFgImage = (p.GetInt() == 1);
			string fgImage = p.GetPath();

			b.ClearMediaList();

			if (useFgImage)
				b.AddToMediaList(fgImage);
		}

		private void _chooseButton_Click(object sender, EventArgs e)
		{
			_color1 = _firstColorPictureBox.Color;
			ValuesToParameter();
		}

		private void _chooseSecondButton_Click(object sender, EventArgs e)
		{
			_color2 = _secondColorPictureBox.Color;
			ValuesToParameter();
		}

		private void OnCombo(object sender, EventArgs e)
		{
			_shape = _shapeComboBox.SelectedIndex;
			ValuesToParameter();
		}

		private void _invertCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			_invert = _invertCheckBox.Checked;
			ValuesToParameter();
		}

		/// <summary>
		/// The dialog starts from the current foreground fields. They change and are pushed only
		/// when ShowModal returns true, so a cancel keeps the old values.
		/// </summary>
		private void _advancedButton_Click(object sender, EventArgs e)
		{
			StdAdvancedDlg dlg = new StdAdvancedDlg();
			dlg.ForegroundImage = _fgImage;
			dlg.ForegroundImageHeight = _fgImageHeight;
			dlg.ForegroundImageWidth = _fgImageWidth;
			dlg.ForegroundImageEnabled = _fgImageEnabled;
			dlg.ForegroundImageMode = _fgImageMode;

			if (dlg.ShowModal())
			{
				_fgImage = dlg.ForegroundImage;
				_fgImageEnabled = dlg.ForegroundImageEnabled;
				_fgImageHeight = dlg.ForegroundImageHeight;
				_fgImageWidth = dlg.ForegroundImageWidth;
				_fgImageMode = dlg.ForegroundImageMode;

				ValuesToParameter();
			}
		}

		/// <summary>
		/// Builds and places the controls and wires their events to the handlers above. The
		/// constructors run SetText afterwards, which replaces the label and button texts set here.
		/// </summary>
		private void InitializeComponent()
		{
			this._firstColorLabel = new SEForms.Forms.SELabel();
			this._firstColorPictureBox = new SEForms.Forms.SEColorControl();
			this._shapeComboBox = new SEForms.Forms.SEComboBox();
			this._shapeLabel = new SEForms.Forms.SELabel();
			this._secondColorPictureBox = new SEForms.Forms.SEColorControl();
			this._secondColorLabel = new SEForms.Forms.SELabel();
			this._invertLabel = new SEForms.Forms.SELabel();
			this._invertCheckBox = new SEForms.Forms.SECheckBox();
			this._advancedButton = new SEForms.Forms.SEButton();
			this._firstColorLabel.AutoSize = true;
			this._firstColorLabel.Location = new Point(13, 11);
			this._firstColorLabel.Size = new System.Drawing.Size(56, 13);
			this._firstColorLabel.Text = "First Color:";
			this._firstColorPictureBox.Location = new Point(142, 11);
			this._firstColorPictureBox.Size = new System.Drawing.Size(109, 21);
			this._firstColorPictureBox.ColorChanged += new EventHandler(this._chooseButton_Click);
			this._shapeComboBox.Location = new Point(142, 64);
			this._shapeComboBox.Size = new System.Drawing.Size(109, 21);
			this._shapeComboBox.Clicked += new EventHandler(this.OnCombo);
			this._shapeLabel.AutoSize = true;
			this._shapeLabel.Location = new Point(13, 67);
			this._shapeLabel.Size = new System.Drawing.Size(41, 13);
			this._shapeLabel.Text = "Shape:";
			this._secondColorPictureBox.Location = new Point(142, 40);
			this._secondColorPictureBox.Size = new System.Drawing.Size(109, 21);
			this._secondColorPictureBox.ColorChanged += new EventHandler(this._chooseSecondButton_Click);
			this._secondColorLabel.AutoSize = true;
			this._secondColorLabel.Location = new Point(13, 40);
			this._secondColorLabel.Size = new System.Drawing.Size(56, 13);
			this._secondColorLabel.Text = "First Color:";
			this._invertLabel.AutoSize = true;
			this._invertLabel.Location = new Point(13, 94);
			this._invertLabel.Size = new System.Drawing.Size(72, 13);
			this._invertLabel.Text = "Effect Speed:";
			this._invertCheckBox.AutoSize = true;
			this._invertCheckBox.Location = new Point(142, 94);
			this._invertCheckBox.Size = new System.Drawing.Size(15, 14);
			this._invertCheckBox.Clicked += new EventHandler(this._invertCheckBox_CheckedChanged);
			this._advancedButton.Location = new Point(16, 132);
			this._advancedButton.Size = new System.Drawing.Size(235, 23);
			this._advancedButton.Text = "button1";
			this._advancedButton.Clicked += new EventHandler(this._advancedButton_Click);
			this.Add(this._advancedButton);
			this.Add(this._invertCheckBox);
			this.Add(this._invertLabel);
			this.Add(this._secondColorPictureBox);
			this.Add(this._secondColorLabel);
			this.Add(this._firstColorPictureBox);
			this.Add(this._shapeComboBox);
			this.Add(this._shapeLabel);
			this.Add(this._firstColorLabel);
			this.Size = new System.Drawing.Size(361, 227);
		}

		private SELabel _firstColorLabel;
		private SEColorControl _firstColorPictureBox;
		private SEComboBox _shapeComboBox;
		private SELabel _shapeLabel;
		private SEColorControl _secondColorPictureBox;
		private SELabel _secondColorLabel;
		private SELabel _invertLabel;
		private SECheckBox _invertCheckBox;
		private SEButton _advancedButton;
	}
}
