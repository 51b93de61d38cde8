/*
 * Carries the settings for opening a serial port. Parity, stop bits and data bits take a byte each
 * at 6-8, the baud rate takes two bytes at 9-10, and the name starts at 11. That makes 5 fixed
 * parameter bytes.
 */
#region

using System.IO.Ports;

#endregion

namespace CompressorData.Remote
{
    public class OpenSerialPortRequest : GenericServerMessage
    {
        public const int PARAMETER_LENGTH_BASE = 5;
        public const int PARAMETER_PARITY_OFFSET = 6;
        public const int PARAMETER_STOPBITS_OFFSET = 7;
        public const int PARAMETER_DATABITS_OFFSET = 8;
        public const int PARAMETER_BAUDRATE_OFFSET = 9;
        public const int PARAMETER_PORTNAME_OFFSET = 11;

        public Parity Parity { get; set; }

        public StopBits StopBits { get; set; }

        public byte DataBits { get; set; }

        public int BaudRate { get; set; }

        public string PortName { get; set; }
    }
}
