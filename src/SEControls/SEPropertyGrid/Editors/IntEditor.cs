/*
 * Edits an integer property with a spin box limited to the item's Min and Max. The constructor
 * clamps the stored value into that range before showing it. Changes made in the box are written
 * straight back to the object. refreshValue reloads the box with the _refreshing flag set, so that
 * reload is not written back.
 */
using System;
using GalleNia.DataHandling.Objects;
using SEForms.Events;
using SEForms.Forms;
using SEForms.Controls;

namespace GalleNia.SEControls.SEPropertyGrid.Editors
{
  class IntEditor : BaseEditor
  {
    public const int ID = 2;

    private SELabel _name = new SELabel();
    private SENumericUpDown _value = new SENumericUpDown();
    private bool _refreshing = false;

    public IntEditor(SEPropertyItem item)
      :base(item)
    {
      _name.Text = item.DisplayName + ":";
      _value.Max = item.Max;
      _value.Min = item.Min;
      int value = (int)SEAttributeReflection.GetValue(item.Object, item.Name);
      // Clamping only affects what is shown: with Min 0 and Max 100, a stored 150 appears as 100
      // while the object still holds 150.
      if (value > _value.Max)
        value = (int)_value.Max;
      if (value < _value.Min)
        value = (int)_value.Min;
      _value.Value = value;
      // Subscribed after the initial value is set, so the constructor itself writes nothing back
      // to the object.
      _value.Changed += new EventHandler(_value_ValueChanged);

      Add(_name);
      Add(_value);
    }

    public override bool NeedKeyEvents
    {
      get { return _value.Focused; }
    }

    /// <summary>
    /// Setting Value raises Changed; the guard keeps the shown value from being written back,
    /// which would save a second undo state after a move or rotation on the canvas.
    /// </summary>
    public override void refreshValue()
    {
      _refreshing = true;
      _value.Value = (int)SEAttributeReflection.GetValue(_item.Object, _item.Name);
      _refreshing = false;
    }

    public override void SEInitLayout(int x1, int w1, int x2, int w2)
    {
      Size = new System.Drawing.Size(Size.Width, dy(25));
      _name.Location = new System.Drawing.Point(x1, 8);
      _name.Size = new System.Drawing.Size(w1, dy(15));
      _value.Location = new System.Drawing.Point(x2, 5);
      _value.Size = new System.Drawing.Size(w2, dy(15));
    }

    void _value_ValueChanged(Object sender, EventArgs e)
    {
      if (_refreshing)
        return;
      SEAttributeReflection.SetValue(_item.Object, _item.Name, (int)_value.Value);
    }
  }
}
