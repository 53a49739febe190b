/*
 * Managed wrapper around a native full-frontal creator pointer with an early-release Dispose.
 */
using System;


namespace Dranetec.FRsdk.ISO_19794_5.FullFrontal {
public partial class Creator {
  unsafe private global::FRsdk.ISO_19794_5.FullFrontal.Creator *imp;
  public void Dispose() {
    System.GC.SuppressFinalize(this);
    Finalize();
  }
}/* end of class Creator */
}
