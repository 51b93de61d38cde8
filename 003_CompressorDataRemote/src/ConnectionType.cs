/*
 * Lists connection kinds, with None as zero, so an unset field defaults to None.
 */
namespace CompressorData.Remote
{
  public enum ConnectionType
  {
    None = 0,
    Serial = 1,
    Shared = 2,
    TCP = 3
  }
}
