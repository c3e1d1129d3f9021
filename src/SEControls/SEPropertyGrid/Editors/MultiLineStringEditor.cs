/*
 * Edits a string property in a multi-line text area with a vertical scrollbar. The text is loaded
 * from the object through SEAttributeReflection, and every change in the area writes the whole
 * text back. refreshValue reloads the text from the object. NeedKeyEvents is true only while the
 * area has focus.
 */
using System;

using SEForms.Events;
using SEForms.Forms;
using GalleNia.DataHandling.Objects;
using System.Windows.Forms;

namespace GalleNia.SEControls.SEPropertyGrid.Editors
{
  class MultiLineStringEditor : BaseEditor
  {
    public const int ID = 12;

    private SELabel _name = new SELabel();
    private SETextArea _value = new SETextArea();

    public MultiLineStringEditor(SEPropertyItem item) : base(item)
    {
      _name.Text = item.DisplayName + ":";

      _value.EnableVerticalScrollbar();
      // The stored value is shown through ToString, so a non-string value appears as its string
      // form, but edits always write a string back.
      _value.Text = SEAttributeReflection.GetValue(item.Object, item.Name).ToString();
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
      Size = new System.Drawing.Size(Size.Width, dy(75));
      _name.Location = new System.Drawing.Point(x1, dy(8));
      _name.Size = new System.Drawing.Size(w1, dy(15));
      _value.Location = new System.Drawing.Point(x2, dy(5));
      _value.Size = new System.Drawing.Size(w2, dy(65));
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
