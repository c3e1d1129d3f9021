/*
 * Produces a framed or shaded copy of a slide image: the picture is copied into a 32-bit ARGB
 * bitmap, a mode-specific effect cuts its alpha channel, and an optional solid outline is painted
 * along the edge of what stays visible. Most modes draw a grayscale mask of the same size with
 * GDI+ and pass it to BlendColorToAlpha, which multiplies each pixel's alpha by the mask's blue
 * byte, so white keeps a pixel and black clears it. The fur mode instead edits the copy's alpha
 * directly through pointers. Every effect works inside a centred rw by rh rectangle, offset by
 * half the difference between image and rectangle sizes, and AddOutline runs last so it sees the
 * final alpha.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;

namespace GalleNia.Tools
{
    /* параметры:
    * 0 - нет затенения, 
    * 1 - затенения углов
    * 2 - сильное затешение углов
    * 3 - очень сильное затенение углов
    * 4 - рамка - 1
    * 5 - рамка - 2
    * 6 - фон - 1
    * 7 - фон - 2
    * 8 - внешняя обрамляющая рамка - 1
    * 9 - внешняя обрамляющая рамка - 2
    * 10 - рамка - 3
    * 11 - рамка - 4
    * 12 - рамка с кругом и дырками
    * 13 - рамка - с сердцем
    * размер значимой части холста для окружностей зависит от RW, RH
    * размер значимой части холста для сердца зависит от RW, RH
    * outlinecolor - цвет обводки. если outlineWidth = 0, цвет обводки не важен
    * scale - отношение размера эхо слайда к размеру выходного видео ( применяется только с Mode > 0)
    */
    
    // класс для рисования рамок и затенений
    class Borders
    {
        /// <summary>
        /// Holds no state; every other member is static, so callers use Create directly.
        /// </summary>
        public Borders()
        {
            
        }
       
        // создаём рамку
        public static Bitmap Create( Bitmap src, int rw, int rh, int mode, int outlineWidth, Color outlineColor, float scale, bool alphamode )
        {
            // Callers must be ready for null here; every other input, including mode values
            // outside 1 to 13, yields a new bitmap.
            if( mode == 0 && outlineWidth == 0 )
                return null;

            // The copy is 32bpp ARGB at the source's size and DPI, which the pointer code below
            // relies on: four bytes per pixel, with alpha in the top byte of each uint.
            Bitmap dst = new Bitmap( src.Width, src.Height, PixelFormat.Format32bppArgb );
            dst.SetResolution( src.HorizontalResolution, src.VerticalResolution );
            Graphics g = Graphics.FromImage( dst );
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            // Drawn unscaled at the origin so pixel coordinates in the copy match the source one
            // to one; the centred rw/rh rectangle uses these same coordinates.
            g.DrawImageUnscaled( src, 0, 0 );
            g.Dispose();           
            
		    // Holds each mask while it is applied; the mask is disposed right after blending
		    // because only dst is returned.
		    Bitmap temp;
            switch( mode )
            {
                // создаём затенения, если они нужны
                case 1: 
                case 2: 
                case 3:
                    {
                        // Corner radius in output pixels: 16, 50 or 100 for modes 1, 2 and 3,
                        // divided by scale; for example, mode 2 with scale 0.5 gives 50 / 0.5 =
                        // 100 pixels.
                        int Size = 16;
                        if( mode == 2 )
                            Size = 50;
                        if( mode == 3 )
                            Size = 100;
                        temp = CreateRoundedCorner( dst, rw, rh, (int)(Size / scale));
                        BlendColorToAlpha(temp, dst);
                        temp.Dispose();
                        break;
                    }
                case 4:
                case 5:
                    {
                        // Width of the soft edge, 20 or 60 before scaling;
                        // CreateAlphaRoundedCorner turns it into a gradient mask rather than a
                        // hard cut.
                        int Size = 20;
                        if( mode == 5 )
                            Size = 60;
                        temp = CreateAlphaRoundedCorner( dst, rw, rh, (int)(Size / scale) );
                        BlendColorToAlpha(temp, dst);
                        temp.Dispose();
                        break;
                    }
                case 6:
                case 7:
                    {
                        // Mode 6 gives (6-5)*20 = 20 and mode 7 gives 40 pixels before dividing by
                        // scale; this effect changes dst in place, so its return value is not kept
                        // and there is no mask to dispose.
                        CreateFurBorder( dst, rw, rh, (int)((mode-5)*20 / scale) );
                        break;
                    }
                case 8:
                    {
                        // Band depth 10, step length 50 to 80 pixels, all scaled; mode 9 below
                        // uses the same band with 5 to 7 pixel steps, giving a much finer jagged
                        // edge.
                        temp = CreateBrokenLines( dst, rw, rh, (int)(10 / scale), (int)(50 / scale), (int)(80 / scale) );
                        BlendColorToAlpha(temp, dst);
                        temp.Dispose();
                        break;
                    }
                case 9:
                    {
                        temp = CreateBrokenLines( dst, rw, rh, (int)(10 / scale), (int)(5 / scale), (int)(7 / scale) );
                        BlendColorToAlpha(temp, dst);
                        temp.Dispose();
                        break;
                    }
                case 10:
                    {
                        // Circle diameter 10 with no gap between circles; mode 11 uses diameter
                        // 20.
                        temp = CreateCircleFrame( dst, rw, rh, (int)(10 / scale), 0 );
                        BlendColorToAlpha(temp, dst);
                        temp.Dispose();
                        break;
                    }
                case 11:
                    {
                        temp = CreateCircleFrame( dst, rw, rh, (int)(20 / scale), 0 );
                        BlendColorToAlpha(temp, dst);
                        temp.Dispose();
                        break;
                    }
                case 12:
                    {
                        // This mask and the one for mode 13 depend only on rw and rh, so scale is
                        // not applied.
                        temp = CreateCircleFrame2( dst, rw, rh );
                        BlendColorToAlpha(temp, dst);
                        temp.Dispose();
                        break;
                    }
                case 13:
                    {
                        temp = CreateHeartFrame( dst, rw, rh );
                        BlendColorToAlpha(temp, dst);
                        temp.Dispose();
                        break;
                    }

            }

            // Runs after the mode effect so the outline follows the edge that effect left; with
            // mode 0 it outlines whatever is opaque inside the rectangle.
            if (outlineWidth > 0)
                AddOutline(dst, rw, rh, outlineWidth, outlineColor, alphamode);

            return dst;
        }

        // бордер "Мех"
        private static unsafe Bitmap CreateFurBorder( Bitmap bm, int rw, int rh, int size )
        {
            // A fur depth below 2 pixels leaves no room for a ramp, so the bitmap is returned
            // untouched.
            if( size < 2 )
                return bm;

            BitmapData bmData = bm.LockBits(new Rectangle(0, 0, bm.Width, bm.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
            uint h, lw, up, len, a;
            uint pixA;

            // по вертикали верх и низ
            up = (uint)(bm.Height - rh) / 2;
            // lw and up are the left and top edges of the centred rectangle; len and down are its
            // exclusive right and bottom edges.
            lw = (uint)(bm.Width - rw) / 2;
            len = (uint)(lw + rw);
            uint down = (uint)(up + rh);

            // A fresh generator for each call, so the fur edge comes out different each time.
            Random rnd = new Random();

            // Pixels are addressed as uints, with bm.Width used as the row pitch, which matches a
            // 32bpp row of Width pixels.
            uint* start = (uint*)bmData.Scan0;



            // по горизонтали лево и право
            for (uint x = lw; x < len; x++)
            {
                // Random fur length for this column, from 0 to size/2-1; the rows up to it become
                // fully transparent, colour included.
                uint f = (uint)rnd.Next(0, size / 2);
                for (int y = 0; y <= f; y++)
                    *(start + x + ((y + up) * bm.Width)) = 0;
                for (uint y = f; y <= size; y++)
                {
                    // Alpha ramps linearly from 0 at row f to 255 at row size and is then scaled
                    // by the pixel's own alpha; for size 20 and f 5, row 12 gets 7*255/15 = 119
                    // before scaling. The divisor size-f is at least size/2+1, so it is never
                    // zero.
                    a = ((y - f) * 255) / (uint)((long)size - f);
                    h = *(start + x + ((y + up) * bm.Width));
                    pixA = (h & 0x00FFFFFFu);
                    uint alphaB = (h & 0xFF000000) >> 24;
                    a = a * alphaB / 255;
                    // Colour bits are kept as they were; only the top byte changes.
                    h = (a << 24) + pixA;
                    *(start + x + ((y + up) * bm.Width)) = h;
                }


            }

            // The same ramp mirrored for the bottom edge, counting rows upward from down-1.
            for (uint x = lw; x < len; x++)
            {
                uint f = (uint)rnd.Next(0, size / 2);
                for (int y = 0; y <= f; y++)
                    *(start + x + ((down - 1 - y) * bm.Width)) = 0;
                for (uint y = f; y <= size; y++)
                {
                    a = ((y - f) * 255) / (uint)((long)size - f);
                    h = *(start + x + ((down - 1 - y) * bm.Width));
                    pixA = (h & 0x00FFFFFFu);
                    uint alphaB = (h & 0xFF000000) >> 24;
                    a = a * alphaB / 255;
                    h = (a << 24) + pixA;
                    *(start + x + ((down - 1 - y) * bm.Width)) = h;
                }

            }

            // Left edge: the ramp runs along x from lw. Corner pixels lie in both a horizontal and
            // a vertical strip, so their alpha is multiplied twice.
            for (uint y = up; y < down; y++)
            {
                uint f = (uint)rnd.Next(0, size / 2);
                for (int x = 0; x <= f; x++)
                    *(start + x + lw + (y * bm.Width)) = 0;
                for (uint x = f; x <= size; x++)
                {
                    a = ((x - f) * 255) / (uint)((long)size - f);
                    h = *(start + (x + lw) + (y * bm.Width));
                    pixA = (h & 0x00FFFFFFu);
                    uint alphaB = (h & 0xFF000000) >> 24;
                    a = a * alphaB / 255;
                    h = (a << 24) + pixA;
                    *(start + (x + lw) + (y * bm.Width)) = h;
                }
            }

            // Right edge, counting columns leftward from len-1.
            for (uint y = up; y < down; y++)
            {
                uint f = (uint)rnd.Next(0, size / 2);
                for (int x = 0; x <= f; x++)
                    *(start + (len - x - 1) + (y * bm.Width)) = 0;
                for (uint x = f; x <= size; x++)
                {
                    a = ((x - f) * 255) / (uint)((long)size - f);
                    h = *(start + (len - x - 1) + (y * bm.Width));
                    pixA = (h & 0x00FFFFFFu);
                    uint alphaB = (h & 0xFF000000) >> 24;
                    a = a * alphaB / 255;
                    h = (a << 24) + pixA;
                    *(start + (len - x - 1) + (y * bm.Width)) = h;
                }
            }
            bm.UnlockBits(bmData);
            // The same bitmap that was passed in, now changed.
            return bm;
        }

        // бордер - Сломанная линия
        private static Bitmap CreateBrokenLines( Bitmap src, int rw, int rh, int size, int minl, int maxl )
        {

            // Band depth is capped at half the rectangle in each direction and kept at least 2;
            // maxl is kept at least 2 as well.
            if( size * 2 > rw )
                size = rw / 2;
            if( size * 2 > rh )
                size = rh / 2;
            if ( size < 2 )
                size = 2;
            if( maxl < 2 )
                maxl = 2;
            

            // vert and hor place the rectangle; the point coordinates below stay relative to it
            // and are shifted by hor and vert only when added to the list.
            int vert = (src.Height - rh) / 2;
            int hor = (src.Width - rw) / 2;
            int hor2 = hor + rw, vert2 = vert + rh;

            Random rand = new Random();

           List<Point> points = new List<Point>();
            // левый верхний угол
            int rx = rand.Next(0, size);
            // Start point inside the top-left corner of the band; x and y keep it so the last edge
            // can close the outline there.
            int ry = rand.Next(0, size);

            int x = rx, y = ry;
            points.Add(new Point(rx + hor, ry + vert));

            // горизонтально вправо
            bool brk = false;
            // Top edge: each step moves right by minl to maxl-1 pixels at a random depth within
            // the band, until x passes rw-size, where x is clamped to rw-1; for rw 1000 and size
            // 10 the run ends once x exceeds 990.
            while( !brk )
            {
                int ny = rand.Next( 0, size );
                int nx = rx + rand.Next( minl, maxl );
                if( nx > hor2 - hor - size )
                {
                    brk = true;
                    if (nx > hor2 -hor -1)
                        nx = hor2-hor -1;
                }
                points.Add( new Point( nx + hor, ny + vert ) );
                rx = nx; 
                ry = ny;
            }

            // вертикально вниз
            brk = false;
            while( !brk )
            {
                int nx = rand.Next( 0, size );
                // Right edge: x lies in the band from rw-size-1 to rw-2 (989 to 998 for rw 1000
                // and size 10), while y steps down until it passes rh-size.
                nx = nx + hor2 - hor - size -1;

                int ny = ry + rand.Next( minl, maxl );
                if ( ny > vert2 - vert - size )
                {
                    brk = true;
                        if (ny > vert2 - vert -1)
                             ny = vert2 -vert-1;
                }
                points.Add( new Point( nx + hor, ny + vert ) );
                rx = nx; 
                ry = ny;
            }

            // горизонтально влево    
            brk = false;
            while( !brk )
            {
                int ny = rand.Next( 0, size );
                // Bottom edge: y sits in the band from rh-size-1 to rh-2, and x steps left until
                // it drops below size; a negative x is moved to 1.
                ny = ny + vert2 - vert - size -1;
                int nx = rx - rand.Next( minl, maxl );
                if ( nx < size )
                {
                    brk = true;
                    if (nx < 0)
                        nx = 1;
                }
                points.Add( new Point( nx + hor, ny + vert ) );
                rx = nx; 
                ry = ny;
            }

            // вертикаль вверх
            brk = false;
            // Left edge: steps upward with a random x in the band; when y drops below size, the
            // last point is the start point, which closes the polygon.
            while( !brk )
            {
                int nx = rand.Next( 0, size );
                int ny = ry - rand.Next( minl, maxl );
                if ( ny < size )
                {
                    brk = true;
                    nx = x;
                    ny = y;
                }
                points.Add( new Point( nx + hor, ny + vert ) );
                rx = nx; 
                ry = ny;
            }



            // итоговое форматирование
            Bitmap bmp = new Bitmap(src.Width, src.Height, PixelFormat.Format32bppArgb);
            // Inside the polygon the mask is white; outside it stays transparent black, whose blue
            // byte is 0, so BlendColorToAlpha clears those pixels.
            bmp.SetResolution( src.HorizontalResolution, src.VerticalResolution );
            Graphics g = Graphics.FromImage( bmp );
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            g.FillPolygon( Brushes.White, points.ToArray() );
            g.Dispose();

            return bmp;
        }

        /// <summary>
        /// Builds the mode 13 mask from overlapping fills on black, where white shapes add area and
        /// black shapes cut it away, so the order of the calls matters.
        /// </summary>
        private static Bitmap CreateHeartFrame( Bitmap src, int rw, int rh )
        {
            int vert = (src.Height - rh) / 2;
            int hor = (src.Width - rw) / 2;
            int hor2 = hor + rw;

            // создаём маску
            Bitmap bmp = new Bitmap(src.Width, src.Height, PixelFormat.Format32bppArgb);
            bmp.SetResolution( src.HorizontalResolution, src.VerticalResolution );
            Graphics g = Graphics.FromImage( bmp );
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

            g.FillRectangle(Brushes.Black, 0, 0, src.Width, src.Height);
            int gw = rw / 2;
            int gh = rh / 2;

            // An ellipse of the rectangle's size shifted up by gh/2, so its lower edge ends near
            // three quarters of rh; the black band over the top gh/2 rows of the rectangle then
            // removes its upper part before the two lobes are added.
            g.FillEllipse( Brushes.White, hor, vert - (gh / 2), gw * 2, gh * 2 );
            g.FillRectangle( Brushes.Black, hor, vert, gw * 2, gh / 2 );
            // Two lobes of gw by gh in the top corners, the right one placed at hor2-gw so it
            // reaches the right edge.
            g.FillEllipse( Brushes.White, hor, vert, gw, gh );
            // Centre block from gw/2 to 3gw/2 across and from gh to rh down, filling the lower
            // middle that the cuts below then taper.
            g.FillRectangle( Brushes.White, hor + (gw / 2), vert + gh, gw, gh );
            g.FillEllipse( Brushes.White, hor + (hor2 - hor - gw), vert, gw, gh );
            // Two black ellipses 4.3*gw wide from mid-height down: the left one ends at hor+gw and
            // the right one starts there, so they meet at the centre column and carve the lower
            // half into a point. For rw 400, gw is 200, and each ellipse is 860 wide.
            g.FillEllipse( Brushes.Black, (int)(hor - gw * 4.3 + gw), vert + gh, (int)(gw * 4.3), gh * 2 );
            g.FillEllipse( Brushes.Black, hor + gw, vert + gh, (int)(gw * 4.3), gh * 2 );

            
            g.Dispose();
            return bmp;
        }

        /// <summary>
        /// Mode 12 mask: a plain white ellipse filling the rectangle on black, so everything
        /// outside the ellipse becomes transparent.
        /// </summary>
        private static Bitmap CreateCircleFrame2( Bitmap src, int rw, int rh )
        {

            int vert = (src.Height - rh) / 2;
            int hor = (src.Width - rw) / 2;

            // создаём маску
            Bitmap bmp = new Bitmap(src.Width, src.Height, PixelFormat.Format32bppArgb);
            bmp.SetResolution( src.HorizontalResolution, src.VerticalResolution );
            Graphics g = Graphics.FromImage( bmp );
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

            g.FillRectangle(Brushes.Black, 0, 0, src.Width, src.Height);
            g.FillEllipse( Brushes.White, hor, vert, rw, rh );

            g.Dispose();
            return bmp;
        }

        private static Bitmap CreateCircleFrame( Bitmap src, int rw, int rh, int size, int margin )
        {
            int vert = (src.Height - rh) / 2;
            int hor = (src.Width - rw) / 2;
            int hor2 = hor + rw, vert2 = vert + rh;

            // создаём маску
            Bitmap bmp = new Bitmap(src.Width, src.Height, PixelFormat.Format32bppArgb);
            bmp.SetResolution( src.HorizontalResolution, src.VerticalResolution );
            Graphics g = Graphics.FromImage( bmp );
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

            g.FillRectangle(Brushes.Black, 0, 0, src.Width, src.Height);
            // Circles per row and column: the rectangle span divided by the pitch size+margin,
            // plus margin; with margin 0, rw 1000 and size 10 that is 100 circles, and the gaps
            // between neighbours stay black and become transparent.
            int xc = (hor2 - hor) / (size + margin) + margin;
            int yc = (vert2 - vert) / (size + margin) + margin;
            for (int x = 0; x < xc; x++)
            {
                for (int y = 0; y < yc; y++)
                {
                    // Circles start one pixel inside the rectangle's top-left corner and advance
                    // by size+margin.
                    g.FillEllipse( Brushes.White, 
                        hor+1+x*(size+margin), vert+1+y*( size + margin), size, size );
                }
            }

            g.Dispose();
            return bmp;

        }

        /// <summary>
        /// Hard-edged rounded rectangle mask: two crossing white rectangles plus four white circles
        /// of radius corner_size at the corners, all on black.
        /// </summary>
        private static Bitmap CreateRoundedCorner(Bitmap src, int rw, int rh, int corner_size)
        {

            // The radius is capped at half of each side so opposite corner circles do not pass the
            // centre; a radius of 0 gives a plain rectangle.
            if( corner_size*2 > rw )
                corner_size = rw/2;
            if( corner_size*2 > rh )
                corner_size = rh/2;
            
            int vert = (src.Height - rh) / 2;
            int hor = (src.Width - rw) / 2;

            // создаём маску
            Bitmap bmp = new Bitmap(src.Width, src.Height, PixelFormat.Format32bppArgb);
            bmp.SetResolution( src.HorizontalResolution, src.VerticalResolution );
            Graphics g = Graphics.FromImage( bmp );
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

            g.FillRectangle(Brushes.Black, 0, 0, src.Width, src.Height);
            g.FillRectangle( Brushes.White, hor + corner_size, vert, rw - 2 * corner_size, rh);
            g.FillRectangle( Brushes.White, hor, vert + corner_size, rw, rh - 2 * corner_size);
            g.FillEllipse( Brushes.White, hor, vert, corner_size * 2, corner_size * 2 );
            // Circles on the right and bottom are placed at rw-2*corner_size-1 and
            // rh-2*corner_size-1, one pixel further in than the full span.
            g.FillEllipse( Brushes.White, hor + rw - 2 * corner_size - 1, vert, corner_size * 2, corner_size * 2 );
            g.FillEllipse( Brushes.White, hor, vert + rh - 2 * corner_size - 1, corner_size * 2, corner_size * 2 );
            g.FillEllipse( Brushes.White, hor + rw - 2 * corner_size - 1, vert + rh - 2 * corner_size - 1, corner_size * 2, corner_size * 2 );

            g.Dispose();
		    return bmp;
        }

        /// <summary>
        /// Soft mask: corner_size nested rounded rectangles, each one pixel smaller on every side
        /// and a little lighter, so the edge fades from black outside to nearly white inside.
        /// </summary>
        private static Bitmap CreateAlphaRoundedCorner( Bitmap src, int rw, int rh, int corner_size )
        {
            if( corner_size*2 > rw )
                corner_size = rw/2;
            if( corner_size*2 > rh )
                corner_size = rh/2;
            
            int vert = (src.Height - rh) / 2;
            int hor = (src.Width - rw) / 2;

            // создаём маску
            Bitmap bmp = new Bitmap(src.Width, src.Height, PixelFormat.Format32bppArgb);
            bmp.SetResolution( src.HorizontalResolution, src.VerticalResolution );
            Graphics g = Graphics.FromImage( bmp );
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

            g.FillRectangle(Brushes.Black, 0, 0, src.Width, src.Height);
            Brush b = Brushes.White;
            // Step sc draws gray sc*255/corner_size; with corner_size 20 the levels go 0, 12, 25
            // up to 242, and the interior keeps the last level, 242. With corner_size 0 the loop
            // is skipped and the mask stays black, so the whole image becomes transparent.
            for (int sc = 0; sc < corner_size; sc++)
            {
                int color = sc * 255 / corner_size;
                b = new SolidBrush(Color.FromArgb(color, color, color));
                g.FillEllipse( b, hor, vert, (corner_size - sc) * 2, (corner_size-sc) * 2 );
                g.FillEllipse( b, hor + rw - 2 * (corner_size - sc) - 1, vert, (corner_size-sc) * 2, (corner_size-sc) * 2 );
                g.FillEllipse( b, hor, vert + rh - 2 * (corner_size - sc) - 1, (corner_size-sc) * 2, (corner_size-sc) * 2 );
                g.FillEllipse( b, hor + rw - 2 * (corner_size - sc) - 1, vert + rh - 2 * (corner_size-sc) - 1, (corner_size-sc) * 2, (corner_size-sc) * 2 );
                g.FillRectangle( b, hor + (corner_size-sc), vert, rw - 2 * (corner_size-sc), rh );
                g.FillRectangle( b, hor, vert + (corner_size-sc), rw, rh - 2 * (corner_size - sc));
                // Each step allocates its own brush and disposes it before the next.
                b.Dispose();
                
                // Shrinks the shape by one pixel per side; the radius corner_size-sc also drops by
                // one, so the corners stay concentric.
                hor++;
                vert++;
                rw -= 2;
                rh -= 2;
            }

            g.Dispose();
            return bmp;
        }

        // растворяем цвет
        private static unsafe void BlendColorToAlpha( Bitmap color, Bitmap src )
        {
            // The mask is locked using src's size, so it must be at least as large; every mask in
            // this class is built at its source's size.
            BitmapData bmData = src.LockBits(new Rectangle(0, 0, src.Width, src.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
            BitmapData bmDataColor = color.LockBits(new Rectangle(0, 0, src.Width, src.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);

            uint* start = (uint*)bmData.Scan0;
            uint* startColor = (uint*)bmDataColor.Scan0;
            {

                uint pixA, a;
                for (int y = 0; y < bmData.Height; y++)
                {
                    for (int x = 0; x < bmData.Width; x++)
                    {
                        pixA = *(start + (x + y * bmData.Width));
                        a = *(startColor + (x + y * bmData.Width));

                        // Only the mask's low byte, which is blue in this format, is read; it
                        // equals the level in the gray masks. New alpha is the product scaled back
                        // to 0..255: alpha 200 and mask 128 give 200*128/255 = 100. Colour bytes
                        // are kept.
                        uint alphaA = (pixA & 0xFF000000) >> 24;
                        uint alphaB = a & 0x000000FF;
                        uint alpha = alphaA * alphaB / 255;
                        alpha = alpha << 24;
                        *(start + (x + y * bmData.Width)) = alpha + (pixA & 0x00FFFFFF);
                    }
                }
            }
            src.UnlockBits(bmData);
            color.UnlockBits(bmDataColor);

        }

        /// <summary>
        /// Paints a solid outline on the visible content of the rectangle by scanning inward from
        /// all four sides: columns from the top and from the bottom, then rows from the left and
        /// from the right.
        /// </summary>
        private static unsafe void AddOutline( Bitmap src, int rw, int rh, int size, Color color, bool alphaMode )
        {
            int vert = (src.Height - rh) / 2;
            int hor = (src.Width - rw) / 2;

            int hor2 = hor + rw, vert2 = vert + rh;
            // Outline colour with alpha forced to 255; color.A is not used.
            uint col = (uint)0xFF000000 + ((uint)color.R << 16) + ((uint)color.G << 8) + ((uint)color.B);
            BitmapData bmData = src.LockBits(new Rectangle(0, 0, src.Width, src.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
            uint* start = (uint*)bmData.Scan0;
            uint h;

            for (int x = hor; x < hor2; x++)
            {
                // n holds the scan state: -1 while looking for an opaque pixel, that pixel's
                // position once one is found, and -2 after a run ends in alpha mode, until a
                // transparent pixel is met.
                int n = -1;
                for (int y = vert; y < vert2; y++)
                {

                    h = *(start + (x + y * bmData.Width));
                    int a = (int)((h & 0xff000000) >> 24);

                    if (a > 0 && n == -1)
                        n = y;
                    if (a == 0 && n == -2)
                        n = -1;

                    // Opaque pixels from the first hit onward are overwritten; transparent ones in
                    // between are left as they are.
                    if (n > -1 && a > 0)
                        *(start + (x + y * bmData.Width)) = col;

                    // At y = n+size the pixel is painted and then the check fires, so up to size+1
                    // pixels per column get the colour; with size 2 and a first hit at row 10,
                    // rows 10 to 12 are painted. In alpha mode the scan continues, so each opaque
                    // run after a transparent gap gets its own outline.
                    if( n != -1 && y - n >= size )
                        if( !alphaMode )
                            y = vert2;
                        else
				          n = -2;
                }
            }

            for (int x = hor; x < hor2; x++)
            {
                int n = -1;
                // Bottom-up pass with the same states; here the distance is a negative offset from
                // n.
                for (int y = vert2 - 1; y >= vert; y--)
                {
                    h = *(start + (x + y * bmData.Width));
                    int a = (int)((h & 0xff000000) >> 24);

                    if (a > 0 && n == -1)
                        n = y;
                    if (a == 0 && n == -2)
                        n = -1;

                    if (n > -1 && a > 0)
                        *(start + (x + y * bmData.Width)) = col;

                   if( n != -1 && y - n <= -size )
                        if( !alphaMode )
                            y = vert;
                        else
				          n = -2;
                }
            }

            // Row passes from the left and from the right complete the outline on the vertical
            // sides.
            for (int y = vert; y < vert2; y++)
            {
                int n = -1;
                for (int x = hor; x < hor2; x++)
                {
                    h = *(start + (x + y * bmData.Width));
                    int a = (int)((h & 0xff000000) >> 24);

                    if (a > 0 && n == -1)
                        n = x;
                    if (a == 0 && n == -2)
                        n = -1;

                    if (n > -1 && a > 0)
                        *(start + (x + y * bmData.Width)) = col;

                    if( n != -1 && x - n >= size )
                        if( !alphaMode )
                            x = hor2;
                        else
				            n = -2;
                }
            }

            for (int y = vert; y < vert2; y++)
            {
                int n = -1;
                for (int x = hor2 - 1; x >= hor; x--)
                {
                    h = *(start + (x + y * bmData.Width));
                    int a = (int)((h & 0xff000000) >> 24);

                    if (a > 0 && n == -1)
                        n = x;
                    if (a == 0 && n == -2)
                        n = -1;

                    if (n > -1 && a > 0)
                        *(start + (x + y * bmData.Width)) = col;

                    if( n != -1 && x - n <= -size)
                        if( !alphaMode )
                            x = hor;
                        else
				          n = -2;
                }
            }

            src.UnlockBits(bmData);
        }

    }
}
