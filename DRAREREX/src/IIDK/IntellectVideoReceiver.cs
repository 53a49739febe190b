using System;
using DRAREREX.Misc;

namespace DRAREREX.IIDK
{
    /// <summary>
    /// Receives the frames and messages of one host source from the host's video server, through
    /// the host's IIDK connector library.
    /// </summary>
    public class IntellectVideoReceiver : IDisposable
    {
        private const int VIDEO_PORT = 900;

        private IIntellectConnector _connector;
        private string _ip;
        private string _connectionId;

        public IntellectVideoReceiver()
        {
            _connector = IntellectConnectorLoader.Create();
            _connector.ReceiveBitmap = true;
            _connector.OnConnected += onConnected;
            _connector.OnDisconnected += onDisconnected;
            _connector.OnMessage += onMessage;
            _connector.OnVideoFrame += onVideoFrame;
        }

        public event EventHandler<EventArgs> OnConnected;
        public event EventHandler<EventArgs> OnDisconnected;
        public event EventHandler<DrarerexMessageEventArgs> OnMessage;
        public event EventHandler<DrarerexVideoFrameEventArgs> OnVideoFrame;

        /// <summary>
        /// The video server's address and the source, e.g. a face capture: type CAM_FACECAPTURE,
        /// id 2.1.
        /// </summary>
        public void Setup(string ip, string id, string sourceType)
        {
            _ip = ip;
            _connectionId = sourceType + ":" + id;
        }

        /// <summary>
        /// Connects in the background, so a video server that is not up yet is waited for.
        /// </summary>
        public void Connect()
        {
            _connector.AsyncConnect(_ip, VIDEO_PORT, _connectionId);
        }

        public void Disconnect()
        {
            _connector.Disconnect();
        }

        public void Dispose()
        {
            if (_connector != null)
            {
                _connector.OnMessage -= onMessage;
                _connector.OnVideoFrame -= onVideoFrame;
                _connector.Disconnect();
                _connector = null;
            }
        }

        private void onConnected(object sender, EventArgs e)
        {
            CSU.Call(this, OnConnected, e);
        }

        private void onDisconnected(object sender, EventArgs e)
        {
            CSU.Call(this, OnDisconnected, e);
        }

        private void onMessage(object sender, DrarerexMessageEventArgs e)
        {
            CSU.Call(this, OnMessage, e);
        }

        private void onVideoFrame(object sender, DrarerexVideoFrameEventArgs e)
        {
            CSU.Call(this, OnVideoFrame, e);
        }
    }
}
