using System;
using System.Drawing;

namespace GalleNia.SEControls.SEPropertyGrid.Editors
{
  /// <summary>
  /// Makes the editor of one registered item from its editor code (SEPropertyItem.Editor), which
  /// equals the ID of the editor class. Code 0, the code of the short registerItem forms, and a
  /// code with no editor pick the editor from the property's type: a check box for bool, two
  /// decimals for float, a colour control for Color, a text box for string, and IntEditor for
  /// int.
  /// </summary>
  static class EditorFactory
  {
    public static BaseEditor Create(SEPropertyItem item)
    {
      switch (item.Editor)
      {
        case StringEditor.ID: return new StringEditor(item);
        case IntEditor.ID: return new IntEditor(item);
        case ImageEditor.ID: return new ImageEditor(item);
        case BoolEditor.ID: return new BoolEditor(item);
        case IntComboEditor.ID: return new IntComboEditor(item);
        case IntListEditor.ID: return new IntListEditor(item);
        case StartTimeEditor.ID: return new StartTimeEditor(item);
        case DurationEditor.ID: return new DurationEditor(item);
        case StringComboEditor.ID: return new StringComboEditor(item);
        case MultiLineStringEditor.ID: return new MultiLineStringEditor(item);
        case JustifyEditor.ID: return new JustifyEditor(item);
        case GradientEditor.ID: return new GradientEditor(item);
        case OutlineWidthEditor.ID: return new OutlineWidthEditor(item);
        case OutlineColorEditor.ID: return new OutlineColorEditor(item);
        case CubeAnimEffectEditor.ID: return new CubeAnimEffectEditor(item);
        case EffectEditor.ID: return new EffectEditor(item);
        case SliderEditor.ID: return new SliderEditor(item);
        case ClickEditor.ID: return new ClickEditor(item);
        case FontExEditor.ID: return new FontExEditor(item);
        case TimeEditor.ID: return new TimeEditor(item);
        case BoldItalicEditor.ID: return new BoldItalicEditor(item);
        case FontComboEditor.ID: return new FontComboEditor(item);
        case TextGraphicStyleEditor.ID: return new TextGraphicStyleEditor(item);
      }

      Type type = SEAttributeReflection.GetType(item.Object, item.Name);
      if (type == typeof(bool))
        return new BoolEditor(item);
      if (type == typeof(float))
        return new FloatEditor(item);
      // OutlineColorEditor edits any Color property; it greys out only on an image object
      // whose animation effect is 50.
      if (type == typeof(Color))
        return new OutlineColorEditor(item);
      if (type == typeof(string))
        return new StringEditor(item);
      return new IntEditor(item);
    }
  }
}
