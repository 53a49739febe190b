using System;

namespace Dranetec.FRsdk.Verification {
///<summary>
///1:1 comparison machine 
///
/// the machine tells you whether 2 persons are the same
///</summary>
public partial class Processor {
  /// <summary>
  /// Native verification processor owned by this wrapper.
  /// </summary>
  unsafe private global::FRsdk.Verification.Processor *imp;
  /// <summary>
  /// Frees the native processor now and avoids a second release.
  /// </summary>
  public void Dispose() {
    System.GC.SuppressFinalize(this);
    Finalize();
  }
}/* end of class Processor */
}
