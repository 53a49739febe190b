/*
 * Image color modes as int values, counting down from SEPARATED = 27 to Unknown = 0, so a
 * zero-initialized field reads as Unknown.
 */
namespace Dranetec.FRsdk.ImageIO {
///<summary>
///progress notification
///</summary>
public enum ImageColorMode : int {
  SEPARATED = 27,
  MASK = 26,
  LOGLUV = 25,
  LOGL = 24,
  ITULAB = 23,
  ICCLAB = 22,
  CIELAB = 21,
  Y8 = 20,
  Y800 = 19,
  IYUV = 18,
  I420 = 17,
  YV12 = 16,
  YVU9 = 15,
  BITFIELDS = 14,
  RLE4 = 13,
  RLE8 = 12,
  UYVY = 11,
  YVYU = 10,
  CMYK = 9,
  YCCK = 8,
  YUY2 = 7,
  YCbCr = 6,
  Palette = 5,
  Intensity = 4,
  Alpha = 3,
  RGBA = 2,
  RGB = 1,
  Unknown = 0
};
}
