using System;
using System.Drawing;
using SEForms.Forms;
using GalleNia.DataHandling.Objects;
using GalleNia.Tools;

namespace GalleNia.SEControls.SEPropertyGrid.Editors
{
  /// <summary>
  /// Font and style of a text object (SETextImageObject.FontStruct): a combo of the font names in
  /// item.Choices and bold and italic buttons. Each choice's defaultDuration holds the styles that
  /// font offers, and a button is enabled only when the selected font offers its style.
  /// </summary>
  class FontExEditor : BaseEditor
  {
    public const int ID = 23;

    private static int BOLD = (int)SETextImage.TextStyle.TS_BOLD;
    private static int ITALIC = (int)SETextImage.TextStyle.TS_ITALIC;

    private SELabel _name = new SELabel();
    private SEComboBox _value = new SEComboBox();
    private SEPushButton _bold = new SEPushButton();
    private SEPushButton _italic = new SEPushButton();

    public FontExEditor(SEPropertyItem item) : base(item)
    {
      _name.Text = item.DisplayName + ":";
      _bold.SquareButton = true;
      _italic.SquareButton = true;
      _bold.Image = GalleNia.Properties.Resources.bold1;
      _italic.Image = GalleNia.Properties.Resources.italic1;

      foreach (SEPropertyItem.ChoiceItem ci in item.Choices)
        _value.AddItem(ci.name);
      showValue();

      // Attached after the first value is shown, so filling the controls writes nothing back.
      _value.Clicked += new EventHandler(_value_Changed);
      _bold.Clicked += new EventHandler(_value_Changed);
      _italic.Clicked += new EventHandler(_value_Changed);

      Add(_name);
      Add(_value);
      Add(_bold);
      Add(_italic);
    }

    public override void refreshValue()
    {
      showValue();
    }

    /// <summary>
    /// Selects the font by name; a font missing from the list leaves nothing selected and both
    /// buttons disabled.
    /// </summary>
    private void showValue()
    {
      SETextImageObject.FontStruct fs = (SETextImageObject.FontStruct)SEAttributeReflection.GetValue(_item.Object, _item.Name);
      _value.SelectedItem = fs._font;
      _bold.Pushed = (fs._availableStyle & BOLD) != 0;
      _italic.Pushed = (fs._availableStyle & ITALIC) != 0;
      enableStyles(fs._font);
    }

    /// <summary>
    /// Returns the styles the named font offers, 0 when it is not in the choices.
    /// </summary>
    private int availableStyles(string font)
    {
      foreach (SEPropertyItem.ChoiceItem ci in _item.Choices)
      {
        if (ci.name == font)
          return ci.defaultDuration;
      }
      return 0;
    }

    private void enableStyles(string font)
    {
      int available = availableStyles(font);
      _bold.Enabled = (available & BOLD) != 0;
      _italic.Enabled = (available & ITALIC) != 0;
    }

    public override void SEInitLayout(int x1, int w1, int x2, int w2)
    {
      // Two rows: label and combo on top, the style buttons below at dy(30).
      Size = new Size(Size.Width, dy(60));
      _name.Location = new Point(x1, dy(5));
      _name.Size = new Size(w1, dy(25));
      _value.Location = new Point(x2, dy(2));
      _value.Size = new Size(w2, dy(25));
      _bold.Location = new Point(x2, dy(30));
      _bold.Size = new Size(dx(30), dy(25));
      _italic.Location = new Point(x2 + dx(30 + 5), dy(30));
      _italic.Size = new Size(dx(30), dy(25));
    }

    /// <summary>
    /// Writes the selected font with the pushed styles that it offers; a style the new font lacks
    /// is dropped. The object's setter falls back to its default font for a name it does not know.
    /// </summary>
    void _value_Changed(object sender, EventArgs e)
    {
      if (_value.SelectedItem == null)
        return;
      SETextImageObject.FontStruct fs = new SETextImageObject.FontStruct();
      fs._font = _value.SelectedItem.ToString();
      int style = 0;
      if (_bold.Pushed)
        style |= BOLD;
      if (_italic.Pushed)
        style |= ITALIC;
      fs._availableStyle = style & availableStyles(fs._font);
      _bold.Pushed = (fs._availableStyle & BOLD) != 0;
      _italic.Pushed = (fs._availableStyle & ITALIC) != 0;
      enableStyles(fs._font);
      SEAttributeReflection.SetValue(_item.Object, _item.Name, fs);
    }
  }
}
