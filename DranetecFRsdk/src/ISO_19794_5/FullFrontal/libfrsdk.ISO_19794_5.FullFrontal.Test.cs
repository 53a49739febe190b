using System;

namespace Dranetec.FRsdk.ISO_19794_5.FullFrontal {
///<summary>
///checker for iso conformant portrait images
///</summary>
public partial class Test {
  /// <summary>
  /// Native test object owned by this wrapper.
  /// </summary>
  unsafe private global::FRsdk.ISO_19794_5.FullFrontal.Test *imp;
   /// <summary>
   /// Frees the native test object now and prevents it being freed twice.
   /// </summary>
   public void Dispose() {
      System.GC.SuppressFinalize(this);
      Finalize();
  }
}/* end of class Test */
}
