using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Communication.Modbus;
using Communication.Modbus.ModbusException;
using CompressorData.Remote;
using CompressorData.Remote.UserControls;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The Direct connection screen against the stand-in, recent connections and server messages.
    /// </summary>
    public class DirectConnectionTests
    {
        private static T Field<T>(SerialConfigControl control, string name)
        {
            return (T)typeof(SerialConfigControl).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(control);
        }

        [Fact]
        public void ScreenSearchesPicksAndRemembersCompressors()
        {
            File.Delete(RemoteCompressorSerial.FILENAME_RECENT_CONNECTIONS);
            using (Form window = new Form())
            {
                SerialConfigControl control = new SerialConfigControl();
                window.Controls.Add(control);
                window.Show();
                Assert.Equal(ModbusClient.DEFAULT_BAUDRATE, Field<ComboBox>(control, "baudRateCombobox").SelectedItem);
                Assert.Equal("None", Field<ComboBox>(control, "parityComboBox").SelectedItem);
                Assert.Equal("One", Field<ComboBox>(control, "stopBitsComboBox").SelectedItem);
                Assert.False(control.closePortButton_SerialConfigControl.Enabled);

                Field<ComboBox>(control, "portsComboBox").Text = ModbusTests.Pty;
                control.openPortButton_SerialConfigControl.PerformClick();
                Assert.True(control.closePortButton_SerialConfigControl.Enabled);
                Field<RichTextBox>(control, "searchAddressCriteriaTextbox").Text = "1-3";
                Field<Button>(control, "searchForCompressorButton_SerialConfigControl").PerformClick();
                ListBox found = Field<ListBox>(control, "foundCompressorsListbox");
                Assert.Equal(new byte[] { 1, 2 }, found.Items.Cast<ModbusClient>().Select(client => client.SlaveAddress));

                found.SelectedIndex = 1;
                typeof(SerialConfigControl).GetMethod("foundCompressorsListbox_MouseDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(control, new object[] { found, null });
                Assert.Equal(2, control.SlaveAddress);
                found.Items.Clear();
                Field<Button>(control, "listRecentButton_SerialConfigControl").PerformClick();
                Assert.Equal(ModbusTests.Pty + ", 38400 baud, slave address 2", found.Items[0].ToString());

                control.closePortButton_SerialConfigControl.PerformClick();
                Assert.True(control.openPortButton_SerialConfigControl.Enabled);
            }
        }

        [Fact]
        public void CriteriaAndClosedPortAreRefusedBeforeSending()
        {
            Assert.Equal(new byte[] { 1, 2, 3, 7, 16 }, RemoteCompressorSerial.ParseSlaveAddresses("1-3, 7, 0x10"));
            Assert.Throws<FormatException>(() => RemoteCompressorSerial.ParseSlaveAddresses(" "));
            Assert.Throws<FormatException>(() => RemoteCompressorSerial.ParseSlaveAddresses("1-x"));
            Assert.Throws<FormatException>(() => RemoteCompressorSerial.ParseSlaveAddresses("250-256"));
            DetectCompressorRequest request = new DetectCompressorRequest { SlaveAddresses = new byte[] { 1 } };
            Assert.Throws<NoConnectionException>(() => new RemoteCompressorSerial().DetectCompressors(request));
        }

        [Fact]
        public void RecentConnectionsAreNewestFirstWithoutDuplicatesAndTrimmed()
        {
            File.Delete(RemoteCompressorSerial.FILENAME_RECENT_CONNECTIONS);
            Assert.Empty(RemoteCompressorSerial.RecentConnections);
            for (int address = 1; address <= RemoteCompressorSerial.MAX_CONNECTION_HISTORY + 2; address++)
                RemoteCompressorSerial.RememberConnection(new ModbusClient { SerialPort = "COM1", SlaveAddress = (byte)address });
            RemoteCompressorSerial.RememberConnection(new ModbusClient { SerialPort = "COM1", SlaveAddress = 5 });
            ModbusClientCollection recent = RemoteCompressorSerial.RecentConnections;
            Assert.Equal(RemoteCompressorSerial.MAX_CONNECTION_HISTORY, recent.Count);
            Assert.Equal(new byte[] { 5, 34, 33 }, recent.Cast<ModbusClient>().Take(3).Select(client => client.SlaveAddress));
            Assert.Single(recent.Cast<ModbusClient>(), client => client.SlaveAddress == 5);
        }

        [Fact]
        public void ServerMessageFromReceivedBytes()
        {
            byte[] bytes = { ServerMessageUtil.MAGIC_VALUES[0], ServerMessageUtil.MAGIC_VALUES[1], 0, (byte)ServerFunction.SerialPortList, 2, 0, 9, 9 };
            GenericServerMessage message = new GenericServerMessage(bytes);
            Assert.True(message.IsServerMessage);
            Assert.Equal(BitConverter.ToUInt16(bytes, GenericServerMessage.OFFSET_DATALENGTH), message.DataLength);
            Assert.Equal(8, message.RawMessageLength);
            UnknownServerMessage unknown = new UnknownServerMessage(new byte[] { 1, 2, 3 });
            Assert.False(unknown.IsServerMessage);
            Assert.Equal(0, unknown.DataLength);
            Assert.Equal(new byte[] { 1, 2, 3 }, unknown.OriginalMessage);
            Assert.Equal(DetectCompressorRequest.CRITERIA_OFFSET + 2, new DetectCompressorRequest { BaudRateCount = 2 }.SlaveAddressesOffset);
        }
    }
}
