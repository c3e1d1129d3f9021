using System;
using SEForms.Forms;

namespace GalleNia.SEControls.SEPropertyGrid.Editors
{
  /// <summary>
  /// Numeric up-down with two decimals for a float property (Scale). Made for code 0 on a float
  /// property; it has no code of its own.
  /// </summary>
  class FloatEditor : BaseEditor
  {
    private SELabel _name = new SELabel();
    private SENumericUpDown _value = new SENumericUpDown();
    private bool _refreshing = false;

    public FloatEditor(SEPropertyItem item) : base(item)
    {
      _name.Text = item.DisplayName + ":";
      // A scale of 0 would leave nothing to see or grab on the canvas, so 0.01 is the lowest.
      _value.Min = 0.01f;
      _value.Max = item.Max;
      _value.DecimalPlaces = 2;
      _value.Increment = 0.1f;
      _value.Value = (float)SEAttributeReflection.GetValue(item.Object, item.Name);
      // Attached after the first value, so showing it writes nothing back.
      _value.Changed += new EventHandler(_value_Changed);

      Add(_name);
      Add(_value);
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
      _value.Value = (float)SEAttributeReflection.GetValue(_item.Object, _item.Name);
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

    void _value_Changed(object sender, EventArgs e)
    {
      if (_refreshing)
        return;
      SEAttributeReflection.SetValue(_item.Object, _item.Name, _value.Value);
    }
  }
}
