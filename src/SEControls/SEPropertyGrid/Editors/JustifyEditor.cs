/*
 * Edits an integer property with four square toggle buttons showing left, center, right and bullet
 * text images, mapped as 0 center, 1 left, 2 right and 3 bullet. A click pushes the matching
 * button and writes its number to the object through SEAttributeReflection. The constructor and
 * refreshValue only read the stored number and update the buttons. setColor holds the one mapping
 * from number to button, and together with the click handlers it makes the four buttons act like a
 * radio group.
 */
using System;

using SEForms.Events;
using SEForms.Forms;
using SEForms.Controls;

namespace GalleNia.SEControls.SEPropertyGrid.Editors
{
  class JustifyEditor : BaseEditor
  {
    public const int ID = 13;

    private SELabel _name = new SELabel();
    private SEPushButton _left = new SEPushButton();
    private SEPushButton _center = new SEPushButton();
    private SEPushButton _right = new SEPushButton();
    private SEPushButton _bullet = new SEPushButton();

    public JustifyEditor(SEPropertyItem item) : base(item)
    {
      _left.SquareButton = true;
      _right.SquareButton = true;
      _center.SquareButton = true;
      _bullet.SquareButton = true;

      _name.Text = item.DisplayName + ":";

      _left.Image = Properties.Resources.left_text;
      _center.Image = Properties.Resources.center_text;
      _right.Image = Properties.Resources.right_text;
      _bullet.Image = Properties.Resources.bullet_text;

      _left.Clicked += new EventHandler(_left_Click);
      _center.Clicked += new EventHandler(_center_Click);
      _right.Clicked += new EventHandler(_right_Click);
      _bullet.Clicked += new EventHandler(_bullet_Click);
      
      int value = (int)SEAttributeReflection.GetValue(item.Object, item.Name);
      setColor(value);

      Add(_name);
      Add(_left);
      Add(_center);
      Add(_right);
      Add(_bullet);
    }

    /// <summary>
    /// Releases all four buttons, then pushes the one for v; any value outside 0 to 3 leaves every
    /// button released.
    /// </summary>
    private void setColor(int v)
    {
      _left.Pushed = false;
      _center.Pushed = false;
      _right.Pushed = false;
      _bullet.Pushed = false;

      if (v == 0)
        _center.Pushed = true;
      if (v == 1)
        _left.Pushed = true;
      if (v == 2)
        _right.Pushed = true;
      if (v == 3)
        _bullet.Pushed = true;
    }

    /// <summary>
    /// Each click handler first updates the buttons through setColor and then stores its number;
    /// the four handlers differ only in that number.
    /// </summary>
    void _right_Click(object sender, EventArgs e)
    {
      int value = 2;
      setColor(value);
      SEAttributeReflection.SetValue(_item.Object, _item.Name, value);
    }

    void _center_Click(object sender, EventArgs e)
    {
      int value = 0;
      setColor(value);
      SEAttributeReflection.SetValue(_item.Object, _item.Name, value);
    }

    void _left_Click(object sender, EventArgs e)
    {
      int value = 1;
      setColor(value);
      SEAttributeReflection.SetValue(_item.Object, _item.Name, value);
    }

    void _bullet_Click(object sender, EventArgs e)
    {
      int value = 3;
      setColor(value);
      SEAttributeReflection.SetValue(_item.Object, _item.Name, value);
    }

    public override void refreshValue()
    {
      int value = (int)SEAttributeReflection.GetValue(_item.Object, _item.Name);
      setColor(value);      
    }
   
    public override void SEInitLayout(int x1, int w1, int x2, int w2)
    {
      // The row is 30 tall so the 25-tall buttons, placed 2 down, fit inside it.
      Size = new System.Drawing.Size(Size.Width, dy(30));
      _name.Location = new System.Drawing.Point(x1, dy(5));
      _name.Size = new System.Drawing.Size(w1, dy(25));

      _left.Size = new System.Drawing.Size(dx(30), dy(25));
      _center.Size = new System.Drawing.Size(dx(30), dy(25));
      _right.Size = new System.Drawing.Size(dx(30), dy(25));
      _bullet.Size = new System.Drawing.Size(dx(30), dy(25));

      // Buttons are 30 wide and start at offsets 0, 35, 70 and 105 from x2, each passed through
      // dx, which leaves a 5 unit gap between neighbours.
      _left.Location = new System.Drawing.Point(x2, dy(2));
      _center.Location = new System.Drawing.Point(x2 + dx(35), dy(2));
      _right.Location = new System.Drawing.Point(x2 + dx(70), dy(2));
      _bullet.Location = new System.Drawing.Point(x2 + dx(105), dy(2));
    }
  }
}
