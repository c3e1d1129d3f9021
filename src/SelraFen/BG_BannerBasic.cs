/*
 * Edits the settings of one background: a plain or gradient colour fill, an optional image with a
 * placement mode, a particle effect and an opacity, all held in a flat parameter list. getValues
 * reads that list into private fields in a fixed order and setValues writes it back in the same
 * order, so the two must change together; setValues also renders a preview thumbnail into the temp
 * folder and hands it to the main form. Each control handler, once it has a new value, updates one
 * field and then calls ValuesToParameter and updateGUI, which copies the fields back onto the
 * controls and enables only those that apply to the chosen modes. The static SetMediaList reads
 * stored parameters without an instance to register the image file as media, and the layout is
 * recomputed on every resize.
 */
using System;
using System.Drawing;
using GalleNia.Backgrounds;
using GalleNia.DataHandling;
using SEForms.Forms;

namespace GalleNia.SelraFen
{	
	/// <summary>
	/// The fields below are the editable copy of every setting; controls are created in
	/// InitializeComponent, captioned in SetText and positioned in the resize handler.
	/// </summary>
	public class BG_BannerBasic : BaseBackground
	{		
		public static int BASE_BACKGROUND_ID;
		
		// GUI
		private SELabel _labelColor;
		/// <summary>
		/// Picker 1 is enabled for plain and gradient fills, picker 2 only for gradient fills.
		/// </summary>
		private SEColorControl _backColorPictureBox;
		private SELabel _labelColor2;
		private SEColorControl _backColor2PictureBox;
		private SELabel _labelGradientMode;
		
		/// <summary>
		/// The four square buttons act as one choice for _gradientMode: updateGUI clears all four
		/// and pushes the one matching the field.
		/// </summary>
		private SEPushButton _gradientMode0;
		private SEPushButton _gradientMode1;
		private SEPushButton _gradientMode2;
		private SEPushButton _gradientMode3;
		
		// VALUES
		private Color _backColor;
		private Color _backColor2;
		/// <summary>
		/// updateGUI enables the first colour for values below 2 and the second colour and gradient
		/// modes only for 1.
		/// </summary>
		private int _gradient; // 0 -> plain, 1 -> gradient, 2 -> nothing
		/// <summary>
		/// Range 0 to 3, one value per gradient-mode button.
		/// </summary>
		private int _gradientMode;
		
		private SERadioButton _radioPlainColor;
		private SERadioButton _radioGradientColor;
		private SERadioButton _radioNothingColor;
		
		// IMAGE 
		private bool _imageEnabled;
		private SECheckBox _imageCheckbox;
		private SEButton _imageBrowseButton;
		private SETextBox _imageTextBox;
		
		/// <summary>
		/// Relative name of the copy in the temp area, not the path the user picked; getValues
		/// clears it when the image is disabled.
		/// </summary>
		private string _image;
		
		/// <summary>
		/// Ten buttons, one per _imageMode value from 0 to 9.
		/// </summary>
		private SEPushButton _imageModeButton0;
		private SEPushButton _imageModeButton1;
		private SEPushButton _imageModeButton2;
		private SEPushButton _imageModeButton3;
		private SEPushButton _imageModeButton4;
		private SEPushButton _imageModeButton5;
		private SEPushButton _imageModeButton6;
		private SEPushButton _imageModeButton7;
		private SEPushButton _imageModeButton8;
		private SEPushButton _imageModeButton9;
		
		/// <summary>
		/// A value outside 0 to 9 leaves no image-mode button pushed.
		/// </summary>
		private int _imageMode;		
		
		
		// PARTICLES
		private SELabel _particleModeLabel;
		private SELabel _particleColorLabel;
		private SELabel _particleImageLabel;
		private SELabel _particleSizeLabel;
		
		/// <summary>
		/// Holds the eight entries added in SetText; index 0 means no particles and disables the
		/// other particle controls.
		/// </summary>
		private SEComboBox _particleModeCombo;
		private SEColorControl _particleColorControl;
		private SEPushButton _particleImageButton0;
		private SEPushButton _particleImageButton1;
		private SEPushButton _particleImageButton2;
		private SEPushButton _particleImageButton3;
		private SEComboBox _particleSizeCombo;
		
		/// <summary>
		/// Index into _particleModeCombo, so 0 to 7.
		/// </summary>
		private int _particleMode;
		private Color _particleColor;
		/// <summary>
		/// Index into _particleSizeCombo, so 0 to 2; initValues picks 1, the middle entry.
		/// </summary>
		private int _particleSize;
		/// <summary>
		/// 0 to 3, one value per particle image button.
		/// </summary>
		private int _particleImage;		
		
		
		// BORDER
		private bool _border;
		/// <summary>
		/// No control in this panel edits the border; these values are only loaded, saved and used
		/// in the preview file name.
		/// </summary>
		private int _borderWidth;
		private Color _borderColor;
		
		
		// OPACITY
		private int _opacity;
		private SELabel _opacityLabel;
		/// <summary>
		/// Limited to 0 to 100 in steps of 10 in InitializeComponent; its value is cast to int into
		/// _opacity.
		/// </summary>
		private SENumericUpDown _opacityValue;
		
		
		// TITLE
		private SELabel _titleColor;
		private SELabel _titleImage;
		private SELabel _titleEffect;
		private SELabel _titleMisc;
		
		
		// SCROLL
		private SEScrollControl _scrollPanel;
		/// <summary>
		/// Holds every control and serves as the scroll control's inner view.
		/// </summary>
		private SEPanel _innerPanel;	
		
		
		// C'tor
		public BG_BannerBasic() : base() 
		{					
			// The controls must exist before SetText writes captions and fills the combo boxes, so
			// this order is required.
			InitializeComponent();
			SetText();
		}
		
		public BG_BannerBasic(SEBackground b) : base(b) 
		{
			InitializeComponent();
			SetText();
			BaseBackgroundInit();
		}

		public static void OnLoad()
		{
		}
		

		/// <summary>
		/// The order of the AddItem calls defines the indexes stored in _particleSize and
		/// _particleMode, so reordering them changes the meaning of saved values.
		/// </summary>
		private void SetText()
		{	
			_titleColor.Text				= Properties.Resources.BackgroundColorTitle;
			_titleImage.Text				= Properties.Resources.BackgroundImageTitle;
			_titleEffect.Text				= Properties.Resources.BackgroundEffectTitle;
			_titleMisc.Text				= Properties.Resources.GeneralSection;
			_labelColor.Text				= Properties.Resources.ColorLabel;
			_labelColor2.Text				= Properties.Resources.SecondColorLabel;
			_labelGradientMode.Text		= Properties.Resources.Mode;
			_radioPlainColor.Text		= Properties.Resources.BackgroundPlainColor;
			_radioGradientColor.Text		= Properties.Resources.GradientBackground;
			_radioNothingColor.Text		= Properties.Resources.None;
			_imageCheckbox.Text			= Properties.Resources.ImageGBLabel;
			_imageBrowseButton.Text		= Properties.Resources.browseLabel;
			_particleColorLabel.Text 	= Properties.Resources.ColorLabel;
			_particleModeLabel.Text 	= Properties.Resources.Mode;
			_particleImageLabel.Text 	= Properties.Resources.ImageLabel;
			_particleSizeLabel.Text		= Properties.Resources.SizeLabel;
			
			_particleSizeCombo.AddItem(Properties.Resources.SmallSize);
			_particleSizeCombo.AddItem(Properties.Resources.MediumSize);
			_particleSizeCombo.AddItem(Properties.Resources.BigSize);
			 
			_particleModeCombo.AddItem(Properties.Resources.None);
			_particleModeCombo.AddItem(Properties.Resources.BE_background_particlemode1);
			_particleModeCombo.AddItem(Properties.Resources.BE_background_particlemode2);
			_particleModeCombo.AddItem(Properties.Resources.BE_background_particlemode3);
			_particleModeCombo.AddItem(Properties.Resources.BE_background_particlemode4);
			_particleModeCombo.AddItem(Properties.Resources.BE_background_particlemode5);
			_particleModeCombo.AddItem(Properties.Resources.BE_background_particlemode6);
			_particleModeCombo.AddItem(Properties.Resources.BE_background_particlemode7);
		
			_opacityLabel.Text			= Properties.Resources.Opacity;
		
		}
		

		// INIT value
		protected override void initValues()
		{			
			// Defaults for a new background: white plain fill, black second colour, no image, no
			// particles, border off at width 5, opacity 100.
			_backColor = Color.FromArgb(255,255,255);
			_backColor2 = Color.FromArgb(0,0,0);
			
			_gradient = 0;
			_gradientMode = 0;
			
			_image = string.Empty;
			_imageEnabled = false;
			
			_imageMode = 0;
			
			_particleMode = 0;
			_particleColor = Color.White;
			_particleSize = 1;
			_particleImage = 0;
			
			_border = false;
			// The same fallback width getValues applies when a stored width is 0.
			_borderWidth = 5;
			_borderColor = Color.Black;
			
			_opacity = 100;
			
		}
		
		// UPDATE GUI
		protected override void updateGUI()
		{			
			// COLOR
			_backColorPictureBox.Color = _backColor;
			_backColor2PictureBox.Color = _backColor2;
			
			// MODE
			_radioGradientColor.Checked = false;
			// All three radios are cleared first, so exactly one ends up checked for _gradient 0
			// to 2 and none for any other value.
			_radioPlainColor.Checked = false;
			_radioNothingColor.Checked = false;
			if(_gradient == 1) { _radioGradientColor.Checked = true; }
			if(_gradient == 0) { _radioPlainColor.Checked = true; }
			if(_gradient == 2) { _radioNothingColor.Checked = true; }
			
			// OPACITY
			_opacityValue.Value = _opacity;
			
			// Same clear-then-push pattern; a value outside 0 to 3 leaves no gradient button
			// pushed.
			_gradientMode0.Pushed = false;
			_gradientMode1.Pushed = false;
			_gradientMode2.Pushed = false;
			_gradientMode3.Pushed = false;
			if(_gradientMode == 0) { _gradientMode0.Pushed = true; }
			if(_gradientMode == 1) { _gradientMode1.Pushed = true; }
			if(_gradientMode == 2) { _gradientMode2.Pushed = true; }
			if(_gradientMode == 3) { _gradientMode3.Pushed = true; }
			
			
			// Plain (0) and gradient (1) use the first colour; only gradient uses the second
			// colour and the mode buttons, and for 2 every colour control is disabled.
			_backColorPictureBox.Enabled = _gradient < 2;
			_labelColor.Enabled = _gradient < 2;

			_backColor2PictureBox.Enabled = _gradient == 1;
			_labelColor2.Enabled = _gradient == 1;

			_labelGradientMode.Enabled = (_gradient == 1);
			_gradientMode0.Enabled = (_gradient == 1);
			_gradientMode1.Enabled = (_gradient == 1);
			_gradientMode2.Enabled = (_gradient == 1);
			_gradientMode3.Enabled = (_gradient == 1);
			
			
			// IMAGE
			_imageCheckbox.Checked = _imageEnabled;
			
			// A null image shows an empty box; otherwise the stored name is shown through
			// GetFilenameNoTimestamp rather than as stored.
			if(_image == null) { _imageTextBox.Text = string.Empty; }
			else { _imageTextBox.Text = GeneralTool.GetFilenameNoTimestamp(_image); }

			_imageModeButton0.Pushed = false;
			_imageModeButton1.Pushed = false;
			_imageModeButton2.Pushed = false;
			_imageModeButton3.Pushed = false;
			_imageModeButton4.Pushed = false;
			_imageModeButton5.Pushed = false;
			_imageModeButton6.Pushed = false;
			_imageModeButton7.Pushed = false;
			_imageModeButton8.Pushed = false;
			_imageModeButton9.Pushed = false;

			if(_imageMode == 0) { _imageModeButton0.Pushed = true; }
			if(_imageMode == 1) { _imageModeButton1.Pushed = true; }
			if(_imageMode == 2) { _imageModeButton2.Pushed = true; }
			if(_imageMode == 3) { _imageModeButton3.Pushed = true; }
			if(_imageMode == 4) { _imageModeButton4.Pushed = true; }
			if(_imageMode == 5) { _imageModeButton5.Pushed = true; }
			if(_imageMode == 6) { _imageModeButton6.Pushed = true; }
			if(_imageMode == 7) { _imageModeButton7.Pushed = true; }
			if(_imageMode == 8) { _imageModeButton8.Pushed = true; }		
			if(_imageMode == 9) { _imageModeButton9.Pushed = true; }		
			
			// The path box, browse button and every mode button follow the checkbox, so browsing
			// is offered only while the image is enabled.
			_imageTextBox.Enabled = _imageEnabled;
			
			_imageBrowseButton.Enabled = _imageEnabled;
					
			_imageModeButton0.Enabled = _imageEnabled;
			_imageModeButton1.Enabled = _imageEnabled;
			_imageModeButton2.Enabled = _imageEnabled;
			_imageModeButton3.Enabled = _imageEnabled;
			_imageModeButton4.Enabled = _imageEnabled;
			_imageModeButton5.Enabled = _imageEnabled;
			_imageModeButton6.Enabled = _imageEnabled;
			_imageModeButton7.Enabled = _imageEnabled;
			_imageModeButton8.Enabled = _imageEnabled;	
			_imageModeButton9.Enabled = _imageEnabled;	
			

			// PARTICLES
			_particleModeCombo.SelectedIndex = _particleMode;
			_particleColorControl.Color = _particleColor;
			_particleSizeCombo.SelectedIndex = _particleSize;

			_particleImageButton0.Pushed = false;
			_particleImageButton1.Pushed = false;
			_particleImageButton2.Pushed = false;
			_particleImageButton3.Pushed = false;
			if (_particleImage == 0) { _particleImageButton0.Pushed = true; }
			if (_particleImage == 1) { _particleImageButton1.Pushed = true; }
			if (_particleImage == 2) { _particleImageButton2.Pushed = true; }
			if (_particleImage == 3) { _particleImageButton3.Pushed = true; }
			
			// Enabling is derived from the combo's SelectedIndex, just set from _particleMode, so
			// the None entry (index 0) greys out colour, size and image controls.
			_particleColorLabel.Enabled = _particleModeCombo.SelectedIndex != 0;
			_particleColorControl.Enabled = _particleModeCombo.SelectedIndex != 0;
			
			_particleSizeLabel.Enabled = _particleModeCombo.SelectedIndex != 0;
			_particleSizeCombo.Enabled = _particleModeCombo.SelectedIndex != 0;			
			
			_particleImageLabel.Enabled = _particleModeCombo.SelectedIndex != 0;
			_particleImageButton0.Enabled = _particleModeCombo.SelectedIndex != 0;
			_particleImageButton1.Enabled = _particleModeCombo.SelectedIndex != 0;
			_particleImageButton2.Enabled = _particleModeCombo.SelectedIndex != 0;
			_particleImageButton3.Enabled = _particleModeCombo.SelectedIndex != 0;			

		}
		
		/// <summary>
		/// Reads in exactly the order setValues writes: back colour RGB, image flag and path,
		/// gradient type, second colour RGB, gradient mode, image mode, particle mode, colour RGB,
		/// size and image, border flag, width and RGB, then opacity. A change in either method must
		/// be mirrored in the other.
		/// </summary>
		protected override void getValues (ParameterParser p)
		{
			int r, g, b;	

			// Read backcolor
			r = p.GetInt();
			g = p.GetInt();
			b = p.GetInt();

			// Read image
			_imageEnabled = p.GetBool();
			_image = p.GetPath();
			// A disabled image keeps no path, so it carries none into the next save.
			if(_imageEnabled == false)
			{
				_image = string.Empty;
			}
			
			// Built before r, g and b are reused for the second colour below; each colour triple
			// must be turned into a Color before the next one is read.
			_backColor = Color.FromArgb(r,g,b);
			
			// Read gradient type
			_gradient = p.GetInt();	
				
			// Read second color
			r = p.GetInt();
			g = p.GetInt();
			b = p.GetInt();
			_backColor2 = Color.FromArgb(r,g,b);
				
			_gradientMode = p.GetInt();	
			
			_imageMode = p.GetInt();	
			
			_particleMode = p.GetInt();
			r = p.GetInt();
			g = p.GetInt();
			b = p.GetInt();
			_particleColor = Color.FromArgb(r,g,b);
			_particleSize = p.GetInt();
			_particleImage = p.GetInt();
			
			_border = p.GetBool();
			_borderWidth = p.GetInt();
			// A stored width of 0 falls back to 5, matching initValues.
			if(_borderWidth == 0) { _borderWidth = 5; }
			
			r = p.GetInt();
			g = p.GetInt();
			b = p.GetInt();
			_borderColor = Color.FromArgb(r,g,b);
			
			// The 100 passed here matches the opacity default in initValues.
			_opacity = p.GetInt(100);
		}
		
		
		/// <summary>
		/// Renders a thumbnail at the current document's width and height from the colour,
		/// gradient, image and opacity settings, saves it as a PNG under the temp path, and returns
		/// its name relative to that path. Particle settings are neither passed to the thumbnail
		/// nor part of the name.
		/// </summary>
		private string CreateBackgroundPreview()
		{
			int w = MainForm.Instance().getCurrentDoc().Width;
			int h = MainForm.Instance().getCurrentDoc().Height;
			
			Image image = BEBackgroundItem.GetThumbnail(w,h,false, _backColor, _backColor2, _gradient, _gradientMode, _imageEnabled, _image, _imageMode, _opacity);
			
			string name = GeneralTool.GetFilename(_image);
			// Concatenates the background ID and the setting values with no separators, and bools
			// appear as True or False. For example, ID 7 with a white first colour, black second
			// colour, plain fill, mode 0 and border off gives a name that starts, after the folder
			// part, with 725525525500000False.
			string backgroundpreview = "tmp" + GeneralTool.Slash + _bg.ID + _backColor.R + _backColor.G + _backColor.B + _backColor2.R + _backColor2.G + _backColor2.B + _gradient + _gradientMode + _border + _borderColor.R + _borderColor.G + _borderColor.B + _borderWidth + _imageEnabled + _imageMode + _opacity + name + ".png";
			
			// Only the relative name is returned; setValues passes it to the main form together
			// with the document size.
			image.Save(GeneralTool.GetTmpPath() + backgroundpreview);
			
			return backgroundpreview;
		}
		
		// STORE Params
		protected override void setValues(ParameterParser p)
		{
			// Save background color
			p.SetInt(_backColor.R);
			p.SetInt(_backColor.G);
			p.SetInt(_backColor.B);
			

			// Save image
			p.SetBool(_imageEnabled);
			// The stored image value is the temp-area name set by the browse handler or left by
			// getValues.
			p.SetString(_image);
			
			// The preview is built and sent to the main form between writing the image and the
			// gradient type; neither call takes p, so this position does not change the stored
			// order.
			int w = MainForm.Instance().getCurrentDoc().Width;
			int h = MainForm.Instance().getCurrentDoc().Height;
			
			//UPDATE IMAGE
			string backgroundpreview = CreateBackgroundPreview();

			MainForm.Instance().setBackColor(_backColor, backgroundpreview, w, h, 0);
			//UPDATE IMAGE

			// Save gradient type
			p.SetInt(_gradient);
			
			p.SetInt(_backColor2.R);
			p.SetInt(_backColor2.G);
			p.SetInt(_backColor2.B);
			
			p.SetInt(_gradientMode);
			p.SetInt(_imageMode);
			
			p.SetInt(_particleMode);
			p.SetInt(_particleColor.R);
			p.SetInt(_particleColor.G);
			p.SetInt(_particleColor.B);
			p.SetInt(_particleSize);
			p.SetInt(_particleImage);
			
			// Border values are written even though the panel has no border controls, so border
			// settings loaded by getValues survive a save.
			p.SetBool(_border);
			p.SetInt(_borderWidth);
			p.SetInt(_borderColor.R);
			p.SetInt(_borderColor.G);
			p.SetInt(_borderColor.B);
			
			p.SetInt(_opacity);

		}
		
		/// <summary>
		/// Reads a stored parameter list directly, without an instance, and rebuilds the
		/// background's media list so that it holds the image path when the image flag is set and
		/// nothing otherwise.
		/// </summary>
		public static void SetMediaList(SEBackground b)
		{
			// The first three reads step past the back colour so the flag and path are read from
			// their positions.
			ParameterParser p = new ParameterParser(b.Parameters);

			// Read backcolor
			int r1 = p.GetInt();
			int g1 = p.GetInt();
			int b1 = p.GetInt();
			
			// The flag is read as an integer and counts as set only when it equals 1.
			bool imageEnabled = (p.GetInt() == 1);
			string image = p.GetPath();
			
			p.GetBool();

			// Read second color
			int r2 = p.GetInt();
			int g2 = p.GetInt();
			int b2 = p.GetInt();
			
			int gm1 = p.GetInt();
			int gm2 = p.GetInt();
			
			// Clearing before adding means repeated calls never collect the same image twice.
			b.ClearMediaList();
			
			if(imageEnabled)
			{
				b.AddToMediaList(image);
			}
		}
		
		
		
		// GUI INITIALIZATION /////////////////////////////
		private void InitializeComponent( )
		{
     		this.Resize += new System.EventHandler(this.BG_BannerBasic_Resize);
			
			// Color
     		_backColorPictureBox = new SEColorControl();
     		_labelColor = new SELabel();
     		
     		_labelColor2 = new SELabel();
     		_backColor2PictureBox = new SEColorControl();
     		
     		_labelGradientMode = new SELabel();
     		_gradientMode0 = new SEPushButton();
     		_gradientMode1 = new SEPushButton();
     		_gradientMode2 = new SEPushButton();
     		_gradientMode3 = new SEPushButton();
     		
     		_gradientMode0.SquareButton = true;
     		_gradientMode1.SquareButton = true;
     		_gradientMode2.SquareButton = true;
     		_gradientMode3.SquareButton = true;
     		
     		_gradientMode0.Clicked 	+= new EventHandler(_gradientMode0_Clicked);
     		_gradientMode1.Clicked 	+= new EventHandler(_gradientMode1_Clicked);
     		_gradientMode2.Clicked 	+= new EventHandler(_gradientMode2_Clicked);
     		_gradientMode3.Clicked 	+= new EventHandler(_gradientMode3_Clicked);
     		
     		
     		_radioPlainColor = new SERadioButton();
     		_radioGradientColor = new SERadioButton();
     		_radioNothingColor = new SERadioButton();
     		
     		_radioGradientColor.Clicked += new EventHandler(_radioGradientColor_Clicked);
     		_radioPlainColor.Clicked += new EventHandler(_radioPlainColor_Clicked);
     		_radioNothingColor.Clicked += new EventHandler(_radioNothingColor_Clicked);

     		
     		// Image
     		_imageCheckbox = new SECheckBox();
     		_imageCheckbox.Clicked += new EventHandler(_imageCheckbox_Clicked);
     		
     		_imageBrowseButton = new SEButton();
     		_imageBrowseButton.Clicked += new EventHandler(_imageBrowseButton_Clicked);
     		
     		_imageTextBox = new SETextBox();
     		_imageTextBox.ReadOnly = true;
     		
			_imageModeButton0 = new SEPushButton();
			_imageModeButton1 = new SEPushButton();
			_imageModeButton2 = new SEPushButton();
			_imageModeButton3 = new SEPushButton();
			_imageModeButton4 = new SEPushButton();
			_imageModeButton5 = new SEPushButton();
			_imageModeButton6 = new SEPushButton();
			_imageModeButton7 = new SEPushButton();
			_imageModeButton8 = new SEPushButton();
			_imageModeButton9 = new SEPushButton();
				
     		_imageModeButton0.SquareButton = true;
     		_imageModeButton1.SquareButton = true;
     		_imageModeButton2.SquareButton = true;
     		_imageModeButton3.SquareButton = true;
     		_imageModeButton4.SquareButton = true;     		
     		_imageModeButton5.SquareButton = true;
     		_imageModeButton6.SquareButton = true;
     		_imageModeButton7.SquareButton = true;
     		_imageModeButton8.SquareButton = true;
     		_imageModeButton9.SquareButton = true;
     		
     		
			_imageModeButton0.Clicked += new EventHandler(_imageModeButton0_Clicked);
			_imageModeButton1.Clicked += new EventHandler(_imageModeButton1_Clicked);
			_imageModeButton2.Clicked += new EventHandler(_imageModeButton2_Clicked);
			_imageModeButton3.Clicked += new EventHandler(_imageModeButton3_Clicked);
			_imageModeButton4.Clicked += new EventHandler(_imageModeButton4_Clicked);
			_imageModeButton5.Clicked += new EventHandler(_imageModeButton5_Clicked);
			_imageModeButton6.Clicked += new EventHandler(_imageModeButton6_Clicked);
			_imageModeButton7.Clicked += new EventHandler(_imageModeButton7_Clicked);
			_imageModeButton8.Clicked += new EventHandler(_imageModeButton8_Clicked);
			_imageModeButton9.Clicked += new EventHandler(_imageModeButton9_Clicked);
     		
			// Particles
			_particleColorLabel = new SELabel();
			_particleColorControl = new SEColorControl();
			_particleImageLabel = new SELabel();
			_particleImageButton0 = new SEPushButton();
			_particleImageButton1 = new SEPushButton();
			_particleImageButton2 = new SEPushButton();
			_particleImageButton3 = new SEPushButton();
     		_particleImageButton0.SquareButton = true;
     		_particleImageButton1.SquareButton = true;
     		_particleImageButton2.SquareButton = true;
     		_particleImageButton3.SquareButton = true;
			_particleModeLabel = new SELabel();
			_particleModeCombo = new SEComboBox();
			_particleSizeLabel = new SELabel();
			_particleSizeCombo = new SEComboBox();
			
			
			// Title
     		_titleColor = new SELabel(SELabel.LabelType.GRADIENT);
     		_titleImage = new SELabel(SELabel.LabelType.GRADIENT);
     		_titleEffect = new SELabel(SELabel.LabelType.GRADIENT);
     		_titleMisc = new SELabel(SELabel.LabelType.GRADIENT);
     		
     		
			// Title color
     		_titleColor.AutoSize = false;
     		_titleColor.Big = true;
     		
     		_radioPlainColor.AutoSize = true;
     		_radioGradientColor.AutoSize = true;
     		_radioNothingColor.AutoSize = true;
     		

     		_radioPlainColor.GroupedWith(_radioGradientColor);
     		_radioPlainColor.GroupedWith(_radioNothingColor);
     		
     		_radioGradientColor.GroupedWith(_radioPlainColor);
     		_radioGradientColor.GroupedWith(_radioNothingColor);
     		
     		_radioNothingColor.GroupedWith(_radioPlainColor);
     		_radioNothingColor.GroupedWith(_radioGradientColor);
     		     		
     		_labelColor.AutoSize = true;
     		_labelColor2.AutoSize = true;
     		_labelGradientMode.AutoSize = true;

     		_gradientMode0.Image = Properties.Resources.gradient0;
			_gradientMode1.Image = Properties.Resources.gradient1;
			_gradientMode2.Image = Properties.Resources.gradient2;
			_gradientMode3.Image = Properties.Resources.gradient3;
			
			
			// Title image
     		_titleImage.AutoSize = false;
     		_titleImage.Big = true;
     		
     		_imageCheckbox.AutoSize = true;
     		
     		_imageTextBox.ReadOnly = true;

			_imageModeButton0.Image = Properties.Resources.imageMode01;
			_imageModeButton1.Image = Properties.Resources.imageMode11;
			_imageModeButton2.Image = Properties.Resources.imageMode21;
			_imageModeButton3.Image = Properties.Resources.imageMode31;
			_imageModeButton4.Image = Properties.Resources.imageMode41;
			_imageModeButton5.Image = Properties.Resources.imageMode51;
			_imageModeButton6.Image = Properties.Resources.imageMode61;
			_imageModeButton7.Image = Properties.Resources.imageMode71;
			_imageModeButton8.Image = Properties.Resources.imageMode81;
			_imageModeButton9.Image = Properties.Resources.imageMode91;			
			

			// Title effect
     		_titleEffect.AutoSize = false;
     		_titleEffect.Big = true;
			
     		_particleModeLabel.AutoSize = true;
			
			_particleColorLabel.AutoSize = true;
			_particleImageLabel.AutoSize = true;
			_particleSizeLabel.AutoSize = true;

			_particleImageButton0.Image = Properties.Resources.be_part0;
			_particleImageButton1.Image = Properties.Resources.be_part1;
			_particleImageButton2.Image = Properties.Resources.be_part2;
			_particleImageButton3.Image = Properties.Resources.be_part3;			
			
			
			// Title misc
     		_titleMisc.AutoSize = false;
     		_titleMisc.Big = true;
			
			// Opacity
			_opacityLabel = new SELabel();
			_opacityLabel.AutoSize = true;
			
			_opacityValue = new SENumericUpDown();
			_opacityValue.Min = 0;
			_opacityValue.Max = 100;
			_opacityValue.Increment = 10.0f;
			_opacityValue.Changed += new EventHandler(_opacityValue_Changed);
			

     		// PARTICLES
			_particleModeCombo.Clicked += new EventHandler(_particleModeCombo_Clicked);
			
			_particleColorControl.ColorChanged += new EventHandler(_particleColorControl_ColorChanged);
			
			_particleSizeCombo.Clicked += new EventHandler(_particleSizeCombo_Clicked);
			
			_particleImageButton0.Clicked += new EventHandler(_particleImageButton0_Clicked);
			_particleImageButton1.Clicked += new EventHandler(_particleImageButton1_Clicked);
			_particleImageButton2.Clicked += new EventHandler(_particleImageButton2_Clicked);
			_particleImageButton3.Clicked += new EventHandler(_particleImageButton3_Clicked);
							
			
			// Color
     		_backColorPictureBox.ColorChanged += new EventHandler(_backColorPictureBox_ColorChanged);
     		
     		_backColor2PictureBox.ColorChanged += new EventHandler(_backColor2PictureBox_ColorChanged);

     		

     		_innerPanel = new SEPanel();
     		
     		_scrollPanel = new SEScrollControl();
     		_scrollPanel.HScroll = false;
     		Add(_scrollPanel);
     		
     		_scrollPanel.InnerView = _innerPanel;
     		_scrollPanel.Border = false;

     		
     		_innerPanel.Add(_titleColor);
     		_innerPanel.Add(_titleImage);
     		_innerPanel.Add(_titleEffect); 
     		
			_innerPanel.Add(_radioPlainColor);
     		_innerPanel.Add(_radioGradientColor);
			_innerPanel.Add(_radioNothingColor);
     		
     		_innerPanel.Add(_labelColor);
     		_innerPanel.Add(_labelColor2);
     		_innerPanel.Add(_labelGradientMode);
     		_innerPanel.Add(_backColorPictureBox);
     		_innerPanel.Add(_backColor2PictureBox);
     		_innerPanel.Add(_gradientMode0);
     		_innerPanel.Add(_gradientMode1);
     		_innerPanel.Add(_gradientMode2);
     		_innerPanel.Add(_gradientMode3);
     		
     		_innerPanel.Add(_imageCheckbox);
     		_innerPanel.Add(_imageBrowseButton);
     		_innerPanel.Add(_imageTextBox);
     		
     		_innerPanel.Add(_imageModeButton0);
     		_innerPanel.Add(_imageModeButton1);
     		_innerPanel.Add(_imageModeButton2);
     		_innerPanel.Add(_imageModeButton3);
     		_innerPanel.Add(_imageModeButton4);
			_innerPanel.Add(_imageModeButton5);     		
			_innerPanel.Add(_imageModeButton6);
			_innerPanel.Add(_imageModeButton7);
			_innerPanel.Add(_imageModeButton8);
			_innerPanel.Add(_imageModeButton9);
			     		
			_innerPanel.Add(_particleColorLabel);
			_innerPanel.Add(_particleColorControl);
			_innerPanel.Add(_particleImageLabel);
			_innerPanel.Add(_particleImageButton0);
			_innerPanel.Add(_particleImageButton1);
			_innerPanel.Add(_particleImageButton2);
			_innerPanel.Add(_particleImageButton3);
     		_innerPanel.Add(_particleModeLabel);
     		_innerPanel.Add(_particleModeCombo);
     		_innerPanel.Add(_particleSizeLabel);
     		_innerPanel.Add(_particleSizeCombo);
     		
     		_innerPanel.Add(_titleMisc);
     		
     		_innerPanel.Add(_opacityLabel);
     		_innerPanel.Add(_opacityValue);
		}


		/// <summary>
		/// Every handler keeps this order: update the field first, then ValuesToParameter, then
		/// updateGUI, so the parameters see the new value before the controls are refreshed.
		/// </summary>
		void _opacityValue_Changed(object sender, EventArgs e)
		{
			_opacity = (int)_opacityValue.Value;
			
			ValuesToParameter();
			updateGUI();
		}
		
		///////////////////////////////
		// GUI Event
		void _backColorPictureBox_ColorChanged(object sender, EventArgs e)
		{
			_backColor = _backColorPictureBox.Color;
			
			ValuesToParameter();
			updateGUI();
		}
		
		void _backColor2PictureBox_ColorChanged(object sender, EventArgs e)
		{
			_backColor2 = _backColor2PictureBox.Color;
			
			ValuesToParameter();
			updateGUI();
		}


		/// <summary>
		/// Copies the chosen file into the temp area under a generated name and keeps only that
		/// name, not the original path; nothing changes if the dialog returns false.
		/// </summary>
		void _imageBrowseButton_Clicked(object sender, EventArgs e)
		{
			SEOpenDialog d = new SEOpenDialog();
			d.SetFilter(Properties.Resources.FilterImages);
			
			if(d.Show())
			{
				// The same n is used for the copy target, through AddFullPath, and for _image, so
				// the stored name and the copied file stay in step.
				string n = GeneralTool.StripUnicodeChar(GeneralTool.GetTmpFilename(GeneralTool.GetFilename(d.Filename)));
				GeneralTool.CopyFileOverwrite(d.Filename, GeneralTool.AddFullPath(n));
				
				// _imageEnabled is not changed here; the browse button is only enabled while it is
				// already true.
				_image = n;
				ValuesToParameter();
				updateGUI();
			}
		}
		
		/// <summary>
		/// The four particle image handlers store 0 to 3, one per button.
		/// </summary>
		void _particleImageButton0_Clicked (object sender, EventArgs e)
		{
			_particleImage = 0;
			ValuesToParameter();
			updateGUI();
		}
		
		void _particleImageButton1_Clicked (object sender, EventArgs e)
		{
			_particleImage = 1;
			ValuesToParameter();
			updateGUI();
		}
		
		void _particleImageButton2_Clicked (object sender, EventArgs e)
		{
			_particleImage = 2;
			ValuesToParameter();
			updateGUI();
		}
		
		void _particleImageButton3_Clicked (object sender, EventArgs e)
		{
			_particleImage = 3;
			ValuesToParameter();
			updateGUI();
		}
		
		/// <summary>
		/// Stores the combo index, 0 to 2, as the particle size.
		/// </summary>
		void _particleSizeCombo_Clicked(object sender, EventArgs e)
		{
			_particleSize = _particleSizeCombo.SelectedIndex;
			ValuesToParameter();
			updateGUI();
		}
		
		void _particleColorControl_ColorChanged(object sender, EventArgs e)
		{
			_particleColor = _particleColorControl.Color;
			ValuesToParameter();
			updateGUI();
		}
		
		/// <summary>
		/// updateGUI then enables or disables the other particle controls from this index.
		/// </summary>
		void _particleModeCombo_Clicked(object sender, EventArgs e)
		{
			_particleMode = _particleModeCombo.SelectedIndex;
			ValuesToParameter();
			updateGUI();
		}
		
		/// <summary>
		/// Mirrors the checkbox into _imageEnabled; updateGUI then enables or disables the path
		/// box, browse button and mode buttons to match.
		/// </summary>
		void _imageCheckbox_Clicked(object sender, EventArgs e)
		{
			_imageEnabled = _imageCheckbox.Checked;
			
			ValuesToParameter();
			updateGUI();
		}
		

		/// <summary>
		/// The four gradient-mode handlers store 0 to 3, one per button.
		/// </summary>
		void _gradientMode0_Clicked(object sender, EventArgs e)
		{
			_gradientMode = 0;
			
			ValuesToParameter();
			updateGUI();
		}
		
		
		void _gradientMode1_Clicked(object sender, EventArgs e)
		{
			_gradientMode = 1;
			
			ValuesToParameter();
			updateGUI();
		}
		
		
		void _gradientMode2_Clicked(object sender, EventArgs e)
		{
			_gradientMode = 2;
			
			ValuesToParameter();
			updateGUI();
		}
		
		void _gradientMode3_Clicked(object sender, EventArgs e)
		{
			_gradientMode = 3;
			
			ValuesToParameter();
			updateGUI();
		}
		
		
		
		/// <summary>
		/// The ten image-mode handlers store 0 to 9, one per button.
		/// </summary>
		void _imageModeButton0_Clicked(object sender, EventArgs e)
		{
			_imageMode = 0;
			
			ValuesToParameter();
			updateGUI();
		}
		
		
		void _imageModeButton1_Clicked(object sender, EventArgs e)
		{
			_imageMode = 1;
			
			ValuesToParameter();
			updateGUI();
		}


		void _imageModeButton2_Clicked(object sender, EventArgs e)
		{
			_imageMode = 2;
			
			ValuesToParameter();
			updateGUI();
		}
		
		void _imageModeButton3_Clicked(object sender, EventArgs e)
		{
			_imageMode = 3;
			
			ValuesToParameter();
			updateGUI();
		}
		
		void _imageModeButton4_Clicked(object sender, EventArgs e)
		{
			_imageMode = 4;
			
			ValuesToParameter();
			updateGUI();
		}
		
		void _imageModeButton5_Clicked(object sender, EventArgs e)
		{
			_imageMode = 5;
			
			ValuesToParameter();
			updateGUI();
		}
		
		void _imageModeButton6_Clicked(object sender, EventArgs e)
		{
			_imageMode = 6;
			
			ValuesToParameter();
			updateGUI();
		}

		void _imageModeButton7_Clicked(object sender, EventArgs e)
		{
			_imageMode = 7;
			
			ValuesToParameter();
			updateGUI();
		}

		void _imageModeButton8_Clicked(object sender, EventArgs e)
		{
			_imageMode = 8;
			
			ValuesToParameter();
			updateGUI();
		}
		
		void _imageModeButton9_Clicked(object sender, EventArgs e)
		{
			_imageMode = 9;
			
			ValuesToParameter();
			updateGUI();
		}
		
		
		/// <summary>
		/// The three radio handlers set _gradient to 0, 1 or 2; updateGUI then recomputes which
		/// colour controls are enabled.
		/// </summary>
		void _radioPlainColor_Clicked(object sender, EventArgs e)
		{
			_gradient = 0;
			
			ValuesToParameter();
			updateGUI();
		}
		
		void _radioGradientColor_Clicked(object sender, EventArgs e)
		{
			_gradient = 1;
			
			ValuesToParameter();
			updateGUI();
		}
		
		void _radioNothingColor_Clicked(object sender, EventArgs e)
		{
			_gradient = 2;
			
			ValuesToParameter();
			updateGUI();
		}

		
		/// <summary>
		/// Lays out two columns split at xCenter: colour and image sections on the left, particle
		/// effect and general sections on the right, with the image and general sections starting
		/// 185 pixels down.
		/// </summary>
		void BG_BannerBasic_Resize(object sender, EventArgs e)
		{
			int	yTitle = 0;
			int ySubTitle1 = yTitle + 185;
			int ySubTitle2 = yTitle;
			int yWidget = 50;
			// For a width of 820, xCenter is 400, xOffsetLabel 133, xWidget2 257, xOffsetLabel2
			// 420 and xOffsetWidget2 533, so right-column controls start at 533, are 257 wide and
			// end at 790.
			int xCenter = (this.Size.Width / 2) - 10;
			int xRadio = 20;
			int xOffsetLabel = xCenter / 3;
			int xLabelRadio = xOffsetLabel - xRadio - 10;
			int xWidget2 = xCenter - xOffsetLabel - 10;
			int xOffsetLabel2 = xCenter + xRadio;
			int xOffsetWidget2 = xCenter + xOffsetLabel;
			
			int xLabel = xLabelRadio;
			int xWidget = xWidget2;
			
			_titleColor.Location = new Point(5, yTitle);
			_titleColor.Size = new Size(xCenter, 30);
			
			_radioPlainColor.Location = new Point(xRadio, yTitle + yWidget);
			_radioGradientColor.Location = new Point(xRadio, yTitle + yWidget + 30);
			_radioNothingColor.Location = new Point(xRadio, yTitle + yWidget + 60);
			
			_labelColor.Location = new Point(xOffsetLabel, yTitle + yWidget + 3);
			_labelColor2.Location = new Point(xOffsetLabel, yTitle + yWidget + 33);
			_labelGradientMode.Location = new Point(xOffsetLabel, yTitle + yWidget + 73);

			// The 160-wide colour pickers end exactly at xCenter, and the four 40-pixel gradient
			// buttons below span the same 160 pixels.
			int xWidget3 = xCenter - 160;
			
			_backColorPictureBox.Size = new Size(160, 23);
			_backColor2PictureBox.Size = new Size(160, 23);
			
			_backColorPictureBox.Location = new Point(xWidget3, yTitle + yWidget);
			_backColor2PictureBox.Location = new Point(xWidget3, yTitle + yWidget + 30);
			
			_gradientMode0.Location = new Point(xWidget3 + 0, yTitle + yWidget + 60);
			_gradientMode1.Location = new Point(xWidget3 + 40, yTitle + yWidget + 60);
			_gradientMode2.Location = new Point(xWidget3 + 80, yTitle + yWidget + 60);
			_gradientMode3.Location = new Point(xWidget3 + 120, yTitle + yWidget + 60);
			
			_gradientMode0.Size = new Size(40,40);
			_gradientMode1.Size = new Size(40,40);
			_gradientMode2.Size = new Size(40,40);
			_gradientMode3.Size = new Size(40,40);
			
			
			_titleImage.Location = new Point(5, ySubTitle1);
			_titleImage.Size = new Size(xCenter, 30);
			
			_imageCheckbox.Location = new Point(xRadio, ySubTitle1 + yWidget + 3);
			
			// With width 820 the path box runs from 133 to 250 and the browse button from 260 to
			// 400, ending at xCenter.
			_imageTextBox.Size = new Size(xWidget2 - 140, 23);
			_imageTextBox.Location = new Point(xOffsetLabel, ySubTitle1 + yWidget);
			
			_imageBrowseButton.Size = new Size(140, 23);
			_imageBrowseButton.Location = new Point(xCenter - 140, ySubTitle1 + yWidget);
			
			_imageModeButton0.Size = new Size(40, 40);
			_imageModeButton1.Size = new Size(40, 40);
			_imageModeButton2.Size = new Size(40, 40);
			_imageModeButton3.Size = new Size(40, 40);
			_imageModeButton4.Size = new Size(40, 40);
			_imageModeButton5.Size = new Size(40, 40);
			_imageModeButton6.Size = new Size(40, 40);
			_imageModeButton7.Size = new Size(40, 40);
			_imageModeButton8.Size = new Size(40, 40);
			_imageModeButton9.Size = new Size(40, 40);
			
			// Ten 40-pixel image-mode buttons need 400 pixels and end at xCenter; when xCenter is
			// below 400, a panel narrower than 820, the first buttons get negative x positions.
			xWidget3 = xCenter - 400;
			_imageModeButton0.Location = new Point(xWidget3 + 0, ySubTitle1 + yWidget + 30);
			_imageModeButton1.Location = new Point(xWidget3 + 40, ySubTitle1 + yWidget + 30);
			_imageModeButton2.Location = new Point(xWidget3 + 80, ySubTitle1 + yWidget + 30);
			_imageModeButton3.Location = new Point(xWidget3 + 120, ySubTitle1 + yWidget + 30);
			_imageModeButton4.Location = new Point(xWidget3 + 160, ySubTitle1 + yWidget + 30);
			_imageModeButton5.Location = new Point(xWidget3 + 200, ySubTitle1 + yWidget + 30);
			_imageModeButton6.Location = new Point(xWidget3 + 240, ySubTitle1 + yWidget + 30);
			_imageModeButton7.Location = new Point(xWidget3 + 280, ySubTitle1 + yWidget + 30);
			_imageModeButton8.Location = new Point(xWidget3 + 320, ySubTitle1 + yWidget + 30);
			_imageModeButton9.Location = new Point(xWidget3 + 360, ySubTitle1 + yWidget + 30);
			
			
			_titleEffect.Location = new Point(xCenter + 10, ySubTitle2);
			_titleEffect.Size = new Size(xCenter - 15, 30);
			
			// Right-column rows are 30 pixels apart: mode, colour, size, then the image buttons at
			// +90, with labels 3 pixels lower than their controls.
			_particleModeLabel.Location = new Point(xOffsetLabel2, ySubTitle2 + yWidget + 3);
			_particleColorLabel.Location = new Point(xOffsetLabel2, ySubTitle2 + yWidget + 33);
			_particleImageLabel.Location = new Point(xOffsetLabel2, ySubTitle2 + yWidget + 93);
			_particleSizeLabel.Location = new Point(xOffsetLabel2, ySubTitle2 + yWidget + 63);

			_particleModeCombo.Size = new Size(xWidget2, 23);
			_particleModeCombo.Location = new Point(xOffsetWidget2, ySubTitle2 + yWidget);
			
			_particleColorControl.Size = new Size(xWidget2, 23);
			_particleColorControl.Location = new Point(xOffsetWidget2, ySubTitle2 + yWidget + 30);
			
			_particleSizeCombo.Size = new Size(xWidget2, 23);
			_particleSizeCombo.Location = new Point(xOffsetWidget2,  ySubTitle2 + yWidget + 60);
			
			
			// Particle buttons are 38 wide but placed 40 apart, leaving a 2-pixel gap.
			_particleImageButton0.Size = new Size(38, 38);
			_particleImageButton1.Size = new Size(38, 38);
			_particleImageButton2.Size = new Size(38, 38);
			_particleImageButton3.Size = new Size(38, 38);

			xWidget3 = xOffsetWidget2;
			_particleImageButton0.Location = new Point(xWidget3 + 0, ySubTitle2 + yWidget + 90);
			_particleImageButton1.Location = new Point(xWidget3 + 40, ySubTitle2 + yWidget + 90);
			_particleImageButton2.Location = new Point(xWidget3 + 80, ySubTitle2 + yWidget + 90);
			_particleImageButton3.Location = new Point(xWidget3 + 120, ySubTitle2 + yWidget + 90);
			

			// The general section starts at the same height as the image section and holds only
			// the opacity row.
			_titleMisc.Location = new Point(xCenter + 10, ySubTitle1);
			_titleMisc.Size = new Size(xCenter - 15, 30);
			
			_opacityLabel.Location = new Point(xOffsetLabel2, ySubTitle1 + yWidget + 3);
			_opacityValue.Location = new Point(xOffsetWidget2, ySubTitle1 + yWidget);
			_opacityValue.Size = new Size(xWidget2, 23);
			
			_scrollPanel.Size = new System.Drawing.Size(this.Size.Width ,this.Size.Height -20);
			// The inner panel's height stays fixed at 320 whatever the panel size; only its width
			// follows the panel.
			_innerPanel.Size = new System.Drawing.Size(this.Size.Width, 320);
		}
				
	}
}
