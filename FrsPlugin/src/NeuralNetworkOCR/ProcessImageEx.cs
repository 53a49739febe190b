/*
 * Extracts raw pixel data for outside consumers in two ways: as a managed byte copy of a grayscale
 * rendering, or as grayscale or four-byte pixels written straight into memory the caller supplies.
 * The pointer-based methods take only 24bpp or 32bpp ARGB bitmaps, and lockBits reads both through
 * a 24bpp lock.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace NeuralNetworkOCR
{
    class ProcessImageEx:ProcessImage
    {
		/// <summary>
		/// Width reports the stride rather than the pixel width, so each array row includes
		/// padding: a 30-pixel-wide image reports Width 32. The temporary grayscale bitmap is
		/// disposed by the using block.
		/// </summary>
		public static byte[] GetGrayscaleRawBytes(Bitmap inputBitmap,out int Width, out int Height)
		{
			byte[] result;
			using (Bitmap bitmap = ConvertToGrayscale(inputBitmap))
			{
				BitmapData bmDat = bitmap.LockBits(new Rectangle(new Point(), bitmap.Size), ImageLockMode.ReadOnly, bitmap.PixelFormat);
				int len = bmDat.Stride * bitmap.Height;
				byte[] rawBytes = new byte[len];
				Marshal.Copy(bmDat.Scan0, rawBytes, 0, len);
				Width = bmDat.Stride;
				Height = bitmap.Height;
				bitmap.UnlockBits(bmDat);
				result = rawBytes;
			}
			return result;
		}

		/// <summary>
		/// The caller's buffer must hold stride times height bytes, with stride at least the bitmap
		/// width. Each row writes w gray bytes and then skips the remaining stride minus w.
		/// </summary>
		public static unsafe void ConvertToGrayscale(Bitmap bitmap, IntPtr rawDataPtr, int stride)
		{//.2125, .7154, and .0721 are the constants
			var bmData = lockBits(bitmap);
			int w = bitmap.Width;
			int h = bitmap.Height;
			int srcStride = bmData.Stride - (w * 3);
			int dstStride = stride - w;

			var srcPtr = (byte*)(void*)(bmData.Scan0);
			var dstPtr = (byte*)(void*)(rawDataPtr);
			var dstEnd = dstPtr + stride * h;

			while (dstPtr < dstEnd)
			{
				var rowEnd = dstPtr + w;
				while (dstPtr < rowEnd)
				{
					*dstPtr = (byte) (.2125f*(*(srcPtr + 2)) + .7154f*(*(srcPtr + 1)) + .0721f*(*srcPtr));
					srcPtr += 3;
					++dstPtr;
				}
				srcPtr += srcStride;
				dstPtr += dstStride;
			}
			bitmap.UnlockBits(bmData);
		}

		/// <summary>
		/// Rows are written without padding, so the buffer needs width times 4 times height bytes.
		/// Each pixel is written as 0xFF followed by red, green and blue taken from the blue,
		/// green, red source bytes.
		/// </summary>
		public static unsafe void ConvertToBGRA(Bitmap bitmap, IntPtr rawDataPtr)
		{
			var bmData = lockBits(bitmap);
			int srcStride = bmData.Stride - (bitmap.Width * 3);
			int dstStride = bitmap.Width * 4;
			var srcPtr = (byte*)(void*)(bmData.Scan0);
			var dstPtr = (byte*)(void*)(rawDataPtr);
			var dstEnd = dstPtr + dstStride * bitmap.Height;

			while (dstPtr < dstEnd)
			{
				var rowEnd = dstPtr + dstStride;
				while (dstPtr < rowEnd)
				{
					*(dstPtr + 0) = 0xFF;
					*(dstPtr + 1) = *(srcPtr + 2);
					*(dstPtr + 2) = *(srcPtr + 1);
					*(dstPtr + 3) = *(srcPtr + 0);
					srcPtr += 3;
					dstPtr += 4;
				}
				srcPtr += srcStride;
			}
			bitmap.UnlockBits(bmData);
		}

		/// <summary>
		/// Locking a 32bpp ARGB bitmap as 24bpp makes GDI+ convert it and drop alpha, so callers
		/// can always step 3 bytes per pixel.
		/// </summary>
		private static BitmapData lockBits(Bitmap bitmap)
		{
			if (bitmap.PixelFormat != PixelFormat.Format24bppRgb && bitmap.PixelFormat != PixelFormat.Format32bppArgb)
			{
				throw new ArgumentException();
			}
			return bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.ReadOnly,
				PixelFormat.Format24bppRgb);
		}
    }
}
