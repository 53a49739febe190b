using System;

namespace Dranetec.FRsdk {
///<summary>
///collection of score mappings
///</summary>
public partial class ScoreMappings {
  /// <summary>
  /// Native score mappings owned by this wrapper.
  /// </summary>
  unsafe private global::FRsdk.ScoreMappings *imp;
  /// <summary>
  /// Frees the native mappings now and avoids a second release.
  /// </summary>
  public void Dispose() {
    System.GC.SuppressFinalize(this);
    Finalize();
  }
} /*end of class ScoreMappings*/	
}
