/*
 * A Label that paints its own header look. The background is a vertical white-to-dark-gray
 * gradient with an etched 3D border, and the text is drawn in a bold 8-point font with a
 * semi-transparent dark brush. The constructor picks the font by trying Arial, then Tahoma, then
 * the first installed family that has a bold style.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing;

namespace GalleNia.SEControls.SEPropertyGrid
{
  public class LabelTitle : Label
  {
    private Font _font;
    private Brush _brush;

    /// <summary>
    /// Protected so subclasses can change the gradient colors, the gradient direction and the
    /// border style used by OnPaintBackground.
    /// </summary>
    protected Color gradientColorOne = Color.White;
    protected Color gradientColorTwo = Color.DarkGray;
    protected LinearGradientMode lgm = LinearGradientMode.Vertical;
    protected Border3DStyle b3dstyle = Border3DStyle.Etched;

    public LabelTitle()
    {
      try
      {
        _font = new Font("Arial", 8, FontStyle.Bold);
      }
      catch (Exception)
      {
        System.Diagnostics.Debug.WriteLine("WTF! No Arial font on system?");

        try
        {
          _font = new Font("Tahoma", 8, FontStyle.Bold);

        }
        catch (Exception)
        {
          System.Diagnostics.Debug.WriteLine("WTF! No Tahoma font on system?");
          FontFamily[] ff = FontFamily.Families;
          for (int i = 0; i < ff.Length; i++)
          {
            if (ff[i].IsStyleAvailable(FontStyle.Bold))
            {
              _font = new Font(ff[i].Name, 8, FontStyle.Bold);
              System.Diagnostics.Debug.WriteLine("Using " + ff[i].Name);
              break;
            }
          }

        }
      }

      _brush = new SolidBrush(Color.FromArgb(200, 40, 40, 40));
      DoubleBuffered = true;
    }
    /// <summary>
    /// Draws only the text, at (3.5, 0), without calling the base method, so the Label's own text
    /// drawing and alignment do not apply.
    /// </summary>
    protected override void OnPaint(PaintEventArgs e)
    {
      Graphics g = e.Graphics;

      g.DrawString(Text, _font, _brush, 3.5f, 0f);
      

    }
    protected override void OnPaintBackground(PaintEventArgs pevent)
    {
      Graphics graphics = pevent.Graphics;
      Rectangle rect = new Rectangle(0, 0, this.Width, this.Height);
      using (LinearGradientBrush brush = new LinearGradientBrush(rect, gradientColorOne, gradientColorTwo, lgm))
      {
        graphics.FillRectangle(brush, rect);
      }

      ControlPaint.DrawBorder3D(graphics, rect, b3dstyle);
    }
  }
}
