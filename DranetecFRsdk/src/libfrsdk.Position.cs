using System;
using System.Runtime.InteropServices;

namespace Dranetec.FRsdk {
/// <summary>
/// Layout must match the native position, which is two 4-byte floats, 8 bytes in all.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 8)]
public struct Position {
  /// <summary>
  /// Horizontal coordinate in pixels.
  /// </summary>
  public Single x;

  /// <summary>
  /// Vertical coordinate in pixels.
  /// </summary>
  public Single y;
}//end of struct Position

}
