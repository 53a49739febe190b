/*
 * Describes a disposable video source that takes an id and a settings string, connects and
 * disconnects, and raises events for connection changes, captured face images and face actions.
 */
using System;
using DRAREREX.Misc;

namespace VideoConnectorContract
{
    public interface IVideoConnector : IDisposable
    {
        void Setup(Guid id,string settings);
		Guid Id { get; }
		void Connect ();
		void Disconnect ();
		Version Version { get; }
		string Vendor { get; }
        event EventHandler<EventArgs> OnConnected;
        event EventHandler<EventArgs> OnDisconnected;
        event ContainingEventHandler<ImageData> OnFaceCapture;
        event ContainingEventHandler<ActionCapture> OnActionCapture;
    }
}
