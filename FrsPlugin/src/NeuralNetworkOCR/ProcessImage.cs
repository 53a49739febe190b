/*
 * Converts bitmaps by walking locked pixel buffers with unsafe pointers: nearest-neighbour
 * resizing of 8-bit images, grayscale, black-and-white thresholding and inversion. Inputs in
 * formats the converters can't read are first redrawn into a 24-bit copy by FormatImageTo24Bit.
 * Each converter disposes that copy after use and leaves the caller's bitmap untouched. Every
 * result is a new bitmap owned by the caller, and 8-bit results get a linear gray palette so that
 * index i shows gray level i.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace NeuralNetworkOCR
{
    class ProcessImage
    {
		/// <summary>
		/// Only the reference is swapped to the new 24bpp copy. The original is not disposed, so
		/// whoever holds it keeps ownership.
		/// </summary>
		public static void FormatImageTo24Bit(ref Bitmap b)
		{
			Bitmap newBitmap = new Bitmap(b.Width, b.Height, PixelFormat.Format24bppRgb);

			Graphics g = Graphics.FromImage(newBitmap);
			// Width and height are passed explicitly so the drawing is not rescaled by the
			// source's resolution.
			g.DrawImage(b, 0, 0, b.Width, b.Height);

			g.Dispose();

			b = newBitmap;
		}

		/// <summary>
		/// Each target pixel copies the source pixel at the truncated scaled coordinate. For
		/// example, shrinking 100 columns to 40 gives a scale of 2.5, so target x 3 reads source
		/// column 7. The source is locked as 8bpp indexed.
		/// </summary>
		public static Bitmap Resize(Bitmap srcImg, int newWidth, int newHeight)
		{
			int width = srcImg.Width;
			int height = srcImg.Height;

			BitmapData data = srcImg.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, PixelFormat.Format8bppIndexed);

			Bitmap result = new Bitmap(newWidth, newHeight, PixelFormat.Format8bppIndexed);
			BitmapData resultData = result.LockBits(new Rectangle(0, 0, newWidth, newHeight), ImageLockMode.ReadWrite, PixelFormat.Format8bppIndexed);

			int pixelSize = 1;

			int scanline = data.Stride;
			// Target rows are padded to a stride, and this many bytes are skipped after writing
			// newWidth pixels. Source rows are addressed directly through currY times the stride
			// instead.
			int resultOffset = resultData.Stride - pixelSize * newWidth;

			float scaleWidth = (float)width / (float)newWidth;
			float scaleHeight = (float)height / (float)newHeight;

			unsafe
			{
				byte* p = (byte*)data.Scan0.ToPointer();
				byte* resultP = (byte*)resultData.Scan0.ToPointer();

				for (int y = 0; y < newHeight; y++)
				{
					int currY = (int)(y * scaleHeight);

					for (int x = 0; x < newWidth; x++)
					{
						int currX = (int)(x * scaleWidth);

						byte* currP = (p + currY * scanline + currX * pixelSize);
						for (int n = 0; n < pixelSize; n++)
						{
							*resultP = *currP;

							resultP++;
							currP++;
						}
					}

					resultP += resultOffset;
				}
			}

			result.UnlockBits(resultData);
			srcImg.UnlockBits(data);

			return result;
		}

		public static Bitmap ConvertToGrayscale(Bitmap b)
		{
			Bitmap source = b;
			// Only non-24bpp inputs are copied. After the call b points at the copy, while source
			// still refers to the caller's bitmap for the disposal check.
			if (b.PixelFormat != PixelFormat.Format24bppRgb)
			{
				FormatImageTo24Bit(ref b);
			}

			Bitmap newBitmap;

			int w = b.Width, h = b.Height;
			BitmapData dataSrc = b.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);

			newBitmap = new Bitmap(w, h, PixelFormat.Format8bppIndexed);

			ColorPalette p = newBitmap.Palette;
			// An identity gray palette makes a stored byte v display as RGB(v, v, v).
			for (int i = 0; i < 256; i++)
			{
				p.Entries[i] = Color.FromArgb(i, i, i);
			}

			newBitmap.Palette = p;
			BitmapData dataDst = newBitmap.LockBits(new Rectangle(0, 0, w, h),
				ImageLockMode.ReadWrite, PixelFormat.Format8bppIndexed);

			// The offset is the row padding: a 10-pixel-wide row at 24bpp uses 30 bytes of a
			// 32-byte stride, so 2 bytes are skipped.
			int offsetSrc = dataSrc.Stride - w * 3;
			int offsetDst = dataDst.Stride - w;

			unsafe
			{
				byte* ptrSrc = (byte*)(dataSrc.Scan0).ToPointer();
				byte* ptrDst = (byte*)(dataDst.Scan0).ToPointer();

				//.2125, .7154, and .0721 are the constants
				for (int j = 0; j < h; j++)
				{
					// GDI+ stores 24bpp pixels as blue, green, red, so offset +2 is red and +0 is
					// blue. The weights sum to 1, so the result stays within 0 to 255.
					for (int i = 0; i < w; i++)
					{
						*ptrDst = (byte)(.2125f * *(ptrSrc + 2) + .7154f * *(ptrSrc + 1) + .0721f * *(ptrSrc));

						ptrSrc++;
						ptrSrc++;
						ptrSrc++;

						ptrDst++;
					}
					ptrSrc += offsetSrc;
					ptrDst += offsetDst;
				}
			}

			newBitmap.UnlockBits(dataDst);
			b.UnlockBits(dataSrc);
			// The 24-bit copy made above is released.
			if (b != source)
				b.Dispose();

			return newBitmap;
		}

		public static Bitmap ConvertToBW(Bitmap b)
		{
			Bitmap source = b;
			// 8-bit indexed inputs are kept as they are and read as raw indices. Every other
			// format is copied to 24bpp.
			if ((b.PixelFormat != PixelFormat.Format24bppRgb) && (b.PixelFormat != PixelFormat.Format8bppIndexed))
			{
				FormatImageTo24Bit(ref b);
			}
			int width = b.Width, height = b.Height;
			// A byte can't exceed 255, so only the lower bound decides: gray 127 becomes 0 and
			// gray 128 becomes 255.
			const int levelMin = 128;
			const int levelMax = 255;
			PixelFormat srcPxFormat = b.PixelFormat == PixelFormat.Format8bppIndexed ? PixelFormat.Format8bppIndexed : PixelFormat.Format24bppRgb;
			BitmapData dataSrc = b.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, srcPxFormat);

			Bitmap newBitmap = new Bitmap(width, height, PixelFormat.Format8bppIndexed);

			ColorPalette p = newBitmap.Palette;
			for (int i = 0; i < 256; i++)
			{
				p.Entries[i] = Color.FromArgb(i, i, i);
			}

			newBitmap.Palette = p;
			BitmapData dataDst = newBitmap.LockBits(new Rectangle(0, 0, width, height),
				ImageLockMode.ReadWrite, PixelFormat.Format8bppIndexed);

			int offsetSrc = dataSrc.Stride - (srcPxFormat == PixelFormat.Format8bppIndexed ? width : width * 3);
			int offsetDst = dataDst.Stride - width;

			unsafe
			{
				byte* ptrSrc = (byte*)(dataSrc.Scan0).ToPointer();
				byte* ptrDst = (byte*)(dataDst.Scan0).ToPointer();

				// This path thresholds palette indices directly. They equal gray levels only when
				// the source palette is linear gray, such as the output of ConvertToGrayscale.
				if (srcPxFormat == PixelFormat.Format8bppIndexed)
				{
					for (int j = 0; j < height; j++)
					{
						for (int i = 0; i < width; i++)
						{
							*ptrDst = (byte)((*ptrSrc >= levelMin) && (*ptrSrc <= levelMax) ? 255 : 0);
							ptrSrc++;
							ptrDst++;
						}
						ptrSrc += offsetSrc;
						ptrDst += offsetDst;
					}
				}
				else
				{
					//.2125, .7154, and .0721 are the constants
					for (int j = 0; j < height; j++)
					{
						for (int i = 0; i < width; i++)
						{
							// The gray value uses the same weighting as ConvertToGrayscale before
							// the threshold is applied.
							byte grey = (byte)(.2125f * *(ptrSrc + 2) + .7154f * *(ptrSrc + 1) + .0721f * *(ptrSrc));
							*ptrDst = (byte)((grey >= levelMin) && (grey <= levelMax) ? 255 : 0);

							ptrSrc++;
							ptrSrc++;
							ptrSrc++;

							ptrDst++;
						}
						ptrSrc += offsetSrc;
						ptrDst += offsetDst;
					}
				}
			}

			newBitmap.UnlockBits(dataDst);
			b.UnlockBits(dataSrc);
			// The 24-bit copy made above is released.
			if (b != source)
				b.Dispose();
			return newBitmap;
		}

		public static Bitmap ConvertToInvert(Bitmap b)
		{
			Bitmap source = b;
			if ((b.PixelFormat != PixelFormat.Format24bppRgb) && (b.PixelFormat != PixelFormat.Format8bppIndexed))
			{
				FormatImageTo24Bit(ref b);
			}
			int width = b.Width, height = b.Height;

			PixelFormat srcPxFormat = b.PixelFormat == PixelFormat.Format8bppIndexed ? PixelFormat.Format8bppIndexed : PixelFormat.Format24bppRgb;
			BitmapData dataSrc = b.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, srcPxFormat);

			// The result always has the same pixel format as the locked source, so both buffers
			// share one layout.
			var newBitmap = srcPxFormat == PixelFormat.Format8bppIndexed ? new Bitmap(width, height, PixelFormat.Format8bppIndexed) : new Bitmap(width, height, srcPxFormat);
			
			if (srcPxFormat == PixelFormat.Format8bppIndexed)
			{
				ColorPalette p = newBitmap.Palette;
				for (int i = 0; i < 256; i++)
				{
					p.Entries[i] = Color.FromArgb(i, i, i);
				}

				newBitmap.Palette = p;	
			}

			BitmapData dataDst = newBitmap.LockBits(new Rectangle(0, 0, width, height),
				ImageLockMode.ReadWrite, srcPxFormat);

			// One offset serves both buffers, because the same width and pixel format give equal
			// strides.
			int offset = dataSrc.Stride - (srcPxFormat == PixelFormat.Format8bppIndexed ? width : width * 3);

			unsafe
			{
				byte* ptrSrc = (byte*)(dataSrc.Scan0).ToPointer();
				byte* ptrDst = (byte*)(dataDst.Scan0).ToPointer();

				if (srcPxFormat == PixelFormat.Format8bppIndexed)
				{
					// Here i counts rows and j counts columns, the reverse of the other methods.
					// Each index becomes 255 minus itself, so 0 becomes 255 and 200 becomes 55.
					for (int i = 0; i < height; i++)
					{
						for (int j = 0; j < width; j++)
						{
							*ptrDst = (byte)(255 - *ptrSrc);
							ptrSrc++;
							ptrDst++;
						}
						ptrSrc += offset;
						ptrDst += offset;
					}
				}
				else
				{
					// The three channels are inverted separately, so the pointers advance 3 bytes
					// per pixel on both sides.
					for (int i = 0; i < height; i++)
					{
						for (int j = 0; j < width; j++)
						{
							*(ptrDst + 2) = (byte)(255 - *(ptrSrc + 2));
							*(ptrDst + 1) = (byte)(255 - *(ptrSrc + 1));
							*(ptrDst) = (byte)(255 - *(ptrSrc));

							ptrSrc++;
							ptrSrc++;
							ptrSrc++;

							ptrDst++;
							ptrDst++;
							ptrDst++;
						}
						ptrSrc += offset;
						ptrDst += offset;
					}
				}
			}

			newBitmap.UnlockBits(dataDst);
			b.UnlockBits(dataSrc);
			// The 24-bit copy made above is released.
			if (b != source)
				b.Dispose();
			return newBitmap;
		}

	}
}
