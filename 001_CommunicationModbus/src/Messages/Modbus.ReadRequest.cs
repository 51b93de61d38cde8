using Communication.Common;

namespace Communication.Modbus.Messages
{
    public class ReadRequest : ReadWriteMessageBase
    {
        #region Constants

        /// <summary>
        /// Quantity position in Modbus data.
        /// </summary>
        public const ushort OFFSET_QUANTITY = 4;
        #endregion
        #region Properties

        /// <summary>
        /// Gets the size of the message in bytes.
        /// </summary>
        protected override int MessageSize
        {
            get
            {
                return 8;
            }
        }

        /// <summary>
        /// Gets or sets the length used in the PDU to inform the module how many registers
        /// are requested in the response message.
        /// </summary>
        public ushort Quantity { get; set; }
        #endregion
        #region Constructors

        /// <summary>
        /// Builds a request for quantity holding registers of the slave from baseAddress on.
        /// </summary>
        public ReadRequest(byte slaveAddress, ushort baseAddress, ushort quantity)
        {
            RawMessage = BuildRequest(slaveAddress, ModbusFunction.ReadHoldingRegisters, baseAddress, quantity);
            Quantity = quantity;
        }
        #endregion
    }
}
