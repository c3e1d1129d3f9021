/*
 * Provides the settings panel for particle backgrounds: it shows a grid of particle sprites, three
 * colour pickers, speed and size combo boxes and an advanced dialog, and it keeps these in private
 * fields. The constructor slices a preview sheet into sprite tiles and then wires every control to
 * a handler. Each handler updates fields and calls ValuesToParameter. getValues, setValues and the
 * static SetMediaList all walk the same ordered parameter sequence: three RGB triples, four ints,
 * four floats, the sprite number, then a background image block and a foreground image block. Any
 * change to that order must be made in all three.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using SEForms.Forms;

using GalleNia.DataHandling;
using GalleNia.Properties;
using GalleNia.tabs.common;

namespace GalleNia.Backgrounds
{
	public class BG_Particle: BaseBackground
	{
		private Color						_backColor;
		private Color						_color1;
		private Color						_color2;
		/// <summary>
		/// Preset index taken from the background type ID; SetDefaultSettings switches on it.
		/// </summary>
		private int							_mode;
		/// <summary>
		/// Stored as 2, 8 or 15, the values ConvertSpeed maps to slow, medium and fast.
		/// </summary>
		private int							_speed;
		private int							_imageNumber;
		/// <summary>
		/// Read as a flag: 1 turns random movement on and any other value leaves it off.
		/// </summary>
		private int							_random;
		private int							_size;
		private int							_blend;

		private float						_EmSpeedX;
		private float						_EmSpeedY;
		private float						_EmAmpX;
		private float						_EmAmpY;

		private bool						_imageEnabled;
		private string						_image;
		private int							_imageMode;
		private int							_imageWidth;
		private int							_imageHeight;

		private bool						_fgImageEnabled;
		private string						_fgImage;
		private int							_fgImageMode;
		private int							_fgImageWidth;
		private int							_fgImageHeight;

		public BG_Particle()
		{
			InitializeComponent();
			SetText();
		}

		/// <summary>
		/// Sets _mode before building the controls, then fills the sprite list and hooks up the
		/// event handlers.
		/// </summary>
		public BG_Particle(SEBackground b): base(b)
		{
			// Type IDs start at 40, the same as BASE_BACKGROUND_ID, so for example TypeID 42 gives
			// preset 2.
			_mode = (b.TypeID - 40);
			InitializeComponent();
			SetText();

			// setup particle image display list
			Bitmap allBitmap = Resources.particles_ds_preview;
			List<Bitmap> images = new List<Bitmap>();
			// x is the outer loop, so tiles are collected column by column: images[1] is the tile
			// at x=0, y=32.
			for( int x = 0; x < 128; x += 32 )
				for( int y = 0; y < 128; y += 32 )
				{
					Rectangle rect = new Rectangle(x, y, 32, 32);
					// Clone copies the 32x32 region into its own bitmap with the sheet's pixel
					// format.
					images.Add(allBitmap.Clone(rect, allBitmap.PixelFormat));
				}
			
			// IDs number the sheet row by row (row*4 + column) while images are indexed column by
			// column; for example images[6] sits at x=32, y=64 (row 2, column 1) and so gets ID 9.
			_particlesImagesList.Add(0, Resources.ParticleType_Line, images[0]);
			_particlesImagesList.Add(4, Resources.ParticleType_Smoke1, images[1]);
			_particlesImagesList.Add(8, Resources.ParticleType_Smoke2, images[2]);
			_particlesImagesList.Add(12, Resources.ParticleType_Star, images[3]);
			_particlesImagesList.Add(1, Resources.ParticleType_Snowflake, images[4]);
			_particlesImagesList.Add(5, Resources.ParticleType_Bubble, images[5]);				
			_particlesImagesList.Add(9, Resources.ParticleType_Flare, images[6]);				
			_particlesImagesList.Add(13, Resources.ParticleType_Flare4, images[7]);				
			_particlesImagesList.Add(2, Resources.ParticleType_Ring, images[8]);				
			_particlesImagesList.Add(6, Resources.ParticleType_Flare3, images[9]);				
			_particlesImagesList.Add(10, Resources.ParticleType_Splash, images[10]);				
			_particlesImagesList.Add(14, Resources.ParticleType_Heart, images[11]);
			_particlesImagesList.Add(3, Resources.ParticleType_Line2, images[12]);				
			_particlesImagesList.Add(7, Resources.ParticleType_Star, images[13]);				
			_particlesImagesList.Add(11, Resources.ParticleType_Flare2, images[14]);				
			_particlesImagesList.Add(15, Resources.ParticleType_Snowflake2, images[15]);

			_particlesImagesList.SelectionChanged += OnSelectParticleType;	
			_backColorPictureBox.ColorChanged += OnBackButton;
			_firstColorPictureBox.ColorChanged += OnColor1Button;
			_secondColorPictureBox.ColorChanged += OnColor2Button;
			_advancedButton.Clicked += OnAdvancedSettings;
			_sizeComboBox.Clicked += OnCombo;
			_speedComboBox.Clicked += OnCombo;

			BaseBackgroundInit();
		}

		protected override void initValues()
		{
			SetDefaultSettings();
		}

		/// <summary>
		/// Colour components are read first but turned into Color values only at the end.
		/// Color.FromArgb throws ArgumentException for a component outside 0 to 255.
		/// </summary>
		protected override void getValues(ParameterParser p)
		{
			int r, g, b, r2, g2, b2, rb, gb, bb;

			r = p.GetInt();
			g = p.GetInt();
			b = p.GetInt();
			r2 = p.GetInt();
			g2 = p.GetInt();
			b2 = p.GetInt();
			rb = p.GetInt();
			gb = p.GetInt();
			bb = p.GetInt();

			_speed = p.GetInt();
			_random = p.GetInt();
			_size = p.GetInt();
			_blend = p.GetInt();
			_EmSpeedX = p.GetFloat();
			_EmSpeedY = p.GetFloat();
			_EmAmpX = p.GetFloat();
			_EmAmpY = p.GetFloat();
			_imageNumber = p.GetInt();

			// A flag stored as 1 means enabled; any other value reads as disabled.
			_imageEnabled = (p.GetInt() == 1);
			_image = p.GetPath();
			_imageMode = p.GetInt();
			_imageWidth = p.GetInt();
			_imageHeight = p.GetInt();

			_fgImageEnabled = (p.GetInt() == 1);
			_fgImage = p.GetPath();
			_fgImageMode = p.GetInt();
			_fgImageWidth = p.GetInt();
			_fgImageHeight = p.GetInt();

			_color1 = Color.FromArgb(r, g, b);
			_color2 = Color.FromArgb(r2, g2, b2);
			_backColor = Color.FromArgb(rb, gb, bb);
		}

		/// <summary>
		/// Writes in exactly the order getValues reads, then pushes the colour and the enabled
		/// image paths to the main form.
		/// </summary>
		protected override void setValues(ParameterParser p)
		{
			p.SetInt(_color1.R);
			p.SetInt(_color1.G);
			p.SetInt(_color1.B);

			p.SetInt(_color2.R);
			p.SetInt(_color2.G);
			p.SetInt(_color2.B);

			p.SetInt(_backColor.R);
			p.SetInt(_backColor.G);
			p.SetInt(_backColor.B);

			// Speed and size come back from the combo boxes rather than the fields, so the current
			// selection always wins; an unrecognised item writes 0.
			_speed = ConvertSpeed(_speedComboBox.SelectedItem);
			p.SetInt(_speed);
			p.SetInt(_random);
			_size = ConvertSize(_sizeComboBox.SelectedItem);
			p.SetInt(_size);
			p.SetInt(_blend);
			p.SetFloat(_EmSpeedX);
			p.SetFloat(_EmSpeedY);
			p.SetFloat(_EmAmpX);
			p.SetFloat(_EmAmpY);
			// The sprite ID written is whatever the list has selected.
			_imageNumber = _particlesImagesList.Selected;
			p.SetInt(_imageNumber);

			if (_imageEnabled)
				p.SetInt(1);
			else
				p.SetInt(0);

			p.SetString(_image);
			p.SetInt(_imageMode);
			p.SetInt(_imageWidth);
			p.SetInt(_imageHeight);

			if (_fgImageEnabled)
				p.SetInt(1);
			else
				p.SetInt(0);

			p.SetString(_fgImage);
			p.SetInt(_fgImageMode);
			p.SetInt(_fgImageWidth);
			p.SetInt(_fgImageHeight);

			// A disabled image is passed on as null, but its path is still stored above so
			// re-enabling it keeps the file.
			string backImageFilename = null;
			string fgImageFilename = null;

			if (_imageEnabled)
				backImageFilename = _image;

			if (_fgImageEnabled)
				fgImageFilename = _fgImage;

			MainForm.Instance().setBackColor(_backColor, backImageFilename, _imageWidth, _imageHeight, _imageMode,
					fgImageFilename, _fgImageWidth, _fgImageHeight, _fgImageMode);
		}

		protected override void updateGUI()
		{
			_firstColorPictureBox.Color = _color1;
			_secondColorPictureBox.Color = _color2;
			_backColorPictureBox.Color = _backColor;
			_speedComboBox.SelectedItem = ConvertSpeed(_speed);
			_sizeComboBox.SelectedItem = ConvertSize(_size);
			_particlesImagesList.Selected = _imageNumber;
		}

		/// <summary>
		/// Hides the base member and parses the stored parameters without an instance to collect
		/// the image files the background uses.
		/// </summary>
		public new static void SetMediaList(SEBackground b)
		{
			ParameterParser p = new ParameterParser(b.Parameters);

			// some fields should be skipped
			p.GetInt();
			p.GetInt();
			p.GetInt();

			p.GetInt();
			p.GetInt();
			p.GetInt();

			p.GetInt();
			p.GetInt();
			p.GetInt();

			p.GetInt();

			p.GetInt();
			p.GetInt();
			p.GetInt();

			p.GetFloat();
			p.GetFloat();
			p.GetFloat();
			p.GetFloat();

			p.GetInt();

			bool imageEnabled = (p.GetInt() == 1);
			string image = p.GetPath();
			p.GetInt();
			p.GetInt();
			p.GetInt();

			bool fgImageEnabled = (p.GetInt() == 1);
			string fgImage = p.GetPath();

			// Cleared first so only images that are enabled now end up in the media list.
			b.ClearMediaList();

			if (imageEnabled)
				b.AddToMediaList(image);

			if (fgImageEnabled)
				b.AddToMediaList(fgImage);
		}

		/// <summary>
		/// Copies the current advanced values into the dialog. Image paths are passed only when
		/// enabled. Fields change and parameters are rewritten only if the dialog is confirmed.
		/// </summary>
		private void OnAdvancedSettings(object sender, EventArgs e)
		{
			ParticleAdvancedDlg dlg = new ParticleAdvancedDlg();

			dlg.BlendMode = (_blend == 1);
			dlg.RandomMove = (_random == 1);
			dlg.EmitterMoveX = _EmAmpX;
			dlg.EmitterMoveY = _EmAmpY;
			dlg.EmitterSpeedX = _EmSpeedX;
			dlg.EmitterSpeedY = _EmSpeedY;

			dlg.BackgroundImageEnabled = _imageEnabled;
			dlg.BackImageHeight = _imageHeight;
			dlg.BackImageWidth = _imageWidth;
			dlg.BackImageMode = _imageMode;
			
			if (_imageEnabled)
				dlg.BackImage = _image;

			dlg.ForegroundImageHeight = _fgImageHeight;
			dlg.ForegroundImageWidth = _fgImageWidth;
			dlg.ForegroundImageEnabled = _fgImageEnabled;
			dlg.ForegroundImageMode = _fgImageMode;

			if (_fgImageEnabled)
				dlg.ForegroundImage = _fgImage;

			if (dlg.ShowModal())
			{
				if (dlg.BlendMode)
					_blend = 1;
				else
					_blend = 0;

				if (dlg.RandomMove)
					_random = 1;
				else
					_random = 0;

				_EmAmpX = dlg.EmitterMoveX;
				_EmAmpY = dlg.EmitterMoveY;
				_EmSpeedX = dlg.EmitterSpeedX;
				_EmSpeedY = dlg.EmitterSpeedY;

				_image = dlg.BackImage;
				_imageEnabled = dlg.BackgroundImageEnabled;
				_imageHeight = dlg.BackImageHeight;
				_imageWidth = dlg.BackImageWidth;
				_imageMode = dlg.BackImageMode;

				_fgImage = dlg.ForegroundImage;
				_fgImageEnabled = dlg.ForegroundImageEnabled;
				_fgImageHeight = dlg.ForegroundImageHeight;
				_fgImageWidth = dlg.ForegroundImageWidth;
				_fgImageMode = dlg.ForegroundImageMode;

				ValuesToParameter();
			}
		}

		/// <summary>
		/// The combo items added here are the very strings ConvertSpeed and ConvertSize compare
		/// against, so item text and converters must use the same resources.
		/// </summary>
		private void SetText()
		{
			_backColorLabel.Text = Resources.BackgroundColorLabel;
			_particleStartColorLabel.Text = Resources.ParticleStartColorLabel;
			_particleEndColorLabel.Text = Resources.ParticleEndColorLabel;

			_speedLabel.Text = Resources.SpeedLabel;
			_speedComboBox.AddItem(Resources.Slow);
			_speedComboBox.AddItem(Resources.Medium);
			_speedComboBox.AddItem(Resources.Fast);

			_sizeLabel.Text = Resources.SizeLabel;
			_sizeComboBox.AddItem(Resources.SmallSize);
			_sizeComboBox.AddItem(Resources.MediumSize);
			_sizeComboBox.AddItem(Resources.BigSize);

			_advancedButton.Text = Resources.advancedSettingsButtonText;
		}

		/// <summary>
		/// Values other than 2, 8 or 15 give the placeholder text, which ConvertSpeed(string) turns
		/// back into 0.
		/// </summary>
		private string ConvertSpeed(int r)
		{
			if( r == 2 )
				return Resources.Slow;
			else if( r == 8 )
				return Resources.Medium;
			else if( r == 15 )
				return Resources.Fast;
			else
				return "<UNKNOWN>";
		}

		private int ConvertSpeed(string r)
		{
			if( r == Resources.Slow )
				return 2;
			else if( r == Resources.Medium )
				return 8;
			else if( r == Resources.Fast)
				return 15;
			else
				return 0;
		}

		/// <summary>
		/// Values outside 0 to 2 give the placeholder text, which ConvertSize(string) maps back to
		/// 0.
		/// </summary>
		private string ConvertSize(int r)
		{
			if( r == 0 )
				return Resources.SmallSize;
			else if( r == 1 )
				return Resources.MediumSize;
			else if( r == 2 )
				return Resources.BigSize;

			return "<UNKNOWN>";
		}

		private int ConvertSize(string r)
		{
			if( r == Resources.SmallSize )
				return 0;
			else if( r == Resources.MediumSize )
				return 1;
			else if( r == Resources.BigSize )
				return 2;

			return 0;
		}

		/// <summary>
		/// Needs no field update because setValues reads the list selection itself.
		/// </summary>
		private void OnSelectParticleType(object sender, EventArgs e)
		{
			ValuesToParameter();
		}

		/// <summary>
		/// Shared by both combo boxes, since setValues reads both selections directly.
		/// </summary>
		private void OnCombo(object sender, EventArgs e)
		{
			ValuesToParameter();
		}

		/// <summary>
		/// The colour handlers must copy into the field before ValuesToParameter, because setValues
		/// writes the fields rather than the pickers.
		/// </summary>
		private void OnBackButton(object sender, EventArgs e)
		{
			_backColor = _backColorPictureBox.Color;
			ValuesToParameter();
		}

		private void OnColor1Button(object sender, EventArgs e)
		{
			_color1 = _firstColorPictureBox.Color;
			ValuesToParameter();
		}

		private void OnColor2Button(object sender, EventArgs e)
		{
			_color2 = _secondColorPictureBox.Color;
			ValuesToParameter();
		}

		/// <summary>
		/// Presets for modes 0 to 4 set only colours, speed, size and sprite. Other modes change
		/// nothing. Random, blend, emitter and image settings are left as they were. For example,
		/// mode 0 gives a blue start colour, white end colour, black background, speed 8 (medium),
		/// size 1 (medium) and sprite 7.
		/// </summary>
		private void SetDefaultSettings()
		{
			switch( _mode )
			{
				case 0:
					_color1 = Color.FromArgb(0, 128, 255);
					_color2 = Color.FromArgb(255, 255, 255);
					_backColor = Color.FromArgb(0, 0, 0);
					_speed = 8;
					_size = 1;
					_imageNumber = 7;
					break;
				case 1:
					_color1 = Color.FromArgb(255, 255, 128);
					_color2 = Color.FromArgb(255, 255, 0);
					_backColor = Color.FromArgb(0, 0, 0);
					_speed = 2;
					_size = 1;
					_imageNumber = 7;
					break;
				case 2:
					_color1 = Color.FromArgb(0, 0, 0);
					_color2 = Color.FromArgb(0, 128, 192);
					_backColor = Color.FromArgb(255, 255, 255);
					_speed = 8;
					_size = 1;
					_imageNumber = 5;
					break;
				case 3:
					_color1 = Color.FromArgb(255, 255, 255);
					_color2 = Color.FromArgb(200, 200, 255);
					_backColor = Color.FromArgb(0, 128, 192);
					_speed = 8;
					_size = 1;
					_imageNumber = 1;
					break;
				case 4:
					_color1 = Color.FromArgb(255, 255, 255);
					_color2 = Color.FromArgb(100, 100, 255);
					_backColor = Color.FromArgb(0, 0, 0);
					_speed = 8;
					_size = 1;
					_imageNumber = 3;
					break;
			}
		}

		#region GUI part
		/// <summary>
		/// Creates and places the controls; the sprite list starts with Selected set to -1.
		/// </summary>
		private void InitializeComponent()
		{
			this._secondColorPictureBox = new SEForms.Forms.SEColorControl();
			this._particleEndColorLabel = new SEForms.Forms.SELabel();
			this._firstColorPictureBox = new SEForms.Forms.SEColorControl();
			this._particleStartColorLabel = new SEForms.Forms.SELabel();
			this._backColorPictureBox = new SEForms.Forms.SEColorControl();
			this._backColorLabel = new SEForms.Forms.SELabel();
			this._speedComboBox = new SEForms.Forms.SEComboBox();
			this._speedLabel = new SEForms.Forms.SELabel();
			this._sizeComboBox = new SEForms.Forms.SEComboBox();
			this._sizeLabel = new SEForms.Forms.SELabel();
			this._advancedButton = new SEForms.Forms.SEButton();
			this._particlesImagesList = new GalleNia.tabs.common.SEListView();
			// 
			// _secondColorPictureBox
			// 
			this._secondColorPictureBox.Location = new System.Drawing.Point(450, 70);
			this._secondColorPictureBox.Size = new System.Drawing.Size(109, 21);
			// 
			// _particleEndColorLabel
			// 
			this._particleEndColorLabel.AutoSize = true;
			this._particleEndColorLabel.Location = new System.Drawing.Point(349, 70);
			this._particleEndColorLabel.Size = new System.Drawing.Size(95, 13);
			// 
			// _firstColorPictureBox
			// 
			this._firstColorPictureBox.Location = new System.Drawing.Point(450, 41);
			this._firstColorPictureBox.Size = new System.Drawing.Size(109, 21);
			// 
			// _particleStartColorLabel
			// 
			this._particleStartColorLabel.AutoSize = true;
			this._particleStartColorLabel.Location = new System.Drawing.Point(349, 41);
			this._particleStartColorLabel.Size = new System.Drawing.Size(95, 13);
			// 
			// _backColorPictureBox
			// 
			this._backColorPictureBox.Location = new System.Drawing.Point(450, 12);
			this._backColorPictureBox.Size = new System.Drawing.Size(109, 21);
			// 
			// _backColorLabel
			// 
			this._backColorLabel.AutoSize = true;
			this._backColorLabel.Location = new System.Drawing.Point(349, 12);
			this._backColorLabel.Size = new System.Drawing.Size(95, 13);
			// 
			// _speedComboBox
			// 
			this._speedComboBox.Location = new System.Drawing.Point(450, 94);
			this._speedComboBox.Size = new System.Drawing.Size(109, 21);
			// 
			// _speedLabel
			// 
			this._speedLabel.AutoSize = true;
			this._speedLabel.Location = new System.Drawing.Point(349, 97);
			this._speedLabel.Size = new System.Drawing.Size(40, 13);
			// 
			// _sizeComboBox
			// 
			this._sizeComboBox.Location = new System.Drawing.Point(450, 121);
			this._sizeComboBox.Size = new System.Drawing.Size(109, 21);
			// 
			// _sizeLabel
			// 
			this._sizeLabel.AutoSize = true;
			this._sizeLabel.Location = new System.Drawing.Point(349, 124);
			this._sizeLabel.Size = new System.Drawing.Size(40, 13);
			// 
			// _advancedButton
			// 
			this._advancedButton.Location = new System.Drawing.Point(352, 226);
			this._advancedButton.Size = new System.Drawing.Size(207, 23);
			// 
			// _particlesImagesList
			// 
			this._particlesImagesList.Selected = -1;
			this._particlesImagesList.Location = new System.Drawing.Point(4, 4);
			this._particlesImagesList.Size = new System.Drawing.Size(339, 245);
			this._particlesImagesList.ImageSize = new System.Drawing.Size(32, 32);
			// 
			// BG_Particle
			// 
			this.Add(this._advancedButton);
			this.Add(this._sizeComboBox);
			this.Add(this._sizeLabel);
			this.Add(this._speedComboBox);
			this.Add(this._speedLabel);
			this.Add(this._particlesImagesList);
			this.Add(this._secondColorPictureBox);
			this.Add(this._particleEndColorLabel);
			this.Add(this._firstColorPictureBox);
			this.Add(this._particleStartColorLabel);
			this.Add(this._backColorPictureBox);
			this.Add(this._backColorLabel);
			this.Size = new System.Drawing.Size(571, 252);
		}
		#endregion

		/// <summary>
		/// Equals the offset subtracted from TypeID in the constructor, which uses the literal 40
		/// rather than this field.
		/// </summary>
		public static int				BASE_BACKGROUND_ID = 40;

		private SEColorControl _secondColorPictureBox;
		private SELabel _particleEndColorLabel;
		private SEColorControl _firstColorPictureBox;
		private SELabel _particleStartColorLabel;
		private SEColorControl _backColorPictureBox;
		private SELabel _backColorLabel;
		private GalleNia.tabs.common.SEListView _particlesImagesList;
		private SEComboBox _speedComboBox;
		private SELabel _speedLabel;
		private SEComboBox _sizeComboBox;
		private SELabel _sizeLabel;
		private SEButton _advancedButton;
	}
}
