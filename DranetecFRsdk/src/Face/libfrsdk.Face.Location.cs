using System.Runtime.InteropServices;

namespace Dranetec.FRsdk.Face {
///<summary>
///Various engines need a position for the found face within the image.
///This struct holds the required return value of the face finder
///and is similar to the location structures in the eyes finder.
///see also <see cref="Dranetec.FRsdk.Face.Finder"></see>
///</summary>
[StructLayout(LayoutKind.Sequential, Pack = 16)]
public struct Location {
  ///<summary>
  ///position of face
  ///</summary>
  public Position pos;
  
  ///<summary>
  ///width of the face found
  ///</summary>
  public float width;
  
  ///<summary>
  ///confidence of face found
  ///</summary>
  public float confidence;
  
  ///<summary>
  ///rotation angle of the face in relation to the vertical axis.
  ///</summary>
  public float rotationAngle;
}//struct Location
}/*end of namespace Face*/
