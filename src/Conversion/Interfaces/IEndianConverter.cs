namespace SwissArmyKnife.Conversion.Interfaces
{
    /// <summary>
    /// Converts uint values to four bytes, and reads ushort, uint and ulong values from two, four
    /// and eight bytes, in a fixed byte order.
    /// </summary>
    public interface IEndianConverter
    {
        byte[] GetBytes(uint value);
        ushort ToUInt16(byte[] value, int startIndex);
        /// <summary>
        /// Reads four bytes at startIndex; throws when fewer than four remain.
        /// </summary>
        uint ToUInt32(byte[] value, int startIndex);
        ulong ToUInt64(byte[] value, int startIndex);
    }
}
