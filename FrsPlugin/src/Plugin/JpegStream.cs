/*
 * Encodes images as JPEG into a memory stream at a quality fixed when the object is built. The
 * codec and the quality parameter are looked up once and reused by every Write.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Plugin
{
    public class JpegStream
    {
        private ImageCodecInfo _jpgEncoder;
        private Encoder _encoder = Encoder.Quality;
        private EncoderParameters _jpgEncoderParameters = new EncoderParameters(1);
        public JpegStream(long jpegQuality)
        {
            _jpgEncoder = getEncoder(ImageFormat.Jpeg);
            // The quality goes through the long overload of EncoderParameter, which GDI+ reads as
            // a 0 to 100 JPEG quality.
            _jpgEncoderParameters.Param[0] = new EncoderParameter(_encoder, jpegQuality);
        }
        public void Write(MemoryStream ms, Image img)
        {
            // The image is written at the stream's current position.
            img.Save(ms, _jpgEncoder, _jpgEncoderParameters);
        }
        private ImageCodecInfo getEncoder(ImageFormat format)
        {
            // A codec is matched by comparing its FormatID with the format's Guid, and null is
            // returned when nothing matches.
            var codecs = ImageCodecInfo.GetImageDecoders();
            foreach (ImageCodecInfo codec in codecs)
            {
                if (codec.FormatID == format.Guid)
                    return codec;
            }
            return null;
        }
    }
}
