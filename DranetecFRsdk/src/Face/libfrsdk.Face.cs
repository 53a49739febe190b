using System;
using FRsdk.Face;

namespace Dranetec.FRsdk.Face {
  ///<summary>
  /// Detects faces on images
  /// see also <see cref="Dranetec.FRsdk.Face.Location"></see>
  ///</summary>
  public partial class Finder {
    /// <summary>
    /// Native finder owned by this wrapper.
    /// </summary>
    unsafe private global::FRsdk.Face.Finder* imp;
    /// <summary>
    /// Releases the native finder now; suppressing finalization keeps it from being freed a second
    /// time.
    /// </summary>
    public void Dispose() {
      System.GC.SuppressFinalize(this);
      Finalize();
    }
  }/* end of class Finder */
}
