using System;
using SEForms.Forms;

namespace GalleNia.SEControls.SEPropertyGrid.Editors
{
  /// <summary>
  /// Percentage from 0 to 100 for an int property (Opacity, 100 = opaque), shown as a numeric
  /// up-down with a [%] unit.
  /// </summary>
  class SliderEditor : BaseEditor
  {
    public const int ID = 21;

    private SELabel _name = new SELabel();
    private SELabel _unit = new SELabel();
    private SENumericUpDown _value = new SENumericUpDown();
    private bool _refreshing = false;

    public SliderEditor(SEPropertyItem item) : base(item)
    {
      _name.Text = item.DisplayName + ":";
      _unit.Text = "[%]";
      _value.Min = 0;
      _value.Max = 100;
      _value.Increment = 5;
      _value.Value = (int)SEAttributeReflection.GetValue(item.Object, item.Name);
      // Attached after the first value, so showing it writes nothing back.
      _value.Changed += new EventHandler(_value_Changed);

      Add(_name);
      Add(_value);
      Add(_unit);
    }

    public override bool NeedKeyEvents
    {
      get { return _value.Focused; }
    }

    /// <summary>
    /// Setting Value raises Changed; the guard keeps the shown value from being written back,
    /// which would save an undo state for a change the user did not make.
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
      _value.Size = new System.Drawing.Size(w2 - dx(45), dy(15));
      _unit.Location = new System.Drawing.Point(x2 + w2 - dx(40), 8);
      _unit.Size = new System.Drawing.Size(dx(40), dy(15));
    }

    void _value_Changed(object sender, EventArgs e)
    {
      if (_refreshing)
        return;
      SEAttributeReflection.SetValue(_item.Object, _item.Name, (int)_value.Value);
    }
  }
}
