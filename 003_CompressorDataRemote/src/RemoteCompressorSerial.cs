/*
 * Drives a directly attached serial Modbus line. It opens and closes one ModbusSerialConnection
 * held in _connection. It polls a list of slave addresses on that connection and records which
 * ones answer. It also keeps an XML file of recently picked connections. Calls must follow this
 * order: OpenSerialPort, then DetectCompressors; DetectCompressors refuses to run while no port is
 * open.
 */
#region

using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Windows.Forms;
using Communication.Modbus;
using Communication.Modbus.Messages;
using Communication.Modbus.ModbusException;
using CompressorData.Model;
using Utility;

#endregion

namespace CompressorData.Remote
{
    using System.Collections.Concurrent;

    public partial class RemoteCompressorSerial : RemoteCompressorBase
    {
        #region Data fields

        /// <summary>
        /// Replaced only when a detection finishes; if DetectCompressors throws, the previous list
        /// stays.
        /// </summary>
        public ModbusClientCollection ActiveClients
        {
            get;
            private set;
        }

        public const byte MAX_CONNECTION_HISTORY = 32;

        public const string FILENAME_RECENT_CONNECTIONS = "recent.xml";

        private ModbusClientCollection _cachedConnections;

        public const string ERROR_CRITERIA = "Type the slave addresses to search for, e.g. 1-3, 7.";

        /// <summary>
        /// Null whenever no port is open. OpenSerialPort sets it only after Open succeeds.
        /// </summary>
        private ModbusSerialConnection _connection;
        #endregion Data fields

        #region Properties
        /// <summary>
        /// Hides the base property of the same name, so that callers through this type get the
        /// sorted list.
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

        public static ModbusClientCollection RecentConnections
        {
            get
            {
                // When Load returns null, an empty collection is used, so callers never get null.
                ModbusClientCollection connections = (ModbusClientCollection)CompressorCollection.Load(FILENAME_RECENT_CONNECTIONS, typeof(ModbusClientCollection));
                if (connections == null)
                    connections = new ModbusClientCollection();

                return connections;
            }
        }

        public bool IsPortOpen
        {
            get
            {
                return _connection != null && _connection.IsConnected;
            }
        }
        #endregion Properties

        #region Methods

        /// <summary>
        /// Lists the serial ports of this machine by name (SerialPortList).
        /// </summary>
        public static string[] MakeArrayOfAvailablePorts()
        {
            string[] ports = RemoteCompressorBase.AvailablePorts;
            // Sorts ordinally by name, so "COM10" comes before "COM2".
            Array.Sort(ports);
            return ports;
        }

        /// <summary>
        /// Opens the port that the request names with its settings (SerialPortOpen); a port that
        /// is open is closed first.
        /// </summary>
        public void OpenSerialPort(OpenSerialPortRequest request)
        {
            // Closing first disposes any earlier connection, so at most one port is held.
            CloseSerialPort();
            ModbusSerialConnection connection = new ModbusSerialConnection(request.PortName, request.BaudRate, request.Parity, request.DataBits, request.StopBits);
            connection.Open();
            // Assigned only after Open returns. If opening throws, _connection stays null and
            // IsPortOpen reports false.
            _connection = connection;
        }

        /// <summary>
        /// Closes the port (SerialPortClose).
        /// </summary>
        public void CloseSerialPort()
        {
            if (_connection != null)
                _connection.Dispose();
            _connection = null;
        }

        /// <summary>
        /// Reads slave addresses typed as criteria, such as "1-3, 7"; empty or unreadable criteria
        /// give FormatException.
        /// </summary>
        public static byte[] ParseSlaveAddresses(string criteria)
        {
            List<byte> addresses = new List<byte>();
            try
            {
                foreach (string part in criteria.Split(','))
                {
                    string[] range = part.Split('-');
                    // Take "1-3, 7": the part "1-3" adds 1, 2 and 3. A part without a dash has the
                    // same first and last value, so "7" adds 7 alone, giving [1, 2, 3, 7]. A
                    // reversed range such as "5-3" adds nothing. Duplicates are kept.
                    for (int address = Algorithm.GetIntegerFromString(range[0]); address <= Algorithm.GetIntegerFromString(range[range.Length - 1]); address++)
                        addresses.Add(checked((byte)address));
                }
            }
            catch (Exception e) when (e is FormatException || e is OverflowException || e is ArgumentException)
            {
                // Clearing turns any parse or range failure into the single FormatException below,
                // rather than a partial list.
                addresses.Clear();
            }
            if (addresses.Count == 0)
                throw new FormatException(ERROR_CRITERIA);
            return addresses.ToArray();
        }

        /// <summary>
        /// Asks each slave address of the request for one holding register at its QueryAddress,
        /// waiting TIMEOUT_SEARCH for each, and keeps those that answer in ActiveClients
        /// (CompressorDetect). Without an open port nothing is sent: NoConnectionException.
        /// </summary>
        public ModbusClientCollection DetectCompressors(DetectCompressorRequest request)
        {
            if (!IsPortOpen)
                throw new NoConnectionException();
            ModbusClientCollection found = new ModbusClientCollection();
            // The caller's timeout is saved and restored in finally, so a short search timeout
            // never leaks into later reads, even when a non-Modbus exception escapes.
            int readTimeout = _connection.ReadTimeout;
            _connection.ReadTimeout = ModbusSerialConnection.TIMEOUT_SEARCH;
            try
            {
                foreach (byte address in request.SlaveAddresses)
                {
                    ReadRequest query = new ReadRequest(address, request.QueryAddress, 1);
                    try
                    {
                        _connection.Send(query.RawMessage);
                        // The response object is built only to validate the reply and is then
                        // discarded.
                        new ReadResponse(query, _connection.Receive());
                    }
                    catch (ModbusException)
                    {
                        // A ModbusException from sending, receiving or checking the reply means no
                        // compressor at that address, so the search moves on.
                        continue;
                    }
                    // The found client copies the current line settings, so it can be reopened
                    // later.
                    found.Add(new ModbusClient
                    {
                        SerialPort = _connection.PortName,
                        BaudRate = _connection.BaudRate,
                        Parity = _connection.Parity,
                        DataBits = _connection.DataBits,
                        StopBits = _connection.StopBits,
                        SlaveAddress = address
                    });
                }
            }
            finally
            {
                _connection.ReadTimeout = readTimeout;
            }
            ActiveClients = found;
            return found;
        }

        /// <summary>
        /// Puts the picked connection first in recent.xml, with no duplicate and at most
        /// MAX_CONNECTION_HISTORY connections.
        /// </summary>
        public static void RememberConnection(ModbusClient client)
        {
            ModbusClientCollection connections = RecentConnections;
            // Walks backwards so that RemoveAt does not skip the entry after a removed one.
            // Entries count as equal when their ToString texts match.
            for (int i = connections.Count - 1; i >= 0; i--)
            {
                if (connections[i].ToString() == client.ToString())
                    connections.RemoveAt(i);
            }
            connections.Insert(0, client);
            if (connections.Count > MAX_CONNECTION_HISTORY)
                connections.RemoveRange(MAX_CONNECTION_HISTORY, connections.Count - MAX_CONNECTION_HISTORY);
            CompressorCollection.Save(FILENAME_RECENT_CONNECTIONS, connections);
        }
        #endregion Methods
    }
}
