using Communication.Modbus.ModbusException;

namespace Communication.Modbus.Messages
{

    public class ReadWriteMessageBase : MessageBase
    {
        #region Constants

        /// <summary>
        /// Address position in Modbus data.
        /// </summary>
        public const ushort OFFSET_ADDRESS = 2;

        /// <summary>
        /// Subtrahend value to calculate register base address.
        /// </summary>
        public static ushort ADDRESS_BASE_OFFSET = 40001;
        #endregion
        
        #region Properties

        /// <summary>
        /// Gets the size of the message in bytes.
        /// This value should never change
        /// </summary>
        protected override int MessageSize
        {
            get
            {
                return 6;
            }
        }

        /// <summary>
        /// Gets or sets the base address of where to start reading.
        /// </summary>
        /// <value>
        /// The register base address.
        /// </value>
        public ushort BaseAddress { get; set; }
        #endregion

        #region Methods

        /// <summary>
        /// Starts a request to the slave: a message of MessageSize less the CRC with the slave
        /// address, function, base address and quantity in place. A quantity outside
        /// MIN_OFFSET..MAX_OFFSET gives InvalidRequestException.
        /// </summary>
        protected byte[] BuildRequest(byte slaveAddress, ModbusFunction function, ushort baseAddress, ushort quantity)
        {
            if (quantity < MIN_OFFSET || quantity > MAX_OFFSET)
                throw new InvalidRequestException(InvalidRequestType.QuantityOutOfRange);
            SlaveAddress = slaveAddress;
            FunctionCode = function;
            BaseAddress = baseAddress;
            byte[] message = new byte[MessageSize - SIZE_CRC];
            message[OFFSET_SLAVEADDRESS] = slaveAddress;
            message[OFFSET_FUNCTIONCODE] = (byte)function;
            PutWord(message, OFFSET_ADDRESS, baseAddress);
            PutWord(message, OFFSET_ADDRESS + 2, quantity);
            return message;
        }
        #endregion
    }
}
