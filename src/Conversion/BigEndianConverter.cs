/*
 * Writes and reads integers most significant byte first. GetBytes fills the buffer from its last
 * position backward, taking the low byte at each step, and FromBytes shifts the total left by 8
 * for each byte read forward. For example, 0x01020304 becomes 01 02 03 04.
 */
using SwissArmyKnife.Conversion.Interfaces;

namespace SwissArmyKnife.Conversion
{
    public class BigEndianConverter : EndianConverter
    {
        protected override void GetBytes(long value, int bytesRequired, byte[] buffer, int offset)
        {
            for (int i = bytesRequired - 1; i >= 0; i--)
            {
                buffer[offset + i] = (byte)(value & 0xff);
                value >>= 8;
            }
        }

        protected override long FromBytes(byte[] value, int startIndex, int bytesToConvert)
        {
            long ret = 0;
            for (int end = startIndex + bytesToConvert, i = startIndex; i < end; i++)
            {
                ret = (ret << 8) | value[i];
            }
            return ret;
        }
    }
}
