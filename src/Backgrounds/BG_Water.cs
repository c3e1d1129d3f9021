/*
 * Provides the editor panel for a water background. The panel holds a background colour, a
 * wave-height index, a logo image, a logo mode index, two size pairs for the logo, and
 * foreground-image settings. Control events update a field and then call ValuesToParameter.
 * getValues, setValues and SetMediaList share one order: R, G, B, image mode, wave height, _rw,
 * _rh, _w, _h, logo path, foreground flag, foreground path, mode, width and height. setValues also
 * passes the colour, the logo and its _rw/_rh size to the main form.
 */
using System;
using System.Drawing;
using SEForms.Forms;
using GalleNia.DataHandling;
using GalleNia.Properties;
using GalleNia;

namespace GalleNia.Backgrounds
{
	/// <summary>
	/// Summary description for BG_Water.
	/// </summary>
	public class BG_Water : BaseBackground
	{	
	public static int BASE_BACKGROUND_ID = 70;

	public const bool FULL_ONLY = true;
	
		#region Designer members
	Color _backColor;
	int _imageMode;
	int _waveHeight;
	string _logo;

	/// <summary>
	/// _rw and _rh come from the resized image's w and h, and _w and _h from its wt and ht. Only
	/// _rw and _rh are passed to setBackColor.
	/// </summary>
	int _w;
	int _h;
	int _rw;
	int _rh;

	string _fgImage;

	int _fgImageMode;
	int _fgImageWidth;
	int _fgImageHeight;
	bool _fgImageEnabled;

		private SEColorControl _backColorPictureBox;		
		private SEComboBox _waveHeightComboBox;
		private SELabel _waveHeightLabel;

		
		private SELabel _backColorLabel;

		private SEComboBox _imageModeCombo;
		private SELabel _imageModeLabel;
		
		private SEPictureBox _logoPictureBox;

		private SEButton _logoButton;
	private SEButton _advancedButton;
		#endregion

	public BG_Water()
	{		
		InitializeComponent();
		SetText();
	}

	public BG_Water(SEBackground back) : base(back)
	{
		InitializeComponent();
		SetText();
		
		//don't remove, ensures correct view after init etc
		BaseBackgroundInit();
	}
	private void SetText()
	{		
		_backColorLabel.Text = Resources.BackgroundColorLabel;			
		_waveHeightLabel.Text = Resources.WaveHeightLabel;
		_imageModeLabel.Text = Resources.logoModeLabel;	
		_waveHeightComboBox.AddItem(Resources.Low);
		_waveHeightComboBox.AddItem(Resources.Medium);
		_waveHeightComboBox.AddItem(Resources.High);
		
		_imageModeCombo.AddItem(Resources.Center);
		_imageModeCombo.AddItem(Resources.Tile);
		_imageModeCombo.AddItem(Resources.Stretch);

		_logoButton.Text = Resources.ChooseLabel;
		_advancedButton.Text = Resources.advancedSettingsButtonText;
	}

	/// <summary>
	/// Wired to the colour control's ColorChanged event, not to a button.
	/// </summary>
	private void _chooseBackButton_Click(object sender, EventArgs e)
	{	
		_backColor = _backColorPictureBox.Color;
		ValuesToParameter();
	}

	#region values
	protected override void initValues()
	{
		_backColor = Color.FromArgb(0,0,0);
		_waveHeight = 1;
		// Index 1 selects the second combo item in SetText order, so the defaults are Medium waves
		// and Tile mode.
		_imageMode = 1;
		_logo = "\\Data\\water.jpg";
		_w = 256;
		_h = 256;
		_rw = 256;
		_rh = 256;
		
	}

	protected override void updateGUI()
	{
		_backColorPictureBox.Color = _backColor;
		// SelectedIndex values index the combo items in the order SetText added them.
		_imageModeCombo.SelectedIndex = _imageMode;
		_waveHeightComboBox.SelectedIndex = _waveHeight;

		_logoPictureBox.Image = GeneralTool.LoadImageFromFile(GeneralTool.AddFullPath(_logo));
	}
	protected override void getValues(ParameterParser p)
	{	
		int r = p.GetInt();
		int g = p.GetInt();
		int b = p.GetInt();
		_backColor = Color.FromArgb(r,g,b);
		_imageMode = p.GetInt();
		_waveHeight = p.GetInt();		
		
		// _rw and _rh are stored before _w and _h; setValues writes them in the same order.
		_rw = p.GetInt();
		_rh =  p.GetInt();
		_w = p.GetInt();
		_h = p.GetInt();
		_logo = p.GetPath();
		 
		_fgImageEnabled = (p.GetInt() == 1);
		_fgImage = p.GetPath();
		_fgImageMode = p.GetInt();
		_fgImageWidth = p.GetInt();
		_fgImageHeight = p.GetInt(); 
	}

	protected override void setValues(ParameterParser p)
	{
		p.SetInt(_backColor.R);
		p.SetInt(_backColor.G);
		p.SetInt(_backColor.B);
		p.SetInt(_imageMode);
		p.SetInt(_waveHeight);
		p.SetInt(_rw);
		p.SetInt(_rh);
		p.SetInt(_w);
		p.SetInt(_h);
		p.SetString(_logo);

		if(_fgImageEnabled)
			p.SetInt(1);
		else
			p.SetInt(0);
		p.SetString(_fgImage);
		p.SetInt(_fgImageMode);
		p.SetInt(_fgImageWidth);
		p.SetInt(_fgImageHeight);

		string aFgImage = null;
		if(_fgImageEnabled)
			aFgImage = _fgImage;
		
		MainForm.Instance().setBackColor(_backColor,_logo,_rw,_rh,_imageMode,aFgImage,_fgImageWidth,_fgImageHeight,_fgImageMode);
	}

	/// <summary>
	/// adds the used files to the mediaList
	/// </summary>
	public static void SetMediaList(SEBackground b)	
	{
		// Every field is read in order so that the foreground flag and path are taken from their
		// correct positions, even though the colour and size values are not used.
		ParameterParser p = new ParameterParser(b.Parameters);
		int r = p.GetInt();
		int g = p.GetInt();
		int bl = p.GetInt();
		Color backColor = Color.FromArgb(r,g,bl);
		int aImageMode = p.GetInt();
		int aWaveHeight = p.GetInt();		

		int rw = p.GetInt();
		int rh =  p.GetInt();
		int w = p.GetInt();
		int h = p.GetInt();
		
		
		string log = p.GetPath();
		bool fgImageEnabled = (p.GetInt() == 1);
		string fgImage = p.GetPath();

		int fgImageMode = p.GetInt();
		int fgImageWidth = p.GetInt();
		int fgImageHeight = p.GetInt();
		
		//it's our responsibility to see that the mediaList contains correct elements
		b.ClearMediaList();
		// The logo is always recorded as media, including the default relative path.
		b.AddToMediaList(log);
		
		if (fgImageEnabled == true)
			b.AddToMediaList(fgImage);
	}
	#endregion

	/// <summary>
	/// Reached both from the button and from a click on the picture box. updateGUI runs after
	/// ValuesToParameter so that the new logo is shown.
	/// </summary>
	private void _logoButton_Click(object sender, System.EventArgs e)
	{	
		SEOpenDialog ofd = new SEOpenDialog();			
		ofd.SetFilter(Resources.FilterImages);
		if (ofd.Show() == true)
		{	
			string filename = GeneralTool.GetFilename(ofd.Filename);
			GeneralTool.TImageInfo imginfo = GeneralTool.ResizeImageEx(ofd.Filename, filename);
			string resizedFilename =imginfo.filename;
			
			_logo = GeneralTool.GetTmpFilename(resizedFilename);
			_rw = imginfo.w;
			_rh = imginfo.h;
			_w = imginfo.wt;
			_h = imginfo.ht;


			ValuesToParameter();
			updateGUI();
		}
	}

	private void _waveHeightCombo_SelectedIndexChanged(object sender, System.EventArgs e)
	{
		// The index is stored directly: 0 is Low, 1 is Medium and 2 is High.
		_waveHeight = _waveHeightComboBox.SelectedIndex;
		ValuesToParameter();
	}

	private void _imageModeCombo_SelectedIndexChanged(object sender, System.EventArgs e)
	{
		// 0 is Center, 1 is Tile and 2 is Stretch, passed as-is to setBackColor.
		_imageMode = _imageModeCombo.SelectedIndex;
		
		ValuesToParameter();
	}

	#region Designer generated code
	/// <summary>
	/// Same pattern as the tunnel panel: the settings are copied back only when the dialog is
	/// confirmed.
	/// </summary>
	private void _advancedButton_Click(object sender, System.EventArgs e)
	{	
		StdAdvancedDlg stdAdvanced = new StdAdvancedDlg();
		stdAdvanced.ForegroundImage = _fgImage;
		stdAdvanced.ForegroundImageHeight = _fgImageHeight;
		stdAdvanced.ForegroundImageWidth = _fgImageWidth;
		stdAdvanced.ForegroundImageEnabled = _fgImageEnabled;
		stdAdvanced.ForegroundImageMode = _fgImageMode;
		
		if (stdAdvanced.ShowModal())
		{
			_fgImage = stdAdvanced.ForegroundImage;
			_fgImageEnabled = stdAdvanced.ForegroundImageEnabled;
			_fgImageHeight = stdAdvanced.ForegroundImageHeight;
			_fgImageWidth = stdAdvanced.ForegroundImageWidth;
			_fgImageMode = stdAdvanced.ForegroundImageMode;

			ValuesToParameter();
		}
	}
	/// <summary> 
	/// Required method for Designer support - do not modify 
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		this._backColorPictureBox = new SEForms.Forms.SEColorControl();
		this._waveHeightComboBox = new SEForms.Forms.SEComboBox();
		this._waveHeightLabel = new SEForms.Forms.SELabel();
		this._backColorLabel = new SEForms.Forms.SELabel();
		this._imageModeCombo = new SEForms.Forms.SEComboBox();
		this._imageModeLabel = new SEForms.Forms.SELabel();
		this._logoPictureBox = new SEForms.Forms.SEPictureBox();
		this._logoButton = new SEForms.Forms.SEButton();
		this._advancedButton = new SEForms.Forms.SEButton();
		// 
		// _backColorPictureBox
		// 
		this._backColorPictureBox.Location = new System.Drawing.Point(107, 8);
		this._backColorPictureBox.Size = new System.Drawing.Size(109, 21);
		this._backColorPictureBox.ColorChanged += new System.EventHandler(this._chooseBackButton_Click);
		// 
		// _waveHeightComboBox
		// 
		this._waveHeightComboBox.Location = new System.Drawing.Point(107, 32);
		this._waveHeightComboBox.Size = new System.Drawing.Size(109, 21);
		this._waveHeightComboBox.Clicked += new System.EventHandler(this._waveHeightCombo_SelectedIndexChanged);
		// 
		// _waveHeightLabel
		// 
		this._waveHeightLabel.AutoSize = true;
		this._waveHeightLabel.Location = new System.Drawing.Point(6, 35);
		this._waveHeightLabel.Size = new System.Drawing.Size(41, 13);
		// 
		// _backColorLabel
		// 
		this._backColorLabel.AutoSize = true;
		this._backColorLabel.Location = new System.Drawing.Point(6, 8);
		this._backColorLabel.Size = new System.Drawing.Size(56, 13);
		// 
		// _imageModeCombo
		// 
		this._imageModeCombo.Location = new System.Drawing.Point(107, 59);
		this._imageModeCombo.Size = new System.Drawing.Size(109, 21);
		this._imageModeCombo.Clicked += new System.EventHandler(this._imageModeCombo_SelectedIndexChanged);
		// 
		// _imageModeLabel
		// 
		this._imageModeLabel.AutoSize = true;
		this._imageModeLabel.Location = new System.Drawing.Point(6, 62);
		this._imageModeLabel.Size = new System.Drawing.Size(41, 13);
		// 
		// _logoPictureBox
		// 
		this._logoPictureBox.BackColor = System.Drawing.SystemColors.ControlDarkDark;
		this._logoPictureBox.Border = true;
		this._logoPictureBox.Stretched = true;
		this._logoPictureBox.Location = new System.Drawing.Point(9, 87);
		this._logoPictureBox.Size = new System.Drawing.Size(50, 50);
		this._logoPictureBox.Clicked += new System.EventHandler(this._logoButton_Click);
		// 
		// _logoButton
		// 
		this._logoButton.Location = new System.Drawing.Point(107, 114);
		this._logoButton.Size = new System.Drawing.Size(109, 23);
		this._logoButton.Clicked += new System.EventHandler(this._logoButton_Click);
		// 
		// _advancedButton
		// 
		this._advancedButton.Location = new System.Drawing.Point(9, 153);
		this._advancedButton.Size = new System.Drawing.Size(207, 23);
		this._advancedButton.Clicked += new System.EventHandler(this._advancedButton_Click);
		// 
		// BG_Water
		// 
		this.Add(this._advancedButton);
		this.Add(this._logoButton);
		this.Add(this._logoPictureBox);
		this.Add(this._imageModeCombo);
		this.Add(this._imageModeLabel);		
		this.Add(this._backColorPictureBox);
		this.Add(this._waveHeightComboBox);
		this.Add(this._waveHeightLabel);
		this.Add(this._backColorLabel);

		this.Size = new System.Drawing.Size(244, 179);
	}
		#endregion
	}
}
