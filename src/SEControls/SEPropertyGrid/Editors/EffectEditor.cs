using System;
using System.Collections.Generic;
using System.Drawing;
using SEForms.Forms;
using GalleNia.DataHandling;
using GalleNia.DataHandling.Objects;

namespace GalleNia.SEControls.SEPropertyGrid.Editors
{
  /// <summary>
  /// Start, end or animation effect of an object (an SEObject.TEffect property): a combo of the
  /// effects in item.Choices and an edit button. For an effect with properties the button opens
  /// EffectEditorSettingsDlg; for a path effect it turns the canvas's path editing on and off.
  /// </summary>
  class EffectEditor : BaseEditor
  {
    public const int ID = 20;

    private SELabel _name = new SELabel();
    private SEComboBox _value = new SEComboBox();
    private SEButton _editButton = new SEButton();
    private bool _editingPath = false;

    public EffectEditor(SEPropertyItem item) : base(item)
    {
      _name.Text = item.DisplayName + ":";
      _editButton.Text = Properties.Resources.EditEffect;

      foreach (SEPropertyItem.ChoiceItem choice in item.Choices)
        _value.AddItem(choice.name, choice.icon);
      showValue();

      // The combo raises Clicked only for a choice of the user, so showing the value writes
      // nothing back.
      _value.Clicked += new EventHandler(_value_Clicked);
      _editButton.Clicked += new EventHandler(_editButton_Clicked);

      Add(_name);
      Add(_value);
      Add(_editButton);
    }

    public override void refreshValue()
    {
      showValue();
    }

    /// <summary>
    /// Path editing belongs to the selected object, so it ends when the grid drops this editor.
    /// </summary>
    public override void CleanUp()
    {
      stopPathEditing();
    }

    private SEObject.TEffect getEffect()
    {
      return (SEObject.TEffect)SEAttributeReflection.GetValue(_item.Object, _item.Name);
    }

    /// <summary>
    /// The choice whose ID is the stored effect type, or null when none is.
    /// </summary>
    private SEPropertyItem.ChoiceItem currentChoice()
    {
      int type = getEffect()._type;
      foreach (SEPropertyItem.ChoiceItem choice in _item.Choices)
      {
        if (choice.ID == type)
          return choice;
      }
      return null;
    }

    private void showValue()
    {
      SEPropertyItem.ChoiceItem choice = currentChoice();
      _value.SelectedItem = (choice == null) ? null : choice.name;
      // The button is offered only where there is something to edit: effect 0 is no effect, and
      // some effects have neither settings nor a path.
      _editButton.Visible = (choice != null) && (choice.ID != 0) && (choice.showAsPath || choice.showProperties);
    }

    /// <summary>
    /// The index SESlideView uses for the edited path: 0 start, 1 end, 2 animation effect.
    /// </summary>
    private int effectIndex()
    {
      if (_item.Name == "StartEffect")
        return 0;
      if (_item.Name == "EndEffect")
        return 1;
      return 2;
    }

    private void stopPathEditing()
    {
      if (_editingPath)
      {
        _editingPath = false;
        MainForm.Instance().SetEditTrajectoryMode(false, effectIndex(), false, false);
      }
    }

    public override void SEInitLayout(int x1, int w1, int x2, int w2)
    {
      // Two rows: label and combo on top, the edit button below at dy(27).
      Size = new Size(Size.Width, dy(50));
      _name.Location = new Point(x1, 8);
      _name.Size = new Size(w1, dy(15));
      _value.Location = new Point(x2, 5);
      _value.Size = new Size(w2, dy(15));
      _editButton.Location = new Point(x2, dy(27));
      _editButton.Size = new Size(w2, dy(20));
    }

    /// <summary>
    /// A new effect is written with the chosen type and that choice's defaults (duration or speed,
    /// which settings it shows, its path), keeping the amplitude and colour set before. A copy is
    /// written, so the undo state saved by the setter still holds the old effect.
    /// </summary>
    void _value_Clicked(object sender, EventArgs e)
    {
      foreach (SEPropertyItem.ChoiceItem choice in _item.Choices)
      {
        if (choice.name == _value.SelectedItem)
        {
          stopPathEditing();
          SEObject.TEffect effect = new SEObject.TEffect(getEffect());
          effect._type = choice.ID;
          effect._durationOrSpeed = choice.defaultDuration;
          effect._showAsSpeed = choice.showAsSpeed;
          effect._showProperties = choice.showProperties;
          effect._showAmplitude = choice.useAmplitude;
          effect._showColor = choice.useColor;
          effect._useDuration = choice.useDuration;
          effect._pathMode = choice.pathMode;
          effect._pathMoveMode = choice.pathMoveMode;
          effect._pathAngleFollowPath = choice.pathAngleFollowPath;
          effect._pathAlphaEffect = choice.pathAlphaEffect;
          effect._pathKeyframes = new List<Point>(choice.pathKeyframes);
          SEAttributeReflection.SetValue(_item.Object, _item.Name, effect);
          showValue();
          return;
        }
      }
    }

    void _editButton_Clicked(object sender, EventArgs e)
    {
      SEPropertyItem.ChoiceItem choice = currentChoice();
      if (choice == null)
        return;

      if (choice.showAsPath)
      {
        // The path is edited on the canvas, with the spline and angle settings stored in the
        // effect; a second click ends the editing.
        SEObject.TEffect effect = getEffect();
        _editingPath = !_editingPath;
        MainForm.Instance().SetEditTrajectoryMode(_editingPath, effectIndex(), effect._pathMode == 1, effect._pathAngleFollowPath);
        return;
      }

      // The dialog edits a copy, written back only on OK. A text object's effect may take its
      // colour from the text, so the dialog offers the colour as a choice; any other object has
      // no colour of its own, so the colour set in the dialog always applies.
      bool textColor = _item.Object is SETextImageObject;
      SEObject.TEffect edited = new SEObject.TEffect(getEffect());
      if (!textColor)
        edited._customColor = true;
      EffectEditorSettingsDlg dlg = new EffectEditorSettingsDlg(edited, textColor);
      if (dlg.ShowModal())
        SEAttributeReflection.SetValue(_item.Object, _item.Name, dlg.getEffect());
    }
  }
}
