#region

using System.Windows.Forms;
using Communication.Modbus;

#endregion

namespace CompressorData.Remote.UserControls
{
    [RemoteCommunicationConfig("Direct", NameKey = "RemoteConfig_Direct", DescrptionKey = "RemoteConfig_Direct_desc")]
    public partial class SerialConfigControl : RemoteConnectionConfigControl
    {
        static ModbusClient _zeroSlaveIdClient;

        #region Properties

        public override byte SlaveAddress
        {
            get
            {
                // The decimal-to-byte cast throws OverflowException for values above 255.
                return (byte)this.slaveAddressUpdown.Value;
            }
            set
            {
                // NumericUpDown throws ArgumentOutOfRangeException when the value is outside
                // Minimum..Maximum.
                this.slaveAddressUpdown.Value = value;
            }
        }
        #endregion Properties

        private delegate void DelegateForEnabledStatus(object status);
    }
}
