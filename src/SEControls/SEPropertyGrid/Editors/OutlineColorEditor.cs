/*
 * Edits a color property with a color picker. For image objects whose AnimEffectID is 50, it greys
 * the picker out. For image objects it also registers itself through SetListenerSpecial, so
 * OnAttributeChange can re-check the effect after other edits, and CleanUp must be called to
 * remove that registration. _color keeps the real stored color, so the grey shown while the picker
 * is disabled is never written to the object.
 */
using System;

using System.Drawing;
using SEForms.Events;
using SEForms.Forms;
using GalleNia.DataHandling;
using GalleNia.DataHandling.Objects;

namespace GalleNia.SEControls.SEPropertyGrid.Editors
{
  class OutlineColorEditor : BaseEditor, SEObjectListener 
  {
    public const int ID = 17;

    private SELabel _name = new SELabel();
    private SEColorControl _preview = new SEColorControl();

    /// <summary>
    /// Last color read from or written to the object; it is used to restore the picker when the
    /// picker is re-enabled.
    /// </summary>
    private Color _color;

    public OutlineColorEditor(SEPropertyItem item) : base(item)
    {
      _name.Text = item.DisplayName + ":";

      _color = (Color)SEAttributeReflection.GetValue(item.Object, item.Name);
      _preview.Color = _color;

      _preview.ColorChanged += new EventHandler(_choose_Click);
      Add(_name);
      Add(_preview);
      _preview.Enabled = true;
      if (_item.Object is SEImageObject)
      {
        SEImageObject obj2 = _item.Object as SEImageObject;
        if (obj2.AnimEffectID == 50)
        {
          _preview.Enabled = false;
          _preview.Color = Color.Gray;
        }
        obj2.SetListenerSpecial(this);
      }
    }

    public void OnAttributeChange(SEObject obj)
    {
      _preview.Enabled = true;
      // The real color is restored first; if the effect still disables the picker, _color is
      // copied back unchanged and the grey is shown again.
      _preview.Color = _color;
      if (_item.Object is SEImageObject)
      {
        SEImageObject obj2 = _item.Object as SEImageObject;
        if (obj2.AnimEffectID == 50)
        {
          _preview.Enabled = false;
          _color = _preview.Color;  // We save this for later to restore value (we don't want to change the data's value)
          _preview.Color = Color.Gray;
        }
      }
    }

    public override void CleanUp()
    {
      if (_item.Object is SEImageObject)
      {
        SEImageObject obj2 = _item.Object as SEImageObject;
        obj2.RemoveListenerSpecial(this);
      }
    }

    public override void SEInitLayout(int x1, int w1, int x2, int w2)
    {

      Size = new System.Drawing.Size(Size.Width, dy(30));
      _name.Location = new System.Drawing.Point(x1, 8);
      _name.Size = new System.Drawing.Size(w1, dy(15));
      _preview.Location = new System.Drawing.Point(x2, 5);
      _preview.Size = new System.Drawing.Size(w2 - dx(80), dy(20));
    }
       
    public override void refreshValue()
    {
      _color = (Color)SEAttributeReflection.GetValue(_item.Object, _item.Name);
      _preview.Color = _color;
      _preview.Enabled = true;
      if (_item.Object is SEImageObject)
      {
        SEImageObject obj2 = _item.Object as SEImageObject;
        if (obj2.AnimEffectID == 50)
        {
          _preview.Enabled = false;
          _preview.Color = Color.Gray;
        }
      }
    }

    void _choose_Click(object sender, EventArgs e)
    {
      // Writes the picker's color and keeps _color in step, so OnAttributeChange later restores
      // this new color.
      SEAttributeReflection.SetValue(_item.Object, _item.Name, _preview.Color);
      _color = _preview.Color;
    }
  }
}
