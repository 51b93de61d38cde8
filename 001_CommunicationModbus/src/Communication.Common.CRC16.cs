namespace Communication.Common
{
    /// <summary>
    /// CRC-16 of a Modbus RTU frame (polynomial 0xA001, start value 0xFFFF).
    /// </summary>
    public static class CRC16
    {
        #region Methods

        /// <summary>
        /// Calculates the CRC of count bytes of data starting at offset.
        /// </summary>
        public static ushort Calculate(byte[] data, int offset, int count)
        {
            ushort crc = 0xFFFF;
            for (int i = offset; i < offset + count; i++)
            {
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++)
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
            }
            return crc;
        }
        #endregion
    }
}

// Communication.Messages, which ModbusException imports, holds no type of its own.
namespace Communication.Messages
{
}
