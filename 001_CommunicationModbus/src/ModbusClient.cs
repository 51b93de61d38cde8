using System.Collections;
using System.Linq;
using System.Resources;
using System.IO.Ports;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace Communication.Modbus
{
    [XmlRoot()]
    public class ModbusClient
    {
        #region Constants
        /// <summary>
        /// Size reads from and writes to holding register buffer
        /// </summary>
        public const int DATA_SIZE = 7;

        protected const string FORMAT_TOSTRING = "ModbusClient_ToStringFormat";
        /// <summary>
        /// Default serial port name.
        /// </summary>
        public const string DEFAULT_PORTNAME = "";
        /// <summary>
        /// Default communication baud rate
        /// </summary>
        public const int DEFAULT_BAUDRATE = 38400;
        /// <summary>
        /// Default data bits parity setting
        /// </summary>
        public const byte DEFAULT_DATABITS = 8;
        /// <summary>
        /// Default stop bits setting
        /// </summary>
        public const StopBits DEFAULT_STOPBITS = StopBits.One;
        /// <summary>
        /// Default parity setting
        /// </summary>
        public const Parity DEFAULT_PARITY = Parity.None;
        /// <summary>
        /// Broadcast slave address
        /// </summary>
        public const byte SLAVEADDRESS_BROADCAST = 0;
        /// <summary>
        /// No slave address
        /// </summary>
        public const byte SLAVEADDRESS_NONE = 255;
        /// <summary>
        /// Scaling factor used to derive the parity and baud rate settings
        /// </summary>
        public const ushort SCALINGFACTOR_BAUDRATE = 16;
        #endregion

        #region Fields
        private int baudRate;
        private string serialPort;
        private byte dataBits;
        private Parity parity;
        private StopBits stopBits;
        private byte slaveAddress;
        private static readonly ResourceManager resources = new ResourceManager(typeof(ModbusClient));
        #endregion

        #region Properties
        [XmlAttribute()]
        public int BaudRate
        {
            get { return baudRate; }
            set { baudRate = value; }
        }

        [XmlAttribute()]
        public string SerialPort
        {
            get { return serialPort; }
            set { serialPort = value; }
        }

        [XmlAttribute()]
        public byte SlaveAddress
        {
            get { return slaveAddress; }
            set { slaveAddress = value; }
        }

        [XmlAttribute()]
        public Parity Parity
        {
            get { return parity; }
            set { parity = value; }
        }

        [XmlAttribute()]
        public StopBits StopBits
        {
            get { return stopBits; }
            set { stopBits = value; }
        }

        [XmlAttribute()]
        public byte DataBits
        {
            get { return dataBits; }
            set { dataBits = value; }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Shows port, baud rate and slave address through the format that FORMAT_TOSTRING names.
        /// </summary>
        public override string ToString()
        {
            return string.Format(resources.GetString(FORMAT_TOSTRING), SerialPort, BaudRate, SlaveAddress);
        }
        #endregion
    }

    [XmlRoot()]
    public class ModbusClientCollection : ArrayList
    {
        [XmlArray()]
        public new ModbusClient this[int index]
        {
            get { return (ModbusClient)base[index]; }
            set { base[index] = value; }
        }
    }
}
