/*
 * Holds a private copy of a native compliance object, made in the constructor from the pointer it
 * is given.
 */
using System;

namespace Dranetec.FRsdk.ISO_19794_5.FullFrontal {
public partial class Compliance {
  unsafe private global::FRsdk.ISO_19794_5.FullFrontal.Compliance* imp;
  unsafe public Compliance(global::FRsdk.ISO_19794_5.FullFrontal.Compliance* imp_) {
  global::FRsdk.ISO_19794_5.FullFrontal.Compliance *p = (global::FRsdk.ISO_19794_5.FullFrontal.Compliance*)NativeMethods.New(8u);
  try {
    // A null allocation leaves imp null. A failed copy frees the block before rethrowing.
    imp = (p != null) ? NativeMethods.CopyCompliance(p, imp_) : null;
  } catch {	    
    NativeMethods.Delete(p);
    throw;
  }//try-catch
  }
    /// <summary>
    /// SuppressFinalize runs first, so the collector won't call Finalize again after this explicit
    /// call.
    /// </summary>
    public void Dispose() {
      System.GC.SuppressFinalize(this);
      Finalize();
    }
}//end of class Compliance
}
