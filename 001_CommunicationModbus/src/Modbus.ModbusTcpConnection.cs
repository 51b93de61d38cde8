using System;
using System.IO;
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

        #region Constructors

        /// <summary>
        /// Sets up a connection to the slave at ipAddress and port; Open connects.
        /// </summary>
        public ModbusTcpConnection(string ipAddress, int port = DEFAULT_TCPPORT)
        {
            IPAddress = ipAddress;
            Port = port;
            tcpClient = new TcpClient();
            ReadTimeout = TIMEOUT_READ;
            WriteTimeout = TIMEOUT_WRITE;
        }
        #endregion

        #region Methods

        public override void Read(byte[] buffer, int offset, int length)
        {
            try
            {
                ReadAll(tcpClient.GetStream().Read, buffer, offset, length);
            }
            catch (IOException)
            {
                throw new ModbusTimeoutException();
            }
        }

        public override void Write(byte[] buffer)
        {
            tcpClient.GetStream().Write(buffer, 0, buffer.Length);
        }

        /// <summary>
        /// Puts MESSAGE_ID, PROTCOL_ID and the count of the bytes that follow before the message.
        /// </summary>
        public override void AddMessageFrame(ref byte[] message)
        {
            byte[] frame = new byte[SIZE_TCPFRAME + message.Length];
            frame[0] = MESSAGE_ID >> 8;
            frame[1] = MESSAGE_ID & 0xFF;
            frame[OFFSET_PROTCOL_ID] = PROTCOL_ID >> 8;
            frame[OFFSET_PROTCOL_ID + 1] = PROTCOL_ID & 0xFF;
            frame[OFFSET_REMAINING_BYTES] = (byte)(message.Length >> 8);
            frame[OFFSET_REMAINING_BYTES + 1] = (byte)message.Length;
            Array.Copy(message, 0, frame, SIZE_TCPFRAME, message.Length);
            message = frame;
        }

        /// <summary>
        /// Takes the 6-byte frame off the message.
        /// </summary>
        public override void RemoveMessageFrame(ref byte[] message)
        {
            byte[] data = new byte[message.Length - SIZE_TCPFRAME];
            Array.Copy(message, SIZE_TCPFRAME, data, 0, data.Length);
            message = data;
        }

        protected override void Connect()
        {
            tcpClient.Connect(IPAddress, Port);
        }

        protected override void Close()
        {
            tcpClient.Close();
        }

        /// <summary>
        /// Reads the 6-byte frame, then as many bytes as it says follow.
        /// </summary>
        protected override byte[] ReadFrame()
        {
            byte[] frame = new byte[SIZE_TCPFRAME];
            Read(frame, 0, SIZE_TCPFRAME);
            Array.Resize(ref frame, SIZE_TCPFRAME + (frame[OFFSET_REMAINING_BYTES] << 8 | frame[OFFSET_REMAINING_BYTES + 1]));
            Read(frame, SIZE_TCPFRAME, frame.Length - SIZE_TCPFRAME);
            return frame;
        }
        #endregion
    }
}
