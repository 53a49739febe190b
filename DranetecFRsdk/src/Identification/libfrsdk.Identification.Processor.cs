/*
 * Managed wrapper holding a native identification processor pointer, releasable early through
 * Dispose.
 */
using System;

namespace Dranetec.FRsdk.Identification {
public partial class Processor {
  unsafe private global::FRsdk.Identification.Processor *imp;
  public void Dispose() {
    System.GC.SuppressFinalize(this);
    Finalize();
  }
}/* end of class Processor */
}
