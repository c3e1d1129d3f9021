/*
 * Contract for structures that take start and end points from a BufferedBinaryReader, expose a
 * long BinarySize and write that size to XML.
 */
using System.Xml;

namespace GalleNia.SelraFen
{
    public interface ISizeStruct
    {
        long BinarySize
        {
            get;
        }
        void SetStartPoint(BufferedBinaryReader reader);
        void SetEndPoint(BufferedBinaryReader reader);
        void SerializeBinarySize(XmlWriter xmlWriter);
    }
}
