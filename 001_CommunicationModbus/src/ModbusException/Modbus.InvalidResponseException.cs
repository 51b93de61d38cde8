/*
 * Exception for a reply that does not fit the request it answers. MessageBase.ReadReply throws it
 * when the reply is shorter than expected, comes from another slave or carries another function
 * code. The parsed message is kept, and its raw bytes go to the base exception as RawData.
 */
using Communication.Modbus.Messages;

namespace Communication.Modbus.ModbusException
{
    public class InvalidResponseException : ModbusException
    {
        #region Constructors

        /// <summary>
        /// receivedMessage must not be null, because its RawMessage is read in the base call before
        /// the body runs.
        /// </summary>
        public InvalidResponseException(MessageBase receivedMessage)
            : base("The reply does not fit the request.", receivedMessage.RawMessage)
        {
            ReceivedMessage = receivedMessage;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets an error code indicating the type of exception.
        /// </summary>
        public override ModbusCommunicationException ExceptionType
        {
            get
            {
                return ModbusCommunicationException.InvalidResponse;
            }
        }

        /// <summary>
        /// Gets the message that was received.
        /// </summary>
        public MessageBase ReceivedMessage
        {
            get { return receivedMessage; }
            protected set { receivedMessage = value; }
        }

        #endregion

        #region Fields

        private MessageBase receivedMessage;

        #endregion
    }
}
