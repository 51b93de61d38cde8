namespace Communication.Modbus.ModbusException
{
    public class ModbusTimeoutException : ModbusException
    {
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
