/*
 * Applies one of fifteen per-pixel effects, chosen by fx 0..14, to a bitmap and returns a new
 * 32bpp ARGB bitmap of the same size. Source and destination are locked and walked in step with
 * byte pointers, four bytes per pixel. Each output pixel is written from the source pixel at the
 * same position, and for fx 13 and 14 also from that pixel's eight source neighbours. Per-row
 * counters shared across the loop give fx 2 its stripes. The input bitmap is locked read-only and
 * is unlocked before the result returns.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace GalleNia.Tools
{
    /// <summary> 
    /// Class with global static functions that do Image Filter
    /// </summary>
    class ImageFilter
    {
        /// <summary>
        /// Holds no state, since AddFilter is static.
        /// </summary>
        public ImageFilter()
        {
        }

        /// <summary>
        /// Image Filter for sent image
        /// </summary>
        /// <param name="b1">Bitmap </param>
        /// <param name="fx">0..14 int effect value</param>
        /// <returns>Bitmap image</returns>
        public static Bitmap AddFilter(Bitmap b1, int fx)
        {
            int width = b1.Width;
            int height = b1.Height;
            // The result is always 32bpp ARGB at the source's size, whatever the source format.
            Bitmap output = new Bitmap(b1.Width, b1.Height, PixelFormat.Format32bppArgb);
            // Locking in Format32bppArgb gives four bytes per pixel in memory order blue, green,
            // red, alpha, and rows of Width*4 bytes with no padding; the pointer stepping and the
            // neighbour offsets below depend on that.
            BitmapData srcData = b1.LockBits(new Rectangle(0, 0, b1.Width, b1.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            BitmapData dstData = output.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            unsafe
            {
                // Both pointers advance by the same four bytes per pixel, so dstPtr always
                // addresses the output pixel at the source pixel's position.
                byte* srcPtr = (byte*)srcData.Scan0;
                byte* dstPtr = (byte*)dstData.Scan0;

                // flag and count change once per row and are read only by fx 2.
                Boolean flag = false;
                int count = 0;

                for (int y = 0; y < srcData.Height; y++)
                {
                    for (int x = 0; x < srcData.Width; x++)
                    {
                        // Each fx value matches exactly one of the if blocks below; a value
                        // outside 0..14 matches none, and that output pixel is not written.
                        byte bsrc = srcPtr[0];
                        byte gsrc = srcPtr[1];
                        byte rsrc = srcPtr[2];
                        byte asrc = srcPtr[3];

                        //no change
                        if (fx == 0)
                        {
                            dstPtr[0] = bsrc;
                            dstPtr[1] = gsrc;
                            dstPtr[2] = rsrc;
                            dstPtr[3] = asrc;
                        }
                        
                        //BW
                        if (fx == 1)
                        {
                            // Integer mean of the three colour bytes, never above 255; for 100,
                            // 150 and 200 it is 150. Alpha is kept.
                            int avg = (bsrc + gsrc + rsrc) / 3;

                            dstPtr[0] = (byte)avg;
                            dstPtr[1] = (byte)avg;
                            dstPtr[2] = (byte)avg;
                            dstPtr[3] = asrc;

                        }
                     
                        //linie
                        if (fx == 2)
                        {
                            // flag is false for two rows, then true for three, repeating from the
                            // top, so rows 0-1 become fully transparent black, rows 2-4 are
                            // copied, rows 5-6 are cleared, and so on.
                            if (flag)
                            {
                                dstPtr[0] = bsrc;
                                dstPtr[1] = gsrc;
                                dstPtr[2] = rsrc;
                                dstPtr[3] = asrc;
                            }
                            else
                            {
                                dstPtr[0] = 0;
                                dstPtr[1] = 0;
                                dstPtr[2] = 0;
                                dstPtr[3] = 0;
                            }
                        }

                        //only blue
                        if (fx == 3)
                        {
                            // The grey mean goes into byte 0, the blue byte, with green and red
                            // zeroed; fx 4 and 5 do the same into bytes 1 and 2.
                            int ravg = (bsrc + gsrc + rsrc) / 3;

                            dstPtr[0] = (byte)ravg;
                            dstPtr[1] = 0;
                            dstPtr[2] = 0;
                            dstPtr[3] = asrc;

                        }

                        //only green
                        if (fx == 4)
                        {
                            int gavg = (bsrc + gsrc + rsrc) / 3;

                            dstPtr[0] = 0;
                            dstPtr[1] = (byte)gavg;
                            dstPtr[2] = 0;
                            dstPtr[3] = asrc;

                        }

                        //only red
                        if (fx == 5)
                        {
                            int bavg = (bsrc + gsrc + rsrc) / 3;

                            dstPtr[0] = 0;
                            dstPtr[1] = 0;
                            dstPtr[2] = (byte)bavg;
                            dstPtr[3] = asrc;

                        }

                        //inverted white
                        if(fx == 6)
                        {
                            int avg = (bsrc + gsrc + rsrc) / 3;

                            dstPtr[0] = (byte)(bsrc);
                            dstPtr[1] = (byte)(gsrc);
                            dstPtr[2] = (byte)(rsrc);
                            // Colour is copied and alpha is scaled by (255 - avg)/255: white (avg
                            // 255) becomes fully transparent, black keeps its alpha, and asrc 200
                            // with avg 51 gives 200*204/255 = 160. The product stays under 65026,
                            // so dividing by 255 brings it back into byte range.
                            dstPtr[3] = (byte)((asrc * (255-avg)) / 255);
                        }

                        //inverted horror
                        if (fx == 7)
                        {
                            int avg = (bsrc + gsrc + rsrc) / 3;

                            dstPtr[0] = (byte)(bsrc);
                            dstPtr[1] = (byte)(gsrc);
                            dstPtr[2] = (byte)(rsrc);
                            // The reverse of fx 6: alpha scales with brightness, so dark pixels
                            // fade out and white keeps its alpha.
                            dstPtr[3] = (byte)((avg*asrc) / 255);
                        }

                        //living coral
                        if (fx == 8)
                        {
                            dstPtr[0] = (byte)(bsrc);
                            dstPtr[1] = (byte)(gsrc);
                            dstPtr[2] = (byte)(rsrc);
                            // Alpha scales with 255 minus green only, so pixels strong in green
                            // fade most.
                            dstPtr[3] = (byte)((asrc * (255 - gsrc)) / 255); 
                        }

                        //black-white
                        if (fx == 11)
                        {
                            int avg = (bsrc + gsrc + rsrc) / 3;
                            // avg must exceed 128, and 128 itself falls to the else branch. Bright
                            // pixels become white with the source alpha, and the rest become
                            // all-zero, fully transparent black.
                            if (avg > 128)
                            {
                                dstPtr[0] = (byte)(255);
                                dstPtr[1] = (byte)(255);
                                dstPtr[2] = (byte)(255);
                                dstPtr[3] = (byte)(asrc);
                            }
                            else
                            {
                                dstPtr[0] = (byte)(0);
                                dstPtr[1] = (byte)(0);
                                dstPtr[2] = (byte)(0);
                                dstPtr[3] = (byte)(0);
                            }
                        }

                        //transparent where bright - else black
                        if (fx == 10)
                        {
                            int avg = (bsrc + gsrc + rsrc) / 3;
                            
                            // Inverse of fx 11 in alpha: bright pixels turn white but fully
                            // transparent, and dark ones turn black with the source alpha.
                            if (avg > 128)
                            {
                                dstPtr[0] = (byte)(255);
                                dstPtr[1] = (byte)(255);
                                dstPtr[2] = (byte)(255);
                                dstPtr[3] = (byte)(0);
                            }
                            else
                            {
                                dstPtr[0] = (byte)(0);
                                dstPtr[1] = (byte)(0);
                                dstPtr[2] = (byte)(0);
                                dstPtr[3] = (byte)(asrc);
                            }
                        }

                        //black with more detail
                        if (fx == 9)
                        {
                            int avg = (bsrc + gsrc + rsrc) / 3;
                            // Same threshold as fx 11, but dark pixels stay black with the source
                            // alpha instead of vanishing.
                            if (avg > 128)
                            {
                                dstPtr[0] = (byte)(255);
                                dstPtr[1] = (byte)(255);
                                dstPtr[2] = (byte)(255);
                                dstPtr[3] = (byte)(asrc);
                            }
                            else
                            {
                                dstPtr[0] = (byte)(0);
                                dstPtr[1] = (byte)(0);
                                dstPtr[2] = (byte)(0);
                                dstPtr[3] = (byte)(asrc);
                            }
                        }

                        //Negative
                        if (fx == 12)
                        {
                            // Each colour byte is replaced by its complement, so 200 becomes 55,
                            // while alpha is unchanged.
                            dstPtr[0] = (byte)(255 - bsrc);
                            dstPtr[1] = (byte)(255 - gsrc);
                            dstPtr[2] = (byte)(255 - rsrc);
                            dstPtr[3] = (byte)(asrc);
                        }

                        //line thickness
                        if (fx == 13)
                        {
                            // Pixels with x or y below 2, or in the last column or row, are copied
                            // unchanged so that every neighbour read stays inside the locked
                            // buffer; with width 5, only x 2 and 3 are filtered.
                            if (x > 1 && x < srcData.Width - 1 && y > 1 && y < srcData.Height - 1)
                            {
                                // Neighbours are read from the source, not the output, so pixels
                                // already filtered in this pass never feed later ones. A row up or
                                // down is Width*4 bytes away.
                                byte* ptr = (byte*)(srcPtr);                                        //current pixel
                                byte* ptrNxt = (byte*)(srcPtr + 1 * 4);                             //XplusOne pixel
                                byte* ptrBef = (byte*)(srcPtr - 1 * 4);                             //XminOne pixel
                                byte* ptrYB = (byte*)(srcPtr - srcData.Width * 4);                  //YminOne pixel
                                byte* ptrYBXB = (byte*)(srcPtr - srcData.Width * 4 - 1 * 4);        //YminOne XminOne pixel
                                byte* ptrYBXN = (byte*)(srcPtr - srcData.Width * 4 + 1 * 4);        //YminOne XplusOne pixel
                                byte* ptrYN = (byte*)(srcPtr + srcData.Width * 4);                  //YplusOne pixel
                                byte* ptrYNXB = (byte*)(srcPtr + srcData.Width * 4 - 1 * 4);        //YplusOne XminOne pixel
                                byte* ptrYNXN = (byte*)(srcPtr + srcData.Width * 4 + 1 * 4);        //YplusOne XplusOne pixel

                                // The centre weight is 0 and each of the eight neighbours weighs
                                // 1/8, so the result is the neighbours' mean: neighbours all 200
                                // give 200 whatever the centre.
                                float v0 = 0f;
                                float v1 = 0.125f;
                                float v2 = 0.125f;
                                float v3 = 0.125f;
                                float v4 = 0.125f;
                                float v5 = 0.125f;
                                float v6 = 0.125f;
                                float v7 = 0.125f;
                                float v8 = 0.125f;

                                // pixelR is computed from byte 0 and written back to byte 0, and
                                // likewise for G and B, so each channel is filtered in place
                                // despite the names. The float sum is truncated by the int cast.
                                int pixelR = (int)(v0 * (*ptr) +
                                                    v1 * (*ptrYBXB) +
                                                    v2 * (*ptrYB) +
                                                    v3 * (*ptrYBXN) +
                                                    v4 * *(ptrBef) +
                                                    v5 * *(ptrNxt) +
                                                    v6 * *(ptrYNXB) +
                                                    v7 * *(ptrYN) +
                                                    v8 * *(ptrYNXN));

                                int pixelG = (int)(v0 * ptr[1] +
                                                   v1 * ptrYBXB[1] +
                                                   v2 * ptrYB[1] +
                                                   v3 * ptrYBXN[1] +
                                                   v4 * ptrBef[1] +
                                                   v5 * ptrNxt[1] +
                                                   v6 * ptrYNXB[1] +
                                                   v7 * ptrYN[1] +
                                                   v8 * ptrYNXN[1]);

                                int pixelB = (int)(v0 * ptr[2] +
                                                   v1 * ptrYBXB[2] +
                                                   v2 * ptrYB[2] +
                                                   v3 * ptrYBXN[2] +
                                                   v4 * ptrBef[2] +
                                                   v5 * ptrNxt[2] +
                                                   v6 * ptrYNXB[2] +
                                                   v7 * ptrYN[2] +
                                                   v8 * ptrYNXN[2]);

                                if (pixelR > 255) { pixelR = 255; }
                                if (pixelG > 255) { pixelG = 255; }
                                if (pixelB > 255) { pixelB = 255; }
                                if (pixelR < 0) { pixelR = 0; }
                                if (pixelG < 0) { pixelG = 0; }
                                if (pixelB < 0) { pixelB = 0; }

                                dstPtr[0] = (byte)pixelR;
                                dstPtr[1] = (byte)pixelG;
                                dstPtr[2] = (byte)pixelB;
                                // Alpha is copied from the source pixel, not averaged.
                                dstPtr[3] = asrc;
                            }
                            else
                            {
                                // Border pixels keep all four source bytes.
                                dstPtr[0] = bsrc;
                                dstPtr[1] = gsrc;
                                dstPtr[2] = rsrc;
                                dstPtr[3] = asrc;
                            }
                        }

                        //Sharpen
                        if (fx == 14)
                        {
                            // Same border rule as fx 13: the outer pixels are copied unchanged.
                            if (x > 1 && x < srcData.Width - 1 && y > 1 && y < srcData.Height - 1)
                            {
                                byte* ptr = (byte*)(srcPtr);                                        //current pixel
                                byte* ptrNxt = (byte*)(srcPtr + 1 * 4);                             //XplusOne pixel
                                byte* ptrBef = (byte*)(srcPtr - 1 * 4);                             //XminOne pixel
                                byte* ptrYB = (byte*)(srcPtr - srcData.Width * 4);                  //YminOne pixel
                                byte* ptrYBXB = (byte*)(srcPtr - srcData.Width * 4 - 1 * 4);        //YminOne XminOne pixel
                                byte* ptrYBXN = (byte*)(srcPtr - srcData.Width * 4 + 1 * 4);        //YminOne XplusOne pixel
                                byte* ptrYN = (byte*)(srcPtr + srcData.Width * 4);                  //YplusOne pixel
                                byte* ptrYNXB = (byte*)(srcPtr + srcData.Width * 4 - 1 * 4);        //YplusOne XminOne pixel
                                byte* ptrYNXN = (byte*)(srcPtr + srcData.Width * 4 + 1 * 4);        //YplusOne XplusOne pixel
                                

                                // The centre pixel is weighted heavily against negative neighbour
                                // weights. For a centre of 255 with all neighbours 0, the sum is
                                // 2295 before clamping. The weights sum to 1, so flat areas keep
                                // their value.
                                float v1 = 9.0f;
                                float v2 = -1.0f;
                                float v3 = -1.0f;
                                float v4 = -1.0f;
                                float v5 = -1.0f;
                                float v6 = -1.0f;
                                float v7 = -1.0f;
                                float v8 = -1.0f;
                                float v9 = -1.0f;

                                // A centre of 100 with all neighbours at 90 gives 900 - 720 = 180,
                                // which doubles the difference from its surroundings; the clamps
                                // below catch results outside 0..255, such as the 2295 case.
                                int pixelR = (int)(v1 * (*ptr) +
                                                    v2 * (*ptrYBXB) +
                                                    v3 * (*ptrYB) +
                                                    v4 * (*ptrYBXN) +
                                                    v5 * *(ptrBef) +
                                                    v6 * *(ptrNxt) +
                                                    v7 * *(ptrYNXB) +
                                                    v8 * *(ptrYN) +
                                                    v9 * *(ptrYNXN));

                                int pixelG = (int)(v1 * ptr[1] +
                                                   v2 * ptrYBXB[1] +
                                                   v3 * ptrYB[1] +
                                                   v4 * ptrYBXN[1] +
                                                   v5 * ptrBef[1] +
                                                   v6 * ptrNxt[1] +
                                                   v7 * ptrYNXB[1] +
                                                   v8 * ptrYN[1] +
                                                   v9 * ptrYNXN[1]);

                                int pixelB = (int)(v1 * ptr[2] +
                                                   v2 * ptrYBXB[2] +
                                                   v3 * ptrYB[2] +
                                                   v4 * ptrYBXN[2] +
                                                   v5 * ptrBef[2] +
                                                   v6 * ptrNxt[2] +
                                                   v7 * ptrYNXB[2] +
                                                   v8 * ptrYN[2] +
                                                   v9 * ptrYNXN[2]);

                                // Clamping keeps strong edges from wrapping when cast to byte; a
                                // centre of 0 among neighbours of 255 gives -2040 and becomes 0.
                                if (pixelR > 255) { pixelR = 255; }
                                if (pixelG > 255) { pixelG = 255; }
                                if (pixelB > 255) { pixelB = 255; }
                                if (pixelR < 0) { pixelR = 0; }
                                if (pixelG < 0) { pixelG = 0; }
                                if (pixelB < 0) { pixelB = 0; }

                                dstPtr[0] = (byte)pixelR;
                                dstPtr[1] = (byte)pixelG;
                                dstPtr[2] = (byte)pixelB;
                                dstPtr[3] = asrc;
                            }
                            else
                            {
                                dstPtr[0] = bsrc;
                                dstPtr[1] = gsrc;
                                dstPtr[2] = rsrc;
                                dstPtr[3] = asrc;
                            }
                        }

                        //advance to next pixel
                        srcPtr += 4;
                        // A 32bpp row has no padding, so stepping four bytes past the last pixel
                        // of a row lands on the first pixel of the next.
                        dstPtr += 4;
                    }

                    // Advanced after each finished row: count reaching 2 turns flag on, and count
                    // passing 4 resets count and turns flag off, giving the 2-off, 3-on cycle that
                    // fx 2 uses.
                    count++;
                    if (count == 2) { flag = !flag; }
                    if (count > 4) { count = 0; flag = !flag; }
                }

                // Both locks are released before returning, which commits the written pixels to
                // the output bitmap; the returned Bitmap is new and belongs to the caller.
                b1.UnlockBits(srcData);
                output.UnlockBits(dstData);

                return output;
            }
        }
    }
}
