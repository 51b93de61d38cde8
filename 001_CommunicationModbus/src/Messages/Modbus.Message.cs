using System;
using Communication.Modbus.ModbusException;

namespace Communication.Modbus.Messages
{
    public class MessageBase
    {
        #region Constants

        /// <summary>
        /// Slave address position in Modbus data.
        /// </summary>
        public const ushort OFFSET_SLAVEADDRESS = 0;

        /// <summary>
        /// Function code position in Modbus data.
        /// </summary>
        public const ushort OFFSET_FUNCTIONCODE = 1;

        /// <summary>
        /// Exception code position in Modbus data.
        /// </summary>
        public const ushort OFFSET_EXCEPTIONCODE = 2;

        /// <summary>
        /// Maximum length of a message in bytes.
        /// </summary>
        public const ushort MAX_OFFSET = 123;

        /// <summary>
        /// Minimum length of a message in bytes.
        /// </summary>
        public const ushort MIN_OFFSET = 1;

        /// <summary>
        /// Size of CRC value in Modbus data (not including terminator)
        /// </summary>
        public const int SIZE_CRC = 2;

        /// <summary>
        /// Size of the smallest message that may be sent.
        /// </summary>
        public const ushort SIZE_MESSAGE_MINIMUM = 2;
        #endregion
        #region Properties

        /// <summary>
        /// Gets the CRC value of the message.
        /// </summary>
        public ushort CRC
               {
            get;
        }

        /// <summary>
        /// Modbus function code
        /// </summary>
        public ModbusFunction FunctionCode
               {
            get;
            set;
        }

        /// <summary>
        /// Length of message in bytes
        /// </summary>
        public int Length
        {
            get { return MessageSize; }
        }

        /// <summary>
        /// Gets the size of the message in bytes.
        /// </summary>
        protected virtual int MessageSize
        {
            get
            {
                return RawMessage.Length;
            }
        }

        /// <summary>
        /// Reference to raw Modbus data
        /// </summary>
        public byte[] RawMessage
               {
            get { return rawMessage; }
            set
            {
                rawMessage = value;
            }
        }

        /// <summary>
        /// Modbus slave address
        /// </summary>
        public byte SlaveAddress
        {
            get;
            set;
        }
        #endregion
        #region Fields

        private byte[] rawMessage;
        #endregion
    }
}
