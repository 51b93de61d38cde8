/*
 * Declares a parameterless polling callback and an event callback taking CommunicationEventArgs.
 */
using Communication.Modbus;

namespace CompressorData.Remote
{
  public delegate void PollingDelegate();

  public delegate void CommunicationEvent(CommunicationEventArgs args);
}
