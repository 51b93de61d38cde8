namespace Communication.Modbus.ModbusException
{
    public class NoConnectionException : ModbusException
    {
        public NoConnectionException()
            : base("The connection is not open.")
        {
        }

        /// <summary>
        /// Gets an error code indicating the type of exception.
        /// </summary>
        public override ModbusCommunicationException ExceptionType
        {
            get
            {
                return ModbusCommunicationException.NoConnection;
            }
        }
    }
}
