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
    }
}
