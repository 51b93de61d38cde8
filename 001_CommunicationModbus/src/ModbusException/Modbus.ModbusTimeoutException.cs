namespace Communication.Modbus.ModbusException
{
    public class ModbusTimeoutException : ModbusException
    {
        public ModbusTimeoutException()
            : base("No reply came within the read timeout.")
        {
        }

        /// <summary>
        /// Gets an error code indicating the type of exception.
        /// </summary>
        public override ModbusCommunicationException ExceptionType
        {
            get
            {
                return ModbusCommunicationException.Timeout;
            }
        }
    }
}
