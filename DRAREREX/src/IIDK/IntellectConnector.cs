/*
 * Declares the contract for a connection to an Intellect server: blocking and asynchronous
 * connect, sending messages and reactions, disconnecting, a connection check and a bitmap switch,
 * plus four events for connection changes, text messages and video frames.
 */
using System;
using System.Runtime.Remoting;

namespace DRAREREX.IIDK
{
    public interface IIntellectConnector
    {
        event EventHandler<EventArgs> OnConnected;
        event EventHandler<EventArgs> OnDisconnected;
        event EventHandler<DrarerexMessageEventArgs> OnMessage;
        event EventHandler<DrarerexVideoFrameEventArgs> OnVideoFrame;

        int Connect(String ip, int port, String id);
        void AsyncConnect(String ip, int port, String id);
        void AsyncConnectUnique(String ip, int port);
        int Send(String message);
        int DoReact(String message);
        int Disconnect();
        Boolean IsConnected();

        Boolean ReceiveBitmap { get; set; }
    }

    /// <summary>
    /// Its four methods have the same signatures as the four connector events, so an
    /// implementation's methods can be subscribed to them directly.
    /// </summary>
    public interface IIntellectConnectorEvent
    {
        void OnConnected(object sender, EventArgs args);
        void OnDisconnected(object sender, EventArgs args);
        void OnMessage(object sender, DrarerexMessageEventArgs args);
        void OnVideoFrame(object sender, DrarerexVideoFrameEventArgs args);
    }
}
