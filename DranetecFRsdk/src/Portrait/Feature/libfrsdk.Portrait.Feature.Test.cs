using System;

namespace Dranetec.FRsdk.Portrait.Feature {
///<summary>
///feature tester
///</summary>
public partial class Test {
  /// <summary>
  /// Native feature tester owned by this wrapper.
  /// </summary>
  unsafe private global::FRsdk.Portrait.Feature.Test *imp;
  /// <summary>
  /// Frees the native tester now and prevents it being freed twice.
  /// </summary>
  public void Dispose() {
    System.GC.SuppressFinalize(this);
    Finalize();
  }
}/* end of class Test */
}//end of namespace FRsdk::Feature
