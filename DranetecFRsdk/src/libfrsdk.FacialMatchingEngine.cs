/*
 * Managed wrapper around a native facial matching engine pointer, with an early-release Dispose.
 */
using System;

namespace Dranetec.FRsdk {
public partial class FacialMatchingEngine {
  unsafe private global::FRsdk.FacialMatchingEngine *imp;
  public void Dispose() {
    System.GC.SuppressFinalize(this);
    Finalize();
  }
}/* end of class FacialMatchingEngine */
}
