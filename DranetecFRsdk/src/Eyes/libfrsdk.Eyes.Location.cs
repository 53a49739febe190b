using System.Runtime.InteropServices;
using Dranetec.FRsdk;

namespace Dranetec.FRsdk.Eyes {
///<summary>
///position and confidence of eyes found by Finder
///see also <see cref="Dranetec.FRsdk.Eyes.Finder"></see>
///</summary>
[StructLayout(LayoutKind.Sequential, Pack = 16)]
public struct Location {
  ///<summary>
  ///position of first eye
  ///</summary>
  public Position first;
  
  ///<summary>
  ///position of the second one
  ///</summary>
  public Position second;
  
  ///<summary>
  ///struct layout
  ///</summary>
  public float firstConfidence;
  
  ///<summary>
  ///struct layout
  ///</summary>
  public float secondConfidence;
}//end of struct Location
}//end of namespace Eyes
