/*
 * User interface for direct serial connections. The user picks a port and line settings, opens the
 * port, searches typed slave addresses and picks a found or recent compressor. Each handler passes
 * the control values to its own RemoteCompressorSerial and shows failures in a message box. After
 * opening or closing, the port buttons are re-enabled to match the port state.
 */
#region

using System;
using System.IO.Ports;
using System.Windows.Forms;
using Communication.Modbus;

#endregion

namespace CompressorData.Remote.UserControls
{
    [RemoteCommunicationConfig("Direct", NameKey = "RemoteConfig_Direct", DescrptionKey = "RemoteConfig_Direct_desc")]
    public partial class SerialConfigControl : RemoteConnectionConfigControl
    {
        static ModbusClient _zeroSlaveIdClient;

        /// <summary>
        /// Each control owns its own port object, so the open port belongs to this control alone.
        /// </summary>
        private readonly RemoteCompressorSerial _remoteCompressor = new RemoteCompressorSerial();

        #region Constructors

        public SerialConfigControl()
        {
            InitializeComponent();
        }
        #endregion Constructors

        #region Properties

        public override byte SlaveAddress
        {
            get
            {
                // The decimal value is truncated to a byte. The designer sets the up-down's range.
                return (byte)this.slaveAddressUpdown.Value;
            }
            set
            {
                // NumericUpDown throws ArgumentOutOfRangeException for a value outside its Minimum
                // and Maximum.
                this.slaveAddressUpdown.Value = value;
            }
        }
        #endregion Properties

        private delegate void DelegateForEnabledStatus(object status);

        #region Methods

        /// <summary>
        /// Reads the serial port list again, keeping the port name typed.
        /// </summary>
        private void ListPorts()
        {
            // The typed name is saved and restored because clearing the items would otherwise lose
            // it.
            string portName = portsComboBox.Text;
            portsComboBox.Items.Clear();
            portsComboBox.Items.AddRange(RemoteCompressorSerial.AvailablePorts);
            portsComboBox.Text = portName;
        }

        /// <summary>
        /// Shows settings in the controls.
        /// </summary>
        private void ShowSettings(int baudRate, Parity parity, StopBits stopBits)
        {
            // Items are matched by equality. Baud rates are stored as boxed ints, while parity and
            // stop bits are matched by their enum names.
            baudRateCombobox.SelectedItem = baudRate;
            parityComboBox.SelectedItem = parity.ToString();
            stopBitsComboBox.SelectedItem = stopBits.ToString();
        }

        private void EnablePortButtons()
        {
            // Exactly one of the two buttons is enabled at a time.
            openPortButton_SerialConfigControl.Enabled = !_remoteCompressor.IsPortOpen;
            closePortButton_SerialConfigControl.Enabled = _remoteCompressor.IsPortOpen;
        }
        #endregion Methods

        #region Event handlers

        private void SerialConfigControl_Load(object sender, EventArgs e)
        {
            ListPorts();
            foreach (CommonBaudRate baudRate in Enum.GetValues(typeof(CommonBaudRate)))
                baudRateCombobox.Items.Add((int)baudRate);
            ShowSettings(ModbusClient.DEFAULT_BAUDRATE, ModbusClient.DEFAULT_PARITY, ModbusClient.DEFAULT_STOPBITS);
            EnablePortButtons();
        }

        private void portsComboBox_Click(object sender, EventArgs e)
        {
            ListPorts();
        }

        private void openPortButton_SerialConfigControl_Click(object sender, EventArgs e)
        {
            try
            {
                _remoteCompressor.OpenSerialPort(new OpenSerialPortRequest
                {
                    PortName = portsComboBox.Text,
                    BaudRate = (int)baudRateCombobox.SelectedItem,
                    Parity = (Parity)Enum.Parse(typeof(Parity), (string)parityComboBox.SelectedItem),
                    StopBits = (StopBits)Enum.Parse(typeof(StopBits), (string)stopBitsComboBox.SelectedItem),
                    DataBits = ModbusClient.DEFAULT_DATABITS
                });
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message);
            }
            // Runs whether or not opening worked, so the buttons reflect the real port state.
            EnablePortButtons();
        }

        private void closePortButton_SerialConfigControl_Click(object sender, EventArgs e)
        {
            _remoteCompressor.CloseSerialPort();
            EnablePortButtons();
        }

        private void searchForCompressorButton_SerialConfigControl_Click(object sender, EventArgs e)
        {
            foundCompressorsListbox.Items.Clear();
            try
            {
                // Only the addresses are set, so QueryAddress stays 0 and register 0 is read at
                // each address.
                DetectCompressorRequest request = new DetectCompressorRequest
                {
                    SlaveAddresses = RemoteCompressorSerial.ParseSlaveAddresses(searchAddressCriteriaTextbox.Text)
                };
                // The list holds ModbusClient objects, which the double-click handler reads back.
                foundCompressorsListbox.Items.AddRange(_remoteCompressor.DetectCompressors(request).ToArray());
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message);
            }
        }

        /// <summary>
        /// Takes the picked compressor's settings and slave address, and remembers it.
        /// </summary>
        private void foundCompressorsListbox_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // The as cast gives null when nothing is selected or the item is not a client, so a
            // stray double-click does nothing.
            ModbusClient client = foundCompressorsListbox.SelectedItem as ModbusClient;
            if (client == null)
                return;
            portsComboBox.Text = client.SerialPort;
            ShowSettings(client.BaudRate, client.Parity, client.StopBits);
            SlaveAddress = client.SlaveAddress;
            // Picking a client also moves it to the top of the recent list.
            RemoteCompressorSerial.RememberConnection(client);
        }

        private void listRecentButton_SerialConfigControl_Click(object sender, EventArgs e)
        {
            foundCompressorsListbox.Items.Clear();
            // Reloads recent.xml on each click, so the list reflects the latest saved picks.
            foundCompressorsListbox.Items.AddRange(RemoteCompressorSerial.RecentConnections.ToArray());
        }
        #endregion Event handlers
    }
}
