using System;
using Communication.Messages;

namespace Communication.Modbus.ModbusException
{
    /// <summary>
    /// Generic Modbus exception with raw message data.
    /// </summary>
    public class ModbusException : Exception
    {
        /// <summary>
        /// Makes the exception with its text and the raw message data that caused it.
        /// </summary>
        public ModbusException(string message, byte[] rawData = null)
            : base(message)
        {
            RawData = rawData;
        }

        /// <summary>
        /// Gets the raw message data that caused the exception.
        /// </summary>
        public byte[] RawData
        {
            get { return rawData; }
            protected set { rawData = value; }
        }

        /// <summary>
        /// Gets an error code indicating the type of exception.
        /// </summary>
        public virtual ModbusCommunicationException ExceptionType
        {
            get
            {
                return default(ModbusCommunicationException);
            }
        }

        private byte[] rawData;
    }
}
