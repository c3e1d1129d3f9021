/*
 * Edits an equalizer background made of a back color, an equalizer color, a view mode and an
 * amplitude level. The color handlers store the picked color and then call ValuesToParameter. The
 * combo box handlers store nothing themselves: setValues reads the selected text back through the
 * ConvertViewMode and ConvertAmplitude pairs, which map between stored numbers and resource
 * strings. getValues and setValues keep one order in the parameters: the equalizer color's R, G
 * and B, then the back color's, then view mode and amplitude.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SEForms.Forms;

namespace GalleNia.Backgrounds
{
  public class BG_Equalizer : BaseBackground
  {
    public static int  BASE_BACKGROUND_ID = 10;

    private Color      _backColor;
    private Color      _equaColor;
    /// <summary>
    /// 0 is face, 1 side and 2 moving, as ConvertViewMode maps them.
    /// </summary>
    private int        _viewMode;
    /// <summary>
    /// 0 is the standard level and 1 to 6 are the numbered levels, as ConvertAmplitude maps them.
    /// </summary>
    private int        _amplitude;

    // ui
    private SEForms.Forms.SEColorControl _equaColorPictureBox;
    private SEForms.Forms.SELabel _equaColorLabel;
    private SEForms.Forms.SEColorControl _backColorPictureBox;
    private SEForms.Forms.SEComboBox _viewComboBox;
    private SEForms.Forms.SELabel _viewLabel;
    private SEForms.Forms.SELabel _backColorLabel;
    private SEForms.Forms.SEComboBox _amplitudeComboBox;
    private SEForms.Forms.SELabel _amplitudeLabel;

    public BG_Equalizer()
    { 
      InitializeComponent();
      SetText();
    }
    
    public BG_Equalizer(GalleNia.DataHandling.SEBackground back)
      : base(back)
    { 
      InitializeComponent();
      SetText();
      BaseBackgroundInit();
    }
    
    #region UI

    /// <summary>
    /// Runs after InitializeComponent in both constructors, so these resource texts replace the
    /// label texts set there.
    /// </summary>
    private void SetText()
    {
      _backColorLabel.Text       = GalleNia.Properties.Resources.BackgroundColorLabel;
      _equaColorLabel.Text       = GalleNia.Properties.Resources.EquaColorLabel;
      _viewLabel.Text            = GalleNia.Properties.Resources.EquaViewLabel;
      _viewComboBox.AddItem(GalleNia.Properties.Resources.EquaViewFaceItem);
      _viewComboBox.AddItem(GalleNia.Properties.Resources.EquaViewSideItem);
      _viewComboBox.AddItem(GalleNia.Properties.Resources.EquaViewMovingItem);

      _amplitudeLabel.Text = GalleNia.Properties.Resources.Amplitude;
      // The list shows 6, 5, 4, standard, 1, 2, 3, but the stored number comes from the item's
      // text, not its position; for example the top item stores 6 and the fourth stores 0.
      _amplitudeComboBox.AddItem(GalleNia.Properties.Resources.Amplitude6);
      _amplitudeComboBox.AddItem(GalleNia.Properties.Resources.Amplitude5);
      _amplitudeComboBox.AddItem(GalleNia.Properties.Resources.Amplitude4);
      _amplitudeComboBox.AddItem(GalleNia.Properties.Resources.AmplitudeStandard);
      _amplitudeComboBox.AddItem(GalleNia.Properties.Resources.Amplitude1);
      _amplitudeComboBox.AddItem(GalleNia.Properties.Resources.Amplitude2);
      _amplitudeComboBox.AddItem(GalleNia.Properties.Resources.Amplitude3);
    }

    #endregion

    #region Transformations from UI to Internal Values (and vice-versa)

    private void _backColorPictureBox_ColorChanged(object sender, EventArgs e)
    {
      _backColor = _backColorPictureBox.Color;
      ValuesToParameter();
    }

    private void _equaColorPictureBox_ColorChanged(object sender, EventArgs e)
    {
      _equaColor = _equaColorPictureBox.Color;
      ValuesToParameter();
    }

    private void _viewComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      // The new mode is not kept here; setValues takes it from the combo box's selected item.
      ValuesToParameter();
    }

    protected override void initValues()
    {
      _backColor = Color.FromArgb(0, 0, 0);
      _equaColor = Color.FromArgb(172, 89, 255);
      _viewMode  = 0;
      _amplitude = 0;
    }

    /// <summary>
    /// Update GUI
    /// </summary>
    protected override void updateGUI()
    {
      _backColorPictureBox.Color = _backColor;
      _equaColorPictureBox.Color = _equaColor;
      // Selection is made by item text, so the stored number goes through ConvertViewMode first.
      _viewComboBox.SelectedItem = ConvertViewMode(_viewMode);
      _amplitudeComboBox.SelectedItem = ConvertAmplitude(_amplitude);
    }

    /// <summary>
    /// Update Local Structure
    /// </summary>
    /// <param name="p">Current transformation</param>
    protected override void getValues(DataHandling.ParameterParser p)
    {
      // The equalizer color comes first in the parameters and the back color second, matching
      // setValues.
      int a = p.GetInt();
      int b = p.GetInt();
      int c = p.GetInt();
      _equaColor = Color.FromArgb(a, b, c);

      int d = p.GetInt();
      int e = p.GetInt();
      int f = p.GetInt();
      _backColor = Color.FromArgb(d, e, f);

      _viewMode  = p.GetInt();
      _amplitude = p.GetInt();
    }

    /// <summary>
    /// Update Parameters
    /// </summary>
    /// <param name="p">Current transformation</param>
    protected override void setValues(DataHandling.ParameterParser p)
    {
      p.SetInt(_equaColor.R);
      p.SetInt(_equaColor.G);
      p.SetInt(_equaColor.B);
      p.SetInt(_backColor.R);
      p.SetInt(_backColor.G);
      p.SetInt(_backColor.B);
      // The field is refreshed from the current selection before it is written, so text that
      // matches no item is saved as 0.
      _viewMode = ConvertViewMode( _viewComboBox.SelectedItem );
      p.SetInt(_viewMode);
      _amplitude = ConvertAmplitude(_amplitudeComboBox.SelectedItem);
      p.SetInt(_amplitude);

      // Only the back color goes to the main form; the equalizer color, view mode and amplitude
      // are only stored.
      MainForm.Instance().setBackColor(_backColor);
    }

    /// <summary>
    /// The equalizer uses no files, so its media list is only cleared.
    /// </summary>
    public static void SetMediaList(GalleNia.DataHandling.SEBackground b)
    {
      b.ClearMediaList();
    }

    #endregion

    #region Private

    private string ConvertViewMode(int r)
    {
      if (r == 0)
        return  GalleNia.Properties.Resources.EquaViewFaceItem;
      if (r == 1)
        return  GalleNia.Properties.Resources.EquaViewSideItem;
      if (r == 2)
        return GalleNia.Properties.Resources.EquaViewMovingItem;
      // Numbers outside 0 to 2 give a text that matches no combo item.
      return "<UNKNOWN>";
    }

    private int ConvertViewMode(string r)
    {
      if (r == GalleNia.Properties.Resources.EquaViewFaceItem)
        return 0;
      if (r == GalleNia.Properties.Resources.EquaViewSideItem)
        return 1;
      if (r == GalleNia.Properties.Resources.EquaViewMovingItem)
        return 2;
      // Unrecognized text falls back to 0, the face view.
      return 0;
    }

    private string ConvertAmplitude(int r)
    {
      if (r == 0)
        return GalleNia.Properties.Resources.AmplitudeStandard;
      if (r == 1)
        return GalleNia.Properties.Resources.Amplitude1;
      if (r == 2)
        return GalleNia.Properties.Resources.Amplitude2;
      if (r == 3)
        return GalleNia.Properties.Resources.Amplitude3;
      if (r == 4)
        return GalleNia.Properties.Resources.Amplitude4;
      if (r == 5)
        return GalleNia.Properties.Resources.Amplitude5;
      if (r == 6)
        return GalleNia.Properties.Resources.Amplitude6;
      return "<UNKNOWN>";
    }

    private int ConvertAmplitude(string r)
    {
      if (r == GalleNia.Properties.Resources.AmplitudeStandard)
        return 0;
      if (r == GalleNia.Properties.Resources.Amplitude1)
        return 1;
      if (r == GalleNia.Properties.Resources.Amplitude2)
        return 2;
      if (r == GalleNia.Properties.Resources.Amplitude3)
        return 3;
      if (r == GalleNia.Properties.Resources.Amplitude4)
        return 4;
      if (r == GalleNia.Properties.Resources.Amplitude5)
        return 5;
      if (r == GalleNia.Properties.Resources.Amplitude6)
        return 6;
      // Unrecognized text falls back to 0, the standard level.
      return 0;
    }

    #endregion

    private void _amplitudeComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      ValuesToParameter();
    }

    /// <summary>
    /// The label texts set here are overwritten by SetText, and the combo boxes report changes
    /// through their Clicked event.
    /// </summary>
    private void InitializeComponent()
    {
      this._equaColorPictureBox = new SEForms.Forms.SEColorControl();
      this._equaColorLabel = new SEForms.Forms.SELabel();
      this._backColorPictureBox = new SEForms.Forms.SEColorControl();
      this._viewComboBox = new SEForms.Forms.SEComboBox();
      this._viewLabel = new SEForms.Forms.SELabel();
      this._backColorLabel = new SEForms.Forms.SELabel();
      this._amplitudeComboBox = new SEForms.Forms.SEComboBox();
      this._amplitudeLabel = new SEForms.Forms.SELabel();
      this._equaColorPictureBox.Location = new System.Drawing.Point(132, 37);
      this._equaColorPictureBox.Size = new System.Drawing.Size(109, 21);
      this._equaColorPictureBox.ColorChanged += new System.EventHandler(this._equaColorPictureBox_ColorChanged);
      this._equaColorLabel.AutoSize = true;
      this._equaColorLabel.Location = new System.Drawing.Point(6, 37);
      this._equaColorLabel.Size = new System.Drawing.Size(56, 13);
      this._equaColorLabel.Text = "First Color:";
      this._backColorPictureBox.Location = new System.Drawing.Point(132, 8);
      this._backColorPictureBox.Size = new System.Drawing.Size(109, 21);
      this._backColorPictureBox.ColorChanged += new System.EventHandler(this._backColorPictureBox_ColorChanged);
      this._viewComboBox.Location = new System.Drawing.Point(132, 61);
      this._viewComboBox.Size = new System.Drawing.Size(166, 21);
      this._viewComboBox.Clicked += new System.EventHandler(this._viewComboBox_SelectedIndexChanged);
      this._viewLabel.AutoSize = true;
      this._viewLabel.Location = new System.Drawing.Point(6, 64);
      this._viewLabel.Size = new System.Drawing.Size(41, 13);
      this._viewLabel.Text = "Shape:";
      this._backColorLabel.AutoSize = true;
      this._backColorLabel.Location = new System.Drawing.Point(6, 8);
      this._backColorLabel.Size = new System.Drawing.Size(56, 13);
      this._backColorLabel.Text = "First Color:";
      this._amplitudeComboBox.Location = new System.Drawing.Point(132, 88);
      this._amplitudeComboBox.Size = new System.Drawing.Size(166, 21);
      this._amplitudeComboBox.Clicked += new System.EventHandler(this._amplitudeComboBox_SelectedIndexChanged);
      this._amplitudeLabel.AutoSize = true;
      this._amplitudeLabel.Location = new System.Drawing.Point(6, 91);
      this._amplitudeLabel.Size = new System.Drawing.Size(41, 13);
      this._amplitudeLabel.Text = "Shape:";
      this.Add(this._amplitudeComboBox);
      this.Add(this._amplitudeLabel);
      this.Add(this._equaColorPictureBox);
      this.Add(this._equaColorLabel);
      this.Add(this._backColorPictureBox);
      this.Add(this._viewComboBox);
      this.Add(this._viewLabel);
      this.Add(this._backColorLabel);
      this.Size = new System.Drawing.Size(301, 129);
    }
  }
}
