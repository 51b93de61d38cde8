using Communication.Modbus.Messages;

namespace Communication.Modbus.ModbusException
{
    public class ErrorResponseException : ModbusException
    {
        #region Fields

        private ModbusExceptionCode exceptionCode;
        private ModbusFunction responseCode;
        #endregion

        #region Constructors

        /// <summary>
        /// Reads the function and exception codes of an exception reply.
        /// </summary>
        public ErrorResponseException(byte[] rawData)
            : base(string.Format("The slave answered with exception code {0}.", (ModbusExceptionCode)rawData[MessageBase.OFFSET_EXCEPTIONCODE]), rawData)
        {
            ResponseCode = (ModbusFunction)rawData[MessageBase.OFFSET_FUNCTIONCODE];
            ExceptionCode = (ModbusExceptionCode)rawData[MessageBase.OFFSET_EXCEPTIONCODE];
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
                return ModbusCommunicationException.ResponseError;
            }
        }

        /// <summary>
        /// Gets the module supplied reason for the error.
        /// </summary>
        public ModbusExceptionCode ExceptionCode
        {
            get { return exceptionCode; }
            protected set { exceptionCode = value; }
        }

        /// <summary>
        /// Gets the Modbus function code returned by the module.
        /// </summary>
        public ModbusFunction ResponseCode
        {
            get { return responseCode; }
            protected set { responseCode = value; }
        }
        #endregion

        public ReadWriteMessageBase theMessageResponse
        {
            get;
            set;
        }
    }
}
