/*
 * Defines byte-sized server function codes, and common baud rates whose values equal their rates,
 * so casting to int gives the rate.
 */
namespace CompressorData.Remote
{
  public enum ServerFunction : byte
  {
    SerialPortOpen = 0x01,
    SerialPortClose = 0x02,
    SerialPortList = 0x03,
    CompressorRecent = 0x04,
    CompressorDetect = 0x05,
    Disconnect = 0x40,
    /// <summary>
    /// The Error-named codes set the 0x80 bit, and ErrorSerialPortClosed equals 0x80 combined with
    /// SerialPortClose's 0x02.
    /// </summary>
    Error = 0x80,
    ErrorSerialPortClosed = 0x82,
    ErrorNoResponse = 0xC0
  }

  public enum CommonBaudRate
  {
    Rate19200 = 19200,
    Rate38400 = 38400,
    Rate57600 = 57600,
    Rate115200 = 115200
  }
}
