using System;
using System.Runtime.InteropServices;
using FRsdk;
namespace Dranetec.FRsdk {
///<summary>
///since this version not derived from FaceImage anymore
///
///raw image plus eye locations plus shape image 
///</summary>
[StructLayout(LayoutKind.Sequential)]
unsafe public struct AnnotatedImage {
  /// <summary>
  /// The image part of the sample.
  /// </summary>
  public Image image;

  ///<summary></summary>
  public Dranetec.FRsdk.Eyes.Location annotation;
  
  ///<summary>
  ///constructor
  ///</summary>
  public AnnotatedImage(Image image_, Dranetec.FRsdk.Eyes.Location annotation_) { image = image_; annotation=annotation_; }

  ///<summary>
  ///constructor
  /// you won't want to to use this unless you enhance the SDK yourself
  ///</summary>
  unsafe public AnnotatedImage(global::FRsdk.AnnotatedImage* a) { 
    // The native annotated image begins with its image part, so the same address is used as the
    // image.
    image = new NetImage((global::FRsdk.Image *) a);
    // The eye location follows 8 bytes later, after the native image handle.
    FRsdk.Eyes.Location* l = (FRsdk.Eyes.Location *) ((byte*)a+8);
    // Copied as raw bytes, so the managed and native location layouts must match.
    annotation=*(Dranetec.FRsdk.Eyes.Location*)l;
  }
}

///<summary>
///raw image plus eye locations plus shape image 
///</summary>
[StructLayout(LayoutKind.Sequential)]
unsafe public struct Sample {
  /// <summary>
  /// The image; it is always set by every constructor.
  /// </summary>
  public Image image;

  /// <summary>
  /// Null when the sample has no shape data.
  /// </summary>
  public ShapeImage shapeimage;
  
  /// <summary>
  /// Holds meaningful data only when annotated is true.
  /// </summary>
  public Dranetec.FRsdk.Eyes.Location annotation;

  /// <summary>
  /// Tells whether annotation is set; the managed constructors start it as false.
  /// </summary>
  public bool annotated;

  ///<summary>
  ///constructor passing both image and shape image
  ///</summary>
  public Sample(Image image_, ShapeImage si) { 
    // The sample starts without an annotation; use annotate to add one.
    image = image_; shapeimage = si; annotated = false; 
  }
  
  ///<summary>
  ///constructor passing just the image
  ///</summary>
  public Sample(Image image_) {
    // Gives an image-only sample with no shape and no annotation.
    image = image_; shapeimage = null; annotated = false;
  }

  ///<summary>
  ///constructor passing the image with its eye location
  ///</summary>
  public Sample(AnnotatedImage annotated_) {
    image = annotated_.image; shapeimage = null; annotation = annotated_.annotation; annotated = true;
  }

  ///<summary>
  ///constructor
  /// you won't want to to use this unless you enhance the SDK yourself
  ///</summary>
  unsafe public Sample(global::FRsdk.Sample* s) {
    // The image is copied into a new wrapper with its own native object.
    this.image = new NetImage(s->image());
    // Set first, because every field of a struct must be given a value before the constructor
    // ends.
    shapeimage = null;
    annotated = false;
    // A shape is wrapped only when the native sample has one.
    if(s->hasShape()) {
      // The shape image is copied into a new wrapper.
      this.shapeimage = new NetShapeImage(s->shape());
    }
    // Reads the eye location only when the native sample has one.
    if(s->isAnnotated()) {
      // Copied byte for byte from the native location.
      this.annotation = *(FRsdk.Eyes.Location*)s->annotation();
      this.annotated = true;
    }
  }

  /// <summary>
  /// Sets the eye location and marks the sample as annotated.
  /// </summary>
  public void annotate(Dranetec.FRsdk.Eyes.Location annotation_) {
    this.annotation = annotation_;
    annotated = true;
  }
}

public partial class VideoFormat {
  /// <summary>
  /// Owned copy of the native video format.
  /// </summary>
  unsafe public global::FRsdk.VideoFormat *imp;
  unsafe public VideoFormat(global::FRsdk.VideoFormat *imp_) { 
    // Allocates 8 bytes of native memory for the copy; a null result leaves imp null.
    global::FRsdk.VideoFormat *p = (global::FRsdk.VideoFormat*)NativeMethods.New(8u);
    try {
      imp = (p != null) ? NativeMethods.CopyVideoFormat(p, imp_) : null;
    } catch {	
      // Frees the block if the copy throws, then passes the exception on.
      NativeMethods.Delete(p);
      throw;
    }//try-catch
  }
  /// <summary>
  /// Frees the native format now and avoids a second release.
  /// </summary>
  public void Dispose() {
    GC.SuppressFinalize(this);
    Finalize();
  }
}
}
