namespace Dranetec.FRsdk.ImageIO {
///<summary>
///callback interface for image IO progress notification
///</summary>
public interface Feedback {
  /// <param name="compressionMode">mode of compression of the current image</param>
  void compressionMode(ref FRsdk.ImageIO.ImageColorMode p0);
  ///<param name="pixelDepth">the bit depth of the current image pixels</param>
  void pixelDepth(uint p0);
}// end of interface Feedback
}
