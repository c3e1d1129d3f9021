using System;
using SEForms.Forms;

namespace GalleNia.SEControls.SEPropertyGrid.Editors
{
  /// <summary>
  /// Display duration of an object. The int property holds milliseconds and is shown in seconds
  /// with one decimal, so 2500 shows 2.5. 0 means the object stays until the end of its slide.
  /// </summary>
  class DurationEditor : BaseEditor
  {
    public const int ID = 9;

    private SELabel _name = new SELabel();
    private SELabel _unit = new SELabel();
    private SENumericUpDown _value = new SENumericUpDown();
    private bool _refreshing = false;

    public DurationEditor(SEPropertyItem item) : base(item)
    {
      _name.Text = item.DisplayName + ":";
      _unit.Text = "[sec.]";
      // Same range as the delay in StartTimeEditor.
      _value.Min = 0;
      _value.Max = 1e6f;
      _value.DecimalPlaces = 1;
      _value.Increment = 1.0f;
      _value.Value = (int)SEAttributeReflection.GetValue(item.Object, item.Name) / 1000.0f;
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
      _value.Value = (int)SEAttributeReflection.GetValue(_item.Object, _item.Name) / 1000.0f;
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
      // Seconds to milliseconds, truncated as in StartTimeEditor: 2.5 stores 2500.
      SEAttributeReflection.SetValue(_item.Object, _item.Name, (int)(_value.Value * 1000));
    }
  }
}
