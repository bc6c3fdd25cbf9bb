/*
 * Writes and reads integers least significant byte first. GetBytes stores the low byte at the
 * offset and moves forward, and FromBytes walks from the last byte back to startIndex, so the last
 * byte ends up most significant. For example, 04 03 02 01 reads as 0x01020304.
 */
using SwissArmyKnife.Conversion.Interfaces;

namespace SwissArmyKnife.Conversion
{
    public class LittleEndianConverter : EndianConverter
    {
        protected override void GetBytes(long value, int bytesRequired, byte[] buffer, int offset)
        {
            for (int i = 0; i < bytesRequired; i++)
            {
                buffer[offset++] = (byte)(value & 0xff);
                value >>= 8;
            }
        }

        protected override long FromBytes(byte[] value, int startIndex, int bytesToConvert)
        {
            long ret = 0;
            for (int i = startIndex + bytesToConvert - 1; i >= startIndex; i--)
            {
                ret = (ret << 8) | value[i];
            }
            return ret;
        }
    }
}
