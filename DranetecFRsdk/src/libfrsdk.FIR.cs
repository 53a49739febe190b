using System;

namespace Dranetec.FRsdk {
///<summary>
///FIR is a commonly-used abbreviation for "FacIal features Record"
///and describes an array of extracted facial features.
///Such an array can be empty (if the feature extraction failed)
///or can contain a collection of possibly overlapping FIRs.
///An individual FIR can contain any number of biometric representations.
///</summary>
///<seealso cref="Dranetec.FRsdk.Enrollment.Processor"></seealso>
///<seealso cref="Dranetec.FRsdk.FIRBuilder"></seealso>
///<seealso cref="Dranetec.FRsdk.Population"></seealso>
///<seealso cref="Dranetec.FRsdk.Enrollment.Feedback"></seealso>
///<seealso cref="Dranetec.FRsdk.Identification.Feedback"></seealso>
///<seealso cref="Dranetec.FRsdk.Identification.Processor"></seealso>
///<seealso cref="Dranetec.FRsdk.Verification.Feedback"></seealso>
///<seealso cref="Dranetec.FRsdk.Verification.Processor"></seealso>
public partial class FIR {
  /// <summary>
  /// Owned native copy of the record.
  /// </summary>
  unsafe public global::FRsdk.FIR *imp;
  
  /// <summary>
  /// Copies the given native record, so later changes to it do not reach this FIR.
  /// </summary>
  unsafe public FIR(global::FRsdk.FIR *fir) {
    // Allocates 8 bytes of native memory for the copy; a null result leaves imp null.
    global::FRsdk.FIR *p = (global::FRsdk.FIR*) NativeMethods.New(8u);
    try {
      imp = (p != null) ? NativeMethods.CopyFir(p, fir) : null;
    } catch {
      // Frees the block if the copy throws, then passes the exception on.
      NativeMethods.Delete(p);
      throw;
    }
  }
  
  /// <summary>
  /// Frees the native record now and avoids a second release.
  /// </summary>
  public void Dispose() {
    System.GC.SuppressFinalize(this);
    Finalize();
  }
}/* end of class FIR */
}/* namespace FRsdk */
