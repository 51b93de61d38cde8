namespace Communication.Modbus.Messages
{
    public class ReadResponse : MessageBase
    {
        #region Constants

        /// <summary>
        /// ByteCount position in Modbus data.
        /// </summary>
        public const ushort OFFSET_BYTECOUNT = 2;

        /// <summary>
        /// DataWords position in Modbus data.
        /// </summary>
        public const ushort OFFSET_DATA = 3;
        #endregion
        #region Properties

        /// <summary>
        /// Gets or sets the number of bytes of data returned.
        /// </summary>
        public byte ByteCount { get; set; }

        /// <summary>
        /// Gets or sets the number of words returned.
        /// </summary>
        public byte WordCount { get; set; }

        /// <summary>
        /// Gets the values returned for each register requested in sent message.
        /// </summary>
        public ushort[] DataWords { get; }
        #endregion
        #region Constructors

        /// <summary>
        /// Reads the reply to request from the received message.
        /// </summary>
        public ReadResponse(ReadRequest request, byte[] message)
        {
            ReadReply(request, message, OFFSET_DATA + request.Quantity * 2);
            ByteCount = message[OFFSET_BYTECOUNT];
            WordCount = (byte)(ByteCount / 2);
            DataWords = new ushort[WordCount];
            for (int i = 0; i < WordCount; i++)
                DataWords[i] = GetWord(message, OFFSET_DATA + 2 * i);
        }
        #endregion
    }
}
