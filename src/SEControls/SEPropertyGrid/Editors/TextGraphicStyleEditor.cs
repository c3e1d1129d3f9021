/*
 * Edits a text style (fill color with an optional gradient, outline width, and outline color with
 * an optional gradient) through a panel of property-grid controls. Every change is written back to
 * the edited object by reflection. Style templates are kept as one tab-separated string under a
 * registry key; each entry is parsed into a TTextStyle and shown in a combo as a preview image.
 * Each control handler changes one field of the shared _value, re-selects the template whose
 * serialized form matches, then stores the value. Right-clicking the combo saves or deletes a
 * template, rewrites the registry string and reloads the combo.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using GalleNia.DataHandling.Objects;
using SEForms.Forms;
using GalleNia.Tools;

namespace GalleNia.SEControls.SEPropertyGrid.Editors
{
  /// <summary>
  /// TextGraphicStyleEditor
  /// </summary>
  internal class TextGraphicStyleEditor : BaseEditor
  {
    /// <summary>
    /// Working copy of the edited style. Every handler changes one field of it and then passes the
    /// whole value to SEAttributeReflection.SetValue, so the object always receives the complete
    /// style.
    /// </summary>
    private SEText2DObject.TTextStyle _value;

    public const int ID = 27;

    /// <summary>
    /// Each setting is a label and input pair. Each gradient group adds a checkbox that switches
    /// the color, scale and flip controls below it on or off.
    /// </summary>
    private SELabel _styleLabel = new SELabel();
    private SEComboBox _styleValue = new SEComboBox();

    private SELabel _colorLabel = new SELabel();
    private SEColorControl _colorValue = new SEColorControl();

    private SELabel _gradientLabel = new SELabel();
    private SECheckBox _gradientValue = new SECheckBox();
    private SEColorControl _gradientColor = new SEColorControl();
    private SELabel _gradientScaleLabel = new SELabel();
    private SENumericUpDown _gradientScaleValue = new SENumericUpDown();
    private SELabel _gradientFlipLabel = new SELabel();
    private SECheckBox _gradientFlipValue = new SECheckBox();

    private SELabel _outlineWidthLabel = new SELabel();
    private SENumericUpDown _outlineWidthValue = new SENumericUpDown();

    private SELabel _outlineColorLabel = new SELabel();
    private SEColorControl _outlineColorValue = new SEColorControl();

    private SELabel _outlineGradientLabel = new SELabel();
    private SECheckBox _outlineGradientValue = new SECheckBox();
    private SEColorControl _outlineGradientColor = new SEColorControl();
    private SELabel _outlineGradientScaleLabel = new SELabel();
    private SENumericUpDown _outlineGradientScaleValue = new SENumericUpDown();
    private SELabel _outlineGradientFlipLabel = new SELabel();
    private SECheckBox _outlineGradientFlipValue = new SECheckBox();

    /// <summary>
    /// Parallel to the combo items: UpdateStyleCombo adds to both together, so combo index n is
    /// _styles[n]. _styleValue_Clicked, UpdateSelectedStyle and DeleteCurrentStyle all depend on
    /// that alignment.
    /// </summary>
    private List<SEText2DObject.TTextStyle> _styles = new List<SEText2DObject.TTextStyle>();

    /// <summary>
    /// Init editor
    /// </summary>
    public TextGraphicStyleEditor(SEPropertyItem item)
      : base(item)
    {
      // Reads the current style from the edited property by name; the cast requires the property
      // to hold a TTextStyle.
      _value = (SEText2DObject.TTextStyle)SEAttributeReflection.GetValue(item.Object, item.Name);

      // addPoint gives every label one trailing colon, so a resource that already ends in ':' is
      // not doubled.
      _styleLabel.Text = addPoint(GalleNia.Properties.Resources.BackgroundTypeLabel);
      _colorLabel.Text = addPoint(GalleNia.Properties.Resources.ColorLabel);

      _gradientLabel.Text = addPoint(GalleNia.Properties.Resources.GradientBackground);
      _gradientScaleLabel.Text = addPoint(GalleNia.Properties.Resources.ScaleLabel);
      _gradientFlipLabel.Text = addPoint(GalleNia.Properties.Resources.Tile);

      _outlineWidthLabel.Text = addPoint(GalleNia.Properties.Resources.BorderOutlineWidth);
      _outlineColorLabel.Text = addPoint(GalleNia.Properties.Resources.BorderOutlineColor);
      _outlineGradientLabel.Text = addPoint(GalleNia.Properties.Resources.GradientBackground);
      _outlineGradientScaleLabel.Text = addPoint(GalleNia.Properties.Resources.ScaleLabel);
      _outlineGradientFlipLabel.Text = addPoint(GalleNia.Properties.Resources.Tile);

      // Scale accepts 0.1 to 10 in 0.1 steps with one decimal shown; the preset scales such as
      // 1.7, 2.3 and 3.0 all fall inside this range.
      _gradientScaleValue.Min = 0.1F;
      _gradientScaleValue.Max = 10.0F;
      _gradientScaleValue.Increment = 0.1F;
      _gradientScaleValue.DecimalPlaces = 1;

      _outlineGradientScaleValue.Min = 0.1F;
      _outlineGradientScaleValue.Max = 10.0F;
      _outlineGradientScaleValue.Increment = 0.1F;
      _outlineGradientScaleValue.DecimalPlaces = 1;

      // Outline width is limited to 0..20. A width of 0 is the state that disables every outline
      // color and outline gradient control.
      _outlineWidthValue.Min = 0;
      _outlineWidthValue.Max = 20;

      // The combo shows tall preview images instead of text, so it uses variable item height and a
      // larger drop-down.
      this._styleValue.VariableHeight = true;
      this._styleValue.DropDownHeight = 200;
      this._styleValue.Big = true;

      // The combo must be filled before UpdateSelectedStyle runs, because matching searches
      // _styles. Update copies _value into the controls in between.
      this.UpdateStyleCombo();

      this.Update();

      this.UpdateSelectedStyle();

      // Handlers are attached only after the controls are filled, so assignments made during
      // construction cannot reach them or write the value back.
      this._styleValue.Clicked += new EventHandler(this._styleValue_Clicked);
      this._styleValue.RightClicked += new EventHandler(this._styleValue_RightClicked);

      this._colorValue.ColorChanged += new EventHandler(this._colorValue_ColorChanged);

      this._gradientValue.Clicked += new EventHandler(this._gradientValue_Clicked);
      this._gradientColor.ColorChanged += new EventHandler(this._gradientColor_ColorChanged);
      this._gradientScaleValue.Changed += new EventHandler(this._gradientScaleValue_Changed);
      this._gradientFlipValue.Clicked += new EventHandler(this._gradientFlipValue_Clicked);

      this._outlineWidthValue.Changed += new EventHandler(this._outlineWidthValue_Changed);

      this._outlineColorValue.ColorChanged += new EventHandler(this._outlineColorValue_ColorChanged);

      this._outlineGradientValue.Clicked += new EventHandler(this._outlineGradientValue_Clicked);
      this._outlineGradientColor.ColorChanged += new EventHandler(this._outlineGradientColor_ColorChanged);
      this._outlineGradientScaleValue.Changed += new EventHandler(this._outlineGradientScaleValue_Changed);
      this._outlineGradientFlipValue.Clicked += new EventHandler(this._outlineGradientFlipValue_Clicked);

      // Only adds the controls; their positions and sizes are set later in SEInitLayout.
      this.Add(this._styleLabel);
      this.Add(this._styleValue);

      this.Add(this._colorLabel);
      this.Add(this._colorValue);

      this.Add(this._gradientLabel);
      this.Add(this._gradientValue);
      this.Add(this._gradientColor);
      this.Add(_gradientScaleLabel);
      this.Add(_gradientScaleValue);
      this.Add(_gradientFlipLabel);
      this.Add(_gradientFlipValue);

      this.Add(this._outlineWidthLabel);
      this.Add(this._outlineWidthValue);

      this.Add(this._outlineColorLabel);
      this.Add(this._outlineColorValue);

      this.Add(_outlineGradientLabel);
      this.Add(_outlineGradientValue);
      this.Add(_outlineGradientColor);
      this.Add(_outlineGradientScaleLabel);
      this.Add(_outlineGradientScaleValue);
      this.Add(_outlineGradientFlipLabel);
      this.Add(_outlineGradientFlipValue);
    }

    /// <summary>
    /// Appends a colon if one is missing, e.g. "Color" becomes "Color:" and "Color:" stays as it
    /// is.
    /// </summary>
    private string addPoint(string s)
    {
      if (!s.EndsWith(":")) s += ":";
      return s;
    }

    /// <summary>
    /// Applying a template: nothing happens when no item is selected (-1). A new TTextStyle is
    /// built from the list entry rather than using the entry itself, then the controls are
    /// refreshed and the value is stored.
    /// </summary>
    private void _styleValue_Clicked(object sender, EventArgs e)
    {
      if (this._styleValue.SelectedIndex == -1) return;
      this._value = new SEText2DObject.TTextStyle(this._styles[this._styleValue.SelectedIndex]);

      this.Update();

      SEAttributeReflection.SetValue(this._item.Object, this._item.Name, this._value);
    }

    /// <summary>
    /// Right clicked
    /// </summary>
    private void _styleValue_RightClicked(object sender, EventArgs e)
    {
      // The menu offers Delete when the current value matches a template (UpdateSelectedStyle then
      // leaves an index selected) and Save otherwise, so an identical style is not saved twice.
      // Ids 1 and 2 are read back in m_Clicked.
      SEContextMenu m = new SEContextMenu();
      if (_styleValue.SelectedIndex != -1)
        m.AddItem(2, GalleNia.Properties.Resources.DeleteTemplate);
      else
        m.AddItem(1, GalleNia.Properties.Resources.SaveAsTemplate);
      // The mouse position carried by the event args places the menu.
      MouseEventArgs a = e as MouseEventArgs;
      Point p = a.Location;
      m.Clicked += new EventHandler(m_Clicked);
      m.Show(this, p.X, p.Y);
    }

    /// <summary>
    /// Reads the static LastSelectedId to learn the chosen item. After a save, the reload finds the
    /// appended template equal to _value and selects it. After a delete, the selection normally
    /// clears because no template matches any more.
    /// </summary>
    private void m_Clicked(object sender, EventArgs e)
    {
      if ((int)SEContextMenu.LastSelectedId == 1)
      {
        SaveCurrentStyle();
        UpdateStyleCombo();
        UpdateSelectedStyle();
      }
      else if ((int)SEContextMenu.LastSelectedId == 2)
      {
        // Deletion happens only when the user confirms with Yes; any other answer leaves the
        // registry untouched.
        MessageBoxResults result = SEMessageBox.ShowQuestionYesNo(GalleNia.Properties.Resources.DeleteTemplate + "?", GalleNia.Properties.Resources.DeleteTemplate + "?", MainForm.Instance());
        if (result == MessageBoxResults.Yes)
        {
          DeleteCurrentStyle();
          UpdateStyleCombo();
          UpdateSelectedStyle();
        }
      }
    }

    #region Gradient outline
    /// <summary>
    /// All field handlers follow the same order: write the control value into _value, re-select the
    /// matching template (or clear the selection), then store the value on the object.
    /// </summary>
    private void _outlineGradientFlipValue_Clicked(object sender, EventArgs e)
    {
      this._value._outlineGradient._flip = this._outlineGradientFlipValue.Checked;

      this.UpdateSelectedStyle();

      SEAttributeReflection.SetValue(this._item.Object, this._item.Name, this._value);
    }

    private void _outlineGradientScaleValue_Changed(object sender, EventArgs e)
    {
      this._value._outlineGradient._scale = this._outlineGradientScaleValue.Value;

      this.UpdateSelectedStyle();

      SEAttributeReflection.SetValue(this._item.Object, this._item.Name, this._value);
    }

    private void _outlineGradientColor_ColorChanged(object sender, EventArgs e)
    {
      this._value._outlineGradient._color = this._outlineGradientColor.Color;

      this.UpdateSelectedStyle();

      SEAttributeReflection.SetValue(this._item.Object, this._item.Name, this._value);
    }

    /// <summary>
    /// The outline gradient checkbox switches its color, scale and flip controls on or off together
    /// with its own state.
    /// </summary>
    private void _outlineGradientValue_Clicked(object sender, EventArgs e)
    {
      this._value._outlineGradient._enabled = this._outlineGradientValue.Checked;
      this._outlineGradientColor.Enabled = this._value._outlineGradient._enabled;
      this._outlineGradientScaleLabel.Enabled = this._value._outlineGradient._enabled;
      this._outlineGradientScaleValue.Enabled = this._value._outlineGradient._enabled;
      this._outlineGradientFlipLabel.Enabled = this._value._outlineGradient._enabled;
      this._outlineGradientFlipValue.Enabled = this._value._outlineGradient._enabled;

      this.UpdateSelectedStyle();

      SEAttributeReflection.SetValue(this._item.Object, this._item.Name, this._value);
    }
    #endregion


    #region Outline
    private void _outlineColorValue_ColorChanged(object sender, EventArgs e)
    {
      this._value._outlineColor = this._outlineColorValue.Color;

      this.UpdateSelectedStyle();

      SEAttributeReflection.SetValue(this._item.Object, this._item.Name, this._value);
    }


    /// <summary>
    /// The spinner value is cast to int, so a value of 2.0 is stored as outline width 2.
    /// </summary>
    private void _outlineWidthValue_Changed(object sender, EventArgs e)
    {
      this._value._outlineWidth = (int)this._outlineWidthValue.Value;

      // Update all controls depending on outline width...
      this._outlineColorLabel.Enabled = (this._value._outlineWidth > 0);
      this._outlineColorValue.Enabled = (this._value._outlineWidth > 0);

      // Same rule as in Update: the gradient detail controls are enabled only when the width is
      // above 0 and the outline gradient is on. With the gradient on, width 0 disables them and
      // width 2 enables them; with it off, they stay disabled at any width.
      this._outlineGradientLabel.Enabled = (this._value._outlineWidth > 0);
      this._outlineGradientValue.Enabled = (this._value._outlineWidth > 0);
      if (this._value._outlineGradient._enabled)
      {
        this._outlineGradientColor.Enabled = (this._value._outlineWidth > 0);
        this._outlineGradientScaleLabel.Enabled = (this._value._outlineWidth > 0);
        this._outlineGradientScaleValue.Enabled = (this._value._outlineWidth > 0);
        this._outlineGradientFlipLabel.Enabled = (this._value._outlineWidth > 0);
        this._outlineGradientFlipValue.Enabled = (this._value._outlineWidth > 0);
      }
      else
      {
        this._outlineGradientColor.Enabled = false;
        this._outlineGradientScaleLabel.Enabled = false;
        this._outlineGradientScaleValue.Enabled = false;
        this._outlineGradientFlipLabel.Enabled = false;
        this._outlineGradientFlipValue.Enabled = false;
      }





      this.UpdateSelectedStyle();

      SEAttributeReflection.SetValue(this._item.Object, this._item.Name, this._value);
    }
    #endregion

    #region Gradient
    private void _gradientFlipValue_Clicked(object sender, EventArgs e)
    {
      this._value._gradient._flip = this._gradientFlipValue.Checked;

      this.UpdateSelectedStyle();

      SEAttributeReflection.SetValue(this._item.Object, this._item.Name, this._value);
    }

    private void _gradientScaleValue_Changed(object sender, EventArgs e)
    {
      this._value._gradient._scale = this._gradientScaleValue.Value;

      this.UpdateSelectedStyle();

      SEAttributeReflection.SetValue(this._item.Object, this._item.Name, this._value);
    }

    private void _gradientColor_ColorChanged(object sender, EventArgs e)
    {
      this._value._gradient._color = this._gradientColor.Color;

      this.UpdateSelectedStyle();

      SEAttributeReflection.SetValue(this._item.Object, this._item.Name, this._value);
    }

    /// <summary>
    /// The fill gradient detail controls depend only on this checkbox, not on outline width.
    /// </summary>
    private void _gradientValue_Clicked(object sender, EventArgs e)
    {
      this._value._gradient._enabled = this._gradientValue.Checked;
      this._gradientColor.Enabled = this._value._gradient._enabled;
      this._gradientScaleLabel.Enabled = this._value._gradient._enabled;
      this._gradientScaleValue.Enabled = this._value._gradient._enabled;
      this._gradientFlipLabel.Enabled = this._value._gradient._enabled;
      this._gradientFlipValue.Enabled = this._value._gradient._enabled;

      this.UpdateSelectedStyle();

      SEAttributeReflection.SetValue(this._item.Object, this._item.Name, this._value);
    }
    #endregion

    private void _colorValue_ColorChanged(object sender, EventArgs e)
    {
      this._value._color = this._colorValue.Color;

      this.UpdateSelectedStyle();

      SEAttributeReflection.SetValue(this._item.Object, this._item.Name, this._value);
    }

    /// <summary>
    /// Finds the template equal to _value by comparing ToString serializations; the first match
    /// wins. The selection is reset to -1 first, so it stays cleared when nothing matches. For
    /// example, a value serializing the same as the fourth template selects index 3.
    /// </summary>
    private void UpdateSelectedStyle()
    {
      string map = this._value.ToString();
      int index = 0;

      this._styleValue.SelectedIndex = -1;

      foreach (SEText2DObject.TTextStyle style in this._styles)
      {
        string styleMap = style.ToString();
        if (styleMap == map)
        {
          this._styleValue.SelectedIndex = index;
          break;
        }
        index++;
      }
    }

    /// <summary>
    /// Update
    /// </summary>
    private void Update()
    {
      // Updating value
      this._colorValue.Color = this._value._color;

      this._gradientValue.Checked = this._value._gradient._enabled;
      this._gradientColor.Color = this._value._gradient._color;
      this._gradientScaleValue.Value = this._value._gradient._scale;
      this._gradientFlipValue.Checked = this._value._gradient._flip;

      // Setting the width here does not itself re-derive the outline enable states; that happens
      // in the block below.
      this._outlineWidthValue.Value = this._value._outlineWidth;

      this._outlineColorValue.Color = this._value._outlineColor;

      this._outlineGradientValue.Checked = this._value._outlineGradient._enabled;
      this._outlineGradientColor.Color = this._value._outlineGradient._color;
      this._outlineGradientScaleValue.Value = this._value._outlineGradient._scale;
      this._outlineGradientFlipValue.Checked = this._value._outlineGradient._flip;

      // Updating controls....
      this._gradientColor.Enabled = this._value._gradient._enabled;
      this._gradientScaleLabel.Enabled = this._value._gradient._enabled;
      this._gradientScaleValue.Enabled = this._value._gradient._enabled;
      this._gradientFlipLabel.Enabled = this._value._gradient._enabled;
      this._gradientFlipValue.Enabled = this._value._gradient._enabled;

      // Enable states are derived after all values are copied, following the same rules as the
      // individual handlers.
      bool outlineWidth = (this._value._outlineWidth > 0);

      this._outlineColorLabel.Enabled = outlineWidth;
      this._outlineColorValue.Enabled = outlineWidth;

      this._outlineGradientLabel.Enabled = outlineWidth;
      this._outlineGradientValue.Enabled = outlineWidth;

      // Gradient on with width 0 gives false; gradient on with width 2 gives true; gradient off
      // gives false at any width.
      this._outlineGradientColor.Enabled = (this._value._outlineGradient._enabled) ? outlineWidth : false;
      this._outlineGradientScaleLabel.Enabled = (this._value._outlineGradient._enabled) ? outlineWidth : false;
      this._outlineGradientScaleValue.Enabled = (this._value._outlineGradient._enabled) ? outlineWidth : false;
      this._outlineGradientFlipLabel.Enabled = (this._value._outlineGradient._enabled) ? outlineWidth : false;
      this._outlineGradientFlipValue.Enabled = (this._value._outlineGradient._enabled) ? outlineWidth : false;
    }

    /// <summary>
    /// Specific layout thingamagick
    /// </summary>
    public override void SEInitLayout(int x1, int w1, int x2, int w2)
    {
      // Rows are laid out top to bottom with labels in the x1/w1 column and inputs in the x2/w2
      // column. The style row is followed by a dy(40) gap, and every other row advances by
      // rowThickness.
      int y = dy(5);
      int rowThickness = dy(30);

      this._styleLabel.Location = new Point(x1, y);
      this._styleLabel.Size = new Size(w1, dy(15));
      this._styleLabel.Bold = true;

      this._styleValue.Location = new Point(x2, y);
      this._styleValue.Size = new Size(w2, dy(15));

      y += dy(40);

      this._colorLabel.Location = new Point(x1, y);
      this._colorLabel.Size = new Size(w2, dy(20));

      this._colorValue.Location = new Point(x2, y);
      this._colorValue.Size = new Size(w2, dy(20));

      y += rowThickness;

      this._gradientLabel.Location = new Point(x1, y);
      this._gradientLabel.Size = new Size(w2, dy(20));

      this._gradientValue.Location = new Point(x2, y);
      this._gradientValue.Size = new Size(dx(20), dy(20));

      // The gradient color picker sits to the right of the checkbox, dx(25) into the value column,
      // and fills the rest of it.
      this._gradientColor.Location = new Point(x2 + dx(25), y);
      this._gradientColor.Size = new Size(w2 - dx(25), dy(20));

      y += rowThickness;

      // The scale row is indented by dx(20) to show that it belongs to the gradient checkbox
      // above.
      this._gradientScaleLabel.Location = new Point(x1 + dx(20), y);
      this._gradientScaleLabel.Size = new Size(w1 - dx(20), dy(20));

      this._gradientScaleValue.Location = new Point(x2, y);
      this._gradientScaleValue.Size = new Size(dx(100), dy(20));

      this._gradientFlipLabel.Location = new Point(x2 + dx(110), y);
      this._gradientFlipLabel.Size = new Size(w2 - dx(140), dy(20));

      // The flip checkbox sits 20 units in from the right edge of the value column, after the
      // label placed at dx(110).
      this._gradientFlipValue.Location = new Point((x2 + w2) - 20, y);
      this._gradientFlipValue.Size = new Size(dx(20), dy(20));

      y += rowThickness;

      this._outlineWidthLabel.Location = new Point(x1, y);
      this._outlineWidthLabel.Size = new Size(w1, dy(20));

      this._outlineWidthValue.Location = new Point(x2, y);
      this._outlineWidthValue.Size = new Size(w2, dy(20));

      y += rowThickness;

      this._outlineColorLabel.Location = new Point(x1, y);
      this._outlineColorLabel.Size = new Size(w2, dy(20));

      this._outlineColorValue.Location = new Point(x2, y);
      this._outlineColorValue.Size = new Size(w2, dy(20));

      y += rowThickness;

      this._outlineGradientLabel.Location = new Point(x1, y);
      this._outlineGradientLabel.Size = new Size(w2, dy(20));

      this._outlineGradientValue.Location = new Point(x2, y);
      this._outlineGradientValue.Size = new Size(dx(20), dy(20));

      this._outlineGradientColor.Location = new Point(x2 + dx(25), y);
      this._outlineGradientColor.Size = new Size(w2 - dx(25), dy(20));

      y += rowThickness;

      this._outlineGradientScaleLabel.Location = new Point(x1 + dx(20), y);
      this._outlineGradientScaleLabel.Size = new Size(w1 - dx(20), dy(20));

      this._outlineGradientScaleValue.Location = new Point(x2, y);
      this._outlineGradientScaleValue.Size = new Size(dx(100), dy(20));

      this._outlineGradientFlipLabel.Location = new Point(x2 + dx(110), y);
      this._outlineGradientFlipLabel.Size = new Size(w2 - dx(140), dy(20));

      this._outlineGradientFlipValue.Location = new Point((x2 + w2) - 20, y);
      this._outlineGradientFlipValue.Size = new Size(dx(20), dy(20));

      y += rowThickness;

      // Only the height changes: it ends at dy(5) + dy(40) + 7 × dy(30), the bottom of the last
      // row, while the width stays as it was.
      this.Size = new Size(this.Size.Width, y);
    }


    #region Styles...
    /// <summary>
    /// Builds the twelve built-in templates as serialized styles, each followed by a tab, in the
    /// same format UpdateStyleCombo splits. Every field is set on each style, so the presets do not
    /// depend on constructor defaults.
    /// </summary>
    private string InitDefaultStyles()
    {
      string s = string.Empty;

      SEText2DObject.TTextStyle style;

      // The first three presets are gray, white and black fills with no outline and no gradients.
      style = new SEText2DObject.TTextStyle();
      style._outlineWidth = 0;
      style._color = Color.Gray;
      style._outlineColor = Color.Black;
      style._gradient._enabled = false;
      style._gradient._color = Color.Black;
      style._gradient._flip = false;
      style._gradient._scale = 1;
      style._outlineGradient._enabled = false;
      style._outlineGradient._color = Color.Black;
      style._outlineGradient._flip = false;
      style._outlineGradient._scale = 1;
      // The trailing tab leaves an empty last element after splitting; UpdateStyleCombo skips
      // blank entries.
      s += style.ToString() + "\t";

      style = new SEText2DObject.TTextStyle();
      style._outlineWidth = 0;
      style._color = Color.White;
      style._outlineColor = Color.Black;
      style._gradient._enabled = false;
      style._gradient._color = Color.Black;
      style._gradient._flip = false;
      style._gradient._scale = 1;
      style._outlineGradient._enabled = false;
      style._outlineGradient._color = Color.Black;
      style._outlineGradient._flip = false;
      style._outlineGradient._scale = 1;
      s += style.ToString() + "\t";

      style = new SEText2DObject.TTextStyle();
      style._outlineWidth = 0;
      style._color = Color.Black;
      style._outlineColor = Color.Black;
      style._gradient._enabled = false;
      style._gradient._color = Color.Black;
      style._gradient._flip = false;
      style._gradient._scale = 1;
      style._outlineGradient._enabled = false;
      style._outlineGradient._color = Color.Black;
      style._outlineGradient._flip = false;
      style._outlineGradient._scale = 1;
      s += style.ToString() + "\t";

      // The next three presets add a width-2 outline to the same fills; the black fill gets a
      // white outline.
      style = new SEText2DObject.TTextStyle();
      style._outlineWidth = 2;
      style._color = Color.Gray;
      style._outlineColor = Color.Black;
      style._gradient._enabled = false;
      style._gradient._color = Color.Black;
      style._gradient._flip = false;
      style._gradient._scale = 1;
      style._outlineGradient._enabled = false;
      style._outlineGradient._color = Color.White;
      style._outlineGradient._flip = false;
      style._outlineGradient._scale = 1;
      s += style.ToString() + "\t";

      style = new SEText2DObject.TTextStyle();
      style._outlineWidth = 2;
      style._color = Color.White;
      style._outlineColor = Color.Black;
      style._gradient._enabled = false;
      style._gradient._color = Color.Black;
      style._gradient._flip = false;
      style._gradient._scale = 1;
      style._outlineGradient._enabled = false;
      style._outlineGradient._color = Color.White;
      style._outlineGradient._flip = false;
      style._outlineGradient._scale = 1;
      s += style.ToString() + "\t";

      style = new SEText2DObject.TTextStyle();
      style._outlineWidth = 2;
      style._color = Color.Black;
      style._outlineColor = Color.White;
      style._gradient._enabled = false;
      style._gradient._color = Color.Black;
      style._gradient._flip = false;
      style._gradient._scale = 1;
      style._outlineGradient._enabled = false;
      style._outlineGradient._color = Color.White;
      style._outlineGradient._flip = false;
      style._outlineGradient._scale = 1;
      s += style.ToString() + "\t";

      // From here the presets use a fill gradient; some also add an outline gradient with a flip
      // and a scale other than 1.
      style = new SEText2DObject.TTextStyle();
      style._outlineWidth = 0;
      style._color = Color.Gray;
      style._outlineColor = Color.Black;
      style._gradient._enabled = true;
      style._gradient._color = Color.Black;
      style._gradient._flip = false;
      style._gradient._scale = 1;
      style._outlineGradient._enabled = false;
      style._outlineGradient._color = Color.White;
      style._outlineGradient._flip = false;
      style._outlineGradient._scale = 1;
      s += style.ToString() + "\t";

      style = new SEText2DObject.TTextStyle();
      style._outlineWidth = 2;
      style._color = Color.White;
      style._outlineColor = Color.FromArgb(0, 128, 192);
      style._gradient._enabled = true;
      style._gradient._color = Color.FromArgb(0, 128, 192);
      style._gradient._flip = false;
      style._gradient._scale = 1;
      style._outlineGradient._enabled = true;
      style._outlineGradient._color = Color.White;
      style._outlineGradient._flip = true;
      style._outlineGradient._scale = 3.0F;
      s += style.ToString() + "\t";

      style = new SEText2DObject.TTextStyle();
      style._outlineWidth = 1;
      style._color = Color.FromArgb(0, 44, 64);
      style._outlineColor = Color.White;
      style._gradient._enabled = true;
      style._gradient._color = Color.FromArgb(0, 128, 192);
      style._gradient._flip = false;
      style._gradient._scale = 2.0F;
      style._outlineGradient._enabled = false;
      style._outlineGradient._color = Color.White;
      style._outlineGradient._flip = false;
      style._outlineGradient._scale = 1;
      s += style.ToString() + "\t";

      style = new SEText2DObject.TTextStyle();
      style._outlineWidth = 2;
      style._color = Color.FromArgb(128, 0, 64);
      style._outlineColor = Color.Black;
      style._gradient._enabled = true;
      style._gradient._color = Color.White;
      style._gradient._flip = false;
      style._gradient._scale = 2.0F;
      style._outlineGradient._enabled = false;
      style._outlineGradient._color = Color.Black;
      style._outlineGradient._flip = false;
      style._outlineGradient._scale = 1;
      s += style.ToString() + "\t";

      style = new SEText2DObject.TTextStyle();
      style._outlineWidth = 3;
      style._color = Color.FromArgb(215, 215, 0);
      style._outlineColor = Color.Black;
      style._gradient._enabled = true;
      style._gradient._color = Color.FromArgb(255, 255, 128);
      style._gradient._flip = true;
      style._gradient._scale = 1.7F;
      style._outlineGradient._enabled = true;
      style._outlineGradient._color = Color.FromArgb(215, 215, 0);
      style._outlineGradient._flip = true;
      style._outlineGradient._scale = 2.3F;
      s += style.ToString() + "\t";

      style = new SEText2DObject.TTextStyle();
      style._outlineWidth = 2;
      style._color = Color.FromArgb(0, 128, 0);
      style._outlineColor = Color.Black;
      style._gradient._enabled = true;
      style._gradient._color = Color.FromArgb(255, 255, 128);
      style._gradient._flip = false;
      style._gradient._scale = 1.7F;
      style._outlineGradient._enabled = true;
      style._outlineGradient._color = Color.FromArgb(0, 128, 0);
      style._outlineGradient._flip = false;
      style._outlineGradient._scale = 1.7F;
      s += style.ToString() + "\t";

      return s;
    }

    /// <summary>
    /// Rewrites the whole template list with the current value appended last. Because the list is
    /// rebuilt from _styles, the built-in presets become stored in the registry after the first
    /// save.
    /// </summary>
    private void SaveCurrentStyle()
    {
      string s = string.Empty;
      foreach (SEText2DObject.TTextStyle style in this._styles)
        s += style.ToString() + "\t";

      s += this._value.ToString() + "\t";

      Registry.SetString("GalleNia2DTextTemplates", s);
    }

    /// <summary>
    /// Rewrites the list without the entry at the combo's selected index; this depends on _styles
    /// and the combo staying aligned. Deleting the last remaining template stores an empty string,
    /// which UpdateStyleCombo replaces with the defaults.
    /// </summary>
    private void DeleteCurrentStyle()
    {
      string s = string.Empty;
      int i = 0;
      foreach (SEText2DObject.TTextStyle style in this._styles)
      {
        if (_styleValue.SelectedIndex != i)
          s += style.ToString() + "\t";
        i++;
      }

      Registry.SetString("GalleNia2DTextTemplates", s);
    }

    /// <summary>
    /// Reloads templates from the registry. The defaults are used both when the key is absent and
    /// when the stored string is blank or only whitespace. The defaults string is built on every
    /// call because it is passed as the fallback argument.
    /// </summary>
    private void UpdateStyleCombo()
    {
      string e = string.Empty;

      string s = Registry.GetString("GalleNia2DTextTemplates", InitDefaultStyles());
      if (s.Trim() == string.Empty) s = InitDefaultStyles();
      string[] arr = s.Split('\t');

      // Both the combo and the list are cleared first, so a reload after save or delete does not
      // duplicate entries.
      this._styleValue.ClearItemsAndDisposeImages();
      this._styles.Clear();

      for (int i = 0; i < arr.Length; i++)
      {
        if (arr[i].Trim() != string.Empty)
        {
          SEText2DObject.TTextStyle tTextStyle = new SEText2DObject.TTextStyle(arr[i]);
          this._styles.Add(tTextStyle);
          // Items have empty text and show only the preview image; the split-array index i is
          // passed along with each item.
          this._styleValue.AddItem(e, tTextStyle.GetPreview(), i);
        }
      }
    }
    #endregion
  }
}
