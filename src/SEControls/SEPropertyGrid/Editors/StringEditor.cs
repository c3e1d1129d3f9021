/*
 * Edits a string property with a single-line text box. The value is shown through ToString, and
 * every change writes the box's full text back to the object through SEAttributeReflection.
 * refreshValue reloads the text from the object. NeedKeyEvents is true only while the box has
 * focus.
 */
using System;

using System.Windows.Forms;
using GalleNia.DataHandling.Objects;
using SEForms.Forms;
using SEForms.Events;

namespace GalleNia.SEControls.SEPropertyGrid.Editors
{  
  class StringEditor : BaseEditor
  {
    public const int ID = 1;

    private SELabel _name = new SELabel();
    private SETextBox _value = new SETextBox();

    public StringEditor(SEPropertyItem item) : base(item)
    {      
      _name.Text = item.DisplayName + ":";

      _value.Text = SEAttributeReflection.GetValue(item.Object, item.Name).ToString();
      // Attached after the initial text is set, so setting that text reaches no handler.
      _value.Changed += new EventHandler(_value_TextChanged);

      Add(_name);
      Add(_value);
    }

    public override bool NeedKeyEvents
    {
      get { return _value.Focused; }
    }

    public override void SEInitLayout(int x1, int w1, int x2, int w2)
    {
      Size = new System.Drawing.Size(Size.Width, dy(30));
      _name.Location = new System.Drawing.Point(x1,8);
      _name.Size = new System.Drawing.Size(w1, dy(15));
      _value.Location = new System.Drawing.Point(x2, 5);
      _value.Size = new System.Drawing.Size(w2, dy(15));
    }

    public override void refreshValue()
    {
      _value.Text = SEAttributeReflection.GetValue(_item.Object, _item.Name).ToString();
    }

    void _value_TextChanged(Object sender, EventArgs e)
    {
      SEAttributeReflection.SetValue(_item.Object, _item.Name, _value.Text);
    }
  }
}
