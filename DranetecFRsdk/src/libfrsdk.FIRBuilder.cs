using System;

namespace Dranetec.FRsdk {
///<summary>
///Tool class to build enrollment records based on feature data and
///derive new enrollment records for reenrollment. An enrollment record
///is an object of class FIR, constructed via FIRBuilder or Enrollment::Processor.
///see also <see cref="Dranetec.FRsdk.FIR"></see>
///</summary>
public partial class FIRBuilder {
  /// <summary>
  /// Native builder owned by this wrapper.
  /// </summary>
  unsafe public global::FRsdk.FIRBuilder *imp;
  /// <summary>
  /// Frees the native builder now and avoids a second release.
  /// </summary>
  public void Dispose() {
    System.GC.SuppressFinalize(this);
    Finalize();
  }
}/* end of class FIRBuilder */
}
