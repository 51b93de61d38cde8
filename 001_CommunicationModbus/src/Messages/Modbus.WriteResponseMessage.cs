using Communication.Common;
using Communication.Modbus.ModbusException;

namespace Communication.Modbus.Messages
{
    public class WriteMessageResponse : ReadWriteMessageBase
    {
        #region Constants

        /// <summary>
        /// Value position in Modbus data.
        /// </summary>
        public const ushort OFFSET_VALUE = 4;
        #endregion
        #region Properties

        /// <summary>
        /// Gets the size of the message in bytes.
        /// </summary>
        protected override int MessageSize
        {
            get
            {
                return 6;
            }
        }

        /// <summary>
        /// Gets or sets the value that was set in the holding register.
        /// </summary>
        /// <value>The value.</value>
        public ushort Value { get; set; }
        #endregion
        #region Constructors

        /// <summary>
        /// Reads the reply to request from the received message.
        /// </summary>
        public WriteMessageResponse(WriteMultipleRequest request, byte[] message)
        {
            ReadReply(request, message, MessageSize);
            BaseAddress = GetWord(message, OFFSET_ADDRESS);
            Value = GetWord(message, OFFSET_VALUE);
        }
        #endregion
    }
}
