/*
 * Round-trips register data through a serial link and a TCP endpoint whose locations come from
 * environment variables, and checks the Modbus framing and message-validation rules without a
 * peer. WriteAndReadBack sends a multi-register write, then reads the same registers back over the
 * same open connection, so both live tests depend on the peer keeping the written values between
 * the two requests. Tests run one at a time because they share that peer and its registers.
 */
using System;
using System.IO.Ports;
using Communication.Modbus;
using Communication.Modbus.Messages;
using Communication.Modbus.ModbusException;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Modbus over the stand-in's pseudo-terminal and loopback port, and the message rules.
    /// </summary>
    public class ModbusTests
    {
        public static readonly string Pty = Environment.GetEnvironmentVariable("COMPRESSOR_PTY");
        /// <summary>
        /// int.Parse throws when the variable is unset, which fails the type's static
        /// initialisation and with it every test in the class, including those that need no peer.
        /// </summary>
        private static readonly int TcpPort = int.Parse(Environment.GetEnvironmentVariable("COMPRESSOR_TCP"));

        private static ushort[] WriteAndReadBack(ModbusConnectionBase connection)
        {
            connection.Open();
            // Opening before the using block means disposal covers only the exchange itself.
            using (connection)
            {
                WriteMultipleRequest write = new WriteMultipleRequest(1, 10, 0x1234, 7, 0xFFFF);
                connection.Send(write.RawMessage);
                WriteMessageResponse written = new WriteMessageResponse(write, connection.Receive());
                // The write response reports how many registers were written, three here.
                Assert.Equal(3, written.Value);
                ReadRequest read = new ReadRequest(1, 10, 3);
                connection.Send(read.RawMessage);
                return new ReadResponse(read, connection.Receive()).DataWords;
            }
        }

        [Fact]
        public void SerialRoundTrip()
        {
            Assert.Equal(new ushort[] { 0x1234, 7, 0xFFFF }, WriteAndReadBack(new ModbusSerialConnection(Pty)));
        }

        [Fact]
        public void TcpRoundTrip()
        {
            Assert.Equal(new ushort[] { 0x1234, 7, 0xFFFF }, WriteAndReadBack(new ModbusTcpConnection("127.0.0.1", TcpPort)));
        }

        [Fact]
        public void SilentSlaveTimesOutAndAddressOutsideTableIsRefused()
        {
            using (ModbusSerialConnection serial = new ModbusSerialConnection(Pty))
            {
                serial.Open();
                // A short timeout keeps the test quick, because slave 9 never answers and Receive
                // has to give up with a timeout exception.
                serial.ReadTimeout = 200;
                serial.Send(new ReadRequest(9, 0, 1).RawMessage);
                Assert.Throws<ModbusTimeoutException>(() => serial.Receive());
            }
            using (ModbusTcpConnection tcp = new ModbusTcpConnection("127.0.0.1", TcpPort))
            {
                tcp.Open();
                ReadRequest read = new ReadRequest(2, 5000, 1);
                tcp.Send(read.RawMessage);
                ErrorResponseException error = Assert.Throws<ErrorResponseException>(() => new ReadResponse(read, tcp.Receive()));
                Assert.Equal(ModbusExceptionCode.IllegalDataAddress, error.ExceptionCode);
                // The response code is read function 3 with its high bit set, the Modbus marker
                // for an exception reply.
                Assert.Equal(0x83, (int)error.ResponseCode);
            }
        }

        [Fact]
        public void SerialFrameCarriesCrcAndCorruptedFrameIsRefused()
        {
            // This connection is never opened, so only framing and connection text are exercised
            // until Send is expected to fail.
            ModbusSerialConnection serial = new ModbusSerialConnection("/dev/null-port", 9600, Parity.Even);
            byte[] frame = new ReadRequest(1, 0, 1).RawMessage;
            serial.AddMessageFrame(ref frame);
            Assert.Equal(new byte[] { 1, 3, 0, 0, 0, 1, 0x84, 0x0A }, frame);
            Assert.Contains("/dev/null-port 9600", serial.ConnectionInformation);
            // Flipping one bit leaves the carried CRC 0x0A84 (bytes 0x84, 0x0A, low byte first)
            // unmatched, so removing the frame must throw.
            frame[3] ^= 0x40;
            CRCMismatchException error = Assert.Throws<CRCMismatchException>(() => serial.RemoveMessageFrame(ref frame));
            Assert.Equal(0x0A84, error.ReturnedCRC);
            Assert.Throws<NoConnectionException>(() => serial.Send(frame));
        }

        [Fact]
        public void TcpFrameGoesBeforeMessage()
        {
            ModbusTcpConnection tcp = new ModbusTcpConnection("127.0.0.1");
            byte[] message = { 1, 3, 2, 0, 5 };
            tcp.AddMessageFrame(ref message);
            // Six header bytes go in front: transaction and protocol words of zero, then a length
            // word of 5 that equals the message length.
            Assert.Equal(new byte[] { 0, 0, 0, 0, 0, 5, 1, 3, 2, 0, 5 }, message);
            tcp.RemoveMessageFrame(ref message);
            Assert.Equal(new byte[] { 1, 3, 2, 0, 5 }, message);
            // With no port given, the default TCP port is appended to the host.
            Assert.Equal("127.0.0.1:" + ModbusTcpConnection.DEFAULT_TCPPORT, tcp.ConnectionInformation);
        }

        [Fact]
        public void RequestAndReplyRules()
        {
            // Requests are checked when built: a count above MAX_OFFSET, or a write with no
            // values, is refused.
            Assert.Throws<InvalidRequestException>(() => new ReadRequest(1, 0, MessageBase.MAX_OFFSET + 1));
            Assert.Throws<InvalidRequestException>(() => new WriteMultipleRequest(1, 0));
            ReadRequest read = new ReadRequest(1, 0, 2);
            // Each reply is refused: slave 2 instead of 1, a byte count of 2 where two registers
            // need 4, and a function code that is not the read code.
            Assert.Throws<InvalidResponseException>(() => new ReadResponse(read, new byte[] { 2, 3, 4, 0, 1, 0, 2 }));
            Assert.Throws<InvalidResponseException>(() => new ReadResponse(read, new byte[] { 1, 3, 2, 0, 1 }));
            Assert.Throws<InvalidResponseException>(() => new ReadResponse(read, new byte[] { 1, 0x90, 2 }));
            ReadResponse response = new ReadResponse(read, new byte[] { 1, 3, 4, 0, 1, 0x12, 0x34 });
            Assert.Equal(new ushort[] { 1, 0x1234 }, response.DataWords);
            Assert.Equal(4, response.ByteCount);
        }
    }
}
