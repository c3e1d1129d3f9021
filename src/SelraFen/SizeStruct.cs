/*
 * Measures how many bytes a reader advanced between two marks and writes that count as a
 * BinarySize XML attribute; SetStartPoint must run before SetEndPoint.
 */
using System;
using System.Xml;

namespace GalleNia.SelraFen
{
	public class SizeStruct : ISizeStruct
	{
		#region Properties
		
		private long start;
		private long size;
		
		public SizeStruct ()
		{
		}
		
		public Int64 BinarySize
		{
			get { 
				return size; 
			}			
		}
		
		#endregion Properties
		
		#region ISizeStruct implementation
		
		public void SetStartPoint(BufferedBinaryReader reader)
		{
			start = reader.BaseStream.Position;
		}

		public void SetEndPoint(BufferedBinaryReader reader)
		{
			long end = reader.BaseStream.Position;
			// Example: a start of 100 and an end of 164 give 64.
			size = end - start;
		}

		public void SerializeBinarySize(XmlWriter xmlWriter)
		{
			xmlWriter.WriteAttributeString("BinarySize", BinarySize.ToString());	
		}
		
		#endregion
		
		
	}
}
