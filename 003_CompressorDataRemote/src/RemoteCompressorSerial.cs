#region

using System.IO.Ports;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Windows.Forms;
using Communication.Modbus;
using CompressorData.Model;

#endregion

namespace CompressorData.Remote
{
    using System.Collections.Concurrent;

    public partial class RemoteCompressorSerial : RemoteCompressorBase
    {
        #region Data fields

        public ModbusClientCollection ActiveClients
        {
            get;
            private set;
        }

        public const byte MAX_CONNECTION_HISTORY = 32;

        public const string FILENAME_RECENT_CONNECTIONS = "recent.xml";

        private ModbusClientCollection _cachedConnections;
        #endregion Data fields

        #region Properties
        /// <summary>
        /// Hides the base member and calls MakeArrayOfAvailablePorts on every read, so each access
        /// builds a new array.
        /// </summary>
        public new static string[] AvailablePorts
        {
            get
            {
                return MakeArrayOfAvailablePorts();
            }
        }

        public override ConnectionType ConnectionType
        {
            get
            {
                return ConnectionType.Serial;
            }
        }

        /// <summary>
        /// Reloads recent.xml on every access. The result is never null.
        /// </summary>
        public static ModbusClientCollection RecentConnections
        {
            get
            {
                ModbusClientCollection connections = new ModbusClientCollection();
                connections = (ModbusClientCollection)CompressorCollection.Load(FILENAME_RECENT_CONNECTIONS, typeof(ModbusClientCollection));
                // A null result from Load falls back to an empty collection, so callers can
                // iterate without checking.
                if (connections == null)
                    connections = new ModbusClientCollection();

                return connections;
            }
        }
        #endregion Properties
    }
}
