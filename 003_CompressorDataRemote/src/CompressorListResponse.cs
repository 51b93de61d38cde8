/*
 * Holds a parsed compressor-list reply: the compressor count byte is at offset 6 and the
 * compressor data starts at offset 7.
 */
#region

using Communication.Modbus;

#endregion

namespace CompressorData.Remote
{
    public class CompressorListResponse : GenericServerMessage
    {
        public const int COMPRESSOR_COUNT_OFFSET = 6;
        public const int COMPRESSOR_DATA_OFFSET = 7;

        public byte CompressorCount { get; set; }

        public ModbusClientCollection Compressors { get; set; }
    }
}
