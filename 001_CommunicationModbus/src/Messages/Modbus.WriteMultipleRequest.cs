using System;

namespace Communication.Modbus.Messages
{
    public class WriteMultipleRequest : ReadWriteMessageBase
    {
        #region Constants

        /// <summary>
        /// Quantity position in Modbus data.
        /// </summary>
        public const ushort OFFSET_QUANTITY = 4;

        /// <summary>
        /// Byte count position in Modbus data.
        /// </summary>
        public const ushort OFFSET_BYTECOUNT = 6;

        /// <summary>
        /// Data position in Modbus data.
        /// </summary>
        public const ushort OFFSET_DATA = 7;
        #endregion
        #region Properties

        /// <summary>
        /// Gets the size of the message in bytes.
        /// </summary>
        protected override int MessageSize
        {
            get
            {
                return 9 + ByteCount;
            }
        }

        /// <summary>
        /// Gets or sets the length of the data in bytes.
        /// </summary>
        public byte ByteCount { get; set; }

        /// <summary>
        /// Gets or sets the number of registers to write.
        /// </summary>
        public ushort Quantity { get; set; }
        #endregion
        #region Constructors

        /// <summary>
        /// Builds a request that writes values to the slave's holding registers from baseAddress on.
        /// </summary>
        public WriteMultipleRequest(byte slaveAddress, ushort baseAddress, params ushort[] values)
        {
            ByteCount = (byte)(values.Length * 2);
            byte[] message = BuildRequest(slaveAddress, ModbusFunction.WriteMultipleRegisters, baseAddress, (ushort)values.Length);
            message[OFFSET_BYTECOUNT] = ByteCount;
            for (int i = 0; i < values.Length; i++)
                PutWord(message, OFFSET_DATA + 2 * i, values[i]);
            Quantity = (ushort)values.Length;
            RawMessage = message;
        }
        #endregion
    }
}
