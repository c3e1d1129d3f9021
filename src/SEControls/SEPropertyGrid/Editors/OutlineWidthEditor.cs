/*
 * Edits an integer width property with a spin box. For image objects whose AnimEffectID is 50, it
 * disables the box and also sets the width on the object to 0. Image objects get this editor
 * registered through SetListenerSpecial, so OnAttributeChange re-applies that rule after other
 * edits, and CleanUp removes the registration. _outlineWidth mirrors the last width read or
 * written and is what the box shows when it is re-enabled.
 */
using System;

using SEForms.Events;
using SEForms.Forms;
using SEForms.Controls;
using GalleNia.DataHandling;
using GalleNia.DataHandling.Objects;

namespace GalleNia.SEControls.SEPropertyGrid.Editors
{
  class OutlineWidthEditor : BaseEditor, SEObjectListener 
  {
    public const int ID = 16;

    private int _outlineWidth;
    private SELabel _name = new SELabel();
    private SENumericUpDown _value = new SENumericUpDown();

    public OutlineWidthEditor(SEPropertyItem item) : base(item)
    {
      _name.Text = item.DisplayName + ":";
      _outlineWidth = (int)SEAttributeReflection.GetValue(item.Object, item.Name);
      _value.Value = _outlineWidth;
      _value.Changed += new EventHandler(_value_ValueChanged);
      Add(_name);
      Add(_value);
      _value.Enabled = true;
      if (_item.Object is SEImageObject)
      {
        SEImageObject obj2 = _item.Object as SEImageObject;
        if (obj2.AnimEffectID == 50)
        {
          _value.Enabled = false;
          _value.Value = 0;
          // Calls the change handler directly with null arguments, which writes 0 both to the
          // object and to _outlineWidth.
          _value_ValueChanged(null, null);
        }
        obj2.SetListenerSpecial(this);
      }
    }

    public override bool NeedKeyEvents
    {
      get { return _value.Focused; }
    }

    public void OnAttributeChange(SEObject obj)
    {
      _value.Enabled = true;
      // Shows the cached width; after the 50 case has run, _outlineWidth holds 0, so a later
      // change of effect re-enables the box at 0 rather than at the earlier width.
      _value.Value = _outlineWidth;
      if (_item.Object is SEImageObject)
      {
        SEImageObject obj2 = _item.Object as SEImageObject;
        if (obj2.AnimEffectID == 50)
        {
          _value.Enabled = false;
          _value.Value = 0;
          _value_ValueChanged(null, null);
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

    public override void refreshValue()
    {
      // The stored width is read first, so a 50 effect then overwrites both the box and the object
      // with 0.
      _outlineWidth = (int)SEAttributeReflection.GetValue(_item.Object, _item.Name);
      _value.Value = _outlineWidth;
      _value.Enabled = true;
      if (_item.Object is SEImageObject)
      {
        SEImageObject obj2 = _item.Object as SEImageObject;
        if (obj2.AnimEffectID == 50)
        {
          _value.Enabled = false;
          _value.Value = 0;
          _value_ValueChanged(null, null);
        }
      }
    }

    public override void SEInitLayout(int x1, int w1, int x2, int w2)
    {
      Size = new System.Drawing.Size(Size.Width, dy(25));
      _name.Location = new System.Drawing.Point(x1, 8);
      _name.Size = new System.Drawing.Size(w1, dy(15));
      _value.Location = new System.Drawing.Point(x2, 5);
      _value.Size = new System.Drawing.Size(w2, dy(15));
    }

    void _value_ValueChanged(object sender, EventArgs e)
    {
      // Casts the spin box value to int before storing it in both places.
      _outlineWidth = (int)_value.Value;
      SEAttributeReflection.SetValue(_item.Object, _item.Name, _outlineWidth);
    }
  }
}
