using System;

namespace Dranetec.FRsdk.Enrollment {
///<summary>
///FaceVACS&reg; Processor describes a collection of routines that extract facial features from a given image source.
///FaceVACS&reg; Processor employs first a Face::Finder to find a face on each image and then an
///Eyes::Finder to find the eyes. Using this information, the algorithm derives an normalized
///image and uses this one to extract various facial features.
///</summary>
public partial class Processor {
  /// <summary>
  /// Native enrollment processor owned by this wrapper.
  /// </summary>
  unsafe private global::FRsdk.Enrollment.Processor *imp;
  /// <summary>
  /// Frees the native processor now and avoids a second release.
  /// </summary>
  public void Dispose() {
    System.GC.SuppressFinalize(this);
    Finalize();
  }
}/* end of class Processor */
}
