/*
 * A single float score, packed sequentially so it matches a native one-float layout.
 */
using System.Runtime.InteropServices;

namespace Dranetec.FRsdk {
[StructLayout(LayoutKind.Sequential, Pack = 4)]
public struct Score {
  public float value;
}

}
