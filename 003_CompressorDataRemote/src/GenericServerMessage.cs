/*
 * Base for the byte messages exchanged with the server. It wraps the raw bytes and reads header
 * facts from them: whether the message is a server message, and its data length. The derived
 * request and response types add their own field offsets, which start at OFFSET_DATA (6). Those
 * types are filled through properties, so their _message can stay null.
 */
#region

using System;

#endregion

namespace CompressorData.Remote
{
    public class GenericServerMessage
    {
        public static readonly byte[] HEADER;
        public const int OFFSET_FUNCTIONCODE = 3;
        public const int OFFSET_DATALENGTH = 4;
        public const int OFFSET_DATA = 6;

        protected byte[] _message;

        #region Constructors

        public GenericServerMessage()
        {
        }

        /// <summary>
        /// Holds the bytes of a received message.
        /// </summary>
        public GenericServerMessage(byte[] message)
        {
            _message = message;
        }

        #endregion Constructors

        #region Properties

        public ServerFunction FunctionCode
        {
            get;
            set;
        }

        public bool IsErrorMessage
        {
            get;
            set;
        }

        public bool IsServerMessage
        {
            get
            {
                // The parameterless constructor leaves _message null, so this check and DataLength
                // need an instance built from a byte array.
                return _message.Length >= 4
                       && (_message[0] == ServerMessageUtil.MAGIC_VALUES[0] && _message[1] == ServerMessageUtil.MAGIC_VALUES[1]);
            }
        }

        public byte[] RawMessage
        {
            get
            {
                return _message;
            }
        }

        public int DataLength
        {
            get
            {
                // Bytes 4-5 are read with BitConverter in machine byte order. On a little-endian
                // machine, bytes 0x10, 0x00 give 16. A message shorter than 6 bytes gives 0.
                return (_message.Length < OFFSET_DATA) ? 0 : BitConverter.ToUInt16(_message, OFFSET_DATALENGTH);
            }
        }

        public int RawMessageLength
        {
            get
            {
                // This is the only property here that treats a null message as empty.
                return _message == null ? 0 : _message.Length;
            }
        }

        #endregion Properties

    }
}
