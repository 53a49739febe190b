using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace DRAREREX.Misc
{
    public static class ImageHelper
    {
        /// <summary>
        /// The image encoded as JPEG.
        /// </summary>
        public static byte[] GetBytes(this Image image)
        {
            using (var stream = new MemoryStream())
            {
                image.Save(stream, ImageFormat.Jpeg);
                return stream.ToArray();
            }
        }

        public static Image GetImage(byte[] data)
        {
            using (var stream = new MemoryStream(data))
            {
                // Copied, because a Bitmap needs its stream for as long as it lives.
                return new Bitmap(Image.FromStream(stream));
            }
        }
    }
}
