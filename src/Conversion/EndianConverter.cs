/*
 * Base for both byte orders. Its public methods pick the width (2, 4 or 8 bytes) and check the
 * arguments, and subclasses supply the per-byte loops through the two protected abstract methods.
 * Every read passes through FromBytesChecked, and the cast keeps only the bits of the requested
 * width.
 */
using System;
using System.Text;
using SwissArmyKnife.Conversion.Interfaces;
namespace SwissArmyKnife.Conversion
{
    public abstract class EndianConverter : IEndianConverter
    {
        protected abstract void GetBytes(long value, int bytesRequired, byte[] buffer, int offset);
        protected abstract long FromBytes(byte[] value, int startIndex, int bytesToConvert);
        public byte[] GetBytes(uint value)
        {
            // The uint widens to a long, so values above int.MaxValue stay positive before the
            // subclass splits them into bytes.
            return GetBytes(value, 4);
        }

        private byte[] GetBytes(long value, int bytesRequired)
        {
            byte[] ret = new byte[bytesRequired];
            this.GetBytes(value, bytesRequired, ret, 0);
            return ret;
        }
        public ushort ToUInt16(byte[] value, int startIndex)
        {
            return (UInt16)FromBytesChecked(value, startIndex, 2);
        }

        public uint ToUInt32(byte[] value, int startIndex)
        {
            return (UInt32)FromBytesChecked(value, startIndex, 4);
        }

        /// <summary>
        /// Eight bytes fill the whole long; the cast keeps its bits, so values above
        /// long.MaxValue come back intact.
        /// </summary>
        public ulong ToUInt64(byte[] value, int startIndex)
        {
            return (UInt64)FromBytesChecked(value, startIndex, 8);
        }

        private long FromBytesChecked(byte[] value, int startIndex, int bytesToConvert)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }
            if (startIndex < 0)
            {
                throw new ArgumentOutOfRangeException("startIndex");
            }
            // The check is written as a subtraction so that startIndex plus the width cannot
            // overflow; with a length of 6 and a width of 4, startIndex may go up to 2.
            if (startIndex > (value.Length - bytesToConvert))
            {
                throw new ArgumentException("The sum of the startIndex and bytesToConvert arguments must be less than or equal to the collection's Count.");
            }
            return FromBytes(value, startIndex, bytesToConvert);
        }
    }
}
