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
    }
}
