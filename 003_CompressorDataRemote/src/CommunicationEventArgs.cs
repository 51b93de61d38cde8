using System;

namespace CompressorData.Remote
{
    /// <summary>
    /// Arguments of a CommunicationEvent.
    /// </summary>
    public class CommunicationEventArgs : EventArgs
    {
    }
}
