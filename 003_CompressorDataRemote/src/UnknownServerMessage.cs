namespace CompressorData.Remote
{
    /// <summary>
    /// Generic response message holder that has not been successfully parsed yet.
    /// </summary>
    public class UnknownServerMessage : GenericServerMessage
    {
        public UnknownServerMessage(byte[] message)
            : base(message)
        {
            OriginalMessage = message;
        }

        /// <summary>
        /// Holds the bytes as received, before any parsing.
        /// </summary>
        public byte[] OriginalMessage { get; set; }
    }
}
