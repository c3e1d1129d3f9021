using System;
using SEForms.Forms;

namespace GalleNia.SEControls.SEPropertyGrid.Editors
{
  /// <summary>
  /// Check box for a bool property (Shadow, Reflexion, Loop, LeadingZero). Code 4, and code 0 on
  /// a bool property.
  /// </summary>
  class BoolEditor : BaseEditor
  {
    public const int ID = 4;

    private SELabel _name = new SELabel();
    private SECheckBox _value = new SECheckBox();

    public BoolEditor(SEPropertyItem item) : base(item)
    {
      _name.Text = item.DisplayName + ":";
      // Setting Checked raises no Clicked, so filling the box writes nothing back.
      _value.Checked = (bool)SEAttributeReflection.GetValue(item.Object, item.Name);
      _value.Clicked += new EventHandler(_value_Clicked);

      Add(_name);
      Add(_value);
    }

    public override void refreshValue()
    {
      _value.Checked = (bool)SEAttributeReflection.GetValue(_item.Object, _item.Name);
    }

    public override void SEInitLayout(int x1, int w1, int x2, int w2)
    {
      Size = new System.Drawing.Size(Size.Width, dy(25));
      _name.Location = new System.Drawing.Point(x1, 8);
      _name.Size = new System.Drawing.Size(w1, dy(15));
      _value.Location = new System.Drawing.Point(x2, 5);
      _value.Size = new System.Drawing.Size(dx(20), dy(15));
    }

    void _value_Clicked(object sender, EventArgs e)
    {
      SEAttributeReflection.SetValue(_item.Object, _item.Name, _value.Checked);
    }
  }
}
