/*
 * Reads 2-, 4- or 8-byte unsigned integers from a BinaryReader and passes the raw bytes to a
 * caller-supplied endian converter at offset 0, so the converter, not the reader, decides the byte
 * order.
 */
using System;
using System.IO;

namespace SwissArmyKnife.IO
{
    using Conversion.Interfaces;

    public static class BinaryReaderExtensions
    {
        /// <exception cref="ArgumentNullException"></exception>
        public static ushort ReadUInt16(this BinaryReader binaryReader, IEndianConverter endianConverter)
        {
            // Checked before reading, so a null converter throws without consuming any bytes from
            // the stream.
            if (endianConverter is null)
                throw new ArgumentNullException(nameof(endianConverter));

            return endianConverter.ToUInt16(binaryReader.ReadBytes(2), 0);
        }

        /// <exception cref="ArgumentNullException"></exception>
        public static uint ReadUInt32(this BinaryReader binaryReader, IEndianConverter endianConverter)
        {
            if (endianConverter is null)
                throw new ArgumentNullException(nameof(endianConverter));

            // Four bytes match the size of uint, and the new array starts at the value, hence
            // offset 0.
            return endianConverter.ToUInt32(binaryReader.ReadBytes(4), 0);
        }

        /// <exception cref="ArgumentNullException"></exception>
        public static ulong ReadUInt64(this BinaryReader binaryReader, IEndianConverter endianConverter)
        {
            if (endianConverter is null)
                throw new ArgumentNullException(nameof(endianConverter));

            return endianConverter.ToUInt64(binaryReader.ReadBytes(8), 0);
        }
    }
}
