/*
 * Edits a property grid item whose value is a TEffect. A combo box lists the item's choices and
 * preselects the one whose ID equals the effect's _type. Changing the selection writes the
 * matching ID back through SEAttributeReflection. A second button opens
 * CubeAnimEffectEditorSettingsDlg to edit the object's TimeFaces array, and that button is visible
 * only for a few effect types. refreshValue re-syncs both controls from the object's current
 * value.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using SEForms.Forms;
using static GalleNia.DataHandling.SEObject;

namespace GalleNia.SEControls.SEPropertyGrid.Editors
{
  internal class CubeAnimEffectEditor : BaseEditor
  {
    public const int ID = 18;

    /// <summary>
    /// Kept so the selection handler can map the combo box's selected name back to a choice ID.
    /// </summary>
    private List<SEPropertyItem.ChoiceItem> _choices;

    private SELabel  _name       = new SELabel();
    private SEComboBox _value      = new SEComboBox();
    private SEButton    _editButton = new SEButton();

    public CubeAnimEffectEditor(SEPropertyItem item) : base(item)
    {
      _name.Text          = item.DisplayName + ":";
      _editButton.Text    = Properties.Resources.EditEffect;

      // Only the _type field of the current effect decides the initial selection; if no choice ID
      // matches, nothing is preselected.
      int effectType = ((TEffect) SEAttributeReflection.GetValue(item.Object, item.Name))._type;
      _choices = item.Choices;

      foreach (SEPropertyItem.ChoiceItem choice in item.Choices)
      {
        _value.AddItem(choice.name, choice.icon);
        if (choice.ID == effectType)
        {
          _value.SelectedItem = choice.name;
        }
      }

      UpdateEditButton();

      Add(_name);
      Add(_value);
      Add(_editButton);

      _editButton.Clicked += new EventHandler(_editButton_Click);
      // The combo box's Clicked event drives the write-back of the chosen effect type.
      _value.Clicked      += new EventHandler(_value_SelectedValueChanged);
    }

    void _editButton_Click(object sender, EventArgs e)
    {
      CubeAnimEffectEditorSettingsDlg timeDlg = new CubeAnimEffectEditorSettingsDlg();
      // The face times are read from the same object under the fixed property name "TimeFaces" and
      // stored back only when ShowModal returns true; on cancel the object is left untouched.
      int[]                           timeFaces     = (int[]) SEAttributeReflection.GetValue(_item.Object, "TimeFaces");
      timeDlg.FaceTimes = timeFaces;
      if (timeDlg.ShowModal())
      {
        SEAttributeReflection.SetValue(_item.Object, "TimeFaces", timeDlg.FaceTimes);
      }
    }

    public override void refreshValue()
    {
      int effectType = ((TEffect) SEAttributeReflection.GetValue(_item.Object, _item.Name))._type;
      foreach (SEPropertyItem.ChoiceItem choice in _item.Choices)
      {
        if (choice.ID == effectType)
        {
          _value.SelectedItem = choice.name;
        }
      }
      UpdateEditButton();
    }

    public override void SEInitLayout(int x1, int w1, int x2, int w2)
    {
      // The row is dy(50) tall: name and combo box share the top line, and the edit button sits
      // underneath in the value column (x2, w2).
      Size = new Size(Size.Width, dy(50));
      _name.Location = new Point(x1, 8);
      _name.Size = new Size(w1, dy(15));
      _value.Location = new Point(x2, 5);
      _value.Size = new Size(w2, dy(15));
      _editButton.Location  = new Point(x2, dy(27));
      _editButton.Size      = new Size(w2, dy(20));
    }

    private void _value_SelectedValueChanged(object sender, EventArgs e)
    {
      TEffect effect = (TEffect) SEAttributeReflection.GetValue(_item.Object, _item.Name);
      foreach (SEPropertyItem.ChoiceItem choice in _choices)
      {
        // Choices are matched by display name, so two choices with the same name resolve to the
        // first one in the list.
        if (choice.name == _value.SelectedItem)
        {
          effect._type = choice.ID;
          SEAttributeReflection.SetValue(_item.Object, _item.Name, effect);
          UpdateEditButton();
          return;
        }
      }
    }

    private void UpdateEditButton()
    {
      int effectType = ((TEffect) SEAttributeReflection.GetValue(_item.Object, _item.Name))._type;
      // Only effect types 203, 204 and 205 show the edit button; all other types hide it.
      if ((effectType == 203) ||
          (effectType == 204)  ||
          (effectType == 205)  )
      {
        _editButton.Visible = true;
      }
      else
      {
        _editButton.Visible = false;
      }
    }

  }
}
