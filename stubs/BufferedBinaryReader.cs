// Stand-in for BufferedBinaryReader, the binary reader of an outside SWF-parsing library that
// ISizeStruct and SizeStruct (src/SelraFen/) take as argument. No package provides it; this is a
// small working replacement: a BinaryReader over a stream, whose BaseStream.Position SizeStruct
// reads.
using System.IO;

namespace GalleNia.SelraFen
{
	/// <summary>
	/// Reads binary data from a stream.
	/// </summary>
	public class BufferedBinaryReader : BinaryReader
	{
		public BufferedBinaryReader(Stream input) : base(input)
		{
		}
	}
}
