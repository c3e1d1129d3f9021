using System.Drawing;
using SEForms.Forms;

namespace GalleNia.SEControls.SEPropertyGrid.Editors
{
  /// <summary>
  /// Base of every property-grid editor: one row of the grid for one SEPropertyItem, with the
  /// item's name in a left column and the value controls in a right column. Editors write each
  /// change straight to the object through SEAttributeReflection; the object's setter then saves
  /// the undo state and calls its listeners, which redraw it on the canvas.
  /// </summary>
  abstract class BaseEditor : SEPanel
  {
    /// <summary>
    /// The columns of the 250-unit wide grid: the name from 0 to 75, the value from 80 to 240.
    /// The row itself is placed at x 5 by SEPropertyControl, so it ends 5 units short of the
    /// grid's right edge, like the section headers.
    /// </summary>
    private const int ROW_WIDTH = 245;
    private const int NAME_WIDTH = 75;
    private const int VALUE_X = 80;
    private const int VALUE_WIDTH = 160;

    protected SEPropertyItem _item;

    public BaseEditor(SEPropertyItem item)
    {
      _item = item;
    }

    /// <summary>
    /// Scales a horizontal size given for 96 DPI to the screen.
    /// </summary>
    protected int dx(int x)
    {
      return GeneralTool.ConvertUsingDPIX(x);
    }

    /// <summary>
    /// Scales a vertical size given for 96 DPI to the screen.
    /// </summary>
    protected int dy(int y)
    {
      return GeneralTool.ConvertUsingDPIY(y);
    }

    /// <summary>
    /// True while one of the editor's input controls has the focus, so that the main window leaves
    /// the keys (Delete, arrows) to it instead of editing the canvas.
    /// </summary>
    public virtual bool NeedKeyEvents
    {
      get { return false; }
    }

    /// <summary>
    /// Shows the object's current value again, after it was changed elsewhere (on the canvas, by
    /// undo). Editors that only show what they wrote themselves keep this empty.
    /// </summary>
    public virtual void refreshValue()
    {
    }

    /// <summary>
    /// Places the controls: the name at x1 with width w1, the value at x2 with width w2. Each
    /// editor sets its own height here.
    /// </summary>
    public abstract void SEInitLayout(int x1, int w1, int x2, int w2);

    /// <summary>
    /// Called before the grid drops the editor, to undo registrations made on the object.
    /// </summary>
    public virtual void CleanUp()
    {
    }

    /// <summary>
    /// Gives the row its width and lets the editor lay out its two columns and set its height,
    /// which SEPropertyControl reads next to place the following row.
    /// </summary>
    public void InitSize()
    {
      Size = new Size(dx(ROW_WIDTH), dy(25));
      SEInitLayout(0, dx(NAME_WIDTH), dx(VALUE_X), dx(VALUE_WIDTH));
    }
  }
}
