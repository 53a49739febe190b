/*
 * Declares the managed capture device contract: grabbing images, camera gain and exposure, and
 * video format control. NetCaptureDevice backs it with its own copy of a native device.
 */
using System;
using System.Runtime.InteropServices;

namespace Dranetec.FRsdk {
public interface CaptureDevice {
  Image capture();
  Image release();
  void control(Image img, Dranetec.FRsdk.Face.Location[] faces);
  uint gain();
  uint exposure();
  /// <summary>
  /// U1 marshals the result as a one-byte bool instead of the default four-byte Win32 BOOL.
  /// </summary>
  [return : MarshalAs(UnmanagedType.U1)]
  bool configure();
  [return : MarshalAs(UnmanagedType.U1)]
  bool videoFormatDialog();
  VideoFormat getVideoFormat();
  [return : MarshalAs(UnmanagedType.U1)]
  bool setVideoFormat(VideoFormat v);
  
}//end of interface CaptureDevice

internal partial class NetCaptureDevice : CaptureDevice {
  unsafe private global::FRsdk.CaptureDevice *imp;
  unsafe public NetCaptureDevice(global::FRsdk.CaptureDevice *imp_) { 
    global::FRsdk.CaptureDevice *p = (global::FRsdk.CaptureDevice*)NativeMethods.New(8u);
    try {
      // A null allocation leaves imp null. A throwing copy frees the block and rethrows.
      imp = (p != null) ? NativeMethods.CopyCaptureDevice(p, imp_) : null;
    } catch {	
      NativeMethods.Delete(p);
      throw;
    }//try-catch

  }
  /// <summary>
  /// SuppressFinalize first, so Finalize runs only through this call.
  /// </summary>
  public unsafe void Dispose() {
    GC.SuppressFinalize(this);
    Finalize();
  }
}
}
