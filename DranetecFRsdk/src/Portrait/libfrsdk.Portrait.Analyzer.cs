/*
 * Managed wrapper around a native portrait analyzer pointer, releasable through Dispose.
 */
using System;


namespace Dranetec.FRsdk.Portrait {
public partial class Analyzer {
  unsafe private global::FRsdk.Portrait.Analyzer *imp;
  public void Dispose() {
    System.GC.SuppressFinalize(this);
    Finalize();
  }
}/* end of class Analyzer */
}
