using System;
using Communication.Common;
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
            private set;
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
                CRC = CRC16.Calculate(value, 0, value.Length);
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
        #region Methods

        /// <summary>
        /// Takes message as the reply to request. An exception reply from the slave gives
        /// ErrorResponseException; a reply from another slave, for another function or shorter
        /// than size gives InvalidResponseException.
        /// </summary>
        protected void ReadReply(MessageBase request, byte[] message, int size)
        {
            RawMessage = message;
            if (message.Length >= SIZE_MESSAGE_MINIMUM)
            {
                SlaveAddress = message[OFFSET_SLAVEADDRESS];
                FunctionCode = (ModbusFunction)message[OFFSET_FUNCTIONCODE];
            }
            if (SlaveAddress == request.SlaveAddress && message.Length > OFFSET_EXCEPTIONCODE
                && (byte)FunctionCode == ((byte)request.FunctionCode | 0x80))
                throw new ErrorResponseException(message);
            if (message.Length < size || SlaveAddress != request.SlaveAddress || FunctionCode != request.FunctionCode)
                throw new InvalidResponseException(this);
        }

        /// <summary>
        /// Writes a 16-bit value high byte first.
        /// </summary>
        protected static void PutWord(byte[] message, int offset, ushort value)
        {
            message[offset] = (byte)(value >> 8);
            message[offset + 1] = (byte)value;
        }

        /// <summary>
        /// Reads a 16-bit value high byte first.
        /// </summary>
        protected static ushort GetWord(byte[] message, int offset)
        {
            return (ushort)(message[offset] << 8 | message[offset + 1]);
        }
        #endregion
    }
}
