/*
 * Builds GraphicsPath outlines of rectangles whose corners can be rounded one by one. The full
 * Create overload walks the outline clockwise from the top-left corner. Each corner selected in
 * the flags gets a quarter arc; each unselected corner gets two straight segments that meet at the
 * square corner. The figure is then closed. The other overloads take a Rectangle's fields, or
 * default to all four corners, or to a radius of 5.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace GalleNia.Tools
{
	public abstract class RoundedRectangle
	{
		
		#region [ Fields ]
		/// <summary>
		/// Bit flags, combined with |, so any subset of corners can be rounded.
		/// </summary>
		public  enum RectangleCorners
		{
			None = 0,
			TopLeft = 1,
			TopRight = 2,
			BottomLeft = 4,
			BottomRight = 8,
			All = TopLeft | TopRight | BottomLeft | BottomRight
		}
		#endregion

		#region [ Shorthand Methods ]

		#region [ x, y, width, height, radius, corners ]
		public static GraphicsPath Create(int x, int y, int width, int height, int radius, RectangleCorners corners)
		{
			int xw = x + width;
			int yh = y + height;
			int xwr = xw - radius;
			int yhr = yh - radius;
			int xr = x + radius;
			int yr = y + radius;
			// Arcs are drawn inside r2 by r2 boxes. Example: x 0, y 0, width 100, height 50,
			// radius 10 puts the top-right arc box at (80, 0) and the bottom-right one at (80,
			// 30).
			int r2 = radius * 2;
			int xwr2 = xw - r2;
			int yhr2 = yh - r2;

            GraphicsPath p = new GraphicsPath();
            p.StartFigure();

            if ((RectangleCorners.TopLeft & corners) == RectangleCorners.TopLeft)
            {
                // With a radius of 0, a selected corner adds no arc; xr and yr then equal x and y,
                // so the adjoining edges meet at the corner point.
                if (radius > 0) p.AddArc(x, y, r2, r2, 180, 90);
            }
            else
            {
                p.AddLine(x, yr, x, y);
                p.AddLine(x, y, xr, y);
            }


            p.AddLine(xr, y, xwr, y);
            if ((RectangleCorners.TopRight & corners) == RectangleCorners.TopRight)
            {
                if (radius > 0) p.AddArc(xwr2, y, r2, r2, 270, 90);
            }
            else
            {
                p.AddLine(xwr, y, xw, y);
                p.AddLine(xw, y, xw, yr);
            }
            p.AddLine(xw, yr, xw, yhr);

            if ((RectangleCorners.BottomRight & corners) == RectangleCorners.BottomRight)
            {
                if (radius > 0) p.AddArc(xwr2, yhr2, r2, r2, 0, 90);
            }
            else
            {
                p.AddLine(xw, yhr, xw, yh);
                p.AddLine(xw, yh, xwr, yh);
            }
            p.AddLine(xwr, yh, xr, yh);

            if ((RectangleCorners.BottomLeft & corners) == RectangleCorners.BottomLeft)
            {
                if (radius > 0) p.AddArc(x, yhr2, r2, r2, 90, 90);
            }
            else
            {
                p.AddLine(xr, yh, x, yh);
                p.AddLine(x, yh, x, yhr);
            }
            p.AddLine(x, yhr, x, yr);
            p.CloseFigure();
			
			return p;
		}

		public static GraphicsPath Create(Rectangle rect, int radius, RectangleCorners c)
		{
			return Create(rect.X, rect.Y, rect.Width, rect.Height, radius, c);
		}

		public static GraphicsPath Create(int x, int y, int width, int height, int radius)
		{
			return Create(x, y, width, height, radius, RectangleCorners.All);
		}

		public static GraphicsPath Create(Rectangle rect, int radius)
		{
			return Create(rect.X, rect.Y, rect.Width, rect.Height, radius);
		}

		public static GraphicsPath Create(int x, int y, int width, int height)
		{
			return Create(x, y, width, height, 5, RectangleCorners.All);
		}

		public static GraphicsPath Create(Rectangle rect)
		{
			return Create(rect.X, rect.Y, rect.Width, rect.Height);
		}

		#endregion

		#endregion

	}
}
