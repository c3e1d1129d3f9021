using System;
using System.Collections.Generic;
using System.IO;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;

namespace GalleNia.SelraFen
{
    /// <summary>
    /// Writes the banner's .swf from a player template: the stage size, frame rate and background
    /// colour of the template are replaced, and the banner data is embedded as a DefineBinaryData
    /// tag. A compressed template (CWS) gives a compressed file, a plain one (FWS) a plain file.
    /// </summary>
    class SwfHelper
    {
        private const int TAG_END = 0;
        private const int TAG_SHOWFRAME = 1;
        private const int TAG_SETBACKGROUNDCOLOR = 9;
        private const int TAG_FILEATTRIBUTES = 69;
        private const int TAG_DEFINEBINARYDATA = 87;

        /// <summary>
        /// Tags whose body starts with the ID of the character they define.
        /// </summary>
        private static readonly int[] DEFINE_TAGS = { 2, 6, 7, 10, 11, 14, 20, 21, 22, 32, 33, 34, 35, 36, 37, 39, 46, 48, 60, 75, 83, 84, 87, 90, 91 };

        /// <summary>
        /// Size is in pixels (20 twips each), fps is stored as 8.8 fixed point. The template's first
        /// DefineBinaryData tag gets the data and keeps its ID; without one, a new tag with the next
        /// free character ID goes in before the first ShowFrame. Without a SetBackgroundColor tag,
        /// one is added first (after FileAttributes, which must stay the first tag).
        /// </summary>
        public static void UpdateFlash(string templateSwf, string outFile, int w, int h, byte[] data, float fps, byte r, byte g, byte b)
        {
            byte[] template = File.ReadAllBytes(templateSwf);
            bool compressed = template[0] == (byte)'C';

            // Everything after the 8-byte header, uncompressed.
            byte[] body;
            if (compressed)
            {
                using (InflaterInputStream zin = new InflaterInputStream(new MemoryStream(template, 8, template.Length - 8)))
                using (MemoryStream ms = new MemoryStream())
                {
                    zin.CopyTo(ms);
                    body = ms.ToArray();
                }
            }
            else
            {
                body = new byte[template.Length - 8];
                Array.Copy(template, 8, body, 0, body.Length);
            }

            // The stage RECT is bit-packed: 5 bits give the field width, then 4 fields of that
            // width. Frame rate and frame count (2 bytes each) follow it.
            int rectBytes = (5 + 4 * (body[0] >> 3) + 7) / 8;
            int pos = rectBytes + 4;

            List<KeyValuePair<int, byte[]>> tags = new List<KeyValuePair<int, byte[]>>();
            while (pos < body.Length)
            {
                int header = body[pos] | (body[pos + 1] << 8);
                pos += 2;
                int length = header & 0x3F;
                if (length == 0x3F)
                {
                    length = BitConverter.ToInt32(body, pos);
                    pos += 4;
                }
                byte[] tagBody = new byte[length];
                Array.Copy(body, pos, tagBody, 0, length);
                pos += length;
                tags.Add(new KeyValuePair<int, byte[]>(header >> 6, tagBody));
                if ((header >> 6) == TAG_END)
                {
                    break;
                }
            }

            byte[] color = new byte[] { r, g, b };
            int bgIndex = tags.FindIndex(t => t.Key == TAG_SETBACKGROUNDCOLOR);
            if (bgIndex >= 0)
            {
                tags[bgIndex] = new KeyValuePair<int, byte[]>(TAG_SETBACKGROUNDCOLOR, color);
            }
            else
            {
                int first = (tags.Count > 0 && tags[0].Key == TAG_FILEATTRIBUTES) ? 1 : 0;
                tags.Insert(first, new KeyValuePair<int, byte[]>(TAG_SETBACKGROUNDCOLOR, color));
            }

            // DefineBinaryData body: character ID, 4 reserved bytes, then the data.
            int binIndex = tags.FindIndex(t => t.Key == TAG_DEFINEBINARYDATA);
            int id = 0;
            if (binIndex >= 0)
            {
                id = tags[binIndex].Value[0] | (tags[binIndex].Value[1] << 8);
            }
            else
            {
                foreach (KeyValuePair<int, byte[]> t in tags)
                {
                    if (Array.IndexOf(DEFINE_TAGS, t.Key) >= 0 && t.Value.Length >= 2)
                    {
                        id = Math.Max(id, t.Value[0] | (t.Value[1] << 8));
                    }
                }
                id++;
                binIndex = tags.FindIndex(t => t.Key == TAG_SHOWFRAME || t.Key == TAG_END);
                if (binIndex < 0)
                {
                    binIndex = tags.Count;
                }
                tags.Insert(binIndex, new KeyValuePair<int, byte[]>(TAG_DEFINEBINARYDATA, null));
            }
            byte[] binary = new byte[6 + data.Length];
            binary[0] = (byte)id;
            binary[1] = (byte)(id >> 8);
            Array.Copy(data, 0, binary, 6, data.Length);
            tags[binIndex] = new KeyValuePair<int, byte[]>(TAG_DEFINEBINARYDATA, binary);

            MemoryStream outBody = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(outBody);
            WriteRect(bw, w * 20, h * 20);
            bw.Write((ushort)Math.Round(fps * 256));
            // The frame count is the template's.
            bw.Write(body, rectBytes + 2, 2);
            foreach (KeyValuePair<int, byte[]> t in tags)
            {
                if (t.Value.Length < 0x3F)
                {
                    bw.Write((ushort)((t.Key << 6) | t.Value.Length));
                }
                else
                {
                    bw.Write((ushort)((t.Key << 6) | 0x3F));
                    bw.Write(t.Value.Length);
                }
                bw.Write(t.Value);
            }
            bw.Flush();
            byte[] newBody = outBody.ToArray();

            // Signature and version are the template's; the length is that of the uncompressed file.
            byte[] swfHeader = new byte[8];
            Array.Copy(template, 0, swfHeader, 0, 4);
            BitConverter.GetBytes(8 + newBody.Length).CopyTo(swfHeader, 4);

            using (FileStream fs = File.Create(outFile))
            {
                fs.Write(swfHeader, 0, 8);
                Stream s = compressed ? new DeflaterOutputStream(fs) : (Stream)fs;
                s.Write(newBody, 0, newBody.Length);
                s.Close();
            }
        }

        /// <summary>
        /// Writes the RECT (0, xmax, 0, ymax) with the fewest bits per field that hold the largest
        /// value and a sign bit, padded to a whole byte.
        /// </summary>
        private static void WriteRect(BinaryWriter bw, int xmax, int ymax)
        {
            int nbits = 1;
            while ((1 << (nbits - 1)) <= Math.Max(xmax, ymax))
            {
                nbits++;
            }
            int[] values = { nbits, 0, xmax, 0, ymax };
            int[] widths = { 5, nbits, nbits, nbits, nbits };
            int acc = 0;
            int count = 0;
            for (int i = 0; i < values.Length; i++)
            {
                for (int bit = widths[i] - 1; bit >= 0; bit--)
                {
                    acc = (acc << 1) | ((values[i] >> bit) & 1);
                    if (++count == 8)
                    {
                        bw.Write((byte)acc);
                        acc = 0;
                        count = 0;
                    }
                }
            }
            if (count > 0)
            {
                bw.Write((byte)(acc << (8 - count)));
            }
        }
    }
}
