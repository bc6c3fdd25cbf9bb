namespace SwissArmyKnife.Conversion.Interfaces
{
    /// <summary>
    /// Converts uint values to and from four bytes in a fixed byte order.
    /// </summary>
    public interface IEndianConverter
    {
        byte[] GetBytes(uint value);
        /// <summary>
        /// Reads four bytes at startIndex; throws when fewer than four remain.
        /// </summary>
        uint ToUInt32(byte[] value, int startIndex);
    }
}
