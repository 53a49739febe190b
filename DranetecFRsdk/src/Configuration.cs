using System;
using System.Runtime.InteropServices;

namespace Dranetec.FRsdk {
///<summary>
///configuration of the application
///see also <see cref="Dranetec.FRsdk.Parameters"></see>
///</summary>
public partial class Configuration {
  /// <summary>
  /// Owned pointer to the native configuration; the class may hold it as null and frees it in its
  /// finalizer.
  /// </summary>
  unsafe public global::FRsdk.Configuration* imp;
  
  /// <summary>
  /// Dispose runs the finalizer at once and then suppresses it, so the native object is freed
  /// exactly once.
  /// </summary>
  public unsafe void Dispose() {
    GC.SuppressFinalize(this);
    Finalize();
  }

#pragma warning disable 1591

  ///<summary>
  ///a key value pair
  ///</summary>
  [StructLayout(LayoutKind.Sequential)]
  public struct ProtectedItem {
    ///<summary>key</summary>
    public string key;
    ///<summary>value</summary>
	public string value;

    ///<summary>constructor</summary>
	unsafe public ProtectedItem(std.w *p) {
	  //according to MSDN in the NativeCppClass chapter, calculating
	  //structure member offsets by hand is inherently unreliable
	  // => using offsets from the disassembled code got from gdb
	  if (16 <= *(int *)((int)p+20)) {
	    // A capacity of 16 or more means the text lives on the heap and the first word points to
	    // it.
	    key = new String(*(sbyte **) p);
	  } else {
        // With a capacity below 16, the characters sit in the inline buffer at the start of the
        // object.
        key = new String((sbyte *) p);
      }
	  // The value string starts 28 bytes after the key, which is the size of one 32-bit string
	  // object.
	  std.z *v = (std.z*) ((int)p+28);
      // The same capacity test as for the key, read 20 bytes into the value object.
      if (16 <= *(int *)((int)v+20)) {
	    value = new String(*(sbyte **)v);
      } else {
        value = new String((sbyte *) v);
      }
	}
  }

#pragma warning restore 1591
}
}
