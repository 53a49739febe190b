/*
 * Callbacks for connect, disconnect, message and video frame events, each in sender-and-arguments
 * handler shape.
 */
using System;

namespace DRAREREX.IIDK
{
 public interface IIntellectConnectorEvent
 {
  void OnConnected(Object sender, EventArgs args);

  void OnDisconnected(Object sender, EventArgs args);

  void OnMessage(Object sender, DrarerexMessageEventArgs args);

  void OnVideoFrame(Object sender, DrarerexVideoFrameEventArgs args);
 }
}
