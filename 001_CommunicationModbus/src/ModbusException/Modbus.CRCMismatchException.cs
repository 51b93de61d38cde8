using Communication.Modbus.Messages;

namespace Communication.Modbus.ModbusException
{
    public class CRCMismatchException : ModbusException
    {
        #region Fields

        private ushort expectedCRC;
        private ushort returnedCRC;

        #endregion

        #region Properties

        /// <summary>
        /// Gets an error code indicating the type of exception.
        /// </summary>
        public override ModbusCommunicationException ExceptionType
        {
            get
            {
                return ModbusCommunicationException.CRCMismatch;
            }
        }

        /// <summary>
        /// Gets the expected value of the CRC calculation.
        /// </summary>
        public ushort ExpectedCRC
        {
            get { return expectedCRC; }
            protected set { expectedCRC = value; }
        }

        /// <summary>
        /// Gets the CRC value returned in the Modbus data.
        /// </summary>
        public ushort ReturnedCRC
        {
            get { return returnedCRC; }
            protected set { returnedCRC = value; }
        }

        #endregion
    }
}
