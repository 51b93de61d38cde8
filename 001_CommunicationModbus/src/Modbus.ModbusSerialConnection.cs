using System;
using System.IO.Ports;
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
            set
            {
                string name = GetType().Name;
                try
                {
                    serialPort.ReadTimeout = value;
                }
            catch (Exception e)
            {
            }
            }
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
            set
            {
                string name = GetType().Name;
                try
                {
                    serialPort.WriteTimeout = value;
                }
            catch (Exception e)
            {
            }
            }
        }
        #endregion
    }
}
