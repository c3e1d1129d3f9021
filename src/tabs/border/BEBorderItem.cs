/*
 * Loads border definitions from "*.border" text files and renders them as GDI+ bitmaps built from
 * four corner images and four edge images. GetAvailableBorders parses each file into a
 * BEBorderItem; the static GetThumbnail, GetBorder and GetAlpha overloads first copy an SEBorder's
 * settings into a temporary item. Every render goes through CreateBorder, which loads pieces via
 * GetImage (optionally cached in the shared static lists) and lays them out on a canvas sized to
 * the current document. DrawImageWithColor then tints the colour layer in place and draws it
 * scaled onto the target.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using GalleNia.DataHandling;
using System.IO;
using System.Drawing.Drawing2D;

namespace GalleNia.tabs.border
{
    class BEBorderItem
    {
        /// <summary>
        /// Cached piece images, kept index-aligned with _thumbs_names; only used when _useCache is
        /// true, and the oldest entry is evicted first.
        /// </summary>
        static List<Image> _thumbs_images = new List<Image>();
        static List<String> _thumbs_names = new List<String>();
        static bool _useCache = false;
        static int _cacheSize = 10;

        /// <summary>
        /// Sort key for GetAvailableBorders (ascending).
        /// </summary>
        public int _id;
        /// <summary>
        /// Layout selector for CreateBorder: 2 stretches corner 0 over the whole canvas, 0
        /// stretches each edge once, any other value tiles the edges.
        /// </summary>
        public int _mode;
        public bool _useAlpha;
        public bool _useBorder;
        public Color _color;
        /// <summary>
        /// Piece size in percent of the source image size; CreateBorder may shrink it further so
        /// the corners fit.
        /// </summary>
        public int _scale;

        /// <summary>
        /// Index order for corners is top-left, top-right, bottom-right, bottom-left; for borders
        /// it is top, right, bottom, left, as CreateBorder places them.
        /// </summary>
        public string[] _corners = new string[4];
        public string[] _borders = new string[4];
        /// <summary>
        /// Paths for the mask layer, rendered with a white interior fill and returned untinted by
        /// GetAlpha.
        /// </summary>
        public string[] _corners_alpha = new string[4];
        public string[] _borders_alpha = new string[4];

        /// <summary>
        /// Drops everything from the last ';' onward, so a value can carry a trailing note, then
        /// trims; e.g. " 12 ; id" becomes "12". Returns null at end of stream.
        /// </summary>
        static String ReadLine( StreamReader sr ) {
            String s = sr.ReadLine();
            if (s != null) {
                int lind = s.LastIndexOf(';');
                if (lind != -1) {
                    s = s.Substring(0, lind);
                }
                s = s.Trim();
            }
            return s;
        }

        /// <summary>
        /// Each file is read as 21 lines in fixed order: id, mode, alpha flag, border flag, 4
        /// corners, 4 borders, 4 alpha corners, 4 alpha borders, then R, G, B, A and scale.
        /// </summary>
        public static List<BEBorderItem> GetAvailableBorders() {
            List<BEBorderItem> ret = new List<BEBorderItem>();

            BEBorderItem bi;
            DirectoryInfo di = new
                DirectoryInfo(MainForm.BorderFullPath);
            FileInfo[] fi = di.GetFiles("*.border");
            foreach (FileInfo fis in fi) {
                // Any parse or read failure in a file skips only that file: the exception is
                // swallowed and ret.Add is never reached for it.
                try {
                    using (StreamReader sr = fis.OpenText()) {
                        bi = new BEBorderItem();
                        String line;
                        line = ReadLine( sr );
                        bi._id = int.Parse(line);
                        line = ReadLine( sr );
                        bi._mode = int.Parse(line);
                        line = ReadLine( sr );
                        // Only the exact text "1" counts as true; "true" or "2" reads as false.
                        bi._useAlpha = (line == "1");
                        line = ReadLine( sr );
                        bi._useBorder = (line == "1");
                        line = ReadLine( sr );
                        // An empty line leaves that slot null, which GetImage later treats as "no
                        // piece"; non-empty names get the BorderPath prefix.
                        if (line != String.Empty) {
                            bi._corners[0] = MainForm.BorderPath + line;
                        }
                        line = ReadLine( sr );
                        if (line != String.Empty) {
                            bi._corners[1] = MainForm.BorderPath + line;;
                        }
                        line = ReadLine( sr );
                        if (line != String.Empty) {
                            bi._corners[2] = MainForm.BorderPath + line;;
                        }
                        line = ReadLine( sr );
                        if (line != String.Empty) {
                            bi._corners[3] = MainForm.BorderPath + line;;
                        }
                        line = ReadLine( sr );
                        if (line != String.Empty) {
                            bi._borders[0] = MainForm.BorderPath + line;;
                        }
                        line = ReadLine( sr );
                        if (line != String.Empty) {
                            bi._borders[1] = MainForm.BorderPath + line;;
                        }
                        line = ReadLine( sr );
                        if (line != String.Empty) {
                            bi._borders[2] = MainForm.BorderPath + line; ;
                        }
                        line = ReadLine( sr );
                        if (line != String.Empty) {
                            bi._borders[3] = MainForm.BorderPath + line;;
                        }
                        line = ReadLine( sr );
                        if (line != String.Empty) {
                            bi._corners_alpha[0] = MainForm.BorderPath + line;;
                        }
                        line = ReadLine( sr );
                        if (line != String.Empty) {
                            bi._corners_alpha[1] = MainForm.BorderPath + line;;
                        }
                        line = ReadLine( sr );
                        if (line != String.Empty) {
                            bi._corners_alpha[2] = MainForm.BorderPath + line;;
                        }
                        line = ReadLine( sr );
                        if (line != String.Empty) {
                            bi._corners_alpha[3] = MainForm.BorderPath +  line;;
                        }
                        line = ReadLine( sr );
                        if (line != String.Empty) {
                            bi._borders_alpha[0] = MainForm.BorderPath + line;;
                        }
                        line = ReadLine( sr );
                        if (line != String.Empty) {
                            bi._borders_alpha[1] = MainForm.BorderPath + line; ;
                        }
                        line = ReadLine( sr );
                        if (line != String.Empty) {
                            bi._borders_alpha[2] = MainForm.BorderPath + line; ;
                        }
                        line = ReadLine( sr );
                        if (line != String.Empty) {
                            bi._borders_alpha[3] = MainForm.BorderPath + line;;
                        }
                        int r = int.Parse(ReadLine( sr ));
                        int g = int.Parse(ReadLine( sr ));
                        int b = int.Parse(ReadLine( sr ));
                        int a = int.Parse(ReadLine( sr ));
                        // The file stores the channels as R, G, B, A but Color.FromArgb takes
                        // alpha first, hence the reordering.
                        bi._color = Color.FromArgb(a, r, g, b);
                        bi._scale = int.Parse(ReadLine( sr ));
                    }
                    ret.Add(bi);
                } catch (System.Exception) {
                }
            }
            // List.Sort is not stable, so borders sharing an _id can come back in any order.
            ret.Sort(
                delegate(BEBorderItem t1, BEBorderItem t2) {
                    int id1 = t1._id;
                    int id2 = t2._id;
                    return id1.CompareTo(id2);
                }
            );
            return ret;
        }

        /// <summary>
        /// Paths are copied as given by the SEBorder, without the BorderPath prefix that
        /// GetAvailableBorders adds.
        /// </summary>
        static void CopyParameters( BEBorderItem item, SEBorder b ) {
            item._mode = b.Mode;
            item._useAlpha = b.UseAlpha;
            item._useBorder = b.UseBorder;
            item._borders[0] = b.Border0;
            item._borders[1] = b.Border1;
            item._borders[2] = b.Border2;
            item._borders[3] = b.Border3;
            item._borders_alpha[0] = b.BorderAlpha0;
            item._borders_alpha[1] = b.BorderAlpha1;
            item._borders_alpha[2] = b.BorderAlpha2;
            item._borders_alpha[3] = b.BorderAlpha3;
            item._corners[0] = b.Corner0;
            item._corners[1] = b.Corner1;
            item._corners[2] = b.Corner2;
            item._corners[3] = b.Corner3;
            item._corners_alpha[0] = b.CornerAlpha0;
            item._corners_alpha[1] = b.CornerAlpha1;
            item._corners_alpha[2] = b.CornerAlpha2;
            item._corners_alpha[3] = b.CornerAlpha3;
            item._color = b.Color;
            item._scale = b.Scale;
        }

        /// <summary>
        /// Each static overload builds a throwaway item so the instance renderers can be reused for
        /// an SEBorder.
        /// </summary>
        public static Image GetThumbnail( int w, int h, SEBorder b ) {
            BEBorderItem bi = new BEBorderItem();
            CopyParameters(bi, b);
            return bi.GetThumbnail(w, h);
        }

        public static Image GetBorder( SEBorder b ) {
            BEBorderItem bi = new BEBorderItem();
            CopyParameters(bi, b);
            return bi.GetBorder();
        }

        public static Image GetAlpha( SEBorder b ) {
            BEBorderItem bi = new BEBorderItem();
            CopyParameters(bi, b);
            return bi.GetAlpha();
        }

        /// <summary>
        /// Renders at full document size (or w×h when no document is open) and scales the result
        /// into w×h, so the piece proportions match the real output. Layers are the light-gray
        /// tinted mask (or a plain gray fill) with the colour-tinted border on top.
        /// </summary>
        public Image GetThumbnail( int w, int h ) {
            Bitmap thumb = new Bitmap(w, h, PixelFormat.Format32bppArgb);
            Graphics g = Graphics.FromImage(thumb);

            Color col = Color.LightGray;
            int W = w;
            int H = h;
            if (MainForm.Instance().getCurrentDoc() != null) {
                W = MainForm.Instance().getCurrentDoc().Width;
                H = MainForm.Instance().getCurrentDoc().Height;
            }
            float sclx = (float)w / (float)W;

            // The mask is drawn through the light-gray tint so its white interior shows as gray in
            // the preview.
            if (_useAlpha) {
                Image bi = CreateBorder(W, H,
                    _mode,
                    _corners_alpha[0], _corners_alpha[1], _corners_alpha[2], _corners_alpha[3],
                    _borders_alpha[0], _borders_alpha[1], _borders_alpha[2], _borders_alpha[3], true, _scale);
                Rectangle r = new Rectangle(0, 0, w, h);
                DrawImageWithColor(g, bi, r, 0, 0, W, H, col);
                bi.Dispose();
            } else {
                g.FillRectangle(new SolidBrush( col ), 0, 0, w, h);
            }

            if (_useBorder) {
                Image bi = CreateBorder(W, H,
                    _mode,
                    _corners[0], _corners[1], _corners[2], _corners[3],
                    _borders[0], _borders[1], _borders[2], _borders[3], false, _scale);
                Rectangle r = new Rectangle(0, 0, w, h);
                DrawImageWithColor(g, bi, r, 0, 0, W, H, _color);
                bi.Dispose();
            }
            g.Dispose();
            return thumb;
        }

        /// <summary>
        /// Multiplies each pixel's R, G and B by c's channel / 255 and keeps alpha, e.g. red 200
        /// with c.R 128 gives 200*128/255 = 100. This rewrites im's pixels in place, then draws its
        /// (x, y, w, h) source area stretched into r. im must be a Bitmap.
        /// </summary>
        unsafe void DrawImageWithColor( Graphics g, Image im, Rectangle r, int x, int y, int w, int h, Color c ) {
            BitmapData imd = (im as Bitmap).LockBits(new Rectangle(0, 0, im.Width, im.Height), 
                ImageLockMode.ReadWrite, 
                PixelFormat.Format32bppArgb);

            // Pixels are addressed as width*4 bytes per row, which matches the 32bpp ARGB lock
            // format; each UInt32 reads as 0xAARRGGBB on little-endian memory.
            UInt32* addr = (UInt32*)imd.Scan0;

            UInt32 @value;
            for (int j = 0; j < im.Height; j++) {
                for (int i = 0; i < im.Width; i++) {
                    @value = *( (UInt32*)( (byte*)addr + ( i + j * im.Width ) * 4 ) );
                    // Alpha stays in its high-byte position, so it can be added back unshifted
                    // below.
                    UInt32 a = @value & 0xff000000;
                    UInt32 rr = ( @value & 0xff0000 ) >> 16;
                    UInt32 gg = ( @value & 0xff00 ) >> 8;
                    UInt32 b = ( @value & 0xff );
                    rr = ( rr * (uint)c.R ) / 255;
                    gg = ( gg * (uint)c.G ) / 255;
                    b = ( b * (uint)c.B ) / 255;
                    rr = ( rr << 16 );
                    gg = ( gg << 8 );
                    @value = ( a + rr + gg + b );
                    *( (int*)( (byte*)addr + ( i + j * im.Width ) * 4 ) ) = (int)@value;
                }
            }

            (im as Bitmap).UnlockBits( imd );

            g.DrawImage(im, r, 0, 0, w, h, GraphicsUnit.Pixel );
        }

        /// <summary>
        /// Returns the untinted mask at document size; the caller owns the bitmap. With no current
        /// document both sizes stay 0.
        /// </summary>
        public Image GetAlpha() {
            int W = 0;
            int H = 0;
            if (MainForm.Instance().getCurrentDoc() != null) {
                W = MainForm.Instance().getCurrentDoc().Width;
                H = MainForm.Instance().getCurrentDoc().Height;
            }
            Image bi
                = CreateBorder(W, H,
                _mode,
                _corners_alpha[0], _corners_alpha[1], _corners_alpha[2], _corners_alpha[3],
                _borders_alpha[0], _borders_alpha[1], _borders_alpha[2], _borders_alpha[3], true, _scale);
            return bi;
        }

        /// <summary>
        /// The tinted layer is drawn onto a fresh transparent bitmap, so the result keeps the
        /// pieces' alpha; the caller owns the returned bitmap.
        /// </summary>
        public Image GetBorder() {
            int W = 0;
            int H = 0;
            if (MainForm.Instance().getCurrentDoc() != null) {
                W = MainForm.Instance().getCurrentDoc().Width;
                H = MainForm.Instance().getCurrentDoc().Height;
            }
            Bitmap brd = new Bitmap(W, H, PixelFormat.Format32bppArgb);
            Graphics g = Graphics.FromImage(brd);

            Image bi 
                = CreateBorder(W, H, 
                _mode,
                _corners[0], _corners[1], _corners[2], _corners[3], 
                _borders[0], _borders[1], _borders[2], _borders[3], false, _scale );
            Rectangle r = new Rectangle(0,0,W,H);
            DrawImageWithColor(g, bi, r, 0, 0, W, H, _color );
            g.Dispose();
            bi.Dispose();
            return brd;
        }

        /// <summary>
        /// Null or empty names mean the slot has no piece, and CreateBorder skips null images.
        /// </summary>
        static Image GetImage(String name) {
            if (name == null) {
                return null;
            }
            if (name == String.Empty) {
                return null;
            }
            Image i = null;
            if (_useCache) {
                // Eviction runs before lookup and only when the count exceeds _cacheSize, so the
                // cache can hold _cacheSize + 1 entries after the next add.
                if (_thumbs_images.Count > _cacheSize) {
                    if(_thumbs_images[0] != null) {
                        _thumbs_images[0].Dispose();
                    }
                    _thumbs_images.RemoveAt(0);
                    _thumbs_names.RemoveAt(0);
                }
                int cnt = 0;
                // Names are matched by exact string, so the same file under two spellings is
                // loaded twice.
                foreach (String aname in _thumbs_names) {
                    if (aname == name) {
                        return _thumbs_images[cnt];
                    }
                    cnt++;
                }
            }
            i = GeneralTool.LoadImageFromFileLeakFree(GeneralTool.AddFullPath(name));
            if (_useCache) {
                _thumbs_images.Add(i);
                _thumbs_names.Add(name);
            }
            return i;
        }

        /// <summary>
        /// Builds one layer at w×h. Corners sit at the four canvas corners at the scaled piece
        /// size; edges fill the spans between them, stretched or tiled by mode. With fill, an
        /// opaque white rectangle covers the interior.
        /// </summary>
        static Image CreateBorder(
                int w, int h, int mode,
                String c0, String c1, String c2, String c3,
                String b0, String b1, String b2, String b3, bool fill, int scale) {
            Image corner0 = GetImage(c0);
            Image corner1 = GetImage(c1);
            Image corner2 = GetImage(c2);
            Image corner3 = GetImage(c3);
            Image bord0 = GetImage(b0);
            Image bord1 = GetImage(b1);
            Image bord2 = GetImage(b2);
            Image bord3 = GetImage(b3);

            Bitmap brd = new Bitmap(w, h, PixelFormat.Format32bppArgb);
            Graphics g = Graphics.FromImage(brd);

            ImageAttributes ia = new ImageAttributes();
            // TileFlipXY keeps scaled images from sampling pixels from the opposite side at their
            // edges. (With Clamp, libgdiplus draws a scaled image at its source size only.)
            ia.SetWrapMode(WrapMode.TileFlipXY);

            // The reference piece size comes from the first non-null image in the order c0..c3,
            // b0..b3, and every source rectangle below uses it, so all pieces are expected to
            // share that size. With no images it stays 0×0 and nothing is drawn.
            int cw = 0;
            int ch = 0;
            if ( corner0 != null ) {
                cw = corner0.Width;
                ch = corner0.Height;
            } else if ( corner1 != null ) {
                cw = corner1.Width;
                ch = corner1.Height;
            } else if ( corner2 != null ) {
                cw = corner2.Width;
                ch = corner2.Height;
            } else if ( corner3 != null ) {
                cw = corner3.Width;
                ch = corner3.Height;
            } else if ( bord0 != null ) {
                cw = bord0.Width;
                ch = bord0.Height;
            } else if ( bord1 != null ) {
                cw = bord1.Width;
                ch = bord1.Height;
            } else if ( bord2 != null ) {
                cw = bord2.Width;
                ch = bord2.Height;
            } else if ( bord3 != null ) {
                cw = bord3.Width;
                ch = bord3.Height;
            }

            float szm = ( (float)scale / 100f );

            float extra_space = 1;
            // If a scaled corner would exceed half the canvas minus one pixel on either axis, the
            // scale is lowered to the tighter fit. E.g. w=100, h=60, 40×40 pieces at 100%: 29 <
            // 40, so _w = 49/40 = 1.225 and _h = 29/40 = 0.725, giving szm 0.725 and 29-pixel
            // corners.
            if ( ( ( w / 2 - extra_space ) < ( cw * szm ) ) ||
                    ( ( h / 2 - extra_space ) < ( ch * szm ) ) ) {
                float _w = ( w / 2.0f - extra_space ) / cw;
                float _h = ( h / 2.0f - extra_space ) / ch;
                szm = _w;
                if ( _h < _w ) {
                    szm = _h;
                }
            }
            float rx = cw * szm;
            float ry = ch * szm;

            // Mode 2 uses only the first corner image, stretched over the whole canvas.
            if ( mode == 2 ) {
                if ( corner0 != null )
                    g.DrawImage( corner0, new Rectangle( 0, 0, w, h ), 0, 0, cw, ch, GraphicsUnit.Pixel, ia );
            } else {
                float bmx = 0;
                float bpx = 1;
                float bfx = 0;

                float bmy = 0;
                float bpy = 0;
                float bfy = 0;
                float bpr = 1;

                // Edges start one scaled source pixel early and end one late, so they overlap the
                // corners and leave no gap from rounding.
                bmx = -1 * szm;
                bpx = 2 * szm;

                // For pieces wider and taller than 2 pixels, mode 0 crops one source pixel from
                // each end along the edge's length; bfy stays 0, so the tiling path always uses
                // the full source.
                if ( ( cw > 2 ) && ( ch > 2 ) ) {
                    bfx = 1;
                } else {
                    bfx = 0;
                }

                bmy = -1 * szm; ;
                bpy = 2 * szm; ;
                bpr = 2 * szm;

                if ( corner0 != null )
                    g.DrawImage( corner0, new Rectangle( 0, 0, (int)rx, (int)ry ), 0, 0, cw, ch, GraphicsUnit.Pixel, ia );
                if ( corner1 != null )
                    g.DrawImage( corner1, new Rectangle( (int)(w - rx), 0, (int)rx, (int)ry ), 0, 0, cw, ch, GraphicsUnit.Pixel, ia );
                if ( corner2 != null )
                    g.DrawImage( corner2, new Rectangle( (int)( w - rx ), (int)( h - ry ), (int)rx, (int)ry ), 0, 0, cw, ch, GraphicsUnit.Pixel, ia );
                if ( corner3 != null )
                    g.DrawImage( corner3, new Rectangle( 0, (int)( h - ry ), (int)rx, (int)ry ), 0, 0, cw, ch, GraphicsUnit.Pixel, ia );

                if ( fill ) {
                    // The fill extends 2*szm past the corner boundary on every side, so it tucks
                    // under the edges and leaves no seam.
                    g.FillRectangle( new SolidBrush( Color.White ), rx - 2 * szm, ry - 2 * szm, w - rx * 2 + 4 * szm, h - ry * 2 + 4 * szm );
                }

                RectangleF r = new RectangleF( (float)rx, (float)0, (float)( w - rx * 2 ), (float)ry );

                // Mode 0 stretches each edge image once across its whole span.
                if ( mode == 0 ) {
                    if ( bord0 != null )
                        g.DrawImage( bord0, new Rectangle( (int)( rx + bmx ), (int)0, (int)( w - ( rx * 2 ) + bpx ), (int)ry ), bfx, 0, cw - bfx * 2, ch, GraphicsUnit.Pixel, ia );
                    if ( bord1 != null )
                        g.DrawImage( bord1, new Rectangle( (int)( w - rx ), (int)( ry + bmx ), (int)rx, (int)( h - ( ry * 2 ) + bpx ) ), 0, (float)bfx, cw, ch - bfx * 2, GraphicsUnit.Pixel, ia );
                    if ( bord2 != null )
                        g.DrawImage( bord2, new Rectangle( (int)( rx + bmx ), (int)( h - ry ), (int)( w - ( rx * 2 ) + bpx ), (int)ry ), bfx, 0, cw - bfx * 2, ch, GraphicsUnit.Pixel, ia );
                    if ( bord3 != null )
                        g.DrawImage( bord3, new Rectangle( (int)0, (int)( ry + bmx ), (int)rx, (int)( h - ( ry * 2 ) + bpx ) ), 0, bfx, cw, ch - bfx * 2, GraphicsUnit.Pixel, ia );
                } else {
                    // _x and _y are the edge span lengths plus the overlap; rtx and rty count how
                    // many piece lengths fit into them.
                    float _x = w - rx * 2 + bpy;
                    float _y = h - ry * 2 + bpy;
                    float rtx = ( _x / rx );
                    float rty = ( (float)_y / ry );

                    // Less than one piece length fits, so a single stretched copy is drawn instead
                    // of tiles.
                    if ( rtx < 1 ) {
                        if ( bord0 != null )
                            g.DrawImage( bord0,
                                            new Rectangle( (int)( rx + bmx ), (int)0, (int)(w - (rx * 2) + bpr), (int)ry ),
                                            bfy, (float)bfy, cw - ( bfy * 2 ), ch - ( bfy * 2 ), GraphicsUnit.Pixel, ia );

                        if ( bord2 != null )
                            g.DrawImage( bord2,
                                            new Rectangle( (int)( rx + bmx ), (int)( h - ry ), (int)( w - ( rx * 2 ) + bpr ), (int)ry ),
                                            (float)bfy, (float)bfy, cw - ( bfy * 2 ), ch - ( bfy * 2 ), GraphicsUnit.Pixel, ia );
                    } else {
                        // Whole tiles are stretched evenly to fill the span exactly. E.g. w=300,
                        // rx=40, szm=1: _x = 222, rtx = 5.55, giving 5 tiles of 44.4 starting at
                        // 39, each drawn 46 wide so neighbours overlap.
                        float rsx = _x / (int)rtx;
                        float __x = rx + bmx;
                        for (int ii = 0; ii < (int)rtx; ii++) {
                            if ( bord0 != null )
                                g.DrawImage( bord0,
                                                new Rectangle( (int)__x, (int)0, (int)( rsx + bpr ), (int)ry ),
                                                (float)bfy, (float)bfy, cw - ( bfy * 2 ), ch - ( bfy * 2 ), GraphicsUnit.Pixel, ia );

                            if ( bord2 != null )
                                g.DrawImage( bord2,
                                                new Rectangle( (int)__x, (int)( h - ry ), (int)( rsx + bpr ), (int)ry ),
                                                (float)bfy, (float)bfy, cw - ( bfy * 2 ), ch - ( bfy * 2 ), GraphicsUnit.Pixel, ia );
                            __x += rsx;
                        }
                    }
                    if ( rty < 1 ) {
                        if ( bord1 != null )
                            g.DrawImage( bord1,
                                            new Rectangle( (int)( w - rx ), (int)( ry + bmx ), (int)rx, (int)( h - ( ry * 2 ) + bpr ) ), 
                                            (float)bfy, (float)bfy, cw - ( bfy * 2 ), ch - ( bfy * 2 ), GraphicsUnit.Pixel, ia );

                        if ( bord3 != null )
                            g.DrawImage( bord3,
                                            new Rectangle( (int)0, (int)( ry + bmx ), (int)rx, (int)( h - ( ry * 2 ) + bpr ) ), 
                                            (float)bfy, (float)bfy, cw - ( bfy * 2 ), ch - ( bfy * 2 ), GraphicsUnit.Pixel, ia );

                    } else {
                        // Same even tiling vertically for the right and left edges. The start
                        // offset reuses bmx, which equals bmy.
                        float rsy = (float)_y / (int)rty;
                        float __y = ry + bmx;
                        for (int ii = 0; ii < (int)rty; ii++) {
                            if ( bord1 != null ) 
                                g.DrawImage( bord1, 
                                    new Rectangle( (int)( w - rx ), (int)__y, (int)rx, (int)( rsy + bpr ) ), 
                                    (float)bfy, (float)bfy, cw - ( bfy * 2 ), ch - ( bfy * 2 ), GraphicsUnit.Pixel, ia );
                            if ( bord3 != null ) 
                                g.DrawImage( bord3, 
                                    new Rectangle( (int)0, (int)__y, (int)rx, (int)( rsy + bpr ) ), 
                                    (float)bfy, (float)bfy, cw - ( bfy * 2 ), ch - ( bfy * 2 ), GraphicsUnit.Pixel, ia );
                            __y += rsy;
                        }
                    }
                }
            }

            // The returned bitmap belongs to the caller, which disposes it in GetThumbnail and
            // GetBorder.
            g.Dispose();

            return brd;
        }

    }
}
