/*
 * Checks that each converter writes and reads the byte order its name gives, that bad buffer
 * arguments throw, and that the BinaryReader overloads taking a converter read numbers in that
 * converter's order.
 */
using System;
using System.IO;
using SwissArmyKnife.Conversion;
using SwissArmyKnife.Conversion.Interfaces;
using SwissArmyKnife.IO;
using Xunit;

namespace SwissArmyKnife.Tests
{
    public class EndianConverterTests
    {
        private static readonly IEndianConverter Big = new BigEndianConverter();
        private static readonly IEndianConverter Little = new LittleEndianConverter();

        [Fact]
        public void EachConverterWritesAndReadsItsByteOrder()
        {
            Assert.Equal(new byte[] { 1, 2, 3, 4 }, Big.GetBytes(0x01020304));
            Assert.Equal(new byte[] { 4, 3, 2, 1 }, Little.GetBytes(0x01020304));
            Assert.Equal(0x01020304u, Big.ToUInt32(new byte[] { 1, 2, 3, 4 }, 0));
            Assert.Equal(0x01020304u, Little.ToUInt32(new byte[] { 4, 3, 2, 1 }, 0));
            // Offset 1 skips the leading 0, so only bytes 1 to 4 are read.
            Assert.Equal(0xF1F2F3F4u, Big.ToUInt32(new byte[] { 0, 0xF1, 0xF2, 0xF3, 0xF4 }, 1));
            Assert.Equal(0xF1F2F3F4u, Little.ToUInt32(new byte[] { 0, 0xF4, 0xF3, 0xF2, 0xF1 }, 1));
        }

        [Fact]
        public void BadArgumentsThrowWhatEndianConverterNames()
        {
            Assert.Throws<ArgumentNullException>(() => Big.ToUInt32(null, 0));
            // A negative offset is rejected with ArgumentOutOfRangeException before the buffer
            // length is checked.
            Assert.Throws<ArgumentOutOfRangeException>(() => Big.ToUInt32(new byte[4], -1));
            // Offset 3 in a 6-byte buffer leaves 3 bytes, one short of a uint, so this throws
            // ArgumentException rather than ArgumentOutOfRangeException.
            Assert.Throws<ArgumentException>(() => Big.ToUInt32(new byte[6], 3));
        }

        [Fact]
        public void BinaryReaderReadsNumbersInTheConvertersByteOrder()
        {
            // The 14 bytes hold exactly a ushort, a uint and a ulong (2 + 4 + 8), so a fourth read
            // starts at the end of the stream.
            byte[] bytes = { 0x01, 0x02, 0x01, 0x02, 0x03, 0x04, 0xF1, 0xF2, 0xF3, 0xF4, 0xF5, 0xF6, 0xF7, 0xF8 };

            var reader = new BinaryReader(new MemoryStream(bytes));
            Assert.Equal((ushort)0x0102, reader.ReadUInt16(Big));
            Assert.Equal(0x01020304u, reader.ReadUInt32(Big));
            Assert.Equal(0xF1F2F3F4F5F6F7F8ul, reader.ReadUInt64(Big));
            // Too few bytes left is reported as ArgumentException, not EndOfStreamException.
            Assert.Throws<ArgumentException>(() => reader.ReadUInt16(Big));

            reader = new BinaryReader(new MemoryStream(bytes));
            Assert.Equal((ushort)0x0201, reader.ReadUInt16(Little));
            Assert.Equal(0x04030201u, reader.ReadUInt32(Little));
            Assert.Equal(0xF8F7F6F5F4F3F2F1ul, reader.ReadUInt64(Little));

            reader = new BinaryReader(new MemoryStream(bytes));
            reader.ReadUInt16(Big);
            Assert.Throws<ArgumentNullException>(() => reader.ReadUInt32(null));
            // The position stays at 2 after the null converter, so the argument is checked before
            // any bytes are consumed.
            Assert.Equal(2, reader.BaseStream.Position);
        }
    }
}
