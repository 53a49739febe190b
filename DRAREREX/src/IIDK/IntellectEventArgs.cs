using System;
using System.Drawing;

namespace DRAREREX.IIDK
{
    /// <summary>
    /// A host message in its text form.
    /// </summary>
    public class DrarerexMessageEventArgs : EventArgs
    {
        public DrarerexMessageEventArgs(string message)
        {
            Message = message;
        }

        public string Message { get; private set; }
    }

    /// <summary>
    /// A video frame with the time it was taken and its subtitle, a host message in text form.
    /// </summary>
    public class DrarerexVideoFrameEventArgs : EventArgs
    {
        public DrarerexVideoFrameEventArgs(Image imageBitmap, DateTime timestamp, string subtitle)
        {
            ImageBitmap = imageBitmap;
            Timestamp = timestamp;
            Subtitle = subtitle;
        }

        public Image ImageBitmap { get; private set; }
        public DateTime Timestamp { get; private set; }
        public string Subtitle { get; private set; }
    }
}
