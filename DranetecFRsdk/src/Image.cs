using System;
using System.Runtime.InteropServices;
using FRsdk;

namespace Dranetec.FRsdk {
 ///<summary>
 ///see also <see cref="Dranetec.FRsdk.ImageUtils"></see>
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
 public interface Image {
  //return value indicates whether image is color or gray-scale
  [return : MarshalAs(UnmanagedType.U1)]
  bool isColor();

  //return x dimension
  uint width();

  //return y dimension
  uint height();
  
  //returns gray value representation (byte[]); You can think of a representation as a cached copy of the image data
  IntPtr grayScaleRepresentation();
  
  //returns color value representation (byte[]); You can think of a representation as a cached copy of the image data
  IntPtr colorRepresentation();
  
  ///<summary>
  ///name of image
  ///</summary>
  string name();
}

  internal partial class NetImage : Image {
    /// <summary>
    /// Native image owned by this wrapper and freed when it is finalized.
    /// </summary>
    unsafe private global::FRsdk.Image *imp;

    ///<summary>
    ///constructor
    /// you won't want to to use this unless you enhance the SDK yourself
    ///</summary>
    unsafe public NetImage(void* imp_) { imp = (global::FRsdk.Image*) imp_; }
    
    ///<summary>
    ///constructor
    /// you won't want to to use this unless you enhance the SDK yourself
    ///</summary>
    unsafe public NetImage(global::FRsdk.Image* imp_) {
      // Allocates 8 bytes of native memory, the size of the image handle, for the copy to be built
      // in.
      global::FRsdk.Image *p = (global::FRsdk.Image* ) NativeMethods.New(8u);
      try {
        // A failed allocation leaves imp null instead of copying into a null address.
        imp = (p != null) ? NativeMethods.CopyImage(p, imp_) : null;
      } catch {
        // A throwing copy would leak the block, so it is freed here before the exception goes on.
        NativeMethods.Delete(p);
        throw;
      }//try-catch
    }
    
    /// <summary>
    /// Finalizes at once and suppresses the later finalizer, so the native image is released only
    /// once.
    /// </summary>
    public unsafe void Dispose() {
      GC.SuppressFinalize(this);
      Finalize();
    }
  }
}
