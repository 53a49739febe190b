/*
 * Copies a Bitmap into an unmanaged buffer that the SDK reads through the Image interface. The
 * buffer uses 4 bytes per pixel (BGRA) for color, otherwise 1 byte per pixel grayscale with rows
 * packed at width bytes. Dispose or the finalizer frees the buffer.
 */
using NeuralNetworkOCR;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace Dranetec8Plugin
{
    internal class RawImage
        : Dranetec.FRsdk.Image, IDisposable
    {
        #region Image data

        private IntPtr _data;
        private uint _width;
        private uint _height;
        private bool _color;

        #endregion Image data
        #region Constructors

        public RawImage(Bitmap img, bool color)
        {
            _width = (uint)img.Width;
            _height = (uint)img.Height;
            _color = color;
            if (_color)
            {
                // Example: a 640×480 image takes 1,228,800 bytes in color and 307,200 in
                // grayscale.
                _data = Marshal.AllocHGlobal((int)(_width * _height) * 4);
                ProcessImageEx.ConvertToBGRA(img, _data);
            }
            else
            {
                int stride = (int)_width;
                _data = Marshal.AllocHGlobal((int)_width * (int)_height);
                ProcessImageEx.ConvertToGrayscale(img, _data, stride);
            }
        }

        ~RawImage()
        {
            Dispose();
        }
        #endregion Constructors
        #region FRsdk.Image Members

        /// <summary>
        /// Both accessors return the same buffer, and its layout is whatever isColor reports.
        /// </summary>
        public IntPtr colorRepresentation()
        {
            return _data;
        }

        public IntPtr grayScaleRepresentation()
        {
            return _data;
        }

        public uint height()
        {
            return _height;
        }

        public string name()
        {
            throw new NotSupportedException();
        }

        public uint width()
        {
            return _width;
        }

        public bool isColor()
        {
            return _color;
        }

        #endregion FRsdk.Image Members
        #region IDisposable Members

        public void Dispose()
        {
            Marshal.FreeHGlobal(_data);
            // Zeroing the pointer makes a second Dispose, such as the finalizer's, free nothing,
            // because FreeHGlobal ignores IntPtr.Zero.
            _data = IntPtr.Zero;
        }

        #endregion IDisposable Members
    }
}
