using System;

namespace Dranetec.FRsdk {
///<summary>
///A gallery to be used by a identification machine
///see also <see cref="Dranetec.FRsdk.Identification.Processor"></see>
///</summary>
///<remarks>
///\par Related topics:
///<a  href="#abouttheframework">About the FaceVACS&reg; SDK.</a>/<br/>
///\ref execprogram "How to install and execute your program".<br/>
///\ref useimages "How to read and write images in the FaceVACS&reg; SDK.".<br/>
///\ref capture_pipeline "How to use a capture device in the FaceVACS&reg; SDK.".<br/>
///\ref doverify "How to do a 1:1 comparison.".<br/>
///\ref doidentify "How to search a fir gallery.".<br/>
///\ref doenroll "How to enrol a person.".<br/>
///\ref loadsource "How to enrich an image source.".<br/>
///\ref settings "How to adjust parameters.".<br/>
///\ref readconfiguration_asc "How to read in a configuration.".<br/>
///\ref debugging "How to debug.".<br/>
///\ref Components
///</remarks>
public partial class Population {
  /// <summary>
  /// Native gallery owned by this wrapper; it stays public so other wrappers can pass it to native
  /// calls.
  /// </summary>
  unsafe public global::FRsdk.Population* imp;
  /// <summary>
  /// Frees the native gallery now and avoids a second release.
  /// </summary>
  public void Dispose() {
    System.GC.SuppressFinalize(this);
    Finalize();
  }
}/* end of class Population */
}
