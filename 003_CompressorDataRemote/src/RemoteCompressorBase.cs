using Communication.Modbus;

namespace CompressorData.Remote
{
    /// <summary>
    /// Base of the ways to reach compressors.
    /// </summary>
    public abstract class RemoteCompressorBase
    {
        #region Properties

        /// <summary>
        /// The serial ports of this machine.
        /// </summary>
        public static string[] AvailablePorts
        {
            get
            {
                return ModbusSerialConnection.AvailablePorts;
            }
        }

        public abstract ConnectionType ConnectionType { get; }

        #endregion Properties
    }
}
