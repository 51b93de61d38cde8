namespace CompressorData.Remote
{
    /// <summary>
    /// Values that the remote server's messages share.
    /// </summary>
    public static class ServerMessageUtil
    {
        /// <summary>
        /// The first two bytes of every server message.
        /// </summary>
        public static readonly byte[] MAGIC_VALUES = { 0xA5, 0x5A };
    }
}
