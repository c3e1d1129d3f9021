/*
 * Modal dialog that edits six per-face times, with one numeric field per face in seconds, one
 * decimal place and a minimum of 0.1. FaceTimes is the exchange point. The caller assigns
 * milliseconds before showing the dialog; each value is clamped to 100–100000 and displayed as
 * seconds. The caller reads the values back as milliseconds afterwards. OK and Cancel record the
 * outcome in DialogClosedWithOk and close the form.
 */
using System;
using SEForms.Forms;

namespace GalleNia.SEControls.SEPropertyGrid.Editors
{
  class CubeAnimEffectEditorSettingsDlg : SEForm
  {
    private SEButton              _cancelButton;
    private SEButton              _OkButton;
    private SELabel               _labelFace1;
    private SEGroupBox            _faceTimeGroupBox;
    private SELabel               _labelSeconds6;
    private SENumericUpDown       _faceTimeValue6;
    private SELabel               _labelFace6;
    private SELabel               _labelSeconds5;
    private SENumericUpDown       _faceTimeValue5;
    private SELabel               _labelFace5;
    private SELabel               _labelSeconds4;
    private SENumericUpDown       _faceTimeValue4;
    private SELabel               _labelFace4;
    private SELabel               _labelSeconds3;
    private SENumericUpDown       _faceTimeValue3;
    private SELabel               _labelFace3;
    private SELabel               _labelSeconds2;
    private SENumericUpDown       _faceTimeValue2;
    private SELabel               _labelFace2;
    private SELabel               _labelSeconds1;
    private SENumericUpDown       _faceTimeValue1;

    public CubeAnimEffectEditorSettingsDlg() : base(295, 289, false, true, (SEForm)MainForm.Instance())
    {
      InitializeComponent();
      // SetText has to run after InitializeComponent, because the labels only exist then, and it
      // overwrites the "[s]" text set there with the resource string.
      SetText();
    }

    private void SetText()
    {
      _OkButton.Text                  = Properties.Resources.okLabel;
      _cancelButton.Text              = Properties.Resources.cancelButton;
      _labelSeconds1.Text             = Properties.Resources.SecondsLabel;
      _labelSeconds2.Text             = Properties.Resources.SecondsLabel;
      _labelSeconds3.Text             = Properties.Resources.SecondsLabel;
      _labelSeconds4.Text             = Properties.Resources.SecondsLabel;
      _labelSeconds5.Text             = Properties.Resources.SecondsLabel;
      _labelSeconds6.Text             = Properties.Resources.SecondsLabel;
      Text                            = Properties.Resources.CubeAnimEffectSettingsTitle;
      _faceTimeGroupBox.Text          = Properties.Resources.CubeAnimEffectSettingsTitle;
      _labelFace1.Text                = Properties.Resources.CubeAnimEffectSettingsFace + "1:";
      _labelFace2.Text                = Properties.Resources.CubeAnimEffectSettingsFace + "2:";
      _labelFace3.Text                = Properties.Resources.CubeAnimEffectSettingsFace + "3:";
      _labelFace4.Text                = Properties.Resources.CubeAnimEffectSettingsFace + "4:";
      _labelFace5.Text                = Properties.Resources.CubeAnimEffectSettingsFace + "5:";
      _labelFace6.Text                = Properties.Resources.CubeAnimEffectSettingsFace + "6:";
    }

    /// <summary>
    /// Both accessors handle exactly six faces, in the fixed order of fields 1 to 6.
    /// </summary>
    public int[] FaceTimes
    {
      get
      {
        int[] times = new int[6];
        // Seconds are scaled to milliseconds and truncated by the cast, so 2.5 becomes 2500.
        times[0] = (int)(_faceTimeValue1.Value * 1000);
        times[1] = (int)(_faceTimeValue2.Value * 1000);
        times[2] = (int)(_faceTimeValue3.Value * 1000);
        times[3] = (int)(_faceTimeValue4.Value * 1000);
        times[4] = (int)(_faceTimeValue5.Value * 1000);
        times[5] = (int)(_faceTimeValue6.Value * 1000);
        return times;
      }
      set
      {
        float[] times = new float[6];
        for (int i = 0; i < 6; ++i)
        {
          // The assigned array needs at least six elements; a shorter array throws an
          // IndexOutOfRangeException.
          int time = value[i];
          // Values are clamped to 100–100000 ms, which is 0.1–100 s; for example, 50 shows as 0.1
          // and 250000 shows as 100.0.
          if (time < 100)
          {
            time = 100;
          }
          if (time > 100000)
          {
            time = 100000;
          }
          // Float division turns milliseconds into seconds, so 1500 becomes 1.5.
          times[i] = ((float)time) / 1000;
        }
        _faceTimeValue1.Value = times[0];
        _faceTimeValue2.Value = times[1];
        _faceTimeValue3.Value = times[2];
        _faceTimeValue4.Value = times[3];
        _faceTimeValue5.Value = times[4];
        _faceTimeValue6.Value = times[5];
      }
    }

    /// <summary>
    /// The six rows are spaced 26 pixels apart, starting at y=28 inside the group box, and every
    /// field starts at 1 second. The OK and Cancel handlers set DialogClosedWithOk before calling
    /// Close.
    /// </summary>
    private void InitializeComponent()
    {
      this._cancelButton = new SEForms.Forms.SEButton();
      this._OkButton = new SEForms.Forms.SEButton();
      this._labelFace1 = new SEForms.Forms.SELabel();
      this._faceTimeGroupBox = new SEForms.Forms.SEGroupBox();
      this._labelSeconds6 = new SEForms.Forms.SELabel();
      this._faceTimeValue6 = new SEForms.Forms.SENumericUpDown();
      this._labelFace6 = new SEForms.Forms.SELabel();
      this._labelSeconds5 = new SEForms.Forms.SELabel();
      this._faceTimeValue5 = new SEForms.Forms.SENumericUpDown();
      this._labelFace5 = new SEForms.Forms.SELabel();
      this._labelSeconds4 = new SEForms.Forms.SELabel();
      this._faceTimeValue4 = new SEForms.Forms.SENumericUpDown();
      this._labelFace4 = new SEForms.Forms.SELabel();
      this._labelSeconds3 = new SEForms.Forms.SELabel();
      this._faceTimeValue3 = new SEForms.Forms.SENumericUpDown();
      this._labelFace3 = new SEForms.Forms.SELabel();
      this._labelSeconds2 = new SEForms.Forms.SELabel();
      this._faceTimeValue2 = new SEForms.Forms.SENumericUpDown();
      this._labelFace2 = new SEForms.Forms.SELabel();
      this._labelSeconds1 = new SEForms.Forms.SELabel();
      this._faceTimeValue1 = new SEForms.Forms.SENumericUpDown();
      this._cancelButton.Location = new System.Drawing.Point(206, 256);
      this._cancelButton.Size = new System.Drawing.Size(75, 23);
      this._cancelButton.Clicked += ((object sender, EventArgs e) =>
      {
        this.DialogClosedWithOk = false;
        this.Close();
      });
      this._OkButton.Location = new System.Drawing.Point(117, 256);
      this._OkButton.Size = new System.Drawing.Size(75, 23);
      this._OkButton.Clicked += ((object sender, EventArgs e) =>
      {
        this.DialogClosedWithOk = true;
        this.Close();
      });
      this._labelFace1.AutoSize = true;
      this._labelFace1.Location = new System.Drawing.Point(26, 30);
      this._labelFace1.Size = new System.Drawing.Size(35, 13);
      this._faceTimeGroupBox.Add(this._labelSeconds6);
      this._faceTimeGroupBox.Add(this._faceTimeValue6);
      this._faceTimeGroupBox.Add(this._labelFace6);
      this._faceTimeGroupBox.Add(this._labelSeconds5);
      this._faceTimeGroupBox.Add(this._faceTimeValue5);
      this._faceTimeGroupBox.Add(this._labelFace5);
      this._faceTimeGroupBox.Add(this._labelSeconds4);
      this._faceTimeGroupBox.Add(this._faceTimeValue4);
      this._faceTimeGroupBox.Add(this._labelFace4);
      this._faceTimeGroupBox.Add(this._labelSeconds3);
      this._faceTimeGroupBox.Add(this._faceTimeValue3);
      this._faceTimeGroupBox.Add(this._labelFace3);
      this._faceTimeGroupBox.Add(this._labelSeconds2);
      this._faceTimeGroupBox.Add(this._faceTimeValue2);
      this._faceTimeGroupBox.Add(this._labelFace2);
      this._faceTimeGroupBox.Add(this._labelSeconds1);
      this._faceTimeGroupBox.Add(this._faceTimeValue1);
      this._faceTimeGroupBox.Add(this._labelFace1);
      this._faceTimeGroupBox.Location = new System.Drawing.Point(12, 12);
      this._faceTimeGroupBox.Size = new System.Drawing.Size(269, 201);
      this._labelSeconds6.AutoSize = true;
      this._labelSeconds6.Location = new System.Drawing.Point(186, 160);
      this._labelSeconds6.Size = new System.Drawing.Size(41, 13);
      this._faceTimeValue6.DecimalPlaces = 1;
      this._faceTimeValue6.Location = new System.Drawing.Point(106, 158);
      this._faceTimeValue6.Min = 0.1f;
      this._faceTimeValue6.Size = new System.Drawing.Size(74, 20);
      this._faceTimeValue6.Value = 1F;
      this._labelFace6.AutoSize = true;
      this._labelFace6.Location = new System.Drawing.Point(26, 160);
      this._labelFace6.Size = new System.Drawing.Size(41, 13);
      this._labelSeconds5.AutoSize = true;
      this._labelSeconds5.Location = new System.Drawing.Point(186, 134);
      this._labelSeconds5.Size = new System.Drawing.Size(35, 13);
      this._faceTimeValue5.DecimalPlaces = 1;
      this._faceTimeValue5.Location = new System.Drawing.Point(106, 132);
      this._faceTimeValue5.Min = 0.1f;
      this._faceTimeValue5.Size = new System.Drawing.Size(74, 20);
      this._faceTimeValue5.Value = 1F;
      this._labelFace5.AutoSize = true;
      this._labelFace5.Location = new System.Drawing.Point(26, 134);
      this._labelFace5.Size = new System.Drawing.Size(41, 13);
      this._labelSeconds4.AutoSize = true;
      this._labelSeconds4.Location = new System.Drawing.Point(186, 108);
      this._labelSeconds4.Size = new System.Drawing.Size(35, 13);
      this._faceTimeValue4.DecimalPlaces = 1;
      this._faceTimeValue4.Location = new System.Drawing.Point(106, 106);
      this._faceTimeValue4.Min = 0.1f;
      this._faceTimeValue4.Size = new System.Drawing.Size(74, 20);
      this._faceTimeValue4.Value = 1F;
      this._labelFace4.AutoSize = true;
      this._labelFace4.Location = new System.Drawing.Point(26, 108);
      this._labelFace4.Size = new System.Drawing.Size(35, 13);
      this._labelSeconds3.AutoSize = true;
      this._labelSeconds3.Location = new System.Drawing.Point(186, 82);
      this._labelSeconds3.Size = new System.Drawing.Size(18, 13);
      this._labelSeconds3.Text = "[s]";
      this._faceTimeValue3.DecimalPlaces = 1;
      this._faceTimeValue3.Location = new System.Drawing.Point(106, 80);
      this._faceTimeValue3.Min = 0.1f;
      this._faceTimeValue3.Size = new System.Drawing.Size(74, 20);
      this._faceTimeValue3.Value = 1F;
      this._labelFace3.AutoSize = true;
      this._labelFace3.Location = new System.Drawing.Point(26, 82);
      this._labelFace3.Size = new System.Drawing.Size(35, 13);
      this._labelSeconds2.AutoSize = true;
      this._labelSeconds2.Location = new System.Drawing.Point(186, 56);
      this._labelSeconds2.Size = new System.Drawing.Size(18, 13);
      this._labelSeconds2.Text = "[s]";
      this._faceTimeValue2.DecimalPlaces = 1;
      this._faceTimeValue2.Location = new System.Drawing.Point(106, 54);
      this._faceTimeValue2.Min = 0.1f;
      this._faceTimeValue2.Size = new System.Drawing.Size(74, 20);
      this._faceTimeValue2.Value = 1F;
      this._labelFace2.AutoSize = true;
      this._labelFace2.Location = new System.Drawing.Point(26, 56);
      this._labelFace2.Size = new System.Drawing.Size(35, 13);
      this._labelSeconds1.AutoSize = true;
      this._labelSeconds1.Location = new System.Drawing.Point(186, 30);
      this._labelSeconds1.Size = new System.Drawing.Size(18, 13);
      this._labelSeconds1.Text = "[s]";
      this._faceTimeValue1.DecimalPlaces = 1;
      this._faceTimeValue1.Location = new System.Drawing.Point(106, 28);
      this._faceTimeValue1.Min = 0.1f;
      this._faceTimeValue1.Size = new System.Drawing.Size(74, 20);
      this._faceTimeValue1.Value = 1F;
      this.Controls.Add(this._faceTimeGroupBox);
      this.Controls.Add(this._OkButton);
      this.Controls.Add(this._cancelButton);
    }
  }
}
