using System;
using SEForms.Forms;
using GalleNia.DataHandling;

namespace GalleNia.SEControls.SEPropertyGrid.Editors
{
  /// <summary>
  /// What a click on the object does (an SEObject.TClick property): a combo of the targets, in
  /// the order of their values (none, new window, same window, JavaScript, go to slide), and a
  /// button that opens ClickEditorSettingsDlg for the address, script or slide of the target.
  /// </summary>
  class ClickEditor : BaseEditor
  {
    public const int ID = 22;

    private SELabel _name = new SELabel();
    private SEComboBox _value = new SEComboBox();
    private SEButton _editButton = new SEButton();

    public ClickEditor(SEPropertyItem item) : base(item)
    {
      _name.Text = item.DisplayName + ":";
      _editButton.Text = "...";

      // Item i is target i: 0 is no action.
      _value.AddItem(Properties.Resources.ClickTargetNone);
      _value.AddItem(Properties.Resources.ClickTargetBlank);
      _value.AddItem(Properties.Resources.ClickTargetSelf);
      _value.AddItem(Properties.Resources.ClickTargetJavascript);
      _value.AddItem(Properties.Resources.ClickTargetSlide);
      showValue();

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

    private SEObject.TClick getClick()
    {
      return (SEObject.TClick)SEAttributeReflection.GetValue(_item.Object, _item.Name);
    }

    private void showValue()
    {
      int target = getClick()._target;
      _value.SelectedIndex = target;
      _editButton.Enabled = (target != 0);
    }

    public override void SEInitLayout(int x1, int w1, int x2, int w2)
    {
      Size = new System.Drawing.Size(Size.Width, dy(25));
      _name.Location = new System.Drawing.Point(x1, 8);
      _name.Size = new System.Drawing.Size(w1, dy(15));
      _value.Location = new System.Drawing.Point(x2, 5);
      _value.Size = new System.Drawing.Size(w2 - dx(35), dy(15));
      _editButton.Location = new System.Drawing.Point(x2 + w2 - dx(30), 3);
      _editButton.Size = new System.Drawing.Size(dx(30), dy(20));
    }

    /// <summary>
    /// No action is written at once. Any other target first asks for its address, script or
    /// slide; Cancel shows the stored target again and writes nothing.
    /// </summary>
    void _value_Clicked(object sender, EventArgs e)
    {
      SEObject.TClick click = new SEObject.TClick(getClick());
      click._target = _value.SelectedIndex;
      if (click._target == 0)
      {
        click._url = string.Empty;
        SEAttributeReflection.SetValue(_item.Object, _item.Name, click);
      }
      else
      {
        edit(click);
      }
      showValue();
    }

    void _editButton_Clicked(object sender, EventArgs e)
    {
      edit(new SEObject.TClick(getClick()));
    }

    /// <summary>
    /// The dialog changes the copy it is given; it is written only on OK, so the undo state saved
    /// by the setter still holds the old action.
    /// </summary>
    private void edit(SEObject.TClick click)
    {
      ClickEditorSettingsDlg dlg = new ClickEditorSettingsDlg(click);
      if (dlg.ShowModal())
        SEAttributeReflection.SetValue(_item.Object, _item.Name, dlg.getData());
      showValue();
    }
  }
}
