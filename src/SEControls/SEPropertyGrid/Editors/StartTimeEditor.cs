using System;

using GalleNia.DataHandling.Objects;
using GalleNia.DataHandling;
using SEForms.Events;
using SEForms.Forms;
using SEForms.Controls;

namespace GalleNia.SEControls.SEPropertyGrid.Editors
{
  /// <summary>
  /// Start time is one int. Zero or more is a delay in milliseconds shown as seconds, so 2500 shows
  /// 2.5. A negative value -n means the n-th click on the slide: -1 is the first click, -3 the
  /// third.
  /// </summary>
  class StartTimeEditor : BaseEditor
  {
    public const int ID = 8;

    private SELabel _name = new SELabel();
    private SELabel _unit = new SELabel();
    private SENumericUpDown _value = new SENumericUpDown();

    private SEComboBox _order = new SEComboBox();
    private SELabel _orderLabel = new SELabel();

    private SERadioButton _delayRadio = new SERadioButton();
    private SERadioButton _clickRadio = new SERadioButton();

    public StartTimeEditor(SEPropertyItem item)
      : base(item)
    {
      int value = (int)SEAttributeReflection.GetValue(item.Object, item.Name);
      
      // Max is set anyway in SEPropertyItem class and has default value of double
      // 3.4E+38. This is too much for a NumericUpDown control in SEForms.
      _value.Max = 1e6f;

      // Negative number is used for starting on click event to indicate that what
      // object is clicked after negates this number and subtracts 1. 
      if (value < 0)
      {
        _value.Enabled = false;
        _order.Enabled = true;
        
        _value.Value = 0;
        updateOrderCombo();
        // Turns the stored value into a combo index: -1 gives 0, -3 gives 2.
        int order = -value - 1;
        // The combo counts click objects including this one. A stored order past the end is
        // clamped to the last entry and written back: -5 with 3 entries becomes index 2 and value
        // -3. With no entries, the index becomes -1 and 0 is written.
        if (_order.NumberItems > order)
          _order.SelectedIndex = order;
        else
        {
          _order.SelectedIndex = (_order.NumberItems - 1);
          int newValue = -_order.NumberItems;
          SEAttributeReflection.SetValue(_item.Object, _item.Name, newValue);
        }

        _clickRadio.Checked = true;
      }
      else
      {
        _value.Enabled = true;
        _order.Enabled = false;

        updateOrderCombo();
        // Time value is stored as int value and divided by 1000 to get the 
        // shown value.
        _value.Value = (float)value / 1000;
        _delayRadio.Checked = true;
      }      
      
      _value.DecimalPlaces = 1;
      _value.Increment = 1.0f;
      // Handlers are attached only after the initial values are set. Filling the controls above
      // therefore writes nothing back except the clamp.
      _value.Changed += new EventHandler(_value_ValueChanged);
      _order.Clicked += new EventHandler(_order_ValueChanged);
      
      _delayRadio.Clicked += new EventHandler(_radio_ValueChanged);
      _clickRadio.Clicked += new EventHandler(_radio_ValueChanged);

      // Grouped both ways so that checking one radio unchecks the other.
      _delayRadio.GroupedWith(_clickRadio);
      _clickRadio.GroupedWith(_delayRadio);

      _unit.Text = "[sec.]";
      _name.Text = Properties.Resources.DelayPropertiesTime;
      _clickRadio.Text = Properties.Resources.DelayPropertiesClick;
      _orderLabel.Text = Properties.Resources.DelayPropertiesOrder;
      _delayRadio.Text = item.DisplayName + ":";

      Add(_name);
      Add(_value);
      Add(_unit);
      Add(_delayRadio);
      Add(_clickRadio);
      Add(_order);
      Add(_orderLabel);
    }

    public override bool NeedKeyEvents
    {
      get { return _value.Focused; }
    }

    public override void refreshValue()
    {
      int value = (int)SEAttributeReflection.GetValue(_item.Object, _item.Name);

      // Value is negative, should be shown as Order Editor
      // Click object is started set value to 0
      if (value < 0)
      {
        _value.Enabled = false;
        _order.Enabled = true;
        
        _value.Value = 0;
        updateOrderCombo();

        // Negates negative value and subtract 1 (we can't have 0 clicks)
        int order = -value - 1;
        // With no entries, the selection is left unchanged.
        if (_order.NumberItems > 0)
        {
          // Makes sure value is not the items. 
          // (Used for showing selected click before the list is updated)
          if (order < 0)
            order = 0;
          if (order >= _order.NumberItems)
            order = _order.NumberItems - 1;

          _order.SelectedIndex = order;
        }

        _clickRadio.Checked = true;
        
      }
      else
      {
        _value.Enabled = true;
        _order.Enabled = false;

        updateOrderCombo();

        _value.Value = (float)value / 1000;
        _delayRadio.Checked = true;
      }
    }

    public override void SEInitLayout(int x1, int w1, int x2, int w2)
    {
      Size = new System.Drawing.Size(Size.Width, dy(25));
      _name.Location = new System.Drawing.Point(x1, 8);
      _name.Size = new System.Drawing.Size(w1, dy(15));
      _value.Location = new System.Drawing.Point(x2, 5);
      _value.Size = new System.Drawing.Size(w2, dy(15));

      // These are used in the extended version of the editor and thus 
      // hidden here.
      _unit.Visible = false;
      _delayRadio.Visible = false;
      _clickRadio.Visible = false;
      _order.Visible = false;
      _orderLabel.Visible = false;
    }

    // The time value is stored in int and externally exposed as int but used internally 
    // as seconds. The conversion is done here
    void _value_ValueChanged(Object sender, EventArgs e)
    {
      // Converts seconds to milliseconds and truncates: 2.5 stores 2500. The Max of 1e6 seconds
      // gives 1e9 ms, which still fits in an int.
      SEAttributeReflection.SetValue(_item.Object, _item.Name, (int)(_value.Value * 1000));
    }

    // Negates value and subtract 1, when returning.
    void _order_ValueChanged(Object sender, EventArgs e)
    {
      // Index 0 stores -1 and index 2 stores -3.
      int value = -(_order.SelectedIndex + 1);
      SEAttributeReflection.SetValue(_item.Object, _item.Name, value);
    }

    void _radio_ValueChanged(Object sender, EventArgs e)
    {
      if (sender.Equals(_clickRadio))
        return;

      if (_clickRadio.Checked)
      {
        _value.Enabled = false;
        _order.Enabled = true;

        _value.Value = 0;
        // Other click objects are counted before the write, so this object goes last: with 2
        // others the value is -3, index 2. The combo is refilled after the write, so the count
        // then includes this object and has an entry for that index.
        int value = -(getClickObjectNumberForCurrentSlide(false) + 1);
        SEAttributeReflection.SetValue(_item.Object, _item.Name, value);
        updateOrderCombo();

        _order.SelectedIndex = -value - 1;
      }
      else
      {
        _value.Enabled = true;
        _order.Enabled = false;
        _value.Value = 0;
        updateOrderCombo();

        // Switching to delay resets the start to 0 ms and drops the click position.
        SEAttributeReflection.SetValue(_item.Object, _item.Name, 0);
      }
    }

    // Gets the number of click objects apart from object of this editor
    // and updates order combo.
    private void updateOrderCombo()
    {
      int nClickObject = getClickObjectNumberForCurrentSlide(true);
      _order.ClearItems();
      if (nClickObject > 0)
      {
        for (int i = 1; i <= nClickObject; i++)
          _order.AddItem(i.ToString());
      }
    }

    // Gets the number of click object in curretn slide starting on click event.
    // includingMyself tell if object of this editor is included. 
    private int getClickObjectNumberForCurrentSlide(bool includingMyself)
    {
      // Only objects on the selected slide count, matched by slide ID. The selected index must be
      // valid for Slides.
      int slideNumber = MainForm.Instance().GetSelectedSlide();
      int nClickObject = 0;
      int slideID = MainForm.Instance().getCurrentDoc().Slides[slideNumber].ID;
      foreach (SEObject obj in MainForm.Instance().getCurrentDoc().Objects)
      {
        if (obj.SlideID == slideID)
        {
          // An object counts as a click object when its StartOffset is negative.
          if (obj.StartOffset < 0)
          {
            // Compares by ID, so the edited object must be an SEObject.
            if (includingMyself || obj.ID != (_item.Object as SEObject).ID)
              nClickObject++;
          }
        }
      }

      return nClickObject;
    }
  }
}
