/*
 * Wraps a native full-frontal boundaries object in a managed class that owns its own copy of the
 * object, and Dispose lets it be released early.
 */
using System;


namespace Dranetec.FRsdk.ISO_19794_5.FullFrontal {
public partial class Boundaries {
  unsafe private global::FRsdk.ISO_19794_5.FullFrontal.Boundaries *imp;
  
  unsafe public Boundaries(global::FRsdk.ISO_19794_5.FullFrontal.Boundaries *imp_) {
    global::FRsdk.ISO_19794_5.FullFrontal.Boundaries *p = (global::FRsdk.ISO_19794_5.FullFrontal.Boundaries*) NativeMethods.New(8u);
    try {
      // If New returns null, imp stays null. If the copy throws, the fresh block is deleted and
      // the exception is rethrown, so no half-built wrapper remains.
      imp = (p != null) ? NativeMethods.CopyBoundaries(p, imp_) : null;
    } catch {
      NativeMethods.Delete(p);
      throw;
    }//try-catch
  }
  
  public void Dispose() {
    System.GC.SuppressFinalize(this);
    Finalize();
  }
}/* end of class Boundaries */

}/* end of namespace FullFrontal*/
