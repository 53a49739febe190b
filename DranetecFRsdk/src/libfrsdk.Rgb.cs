using System;
using System.Runtime.InteropServices;

namespace Dranetec.FRsdk {
/// <summary>
/// The four bytes go in b, g, r, a order, for 4 bytes in all.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 4)]
public struct Rgb {
  ///<summary>
  ///blue channel
  ///</summary>
  public Byte b;
  
  ///<summary>
  ///green channel
  ///</summary>
  public Byte g;
  
  ///<summary>
  ///red channel
  ///</summary>
  public Byte r;

  ///<summary>
  ///alpha channel
  ///</summary>
  public Byte a;
} //end of rgb
}
