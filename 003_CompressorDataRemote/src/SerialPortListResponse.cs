/*
 * Holds a serial port list reply: the port count is at byte 6 and the names start at byte 7.
 */
namespace CompressorData.Remote
{
    public class SerialPortListResponse : GenericServerMessage
    {
        public const int PARAMETER_COUNT_OFFSET = 6;
        public const int PARAMETER_NAMES_OFFSET = 7;

        public byte PortCount { get; set; }

        public string[] AvailablePorts { get; set; }
    }
}
