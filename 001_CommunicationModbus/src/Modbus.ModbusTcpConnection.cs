using System.Net;
using System.Net.Sockets;
using Communication.Modbus.Messages;
using Communication.Modbus.ModbusException;

namespace Communication.Modbus
{
    public partial class ModbusTcpConnection : ModbusConnectionBase
    {
        #region Constants

        /// <summary>
        /// Number of milliseconds to wait for incoming data.
        /// </summary>
        public const int TIMEOUT_READ = 3000;

        /// <summary>
        /// Number of milliseconds to wait for outgoing data.
        /// </summary>
        public const int TIMEOUT_WRITE = 3000;

        /// <summary>
        /// Receive buffer size.
        /// </summary>
        public const int RECEIVE_BUFFER_SIZE = 300;

        #region TCP Modbus offsets
        public const int OFFSET_REMAINING_BYTES = 4;
        public const int OFFSET_PROTCOL_ID = 2;

        public const ushort MESSAGE_ID = 0x0000;
        public const ushort PROTCOL_ID = 0x0000;

        public const int SIZE_TCPFRAME = 6;

        public const int DEFAULT_TCPPORT = 502;



        #endregion
        #endregion
        #region Properties

        public override string ConnectionInformation
        {
            get { return string.Format("{0}:{1}", IPAddress, Port); }
        }

        public override bool IsConnected
        {
            get { return tcpClient != null && tcpClient.Connected; }
        }

        public override bool IsDisconnected
        {
            get { return !IsConnected; }
        }

        public override int ReadTimeout
        {
            get { return tcpClient.ReceiveTimeout; }
            set { tcpClient.ReceiveTimeout = value; }
        }

        public override int WriteTimeout
        {
            get { return tcpClient.SendTimeout; }
            set { tcpClient.SendTimeout = value; }
        }


        #endregion

        private TcpClient tcpClient;
        /// <summary>
        /// IP address of a Modbus/TCP slave.
        /// </summary>
        private string IPAddress;        

        /// <summary>
        /// Port to connect on.
        /// </summary>
        private int Port = DEFAULT_TCPPORT;
    }
}
