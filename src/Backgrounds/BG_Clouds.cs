/*
 * Edits a cloud-style background. A color picker, two combo boxes and a logo group hold the back
 * color, cloud count, gray flag and logo path, and an advanced dialog supplies the foreground and
 * background image settings. Each control handler copies its value into a private field and then
 * calls ValuesToParameter. getValues and setValues move every field to and from a ParameterParser
 * in one fixed order, and updateGUI pushes the fields back into the controls. The static
 * SetMediaList walks the same order to collect the file paths that are switched on, so any change
 * to that order must be made in all three places.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GalleNia.Backgrounds
{
  public class BG_Clouds : BaseBackground
  {
    public static int  BASE_BACKGROUND_ID = 60;
    public const bool  FULL_ONLY = true;

    /// <summary>
    /// Only R, G and B are saved, and getValues rebuilds the color with Color.FromArgb(r, g, b), so
    /// any alpha is lost and the result is fully opaque.
    /// </summary>
    private Color      _backColor;
    private bool       _gray;
    /// <summary>
    /// Index into the cloud count combo box, so 0 is low, 1 medium and 2 high, following the order
    /// SetText adds the items.
    /// </summary>
    private int        _cloudNumber;

    private bool       _logoEnabled;
    private string     _logo;

    /// <summary>
    /// The image fields are set only by getValues or the advanced dialog; initValues leaves them at
    /// their type defaults (null, 0 and false).
    /// </summary>
    private string     _fgImage;
    private int        _fgImageMode;
    private int        _fgImageWidth;
    private int        _fgImageHeight;
    private bool       _fgImageEnabled;

    private string     _bgImage;
    private int        _bgImageMode;
    private int        _bgImageWidth;
    private int        _bgImageHeight;
    private bool       _bgImageEnabled;

    // UI
    private SEForms.Forms.SEColorControl _backColorPictureBox;
    private SEForms.Forms.SEComboBox _cloudNumberComboBox;
    private SEForms.Forms.SELabel _cloudNumberLabel;
    private SEForms.Forms.SELabel _backColorLabel;
    private SEForms.Forms.SEComboBox _comboCloudColor;
    private SEForms.Forms.SELabel _labelCloudColor;
    private SEForms.Forms.SEGroupBox _logoGroupBox;
    private SEForms.Forms.SEButton _logoButton;
    private SEForms.Forms.SEPictureBox _logoPictureBox;
    private SEForms.Forms.SECheckBox _logoEnableCheckBox;
    private SEForms.Forms.SEButton _advancedButton;

    public BG_Clouds()
    { 
      InitializeComponent();
      SetText();
    }
    
    public BG_Clouds(GalleNia.DataHandling.SEBackground back)
      : base(back)
    { 
      // InitializeComponent must run before SetText, which writes into the controls it creates.
      InitializeComponent();
      SetText();
      BaseBackgroundInit();
    }
    
    #region UI

    private void SetText()
    {
      _backColorLabel.Text       = GalleNia.Properties.Resources.BackgroundColorLabel;
      _cloudNumberLabel.Text     = GalleNia.Properties.Resources.CloudNumberLabel;
      _labelCloudColor.Text      = GalleNia.Properties.Resources.CloudColorLabel;
      _cloudNumberComboBox.AddItem(GalleNia.Properties.Resources.CloudNumberLow);
      _cloudNumberComboBox.AddItem(GalleNia.Properties.Resources.CloudNumberMedium);
      _cloudNumberComboBox.AddItem(GalleNia.Properties.Resources.CloudNumberHigh);
      // White is index 0 and gray is index 1, and both updateGUI and the cloud color handler rely
      // on this order for the _gray flag.
      _comboCloudColor.AddItem(GalleNia.Properties.Resources.CloudColorWhite);
      _comboCloudColor.AddItem(GalleNia.Properties.Resources.CloudColorGray);
      _logoGroupBox.Text         = GalleNia.Properties.Resources.LogoGroupBox;
      _logoButton.Text           = GalleNia.Properties.Resources.ChooseLabel;
      _logoEnableCheckBox.Text   = GalleNia.Properties.Resources.BackgroundImageCheck;
      _advancedButton.Text       = GalleNia.Properties.Resources.advancedSettingsButtonText;
    }

    #endregion

    #region Transformations from UI to Internal Values (and vice-versa)

    private void _chooseBackButton_Click(object sender, EventArgs e)
    {
      // This handler is wired to the color control's ColorChanged event, not to a button click.
      _backColor=_backColorPictureBox.Color;
      ValuesToParameter();
    }

    private void _viewComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      _cloudNumber=_cloudNumberComboBox.SelectedIndex;
      ValuesToParameter();
    }

    protected override void initValues()
    {
      // The defaults are a blue back color, the medium cloud count and white clouds with no logo.
      _backColor   = Color.FromArgb(35,105,185);
      _gray        = false;
      _cloudNumber = 1;
      _logoEnabled = false;
      _logo        = string.Empty;
    }

    /// <summary>
    /// Update GUI
    /// </summary>
    protected override void updateGUI()
    {
      _backColorPictureBox.Color    = _backColor;
      _cloudNumberComboBox.SelectedIndex = _cloudNumber;
      
      if (_gray)
      {
        _comboCloudColor.SelectedIndex = 1;
      }
      else
      {
        _comboCloudColor.SelectedIndex = 0;
      }

      _logoEnableCheckBox.Checked=_logoEnabled;
      // The choose button follows the checkbox, so a logo can only be picked while the logo is
      // enabled.
      _logoButton.Enabled=_logoEnabled;
      // The preview loads only for a non-empty path with the logo turned on; a disabled logo keeps
      // its path but shows nothing.
      if(_logo!=null && _logo!=String.Empty && _logoEnabled)
      {
        _logoPictureBox.Image = GeneralTool.LoadImageFromFile(GeneralTool.AddFullPath(_logo));
      }
      else
      {
        _logoPictureBox.Image = null;
      }
    }

    /// <summary>
    /// Update Local Structure
    /// </summary>
    /// <param name="p">Current transformation</param>
    protected override void getValues(DataHandling.ParameterParser p)
    {
      // Reads in the order setValues writes: three color values, cloud count, gray flag, logo flag
      // and path, then flag, path, mode, width and height for the foreground image, and the same
      // again for the background image.
      int a = p.GetInt();
      int b = p.GetInt();
      int c = p.GetInt();

      _backColor   = Color.FromArgb(a, b, c);
      _cloudNumber = p.GetInt();
      // Only 1 reads as true; any other stored number reads as false.
      _gray        = (p.GetInt()==1 ? true : false);
      _logoEnabled = (p.GetInt()==1 ? true : false);
      _logo        = p.GetPath();

      _fgImageEnabled = (p.GetInt()==1 ? true : false);
      _fgImage        = p.GetPath();
      _fgImageMode    = p.GetInt();
      _fgImageWidth   = p.GetInt();
      _fgImageHeight  = p.GetInt();

      _bgImageEnabled = (p.GetInt() == 1 ? true : false);
      _bgImage        = p.GetPath();
      _bgImageMode    = p.GetInt();
      _bgImageWidth   = p.GetInt();
      _bgImageHeight  = p.GetInt();
    }

    /// <summary>
    /// Update Parameters
    /// </summary>
    /// <param name="p">Current transformation</param>
    protected override void setValues(DataHandling.ParameterParser p)
    {
      // Flags are written as 1 or 0 so that getValues and SetMediaList can read them back with the
      // == 1 test.
      p.SetInt(_backColor.R);
      p.SetInt(_backColor.G);
      p.SetInt(_backColor.B);
      p.SetInt(_cloudNumber);
      if(_gray)
        p.SetInt(1);
      else 
        p.SetInt(0);
      if (_logoEnabled)
        p.SetInt(1);
      else
        p.SetInt(0);
      p.SetString(_logo);

      if(_fgImageEnabled)
        p.SetInt(1);
      else
        p.SetInt(0);
      p.SetString(_fgImage);
      p.SetInt(_fgImageMode);
      p.SetInt(_fgImageWidth);
      p.SetInt(_fgImageHeight);

      if (_bgImageEnabled)
        p.SetInt(1);
      else
        p.SetInt(0);
      p.SetString(_bgImage);
      p.SetInt(_bgImageMode);
      p.SetInt(_bgImageWidth);
      p.SetInt(_bgImageHeight);


      // A disabled image reaches MainForm as a null path, while its path and sizes are still
      // written to the parameters above, so they return when it is enabled again.
      string fgiStr = null;
      if (_fgImageEnabled)
        fgiStr = _fgImage;

      string bgiStr = null;
      if (_bgImageEnabled)
        bgiStr = _bgImage;

      MainForm.Instance().setBackColor(_backColor, bgiStr, _bgImageWidth, _bgImageHeight, _bgImageMode, fgiStr, _fgImageWidth, _fgImageHeight, _fgImageMode);
    }

    public static void SetMediaList(GalleNia.DataHandling.SEBackground b)
    {
      // Reads a background's stored parameters without needing an editor instance.
      DataHandling.ParameterParser p = new GalleNia.DataHandling.ParameterParser(b.Parameters);

      // Skips the three color values, the cloud count and the gray flag.
      p.GetInt();
      p.GetInt();
      p.GetInt();
      p.GetInt();
      p.GetInt();

      bool l = (p.GetInt() == 1 ? true : false);
      string logo = p.GetPath();
      bool fi = (p.GetInt() == 1 ? true : false);
      string fgImage = p.GetPath();
      // Skips the foreground image mode, width and height.
      p.GetInt();
      p.GetInt();
      p.GetInt();
      bool bi = (p.GetInt() == 1 ? true : false);
      string bgImage = p.GetPath();

      b.ClearMediaList();
      // The logo is added only when enabled with a non-empty path; the foreground and background
      // paths are added whenever their flags are set.
      if (l && logo!=null && logo != string.Empty)
        b.AddToMediaList(logo);
      if (fi)
        b.AddToMediaList(fgImage);
      if (bi)
        b.AddToMediaList(bgImage);
    }

    #endregion

    private void _comboCloudColor_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Index 1 is the gray entry; every other index gives white.
      _gray=(_comboCloudColor.SelectedIndex==1) ? true : false;
      ValuesToParameter();
    }

    private void _logoButton_Click(object sender, EventArgs e)
    {
      SEForms.Forms.SEOpenDialog od = new SEForms.Forms.SEOpenDialog();
      od.SetFilter(GalleNia.Properties.Resources.FilterImages);
      if (od.Show())
      {
         // The chosen file goes through ResizeImageEx, and the filename it reports, not the chosen
         // one, becomes the stored name through GetTmpFilename.
         string filename = GeneralTool.GetFilename(od.Filename);
         GeneralTool.TImageInfo info = GeneralTool.ResizeImageEx(od.Filename,filename);
         string realfilename = info.filename;

         _logo=GeneralTool.GetTmpFilename(realfilename);
         ValuesToParameter();

         updateGUI();
      }
    }

    /// <summary>
    /// Refreshing the GUI keeps the choose button and preview in step with the new checked state.
    /// </summary>
    private void _logoEnableCheckBox_CheckedChanged(object sender, EventArgs e)
    {
       _logoEnabled=_logoEnableCheckBox.Checked;
       ValuesToParameter();
       updateGUI();
    }

    private void _advancedButton_Click(object sender, EventArgs e)
    {
      // All ten image settings are copied into the dialog and copied back only when ShowModal
      // returns true; otherwise the fields and parameters stay unchanged.
      StdAdvancedDlg2 dlg=new StdAdvancedDlg2();
      dlg.ForegroundImage=_fgImage;
      dlg.ForegroundImageHeight=_fgImageHeight;
      dlg.ForegroundImageWidth=_fgImageWidth;
      dlg.ForegroundImageEnabled=_fgImageEnabled;
      dlg.ForegroundImageMode=_fgImageMode;
      dlg.Background_Image=_bgImage;
      dlg.BackgroundImageHeight=_bgImageHeight;
      dlg.BackgroundImageWidth=_bgImageWidth;
      dlg.BackgroundImageEnabled=_bgImageEnabled;
      dlg.BackgroundImageMode=_bgImageMode;

      if(dlg.ShowModal())
      {
        _fgImage=dlg.ForegroundImage;
        _fgImageEnabled=dlg.ForegroundImageEnabled;
        _fgImageHeight=dlg.ForegroundImageHeight;
        _fgImageWidth=dlg.ForegroundImageWidth;
        _fgImageMode = dlg.ForegroundImageMode;
        _bgImage=dlg.Background_Image;
        _bgImageEnabled=dlg.BackgroundImageEnabled;
        _bgImageHeight=dlg.BackgroundImageHeight;
        _bgImageWidth=dlg.BackgroundImageWidth;
        _bgImageMode = dlg.BackgroundImageMode;
        ValuesToParameter();
      }
    }

    /// <summary>
    /// Both the logo button and the logo picture box open the logo chooser, and the combo boxes
    /// report changes through their Clicked event.
    /// </summary>
    private void InitializeComponent()
    {
      this._backColorPictureBox = new SEForms.Forms.SEColorControl();
      this._cloudNumberComboBox = new SEForms.Forms.SEComboBox();
      this._cloudNumberLabel = new SEForms.Forms.SELabel();
      this._backColorLabel = new SEForms.Forms.SELabel();
      this._comboCloudColor = new SEForms.Forms.SEComboBox();
      this._labelCloudColor = new SEForms.Forms.SELabel();
      this._logoGroupBox = new SEForms.Forms.SEGroupBox();
      this._logoButton = new SEForms.Forms.SEButton();
      this._logoPictureBox = new SEForms.Forms.SEPictureBox();
      this._logoEnableCheckBox = new SEForms.Forms.SECheckBox();
      this._advancedButton = new SEForms.Forms.SEButton();
      this._backColorPictureBox.Location = new System.Drawing.Point(149, 8);
      this._backColorPictureBox.Size = new System.Drawing.Size(109, 21);
      this._backColorPictureBox.ColorChanged += new System.EventHandler(this._chooseBackButton_Click);
      this._cloudNumberComboBox.Location = new System.Drawing.Point(149, 32);
      this._cloudNumberComboBox.Size = new System.Drawing.Size(109, 21);
      this._cloudNumberComboBox.Clicked += new System.EventHandler(this._viewComboBox_SelectedIndexChanged);
      this._cloudNumberLabel.AutoSize = true;
      this._cloudNumberLabel.Location = new System.Drawing.Point(6, 35);
      this._cloudNumberLabel.Size = new System.Drawing.Size(41, 13);
      this._backColorLabel.AutoSize = true;
      this._backColorLabel.Location = new System.Drawing.Point(6, 8);
      this._backColorLabel.Size = new System.Drawing.Size(56, 13);
      this._comboCloudColor.Location = new System.Drawing.Point(149, 59);
      this._comboCloudColor.Size = new System.Drawing.Size(109, 21);
      this._comboCloudColor.Clicked += new System.EventHandler(this._comboCloudColor_SelectedIndexChanged);
      this._labelCloudColor.AutoSize = true;
      this._labelCloudColor.Location = new System.Drawing.Point(6, 62);
      this._labelCloudColor.Size = new System.Drawing.Size(41, 13);
      this._logoGroupBox.Add(this._logoButton);
      this._logoGroupBox.Add(this._logoPictureBox);
      this._logoGroupBox.Add(this._logoEnableCheckBox);
      this._logoGroupBox.Location = new System.Drawing.Point(278, 8);
      this._logoGroupBox.Size = new System.Drawing.Size(164, 103);
      this._logoButton.Location = new System.Drawing.Point(83, 70);
      this._logoButton.Size = new System.Drawing.Size(75, 23);
      this._logoButton.Clicked += new System.EventHandler(this._logoButton_Click);
      this._logoPictureBox.Border = true;
      this._logoPictureBox.Location = new System.Drawing.Point(7, 43);
      this._logoPictureBox.Size = new System.Drawing.Size(50, 50);
      this._logoPictureBox.Stretched = true;
      this._logoPictureBox.Clicked += new System.EventHandler(this._logoButton_Click);
      this._logoEnableCheckBox.AutoSize = true;
      this._logoEnableCheckBox.Location = new System.Drawing.Point(7, 20);
      this._logoEnableCheckBox.Size = new System.Drawing.Size(80, 17);
      this._logoEnableCheckBox.Clicked += new System.EventHandler(this._logoEnableCheckBox_CheckedChanged);
      this._advancedButton.Location = new System.Drawing.Point(9, 101);
      this._advancedButton.Size = new System.Drawing.Size(249, 23);
      this._advancedButton.Clicked += new System.EventHandler(this._advancedButton_Click);
      this.Add(this._advancedButton);
      this.Add(this._logoGroupBox);
      this.Add(this._comboCloudColor);
      this.Add(this._labelCloudColor);
      this.Add(this._backColorPictureBox);
      this.Add(this._cloudNumberComboBox);
      this.Add(this._cloudNumberLabel);
      this.Add(this._backColorLabel);
      this.Size = new System.Drawing.Size(504, 161);
    }
  }
}
