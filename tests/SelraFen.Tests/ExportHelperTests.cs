/*
 * Builds a minimal SWF player template, runs the SWF export on it and parses the written file back
 * to check the stage size, frame rate, background colour and embedded data, in both plain and
 * compressed form. A second test saves a many-coloured bitmap as a GIF and counts the colours that
 * remain.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using GalleNia.SelraFen;
using Xunit;

namespace SelraFen.Tests
{
	/// <summary>
	/// The export helpers: the .swf written from a player template, and the GIF of a limited palette.
	/// </summary>
	public class ExportHelperTests
	{
		/// <summary>
		/// A template as small as a valid SWF gets: zero stage, 12 fps, one frame, ShowFrame and
		/// End, no background colour and no binary data. Compressed, it is zlib after the header.
		/// </summary>
		static byte[] Template(bool compressed)
		{
			byte[] body = { 0x08, 0x00, 0x00, 0x0C, 0x01, 0x00, 0x40, 0x00, 0x00, 0x00 };
			MemoryStream swf = new MemoryStream();
			// The signature is FWS or CWS, then the version byte and the little-endian file
			// length, which counts the 8-byte header plus the uncompressed body even when
			// compressed.
			swf.Write(new byte[] { (byte)(compressed ? 'C' : 'F'), (byte)'W', (byte)'S', 10 }, 0, 4);
			swf.Write(BitConverter.GetBytes(8 + body.Length), 0, 4);
			if (!compressed)
			{
				swf.Write(body, 0, body.Length);
				return swf.ToArray();
			}
			// The zlib stream header; DeflateStream writes only raw deflate, so the wrapper and
			// its Adler-32 trailer are added here by hand.
			swf.WriteByte(0x78);
			swf.WriteByte(0x9C);
			using (DeflateStream z = new DeflateStream(swf, CompressionMode.Compress, true))
			{
				z.Write(body, 0, body.Length);
			}
			// Adler-32 over the uncompressed body, stored big-endian after the deflate data.
			uint a = 1, b = 0;
			foreach (byte x in body)
			{
				a = (a + x) % 65521;
				b = (b + a) % 65521;
			}
			uint adler = (b << 16) | a;
			swf.Write(new byte[] { (byte)(adler >> 24), (byte)(adler >> 16), (byte)(adler >> 8), (byte)adler }, 0, 4);
			return swf.ToArray();
		}

		/// <summary>
		/// Reads n bits most significant first from the bit cursor and advances it; for example, a
		/// first byte of 0x78 read as 5 bits gives 15.
		/// </summary>
		static int Bits(byte[] d, ref int bit, int n)
		{
			int v = 0;
			for (int i = 0; i < n; i++, bit++)
			{
				v = (v << 1) | ((d[bit / 8] >> (7 - bit % 8)) & 1);
			}
			return v;
		}

		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void SwfCarriesSizeRateColourAndData(bool compressed)
		{
			string dir = Path.Combine(Path.GetTempPath(), "selrafen-swf-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			string template = Path.Combine(dir, "player.swf");
			string output = Path.Combine(dir, "banner.swf");
			File.WriteAllBytes(template, Template(compressed));
			byte[] data = new byte[300];
			new Random(7).NextBytes(data);

			SwfHelper.UpdateFlash(template, output, 728, 90, data, 24.5f, 10, 20, 30);

			byte[] swf = File.ReadAllBytes(output);
			Assert.Equal(compressed ? (byte)'C' : (byte)'F', swf[0]);
			byte[] body;
			if (compressed)
			{
				MemoryStream ms = new MemoryStream();
				// Skips the 8-byte header and the 2 zlib header bytes; the trailing checksum is
				// left unread.
				new DeflateStream(new MemoryStream(swf, 10, swf.Length - 10), CompressionMode.Decompress).CopyTo(ms);
				body = ms.ToArray();
			}
			else
			{
				body = new byte[swf.Length - 8];
				Array.Copy(swf, 8, body, 0, body.Length);
			}
			Assert.Equal(8 + body.Length, BitConverter.ToInt32(swf, 4));

			// Stage RECT in twips, then the 8.8 frame rate.
			int bit = 0;
			int nbits = Bits(body, ref bit, 5);
			// Xmin, Xmax, Ymin, Ymax in twips, 20 per pixel, so 728 becomes 14560.
			int[] rect = { Bits(body, ref bit, nbits), Bits(body, ref bit, nbits), Bits(body, ref bit, nbits), Bits(body, ref bit, nbits) };
			Assert.Equal(new[] { 0, 728 * 20, 0, 90 * 20 }, rect);
			// The RECT ends on a byte boundary; the frame rate is 8.8 fixed point, so 24.5 is
			// stored as 6272.
			int pos = (bit + 7) / 8;
			Assert.Equal(24.5f, BitConverter.ToUInt16(body, pos) / 256f);
			// Skips the two rate bytes and the two-byte frame count.
			pos += 4;

			Dictionary<int, byte[]> tags = new Dictionary<int, byte[]>();
			int last = -1;
			while (pos < body.Length)
			{
				int header = BitConverter.ToUInt16(body, pos);
				pos += 2;
				// The low 6 bits hold the length; 0x3F means a 32-bit length follows. The tag code
				// is the upper 10 bits.
				int length = header & 0x3F;
				if (length == 0x3F)
				{
					length = BitConverter.ToInt32(body, pos);
					pos += 4;
				}
				byte[] tag = new byte[length];
				Array.Copy(body, pos, tag, 0, length);
				pos += length;
				last = header >> 6;
				tags[last] = tag;
			}
			// The last tag must be End, code 0.
			Assert.Equal(0, last);
			Assert.Equal(new byte[] { 10, 20, 30 }, tags[9]);
			byte[] binary = tags[87];
			// Tag 87 holds 6 bytes (id and reserved) before the data.
			Assert.Equal(data.Length + 6, binary.Length);
			byte[] embedded = new byte[data.Length];
			Array.Copy(binary, 6, embedded, 0, data.Length);
			Assert.Equal(data, embedded);

			Directory.Delete(dir, true);
		}

		[Fact]
		public void GifKeepsAtMostTheColoursAsked()
		{
			string file = Path.Combine(Path.GetTempPath(), "selrafen-" + Guid.NewGuid().ToString("N") + ".gif");
			Bitmap bmp = new Bitmap(64, 64);
			for (int x = 0; x < 64; x++)
			{
				for (int y = 0; y < 64; y++)
				{
					// Every pixel gets a different colour, so the GIF must reduce them.
					bmp.SetPixel(x, y, Color.FromArgb(x * 4, y * 4, (x + y) * 2));
				}
			}

			GifHelper.SaveGif(bmp, file, 16);

			HashSet<int> colours = new HashSet<int>();
			using (Bitmap gif = new Bitmap(file))
			{
				for (int x = 0; x < 64; x++)
				{
					for (int y = 0; y < 64; y++)
					{
						colours.Add(gif.GetPixel(x, y).ToArgb());
					}
				}
			}
			File.Delete(file);
			Assert.InRange(colours.Count, 8, 16);
		}
	}
}
