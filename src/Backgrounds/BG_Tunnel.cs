/*
 * Provides the editor panel for a tunnel background. The panel holds an image path, a background
 * colour, a mode index and foreground-image settings, shows them in its controls, and writes them
 * in a fixed order through ParameterParser. A static preset table is built once from the texture
 * folder. It maps each texture path to its loaded image and its position in the list view. Picking
 * a list item, choosing a custom file, or changing the colour, mode or advanced settings updates
 * the matching field and then calls ValuesToParameter. getValues, setValues and SetMediaList must
 * all agree on the field order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using SEForms.Forms;
using GalleNia.DataHandling;
using GalleNia.tabs.common;
using GalleNia;
using GalleNia.Properties;

namespace GalleNia.Backgrounds
{
	/// <summary>
	/// Summary description for BG_Tunnel.	
	/// </summary>
	 
	public class BG_Tunnel : BaseBackground
	{
	public static int BASE_BACKGROUND_ID = 20;
	/// <summary>
	/// Shared by every instance and by SetMediaList. Keys are TexturePath plus a file name, so a
	/// stored image path matches a preset only when it has exactly that form.
	/// </summary>
	static Dictionary<string, TTextureList> _presetValues = new Dictionary<string, TTextureList>();
	static string DEFAULT_TEXTURE = "alien_eggfarm.jpg";

	/// <summary>
	/// index is the item's id in _seListView and counts only accepted image files, in folder
	/// enumeration order.
	/// </summary>
	class TTextureList
	{
		public Image img;
		public int index;
	}

		#region Designer members

		string _image;
	Color _color;
	int _mode;

	string _fgImage;
	int _fgImageMode;
	int _fgImageWidth;
	int _fgImageHeight;
	bool _fgImageEnabled;


		private SEPictureBox _imagePictureBox;		
		private SEButton _imageButton;
		private SEComboBox _modeComboBox;
		private SELabel _modeLabel;
		private SEColorControl _colorPictureBox;
		private SELabel _colorLabel;
		private SEGroupBox _imageGroupBox;
		private SEGroupBox _generalGroupBox;
		private SEListView _seListView;
	private SEButton _advancedButton;
		#endregion

	#region create dlg
	public BG_Tunnel()
	{		
		InitializeComponent();
		SetText();
	}

	/// <summary>
	/// SetImages fills the list view from the preset table before BaseBackgroundInit, so updateGUI
	/// can then select the matching preset.
	/// </summary>
	public BG_Tunnel(SEBackground back) : base(back)
	{
		InitializeComponent();
		_seListView.SelectionChanged += OnSelection;
		SetText();
		SetImages();
		//don't remove, ensures correct view after init etc
		BaseBackgroundInit();
	}
	#endregion

	private void OnSelection(object sender, System.EventArgs e)
	{
	    // Scans the presets to map the selected list id back to a path. If nothing matches, for
	    // example when Selected is -1, _image keeps its old value and that image is reloaded.
	    int sel = _seListView.Selected;
		foreach (KeyValuePair<string, TTextureList> de in _presetValues)
        {
			if (sel==de.Value.index)
			{
				_image = de.Key;
			}
        }

		// Preset keys are relative paths, so the application directory is prefixed before loading.
		_imagePictureBox.Image = GeneralTool.LoadImageFromFile(GeneralTool.GetAppDir() + _image);
		ValuesToParameter();
	}
	private void SetText()
	{
		_colorLabel.Text = Resources.ParticleStartColorLabel;				
		_modeLabel.Text = Resources.TunnelMode;
		_modeComboBox.AddItem(Resources.TunnelModeItemRectilinear);
		_modeComboBox.AddItem(Resources.TunnelModeItemCurved);
		_colorLabel.Text = Resources.BackgroundColorLabel;
		_modeLabel.Text= Resources.ModeLabel;
		_imageGroupBox.Text = Resources.TunnelImageGroup;
		_generalGroupBox.Text = Resources.TunnelGeneralGroup;
		_imageButton.Text = Resources.TunnelCustomImageLabel;
		_advancedButton.Text = Resources.advancedSettingsButtonText;
	}


	/// <summary>
	/// Maps a mode index to combo text: 0 gives rectilinear and 1 gives curved. Any other value
	/// gives "&lt;UNKNOWN&gt;", which matches no combo item.
	/// </summary>
	private string ConvertMode(int r)
	{
		if(r==0)
			return Resources.TunnelModeItemRectilinear;
		if(r==1)
			return Resources.TunnelModeItemCurved;	

		return "<UNKNOWN>"; 
	}

	/// <summary>
	/// Inverse of the overload above. Unrecognised text falls back to mode 0.
	/// </summary>
	private int ConvertMode(string r)
	{
		if(r==Resources.TunnelModeItemRectilinear)
			return 0;
		if(r==Resources.TunnelModeItemCurved)
			return 1;	

		return 0; 
	}
	
	private void _imageButton_Click(object sender, System.EventArgs e)
	{	
		SEOpenDialog ofd = new SEOpenDialog();			
		ofd.SetFilter(Resources.FilterImages);
		if (ofd.Show() == true)
		{	
			string filename = GeneralTool.GetFilename(ofd.Filename);
			GeneralTool.TImageInfo imginfo = GeneralTool.ResizeImageEx(ofd.Filename, filename, true);
			string resizedFilename = imginfo.filename;
			
			// A custom image is stored by its temporary file name, and the list selection is
			// cleared because the image is not a preset.
			_image = GeneralTool.GetTmpFilename(resizedFilename);
			_imagePictureBox.Image = GeneralTool.LoadImageFromFile(GeneralTool.AddFullPath(_image));
			_seListView.Selected = -1;
			
			ValuesToParameter();
		}
	}

	protected override void initValues()
	{
		// The TexturePath prefix makes the default path equal to a preset key, so updateGUI
		// selects it in the list.
		_image = MainForm.Instance().TexturePath + DEFAULT_TEXTURE;
		_color = Color.Black;
		_mode = 0;
	}

	/// <summary>
	/// Reads image path, R, G, B, mode, foreground flag (1 means enabled), foreground path, mode,
	/// width and height. This order must match setValues and SetMediaList.
	/// </summary>
	protected override void getValues(ParameterParser p)
	{
		_image = p.GetPath();
		_color = Color.FromArgb(p.GetInt(), p.GetInt(), p.GetInt());
		_mode = p.GetInt();

		_fgImageEnabled = (p.GetInt() == 1);
		_fgImage = p.GetPath();
		_fgImageMode = p.GetInt();
		_fgImageWidth = p.GetInt();
		_fgImageHeight = p.GetInt(); 
	}

	protected override void setValues(ParameterParser p)
	{
		p.SetString(_image);
		p.SetInt(_color.R);
		p.SetInt(_color.G);
		p.SetInt(_color.B);
		p.SetInt(_mode);

		if(_fgImageEnabled)
			p.SetInt(1);
		else
			p.SetInt(0);
		p.SetString(_fgImage);
		p.SetInt(_fgImageMode);
		p.SetInt(_fgImageWidth);
		p.SetInt(_fgImageHeight);

		// The foreground image reaches the main form only when it is enabled; otherwise null is
		// passed. The logo arguments are null and zeros for this background.
		string aFgImage = null;
		if(_fgImageEnabled)
			aFgImage = _fgImage;
		
		MainForm.Instance().setBackColor(_color, null, 0,0,0,aFgImage,_fgImageWidth,_fgImageHeight,_fgImageMode);
	}

	protected override void updateGUI()
	{	
		// A null or empty path leaves the picture and the list selection unchanged. A preset path
		// reuses its cached image and selects its id. Any other path is loaded from disk and
		// clears the selection.
		if (_image!=null && _image!=string.Empty)
        {
			TTextureList value = null;
			if (_presetValues.TryGetValue(_image, out value))
			{
				_imagePictureBox.Image = value.img;
				_seListView.Selected = value.index;
			}
			else
			{
			    _imagePictureBox.Image = GeneralTool.LoadImageFromFile(GeneralTool.AddFullPath(_image));
				_seListView.Selected = -1;
			}			
        }
		
		_colorPictureBox.Color = _color;
		_modeComboBox.SelectedItem = ConvertMode(_mode);
	}
	
	/// <summary>
	/// adds the used files that are not preset textures to the mediaList
	/// </summary>
	public static void SetMediaList(SEBackground b)	
	{
		// The preset table is built first so that preset textures can be excluded. Only the
		// leading fields are read, in the getValues order, up to the foreground path.
		SetPresetValues();

		b.ClearMediaList();
		ParameterParser p = new ParameterParser(b.Parameters);
		string img = p.GetPath();
		Color color = Color.FromArgb(p.GetInt(), p.GetInt(), p.GetInt());
		int aMode = p.GetInt();

		bool fgImageEnabled = (p.GetInt() == 1);
		string fgImage = p.GetPath();

		TTextureList value = null;
		// Presets come from the application's texture folder, so only a non-preset image is
		// recorded as used media.
		if (!_presetValues.TryGetValue(img, out value))
		{
			b.AddToMediaList(img);
		}
		
		if (fgImageEnabled == true)
			b.AddToMediaList(fgImage);
	}
			
	private static void SetPresetValues()
	{
		// Built once per process; later calls return immediately, so files added to the folder
		// afterwards do not appear.
		if (_presetValues.Count > 0) return;
		_presetValues.Clear();
		System.IO.FileInfo[] fileInfo = GetDirFiles(MainForm.Instance().TextureFullPath,"*.*");
		int cnt = 0;
		foreach (System.IO.FileInfo f in fileInfo)
        {
			string filename = f.Name;

			// The extension test is case-insensitive, and cnt advances only for accepted files.
			// For example, a.jpg, notes.txt and b.PNG get ids 0 and 1.
			if (filename.ToLower().EndsWith(".png") || filename.ToLower().EndsWith(".jpg") || filename.ToLower().EndsWith(".bmp") || filename.ToLower().EndsWith(".gif"))
			{
				Image img = GeneralTool.LoadImageFromFile(f.FullName);
				
				TTextureList value = new TTextureList();
				value.img = img;
				value.index = cnt;

				_presetValues.Add(MainForm.Instance().TexturePath + filename, value);
				cnt++;
			}
        }
	}
		
	private void _colorPictureBox_ColorChanged(object sender, EventArgs e)
	{
		_color = _colorPictureBox.Color;
		ValuesToParameter();
	}

	private void _modeComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
	{		
		// The mode is derived from the item text through ConvertMode rather than from an index.
		_mode = ConvertMode(_modeComboBox.SelectedItem.ToString());
		ValuesToParameter();
	}

	private void SetImages()
	{
		//Add TexturePath
		SetPresetValues();

		foreach (TTextureList list in _presetValues.Values)
        {
			// Each item uses its preset id as the list id, with an empty caption.
			_seListView.Add(list.index, string.Empty, list.img);
        }			

	}
	protected static System.IO.FileInfo[] GetDirFiles(string path, string pattern) 
	{ 
		// files 
		System.IO.DirectoryInfo TheFolder = new System.IO.DirectoryInfo(path); 
				 
		// Lists only the files directly in the folder, not those in subfolders.
		System.IO.FileInfo[] fileInfo = TheFolder.GetFiles(pattern); 

		return fileInfo;
	} 


	#region Designer generated code
	/// <summary>
	/// Copies the foreground settings into the dialog and copies them back only when the dialog is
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
		this._imagePictureBox = new SEForms.Forms.SEPictureBox();
		this._imageButton = new SEForms.Forms.SEButton();
		this._modeComboBox = new SEForms.Forms.SEComboBox();
		this._modeLabel = new SEForms.Forms.SELabel();
		this._colorPictureBox = new SEForms.Forms.SEColorControl();
		this._colorLabel = new SEForms.Forms.SELabel();
		this._imageGroupBox = new SEForms.Forms.SEGroupBox();
		this._seListView = new GalleNia.tabs.common.SEListView();
		this._generalGroupBox = new SEForms.Forms.SEGroupBox();
		this._advancedButton = new SEForms.Forms.SEButton();
		// 
		// _imagePictureBox
		// 
		this._imagePictureBox.BackColor = System.Drawing.SystemColors.ControlDarkDark;
		this._imagePictureBox.Border = true;
		this._imagePictureBox.Location = new System.Drawing.Point(7, 19);
		this._imagePictureBox.Size = new System.Drawing.Size(85, 85);
		this._imagePictureBox.Stretched = true;
		// 
		// _imageButton
		// 
		this._imageButton.Location = new System.Drawing.Point(98, 201);
		this._imageButton.Size = new System.Drawing.Size(348, 23);
		this._imageButton.Text = "button1";
		this._imageButton.Clicked += new System.EventHandler(this._imageButton_Click);
		// 
		// _modeComboBox
		// 
		this._modeComboBox.Location = new System.Drawing.Point(112, 49);
		this._modeComboBox.Size = new System.Drawing.Size(109, 21);
		this._modeComboBox.Clicked += new System.EventHandler(this._modeComboBox_SelectedIndexChanged);
		// 
		// _modeLabel
		// 
		this._modeLabel.AutoSize = true;
		this._modeLabel.Location = new System.Drawing.Point(11, 52);
		this._modeLabel.Size = new System.Drawing.Size(40, 13);
		this._modeLabel.Text = "Ripple:";
		// 
		// _colorPictureBox
		// 
		this._colorPictureBox.Color = System.Drawing.Color.Red;
		this._colorPictureBox.Location = new System.Drawing.Point(112, 25);
		this._colorPictureBox.Size = new System.Drawing.Size(109, 21);
		this._colorPictureBox.ColorChanged += new System.EventHandler(this._colorPictureBox_ColorChanged);
		// 
		// _colorLabel
		// 
		this._colorLabel.AutoSize = true;
		this._colorLabel.Location = new System.Drawing.Point(11, 25);
		this._colorLabel.Size = new System.Drawing.Size(95, 13);
		this._colorLabel.Text = "Background Color:";
		// 
		// _imageGroupBox
		// 
		this._imageGroupBox.Add(this._seListView);
		this._imageGroupBox.Add(this._imagePictureBox);
		this._imageGroupBox.Add(this._imageButton);
		this._imageGroupBox.Location = new System.Drawing.Point(257, 12);
		this._imageGroupBox.Size = new System.Drawing.Size(452, 230);
		this._imageGroupBox.Text = "groupBox1";
		// 
		// _seListView
		// 
		this._seListView.Selected = -1;
		this._seListView.Location = new System.Drawing.Point(98, 19);
		this._seListView.Size = new System.Drawing.Size(348, 176);
		this._seListView.ImageSize = new System.Drawing.Size(48, 48);
		// 
		// _generalGroupBox
		// 
		this._generalGroupBox.Add(_advancedButton);
		this._generalGroupBox.Add(this._modeComboBox);
		this._generalGroupBox.Add(this._colorLabel);
		this._generalGroupBox.Add(this._colorPictureBox);
		this._generalGroupBox.Add(this._modeLabel);
		this._generalGroupBox.Location = new System.Drawing.Point(14, 12);
		this._generalGroupBox.Size = new System.Drawing.Size(237, 230);
		this._generalGroupBox.Text = "groupBox2";
		// 
		// _advancedButton
		// 
		this._advancedButton.Location = new System.Drawing.Point(14, 201);
		this._advancedButton.Size = new System.Drawing.Size(207, 23);
		this._advancedButton.Text = "button1";
		this._advancedButton.Clicked += new System.EventHandler(this._advancedButton_Click);
		// 
		// BG_Tunnel
		// 
		this.Add(this._generalGroupBox);
		this.Add(this._imageGroupBox);
		this.Size = new System.Drawing.Size(725, 249);
	}
		#endregion
	}
}
