/*
 * Edits an integer property through a combo box of named choices, the same way IntComboEditor
 * does. The stored value selects the entry with the matching ID, and a click maps the selected
 * name back to its ID and writes it. It reads the choices from the item on every click instead of
 * keeping its own copy. Its layout places both controls slightly higher in the row.
 */
using System;

using SEForms.Events;
using SEForms.Forms;
using SEForms.Controls;

namespace GalleNia.SEControls.SEPropertyGrid.Editors
{
  class IntListEditor : BaseEditor
  {
    public const int ID = 6;

    private SELabel _name = new SELabel();
    private SEComboBox _value = new SEComboBox();

    public IntListEditor(SEPropertyItem item)
      :base(item)
    {
      // 
      // _name
      // 
      _name.Text = item.DisplayName + ":";

      // 
      // _value
      // 
      int value = (int)SEAttributeReflection.GetValue(item.Object, item.Name);

      foreach (SEPropertyItem.ChoiceItem choice in item.Choices)
      {
        _value.AddItem(choice.name, choice.icon);
        if (choice.ID == value)
          _value.SelectedItem = choice.name;
      }

      Add(_name);
      Add(_value);

      // Subscribed after the list is filled and the initial entry selected, so any event raised
      // during that setup reaches no handler.
      _value.Clicked += new EventHandler(_value_SelectedValueChanged);
    }

    public override void refreshValue()
    {
      int value = (int)SEAttributeReflection.GetValue(_item.Object, _item.Name);
      foreach (SEPropertyItem.ChoiceItem choice in _item.Choices)
      {
        if (choice.ID == value)
          _value.SelectedItem = choice.name;
      }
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
      foreach(SEPropertyItem.ChoiceItem choice in _item.Choices)
      {
        // Matching is by display name, so the first choice with the selected name decides the ID
        // that is written.
        if (choice.name == _value.SelectedItem)
        {
          SEAttributeReflection.SetValue(_item.Object, _item.Name, choice.ID);
          return;
        }
      }      
    }
  }
}
