/*
 * Writes bitmaps to GIF and PNG files, and patches GIF bytes so that one palette index is marked
 * transparent. SaveGif first checks IsTransparent. If any pixel is not opaque, TransparentToHidden
 * paints the mostly-transparent pixels magenta. The result is then quantized and saved, and the
 * saved file is rewritten so that its graphic control extension points at the palette entry
 * nearest magenta, inserting one if needed. SaveTextGif and SaveTextPng keep only each pixel's
 * alpha, as 16 gray levels. MakeTransparentGif applies a similar patch in memory for a given
 * colour and returns a new Bitmap.
 */
using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Imaging;

namespace GalleNia.SelraFen
{
	class GifHelper
	{
		public GifHelper ()
		{
		}

		/// <summary>
		/// Takes ownership of bmp: it may be repainted in place and is disposed after quantizing,
		/// so callers must not use it afterwards.
		/// </summary>
		public static void SaveGif(Bitmap bmp, string filename, int colors)
		{
            bool isTransparent = false;
            // Transparency is tested on the original pixels, before TransparentToHidden overwrites
            // them with opaque magenta.
            if (IsTransparent(bmp))
            {
                TransparentToHidden(bmp);
                isTransparent = true;
            }

            OctreeQuantizer quantizer = new OctreeQuantizer(colors, 8);
			Bitmap quantized = quantizer.Quantize (bmp);
            bmp.Dispose();
            // Stays 0 for opaque images, and 0 is still written into any graphic control extension
            // found below.
            int transparentIndex = 0;

            if (isTransparent)
            {
                System.Drawing.Imaging.ColorPalette pal = quantized.Palette;
                int matchingIndex = -1;
                Color matchingColor = Color.FromArgb(0, 255, 0);
                for (int i = 0; i < quantized.Palette.Entries.Length; i++)
                {
                    Color curc = pal.Entries[i];
                    // Manhattan distance to magenta (255, 0, 255), the colour TransparentToHidden
                    // painted; entry (250, 10, 240) scores 5 + 10 + 15 = 30. The first entry is
                    // taken unconditionally, and ties keep the earlier index because the
                    // comparison is strict.
                    int difference = Math.Abs(curc.R - 255) + Math.Abs(curc.G) + Math.Abs(curc.B - 255);
                    int curdifferencebest = Math.Abs(matchingColor.R - 255) + Math.Abs(matchingColor.G) + Math.Abs(matchingColor.B - 255);
                    if (matchingIndex == -1 || difference < curdifferencebest)
                    {
                        matchingIndex = i;
                        matchingColor = curc;
                    }
                }
                if (matchingIndex != -1)
                {
                    transparentIndex = matchingIndex;
                }
                quantized.Palette = pal;
            }

            EncoderParameters encoderParams = new EncoderParameters(1);
            encoderParams.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Compression, (byte)EncoderValue.CompressionLZW);

            quantized.Save(filename, GeneralTool.GetEncoder(ImageFormat.Gif), encoderParams);
			byte[] data = File.ReadAllBytes (filename);

			bool foundControlBlock = false;
			int blockPos = 13;
			// The 6-byte header and 7-byte screen descriptor end at offset 13. Bit 0x80 of byte 10
			// flags a global colour table of 3 * 2^(N+1) bytes, where N is the low three bits; N =
			// 7 gives 768 bytes and blockPos 781.
			if ((data[10] & 0x80) > 0) blockPos += 3 * (1 << ((data[10] & 0x07) + 1));
			// Stops at the first byte that is not 0x21, such as an image descriptor, so only
			// extensions ahead of the first image are searched.
			for (int i = blockPos; i + 2 < data.Length && data[i] == 0x21; i++)
			{
				// Walks the extension blocks ahead of the image data, matching the three-byte
				// graphic control extension signature only at a block start.
				if (data[i + 1] == 0xF9 && data[i + 2] == 0x04 && i + 6 < data.Length)
				{
					foundControlBlock = true;
                    // The extension is laid out as introducer, label, size 4, packed flags, two
                    // delay bytes and then the index, so i + 6 is the transparent index; the
                    // packed flags at i + 3 are not touched.
                    data[i + 6] = (byte)transparentIndex;
					break;
				}
				// Steps over the introducer and label to the first sub-block size byte, then hops
				// by size until the zero terminator; the loop's i++ then moves onto the next
				// block.
				i += 2;
				while (i < data.Length && data[i] != 0) i += data[i] + 1;
			}

			if (!foundControlBlock && isTransparent)
			{
				// find GCT
				byte packed = data[10];
				bool gctPresent = (packed & 0x80) > 0;
				int gctsize = packed & 0x07;
				// Offset 12 is the last byte of the screen descriptor; with a global table, pos
				// becomes the table's last byte, so the new block lands directly after the table.
				int pos = 12;
				if (gctPresent) pos += 3 * (int)Math.Pow (2, gctsize + 1);

				// Insert Control Block
				byte[] newdata = new byte[data.Length + 2 * 4];
				int spos = 0;

				for(int i=0; i<data.Length; i++)
				{
					newdata[spos] = data[i];
					spos++;
					// The source byte is copied first, so the eight new bytes follow the byte at
					// pos rather than precede it.
					if (i == pos)
					{
						// Writes introducer, label, size 4, packed 0x09 (transparent-colour flag
						// plus disposal method 2), two zero delay bytes, the index and a zero
						// terminator.
						newdata[spos] = 0x21;
						spos++;
						newdata[spos] = 0xF9;
						spos++;
                        newdata[spos] = 0x04;
                        spos++;
                        newdata[spos] = 0x09;
                        spos++;
                        newdata[spos] = 0x00;
                        spos++;
                        newdata[spos] = 0x00;
						spos++;
						newdata[spos] = (byte)transparentIndex;
						spos++;
						newdata[spos] = 0x00;
						spos++;
					}
				}
				// Byte 4 is the version digit of the signature; 0x39 is '9', making the file
				// GIF89a, the version that defines graphic control extensions.
				newdata[4] = 0x39;

				File.WriteAllBytes (filename, newdata);
			}
			else
			{
				File.WriteAllBytes (filename, data);
			}
		}

        /// <summary>
        /// Encodes only the alpha channel as a 4-bit grayscale GIF: alpha / 16 picks one of 16 gray
        /// entries, so alpha 200 gives index 12 and gray 204. bmp is only read and is not disposed.
        /// </summary>
        public static void SaveTextGif(Bitmap bmp, string filename)
        {
            Bitmap alpha = new Bitmap(bmp.Width, bmp.Height, PixelFormat.Format4bppIndexed);

            int red = 0;
            int green = 0;
            int blue = 0;

            System.Drawing.Imaging.BitmapData bmpdata = bmp.LockBits(
            new System.Drawing.Rectangle(0, 0, bmp.Width, bmp.Height),
            System.Drawing.Imaging.ImageLockMode.ReadOnly,
            System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            System.Drawing.Imaging.BitmapData adata = alpha.LockBits(
                new System.Drawing.Rectangle(0, 0, bmp.Width, bmp.Height),
                System.Drawing.Imaging.ImageLockMode.WriteOnly,
                System.Drawing.Imaging.PixelFormat.Format4bppIndexed);

            unsafe
            {
                byte* pixel = (byte*)(void*)bmpdata.Scan0;
                byte* apixel = (byte*)(void*)adata.Scan0;

                for (int y = 0; y < bmp.Height; y++)
                {
                    for (int x = 0; x < bmp.Width; x++)
                    {
                        byte blue2 = pixel[x * 4 + y * bmpdata.Stride + 0];
                        byte green2 = pixel[x * 4 + y * bmpdata.Stride + 1];
                        byte red2 = pixel[x * 4 + y * bmpdata.Stride + 2];
                        byte alphaValue = pixel[x * 4 + y * bmpdata.Stride + 3];

                        if (blue2 > blue) { blue = blue2; }
                        if (green2 > green) { green = green2; }
                        if (red2 > red) { red = red2; }

                        byte coloralpha = (byte)(alphaValue / 16);

                        // Two pixels share each 4bpp byte: even x fills the high nibble and odd x
                        // the low one, and the mask keeps the partner's nibble; x = 5 writes the
                        // low nibble of byte 2.
                        if ((x / 2) * 2 == x)
                        {
                            apixel[x / 2 + y * adata.Stride] = (byte)((apixel[x / 2 + y * adata.Stride] & 0x0F) + (coloralpha * 16));
                        }
                        else
                        {
                            apixel[x / 2 + y * adata.Stride] = (byte)((apixel[x / 2 + y * adata.Stride] & 0xF0) + (coloralpha));
                        }
                    }
                }
            }
            bmp.UnlockBits(bmpdata);

            alpha.UnlockBits(adata);

            ColorPalette pal = alpha.Palette;
            // Entry i is gray i * 17, spreading 0..15 evenly over 0..255 so that index 15 is
            // white.
            for (int i = 0; i < 16; i++)
            {
                pal.Entries[i] = Color.FromArgb(255, i * 17, i * 17, i * 17);
            }
            alpha.Palette = pal;

            EncoderParameters encoderParams = new EncoderParameters(1);
            encoderParams.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Compression, (byte)EncoderValue.CompressionLZW);
            alpha.Save(filename, GeneralTool.GetEncoder(ImageFormat.Gif), encoderParams);
        }

        /// <summary>
        /// Same alpha-to-gray conversion as SaveTextGif, but saved through Save(filename) with no
        /// explicit format or compression parameter.
        /// </summary>
        public static void SaveTextPng(Bitmap bmp, string filename)
        {
            Bitmap alpha = new Bitmap(bmp.Width, bmp.Height, PixelFormat.Format4bppIndexed);

            System.Drawing.Imaging.BitmapData bmpdata = bmp.LockBits(
            new System.Drawing.Rectangle(0, 0, bmp.Width, bmp.Height),
            System.Drawing.Imaging.ImageLockMode.ReadOnly,
            System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            System.Drawing.Imaging.BitmapData adata = alpha.LockBits(
                new System.Drawing.Rectangle(0, 0, bmp.Width, bmp.Height),
                System.Drawing.Imaging.ImageLockMode.WriteOnly,
                System.Drawing.Imaging.PixelFormat.Format4bppIndexed);

            unsafe
            {
                byte* pixel = (byte*)(void*)bmpdata.Scan0;
                byte* apixel = (byte*)(void*)adata.Scan0;

                for (int y = 0; y < bmp.Height; y++)
                {
                    for (int x = 0; x < bmp.Width; x++)
                    {
                        byte alphaValue = pixel[x * 4 + y * bmpdata.Stride + 3];
                        byte coloralpha = (byte)(alphaValue / 16);

                        if ((x / 2) * 2 == x)
                        {
                            apixel[x / 2 + y * adata.Stride] = (byte)((apixel[x / 2 + y * adata.Stride] & 0x0F) + (coloralpha * 16));
                        }
                        else
                        {
                            apixel[x / 2 + y * adata.Stride] = (byte)((apixel[x / 2 + y * adata.Stride] & 0xF0) + (coloralpha));
                        }
                    }
                }
            }
            bmp.UnlockBits(bmpdata);

            alpha.UnlockBits(adata);

            ColorPalette pal = alpha.Palette;
            for (int i = 0; i < 16; i++)
            {
                pal.Entries[i] = Color.FromArgb(255, i * 17, i * 17, i * 17);
            }
            alpha.Palette = pal;
            alpha.Save(filename);
        }

        /// <summary>
        /// Repaints in place every pixel with alpha below 230 as opaque magenta (0xFFFF00FF read as
        /// ARGB), so that those areas share one colour for SaveGif to find in the palette; pixels
        /// at 230 or above are left unchanged.
        /// </summary>
        private static void TransparentToHidden(Bitmap bmp)
        {
            System.Drawing.Imaging.BitmapData locked = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);

            unsafe
            {
                uint* pixel = (uint*)(void*)locked.Scan0;
                uint abgr;
             
                for (int y = 0; y < bmp.Height; y++)
                {
                    for (int x = 0; x < bmp.Width; x++)
                    {
                        // x + y * Width addresses each pixel because 32bpp rows are whole 4-byte
                        // pixels. The top byte is alpha, so 0x80FFFFFF yields 128 and is replaced.
                        abgr = *(pixel + (x + y * bmp.Width));
                        uint alpha = (abgr & 0xFF000000);
                        alpha = alpha / 0x01000000;
                        if (alpha < 230)
                        {
                            *(pixel + (x + y * bmp.Width)) = 0xFFFF00FF; // ARGB Magenta full alpha
                        }
                    }
                }
            }

            bmp.UnlockBits(locked);
        }

        /// <summary>
        /// Returns true at the first pixel whose alpha is not 255, unlocking first so the bitmap
        /// can be locked again; a fully opaque bitmap returns false.
        /// </summary>
        public static bool IsTransparent(Bitmap bmp)
        {
            System.Drawing.Imaging.BitmapData locked = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);

            unsafe
            {
                uint* pixel = (uint*)(void*)locked.Scan0;
                uint abgr;

                for (int y = 0; y < bmp.Height; y++)
                {
                    for (int x = 0; x < bmp.Width; x++)
                    {
                        abgr = *(uint*)(pixel + (x + y * bmp.Width));
                        if ((abgr & 0xFF000000) != 0xFF000000)
                        {
                            bmp.UnlockBits(locked);
                            return true;
                        }
                    }
                }
            }

            bmp.UnlockBits(locked);
            return false;
        }

        /// <summary>
        /// Saves bitmap as GIF in memory and copies it into a second stream, setting the
        /// transparency flag and index in each graphic control extension ahead of the first image,
        /// then decodes the result. The index is that of the last global-table entry equal to
        /// color's RGB, or 0. Returns null if the data lacks the G, I, F signature or a sub-block
        /// is cut short.
        /// </summary>
        public static Bitmap MakeTransparentGif(Bitmap bitmap, Color color)
        {
            byte red = color.R;
            byte green = color.G;
            byte blue = color.B;
            // Returns a memory stream representation of the bitmap file
            MemoryStream memStream = new MemoryStream();
            bitmap.Save(memStream, System.Drawing.Imaging.ImageFormat.Gif);

            MemoryStream transStream = new MemoryStream((int)memStream.Length);

            int count = 0;
            byte[] lastBytes = new byte[256];
            byte transColorIndex=0x00;
            //Seek to the start of the stream and read in the header and screen descriptor
            memStream.Seek(0, SeekOrigin.Begin);
            count = memStream.Read(lastBytes, 0, 13);

            // Check for GIF header (GIF87a or GIF89a)
            if (lastBytes[0] != 0x47 || //G
                lastBytes[1] != 0x49 || //I
                lastBytes[2] != 0x46 //F
                ) return null;
        
            //Write out the header and screen descriptor
            transStream.Write(lastBytes, 0, 13);

            //Workout how many global color table entries we need to process
            //since all we are doing is copying it
            int nColorCount = 0;
            // Only a 256-entry table is scanned for the colour; any other size leaves nColorCount
            // at 0, so transColorIndex stays 0.
            if ((lastBytes[10] & 0x80) != 0)
                nColorCount = 1 << ((lastBytes[10] & 0x7) + 1) == 256 ? 256 : 0;
        
            //Copy the global color table
            for ( ; nColorCount > 0; nColorCount--)
            {
                memStream.Read(lastBytes, 0, 3);
                if (lastBytes[0] == red && lastBytes[1] == green && lastBytes[2] == blue)
                    transColorIndex = (byte)(256 - nColorCount);

                transStream.Write(lastBytes, 0, 3);
            }
            //whats left begins with the image data
            bool trans = false;

            // Each pass copies one introducer byte; a byte other than 0x21 is still written, then
            // ends the loop and leaves the rest to the tail copy.
            while (true)
            {
                memStream.Read(lastBytes, 0, 1);
                transStream.Write(lastBytes, 0, 1);
                if (lastBytes[0] == 0x21) // found an extension block
                {//read and write it
                    memStream.Read(lastBytes, 0, 1);
                    transStream.Write(lastBytes, 0, 1);
                    trans = (lastBytes[0] == 0xF9); // 0xF9 => graphic control ext
                    while (true)
                    {
                        memStream.Read(lastBytes, 0, 1);
                        transStream.Write(lastBytes, 0, 1);
                        if (lastBytes[0] == 0) break; // block terminator
                        count = (int)(lastBytes[0]);

                        if (memStream.Read(lastBytes, 0, count) != count) return null;

                        if (trans && count == 4)
                        {
                            /*
                            now change the packed fields
                            1st bit of packed fields = 1 telling the decoder theres has a transparent color
                            transparent color index (byte 3 in the graphic ext block)set to the appropriate entry in the gct
                            the GCT is a 8 bit indexed palette so that ciould be 0 to 255(always)
                            Note: the count call above reads 4 bytes so the packed fields will always be in [0]
                            and the 3rd byte of the 'count' is the one we need to change
                            */
                            lastBytes[0] |= 0x01; // turns transparency on
                            lastBytes[3] = transColorIndex; // index to the gct
                        }
                        transStream.Write(lastBytes, 0, count);
                    }

                }
                else break;
            }
            // count is still positive here, from the 13-byte header read or the last non-empty
            // sub-block size, so copying continues until Read reports the end of the stream.
            while (count > 0)
            {
                count = memStream.Read(lastBytes, 0, 1);
                transStream.Write(lastBytes, 0, 1);
            }

            memStream.Close();
            transStream.Flush();
            transStream.Seek(0, SeekOrigin.Begin);

            // transStream is left open because a Bitmap decoded from a stream needs that stream
            // for its lifetime.
            Bitmap bmpReturn = new Bitmap(transStream);

            return bmpReturn;
        }
	}
}
