namespace Communication.Modbus.ModbusException
{
    public class InvalidRequestException : ModbusException
    {
        #region Constructors

        public InvalidRequestException(InvalidRequestType errorType)
            : base("The request is invalid: " + errorType)
        {
            ErrorType = errorType;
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
                return ModbusCommunicationException.InvalidRequest;
            }
        }

        /// <summary>
        /// Gets the reason of the error in the request.
        /// </summary>
        public InvalidRequestType ErrorType { get; protected set; }

        #endregion

        #region Fields

        private ushort[] registerAddresses;

        #endregion
    }
}
