// Stand-in for the host's IIDK connector library: a DRAREREX.IIDK.IIntellectConnector that talks
// to the Intellect core stand-in (stubs/IntellectCore) over TCP, one text line a message:
//   to the core:   HELLO <connection id> | SEND <message> | REACT <message>
//   from the core: MSG <message> | FRAME <time, ISO 8601> <Base64 image> <subtitle message>
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using DRAREREX.IIDK;

namespace IntellectStandIn
{
    public class IntellectConnector : IIntellectConnector
    {
        private readonly object _lock = new object();
        private TcpClient _client;
        private StreamWriter _writer;
        private volatile bool _stopped;

        public event EventHandler<EventArgs> OnConnected;
        public event EventHandler<EventArgs> OnDisconnected;
        public event EventHandler<DrarerexMessageEventArgs> OnMessage;
        public event EventHandler<DrarerexVideoFrameEventArgs> OnVideoFrame;

        public bool ReceiveBitmap { get; set; }

        public int Connect(string ip, int port, string id)
        {
            try
            {
                var client = new TcpClient(ip, port);
                var writer = new StreamWriter(client.GetStream()) { AutoFlush = true };
                writer.WriteLine("HELLO " + id);
                lock (_lock)
                {
                    _client = client;
                    _writer = writer;
                }
                new Thread(() => read(client)) { IsBackground = true }.Start();
                OnConnected?.Invoke(this, EventArgs.Empty);
                return 0;
            }
            catch (SocketException)
            {
                return -1;
            }
        }

        /// <summary>
        /// Tries every second until connected or disconnected.
        /// </summary>
        public void AsyncConnect(string ip, int port, string id)
        {
            _stopped = false;
            new Thread(() =>
            {
                while (!_stopped && Connect(ip, port, id) != 0)
                {
                    Thread.Sleep(1000);
                }
            }) { IsBackground = true }.Start();
        }

        public void AsyncConnectUnique(string ip, int port)
        {
            AsyncConnect(ip, port, Guid.NewGuid().ToString());
        }

        public int Send(string message)
        {
            return write("SEND " + message);
        }

        public int DoReact(string message)
        {
            return write("REACT " + message);
        }

        public int Disconnect()
        {
            _stopped = true;
            TcpClient client;
            lock (_lock)
            {
                client = _client;
                _client = null;
                _writer = null;
            }
            if (client == null)
            {
                return -1;
            }
            client.Close();
            OnDisconnected?.Invoke(this, EventArgs.Empty);
            return 0;
        }

        public bool IsConnected()
        {
            lock (_lock)
            {
                return _client != null;
            }
        }

        private int write(string line)
        {
            lock (_lock)
            {
                if (_writer == null)
                {
                    return -1;
                }
                _writer.WriteLine(line);
                return 0;
            }
        }

        private void read(TcpClient client)
        {
            try
            {
                var reader = new StreamReader(client.GetStream());
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    var parts = line.Split(new[] { ' ' }, 4);
                    if (parts[0] == "MSG")
                    {
                        OnMessage?.Invoke(this, new DrarerexMessageEventArgs(line.Substring(4)));
                    }
                    else if (parts[0] == "FRAME" && parts.Length == 4)
                    {
                        var time = DateTime.Parse(parts[1], CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
                        var image = ReceiveBitmap ? Image.FromStream(new MemoryStream(Convert.FromBase64String(parts[2]))) : null;
                        OnVideoFrame?.Invoke(this, new DrarerexVideoFrameEventArgs(image, time, parts[3]));
                    }
                }
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            // The core closed the connection.
            lock (_lock)
            {
                if (_client != client)
                {
                    return;
                }
            }
            Disconnect();
        }
    }
}
