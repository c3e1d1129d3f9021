/*
 * Edits a string property through a combo box of named choices. The stored string selects the
 * choice with the same name, and a click writes the selected name itself back as the value. Unlike
 * the integer combo editors there is no ID lookup, so the displayed names are the stored values.
 */
using System;

using SEForms.Events;
using SEForms.Forms;
using SEForms.Controls;

namespace GalleNia.SEControls.SEPropertyGrid.Editors
{
  class StringComboEditor : BaseEditor
  {
    public const int ID = 10;

    private SELabel _name = new SELabel();
    private SEComboBox _value = new SEComboBox();

    public StringComboEditor(SEPropertyItem item)
      : base(item)
    {
      // 
      // _name
      // 
      _name.Text = item.DisplayName + ":";

      // 
      // _value
      // 
      string value = (string)SEAttributeReflection.GetValue(item.Object, item.Name);

      foreach (SEPropertyItem.ChoiceItem choice in item.Choices)
      {
        _value.AddItem(choice.name, choice.icon);
        if (choice.name == value)
          _value.SelectedItem = choice.name;
      }

      // Subscribed only after the initial selection is made.
      _value.Clicked += new EventHandler(_value_SelectedValueChanged);
      Add(_name);
      Add(_value);
    }

    public override void refreshValue()
    {
      string value = (string)SEAttributeReflection.GetValue(_item.Object, _item.Name);
        // Sets the stored string directly as the selection, without checking it against the
        // choices.
        _value.SelectedItem = value;
    }

    public override void SEInitLayout(int x1, int w1, int x2, int w2)
    {
      Size = new System.Drawing.Size(Size.Width, dy(25));
      _name.Location = new System.Drawing.Point(x1, dy(5));
      _name.Size = new System.Drawing.Size(w1, dy(15));
      _value.Location = new System.Drawing.Point(x2, dy(2));
      _value.Size = new System.Drawing.Size(w2, dy(15));
    }

    void _value_SelectedValueChanged(Object sender, EventArgs e)
    {
      SEAttributeReflection.SetValue(_item.Object, _item.Name, _value.SelectedItem);
    }
  }
}
