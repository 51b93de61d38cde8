using System;
using System.IO.Ports;
using Communication.Common;
using Communication.Modbus.Messages;
using Communication.Modbus.ModbusException;
using Direction;

namespace Communication.Modbus
{
    public partial class ModbusSerialConnection : ModbusConnectionBase
    {
        #region Constants
        /// <summary>
        /// Number of milliseconds to wait for data to be read.
        /// </summary>
        public const int TIMEOUT_READ = 1000;

        /// <summary>
        /// Number of milliseconds to wait for data to write.
        /// </summary>
        public const int TIMEOUT_WRITE = 1000;

        /// <summary>
        /// Length of pause between searching all four parity and baud rate settings for
        /// a response to initial message
        /// </summary>
        public const int TIMEOUT_SEARCH = 100;
        #endregion
        #region Properties

        public static string[] AvailablePorts
        {
            get
            {
                return SerialPort.GetPortNames();
            }
        }
        public override string ConnectionInformation
        {
            get
            {
                return ToString();
            }
        }

        public override bool IsConnected
        {
            get { return serialPort.IsOpen; }
        }

        public override bool IsDisconnected
        {
            get { return !IsConnected; }
        }


        public override int ReadTimeout
        {
            get { return serialPort.ReadTimeout; }
            set { serialPort.ReadTimeout = value; }
        }

        #endregion

        #region Fields
        private object syncObject = new object();
        #endregion

        #region Fields

        private SerialPort serialPort;

        #endregion

        #region Properties

        /// <summary>
        /// Serial port name.
        /// </summary>
        public string PortName { get; set; }

        /// <summary>
        /// Serial port communication baud rate
        /// </summary>
        public int BaudRate { get; set; }

        /// <summary>
        /// Serial port communication parity setting
        /// </summary>
        public Parity Parity { get; set; }

        /// <summary>
        /// Serial port communication stop bits setting
        /// </summary>
        public StopBits StopBits { get; set; }

        /// <summary>
        /// Serial port communication data bits setting
        /// </summary>
        public byte DataBits { get; set; }

        /// <summary>
        /// Gets or sets the amount of time in milliseconds after which a message will expire.
        /// </summary>
        public override int WriteTimeout
        {
            get { return serialPort.WriteTimeout; }
            set { serialPort.WriteTimeout = value; }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Sets up the serial port with its settings; Open opens it.
        /// </summary>
        public ModbusSerialConnection(string portName, int baudRate = ModbusClient.DEFAULT_BAUDRATE, Parity parity = ModbusClient.DEFAULT_PARITY,
            byte dataBits = ModbusClient.DEFAULT_DATABITS, StopBits stopBits = ModbusClient.DEFAULT_STOPBITS)
        {
            PortName = portName;
            BaudRate = baudRate;
            Parity = parity;
            DataBits = dataBits;
            StopBits = stopBits;
            serialPort = new SerialPort(portName, baudRate, parity, dataBits, stopBits);
            ReadTimeout = TIMEOUT_READ;
            WriteTimeout = TIMEOUT_WRITE;
        }
        #endregion

        #region Methods

        public override void Read(byte[] buffer, int offset, int length)
        {
            try
            {
                ReadAll(serialPort.Read, buffer, offset, length);
            }
            catch (TimeoutException)
            {
                throw new ModbusTimeoutException();
            }
        }

        public override void Write(byte[] buffer)
        {
            serialPort.Write(buffer, 0, buffer.Length);
        }

        /// <summary>
        /// Adds the CRC, low byte first.
        /// </summary>
        public override void AddMessageFrame(ref byte[] message)
        {
            ushort crc = CRC16.Calculate(message, 0, message.Length);
            Array.Resize(ref message, message.Length + MessageBase.SIZE_CRC);
            message[message.Length - 2] = (byte)crc;
            message[message.Length - 1] = (byte)(crc >> 8);
        }

        /// <summary>
        /// Checks the CRC and takes it off; a wrong one gives CRCMismatchException.
        /// </summary>
        public override void RemoveMessageFrame(ref byte[] message)
        {
            int length = message.Length - MessageBase.SIZE_CRC;
            ushort expected = CRC16.Calculate(message, 0, length);
            ushort returned = (ushort)(message[length] | message[length + 1] << 8);
            if (expected != returned)
                throw new CRCMismatchException(expected, returned, message);
            Array.Resize(ref message, length);
        }

        public override string ToString()
        {
            return string.Format("{0} {1} {2}-{3}-{4}", PortName, BaudRate, DataBits, Parity, StopBits);
        }

        protected override void Connect()
        {
            serialPort.Open();
        }

        protected override void Close()
        {
            serialPort.Close();
        }

        /// <summary>
        /// Reads slave address, function and one byte more, then the rest that the function
        /// gives: the exception code, the byte count's data or a write reply; then the CRC.
        /// </summary>
        protected override byte[] ReadFrame()
        {
            byte[] frame = new byte[ReadResponse.OFFSET_DATA];
            Read(frame, 0, frame.Length);
            byte function = frame[MessageBase.OFFSET_FUNCTIONCODE];
            int length = (function & 0x80) != 0 ? ReadResponse.OFFSET_DATA
                : function == (byte)ModbusFunction.ReadHoldingRegisters ? ReadResponse.OFFSET_DATA + frame[ReadResponse.OFFSET_BYTECOUNT]
                : WriteMessageResponse.OFFSET_VALUE + 2;
            Array.Resize(ref frame, length + MessageBase.SIZE_CRC);
            Read(frame, ReadResponse.OFFSET_DATA, frame.Length - ReadResponse.OFFSET_DATA);
            return frame;
        }
        #endregion
    }
}
