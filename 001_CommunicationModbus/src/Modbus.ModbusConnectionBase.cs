using System;
using Communication.Modbus.Messages;
using System.ComponentModel;
using Direction;
using Communication.Modbus.ModbusException;

namespace Communication.Modbus
{
    /// <summary>
    /// Base for Modbus connections which provides generic functionality.
    /// </summary>
    public abstract partial class ModbusConnectionBase : INotifyPropertyChanged, IDisposable
    {
        public const byte MAX_MODBUS_SLAVES = 255;

        #region Events

        public event displayMessageEventHandler MessageHandler;

        /// <summary>
        /// Fires when the connection has successfully connected with the module
        /// </summary>
        public event ConnectionDelegate Connected;

        /// <summary>
        /// Fires when connection has been disconnected.
        /// </summary>
        public event ConnectionDelegate Disconnected;

        /// <summary>
        /// Fires when a Modbus message is sent
        /// </summary>
        public event MessageDelegate MessageSent;

        /// <summary>
        /// Fires when a Modbus message is received
        /// </summary>
        public event MessageDelegate MessageReceived;

        /// <summary>
        /// Fires when a full exchange of Modbus messages has completed.
        /// </summary>
        public event MessageExchangeDelegate MessagesExchanged;

        /// <summary>
        /// Fires when raw message has been sent to client.
        /// </summary>
        public event RawMessageDelegate RawMessageSending;

        /// <summary>
        /// Fires when a raw message has been received.
        /// </summary>
        public event RawMessageDelegate RawMessageReceived;

        /// <summary>
        /// Informational message has been received.
        /// </summary>
        public static event LogHandler Info;

        /// <summary>
        /// Warning message has been received.
        /// </summary>
        public static event LogHandler Warning;

        /// <summary>
        /// Error message has been received.
        /// </summary>
        public static event LogHandler Error;

        /// <summary>
        /// Fatal message has been received.
        /// </summary>
        public static event LogHandler Fatal;

        #endregion
        #region Delegates
        public delegate void ConnectionDelegate(ModbusConnectionBase source);
        public delegate void LogHandler(object message, Exception exception);
        public delegate void MessageDelegate(ModbusConnectionBase source, MessageBase message);
        public delegate void MessageExchangeDelegate(ModbusConnectionBase source, MessageBase sentMessage, MessageBase receivedMessage);
        public delegate void RawMessageDelegate(ModbusConnectionBase source, byte[] message);
        #endregion

        #region Properties
        /// <summary>
        /// Gets the maximum number of times a connection should be attempted.
        /// </summary>
        public int RetryLimit { get; }
        #endregion
        public MessageDisplay myDisplay;
        public abstract string ConnectionInformation { get;}

        public abstract bool IsConnected { get; }
            
        public abstract bool IsDisconnected { get; }

        public abstract int ReadTimeout { get; set; }
        public abstract int WriteTimeout { get; set; }

        #region Methods        

        public abstract void Read(byte[] buffer, int offset, int length);
        public abstract void Write(byte[] buffer);

        /// <summary>
        /// Reads one reply frame and returns the message without its frame.
        /// </summary>
        public byte[] Receive()
        {
            if (IsDisconnected)
                throw new NoConnectionException();
            byte[] message = ReadFrame();
            RawMessageReceived?.Invoke(this, message);
            RemoveMessageFrame(ref message);
            return message;
        }

        /// <summary>
        /// Puts the frame around the message and writes it.
        /// </summary>
        public void Send(byte[] buffer)
        {
            if (IsDisconnected)
                throw new NoConnectionException();
            AddMessageFrame(ref buffer);
            RawMessageSending?.Invoke(this, buffer);
            Write(buffer);
        }

        public abstract void AddMessageFrame(ref byte[] message);
        public abstract void RemoveMessageFrame(ref byte[] message);

        /// <summary>
        /// Opens the connection.
        /// </summary>
        public void Open()
        {
            Connect();
            Connected?.Invoke(this);
        }

        /// <summary>
        /// Closes the connection once.
        /// </summary>
        public void Dispose()
        {
            lock (syncObject)
            {
                if (disposed)
                    return;
                disposed = true;
            }
            Close();
            Disconnected?.Invoke(this);
        }

        /// <summary>
        /// Calls read until length bytes have come; a read that gives nothing means the other end
        /// has closed.
        /// </summary>
        protected static void ReadAll(Func<byte[], int, int, int> read, byte[] buffer, int offset, int length)
        {
            while (length > 0)
            {
                int count = read(buffer, offset, length);
                if (count == 0)
                    throw new NoConnectionException();
                offset += count;
                length -= count;
            }
        }

        protected abstract void Connect();
        protected abstract void Close();

        /// <summary>
        /// Reads one whole frame as it arrives.
        /// </summary>
        protected abstract byte[] ReadFrame();
        #endregion

        #region Event Handling
        #region Event Handlers
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
        #endregion
        private object syncObject = new object();
        private bool disposed;
    }
}
