using Communication.Modbus.Messages;

namespace Communication.Modbus.ModbusException
{
    public class CRCMismatchException : ModbusException
    {
        #region Fields

        private ushort expectedCRC;
        private ushort returnedCRC;

        #endregion

        #region Constructors

        public CRCMismatchException(ushort expectedCRC, ushort returnedCRC, byte[] rawData)
            : base(string.Format("CRC {0:X4} was expected, {1:X4} was received.", expectedCRC, returnedCRC), rawData)
        {
            ExpectedCRC = expectedCRC;
            ReturnedCRC = returnedCRC;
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
