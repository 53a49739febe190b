/*
 * Keeps a private copy of native portrait characteristics, built by allocating a block and copying
 * the given object into it.
 */
using System;

namespace Dranetec.FRsdk.Portrait {
  public partial class Characteristics {
    /// <summary>
    /// This field is public, unlike most wrappers here, so other code can pass the native pointer
    /// on directly.
    /// </summary>
    unsafe public global::FRsdk.Portrait.Characteristics *imp;
    unsafe public Characteristics(global::FRsdk.Portrait.Characteristics *imp_) {
      global::FRsdk.Portrait.Characteristics *p = (global::FRsdk.Portrait.Characteristics*) NativeMethods.New(8u);
      try {
        imp = (p != null) ? NativeMethods.CopyCharacteristics(p, imp_) : null;
      } catch {	
        NativeMethods.Delete(p);
        throw;
      }//try-catch
      
    }
    public void Dispose() {
      System.GC.SuppressFinalize(this);
      Finalize();
    }
  }/* end of class Characteristics */
}
