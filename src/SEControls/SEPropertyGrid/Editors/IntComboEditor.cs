/*
 * Edits an integer property through a combo box of named choices. The constructor reads the
 * current value through SEAttributeReflection and selects the choice whose ID matches. Picking an
 * entry maps its name back to an ID and writes that ID to the object. refreshValue repeats the
 * ID-to-name lookup when the object has changed elsewhere. Names are the only link between the box
 * and the IDs, so when two choices share a name the first in list order always decides the ID
 * written.
 */
using System;
using System.Collections.Generic;

using SEForms.Forms;
using SEForms.Events;
using System.Drawing;
using SEForms.Images;
using GalleNia.DataHandling.Objects;

namespace GalleNia.SEControls.SEPropertyGrid.Editors
{
  class IntComboEditor : BaseEditor
  {
    public const int ID = 5;

    private SELabel _name = new SELabel();
    private SEComboBox _value = new SEComboBox();
    /// <summary>
    /// Kept so the click handler can map the chosen name back to an ID.
    /// </summary>
    private List<SEPropertyItem.ChoiceItem> _choices;

    public IntComboEditor(SEPropertyItem item)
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
      _choices = item.Choices;

      foreach (SEPropertyItem.ChoiceItem choice in item.Choices)
      {
        _value.AddItem(choice.name, choice.icon);
        // If no choice has a matching ID nothing is selected, and if several match, the last one
        // stays selected.
        if (choice.ID == value)
          _value.SelectedItem = choice.name;
      }

      _value.Clicked += new EventHandler(_value_SelectedValueChanged);
      Add(_name);
      Add(_value);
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
      Size = new Size(Size.Width, 25);
      _name.Location = new Point(x1, 8);
      _name.Size = new Size(w1, 15);
      _value.Location = new Point(x2, 5);
      _value.Size = new Size(w2, 15);
    }

    void _value_SelectedValueChanged(Object sender, EventArgs e)
    {
      foreach (SEPropertyItem.ChoiceItem choice in _choices)
      {
        if (choice.name == _value.SelectedItem)
        {
          SEAttributeReflection.SetValue(_item.Object, _item.Name, choice.ID);
          return;
        }
      }      
    }
  }
}
