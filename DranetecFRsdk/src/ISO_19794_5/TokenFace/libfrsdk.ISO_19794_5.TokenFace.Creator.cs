using System;

namespace Dranetec.FRsdk.ISO_19794_5.TokenFace {
///<summary>
///converter for way users might call the face image conversion in cmc system
///</summary>
public partial class Creator {
  /// <summary>
  /// Native token face creator owned by this wrapper.
  /// </summary>
  unsafe private global::FRsdk.ISO_19794_5.TokenFace.Creator *imp;
  
    /// <summary>
    /// Frees the native creator now and prevents it being freed twice.
    /// </summary>
    public void Dispose() {
      System.GC.SuppressFinalize(this);
      Finalize();
  }
}
}
