/*
 * Wraps a native portrait feature set. The constructor copies the given native set into a new
 * block owned by this wrapper.
 */
using System;

namespace Dranetec.FRsdk.Portrait.Feature {
public partial class Set {
  unsafe private global::FRsdk.Portrait.Feature.Set *imp;
  unsafe public Set(global::FRsdk.Portrait.Feature.Set *imp_) {
    global::FRsdk.Portrait.Feature.Set *p = (global::FRsdk.Portrait.Feature.Set*) NativeMethods.New(8u);
    try {
      // A null allocation leaves imp null. If the copy throws, the block is freed and the
      // exception is rethrown.
      imp = (p != null) ? NativeMethods.CopySet(p, imp_) : null;
    } catch {	    
      NativeMethods.Delete(p);
      throw;
    }//try-catch
  }
    public void Dispose() {
      System.GC.SuppressFinalize(this);
      Finalize();
    }
}//end of class Set
}
