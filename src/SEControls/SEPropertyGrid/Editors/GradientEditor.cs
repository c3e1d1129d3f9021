using System;
using SEForms.Forms;
using GalleNia.DataHandling.Objects;

namespace GalleNia.SEControls.SEPropertyGrid.Editors
{
  /// <summary>
  /// Second colour of a text fill or outline (SETextImageObject.TGradient): a check box turns the
  /// gradient on, and the colour control beside it picks the other end's colour.
  /// </summary>
  class GradientEditor : BaseEditor
  {
    public const int ID = 15;

    private SELabel _name = new SELabel();
    private SECheckBox _enabled = new SECheckBox();
    private SEColorControl _color = new SEColorControl();

    public GradientEditor(SEPropertyItem item) : base(item)
    {
      _name.Text = item.DisplayName + ":";
      showValue();
      // Setting Checked or Color in code raises no event, so showing the value writes nothing
      // back.
      _enabled.Clicked += new EventHandler(_value_Changed);
      _color.ColorChanged += new EventHandler(_value_Changed);

      Add(_name);
      Add(_enabled);
      Add(_color);
    }

    public override void refreshValue()
    {
      showValue();
    }

    private void showValue()
    {
      SETextImageObject.TGradient g = (SETextImageObject.TGradient)SEAttributeReflection.GetValue(_item.Object, _item.Name);
      _enabled.Checked = g._enabled;
      _color.Color = g._color;
      _color.Enabled = g._enabled;
    }

    public override void SEInitLayout(int x1, int w1, int x2, int w2)
    {
      Size = new System.Drawing.Size(Size.Width, dy(30));
      _name.Location = new System.Drawing.Point(x1, 8);
      _name.Size = new System.Drawing.Size(w1, dy(15));
      _enabled.Location = new System.Drawing.Point(x2, 5);
      _enabled.Size = new System.Drawing.Size(dx(20), dy(20));
      _color.Location = new System.Drawing.Point(x2 + dx(25), 5);
      _color.Size = new System.Drawing.Size(w2 - dx(80), dy(20));
    }

    /// <summary>
    /// The getter returns the object's own instance, so a new one is written: the setter copies
    /// its fields after saving the undo state, which then still holds the old gradient.
    /// </summary>
    void _value_Changed(object sender, EventArgs e)
    {
      SETextImageObject.TGradient g = new SETextImageObject.TGradient();
      g._enabled = _enabled.Checked;
      g._color = _color.Color;
      _color.Enabled = g._enabled;
      SEAttributeReflection.SetValue(_item.Object, _item.Name, g);
    }
  }
}
