/*
 * Byte-valued connection states where values below 0x80 track progress and values from 0x80 up are
 * errors named by cause.
 */
namespace CompressorData.Remote
{
  public enum RemoteConnectionState : byte
  {
    Disconnected = 0x00,
    Connecting = 0x01,
    Disconnecting = 0x02,
    Starting = 0x03,
    Connected = 0x04,
    ErrorRemote = 0x80,
    ErrorOpenPort = 0x81,
    ErrorServerNotFound = 0x82,
    ErrorNoCompressor = 0x85,
    ErrorInvalidCompressor = 0x86,
    /// <summary>
    /// Codes from 0xC0 up have both top bits set, so masking with 0xC0 separates them from the
    /// 0x80-range errors.
    /// </summary>
    ErrorModbusGeneric = 0xC0,
    ErrorCRCMismatch = 0xC3,
    ErrorTimeout = 0xC4,
    ErrorInvalidRequest = 0xC6,
    /// <summary>
    /// This is declared after 0xC6 but valued 0xC5, so any ordering or comparison follows the
    /// values, not declaration order.
    /// </summary>
    ErrorInvalidResponse = 0xC5,
    ErrorResponse = 0xC2,
    ErrorNoConnection = 0xC7,
    ErrorTargetFailedToRespond = 0xC8,
    ErrorGatewayPathUnavailable = 0xCA
  }
}
