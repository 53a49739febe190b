/*
 * Defines the shape image contract: dimensions plus raw pointers to vertex and mask data.
 * NetShapeImage wraps a native shape image either by taking over a pointer or by copying it.
 */
using System;
using FRsdk;

//as for image..
namespace Dranetec.FRsdk {
 public interface ShapeImage {
  //return x dimension
  uint width();

  //return y dimension
  uint height();

  IntPtr vertices();
  
  IntPtr mask();
} /*end of interface ShapeImage*/
  
  internal partial class NetShapeImage : ShapeImage {
    unsafe private global::FRsdk.ShapeImage *imp;
    /// <summary>
    /// The void* overload stores the pointer as given without copying. The typed overload below
    /// allocates and copies, freeing the block if the copy throws.
    /// </summary>
    unsafe public NetShapeImage(void *imp_) { imp = (global::FRsdk.ShapeImage*) imp_; }
    unsafe public NetShapeImage(global::FRsdk.ShapeImage *imp_) { 
      global::FRsdk.ShapeImage *p = (global::FRsdk.ShapeImage*) NativeMethods.New(8u);
      try {
        imp = (p != null) ? NativeMethods.CopyShapeImage(p, imp_) : null;
      } catch {	
        NativeMethods.Delete(p);
        throw;
      }//try-catch
    }
    public unsafe void Dispose() {
      GC.SuppressFinalize(this);
      Finalize();
    }
  }
}
