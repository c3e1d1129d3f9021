/*
 * Byte-order choice; LittleEndian comes first, so it is the enum's default value.
 */
namespace GalleNia.SelraFen
{
    public enum Endianness
    {
        LittleEndian,
        BigEndian
    };
}
