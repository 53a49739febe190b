using System;
using System.Runtime.InteropServices;

namespace Dranetec.FRsdk.Face {
  /// <summary>
  /// Sequential layout keeps the field order fixed for the native data copied in.
  /// </summary>
  [StructLayout(LayoutKind.Sequential)]
  unsafe public struct TrackerLocation {
    ///<summary>
    ///unique id of a face over several captured images
    ///</summary>
    public string id;
    
    ///<summary>
    ///location
    ///</summary>
    public Location location;
    
    ///<summary>
    ///constructor
    /// you won't want to to use this unless you enhance the SDK yourself
    ///</summary>
    unsafe public TrackerLocation(std.z *id_, global::FRsdk.Face.Location *location_) {
	  // The string object keeps its capacity, a size_t, after its 16-byte buffer and its size (20
	  // bytes in for 32 bits); at 16 or more the text is on the heap.
	  if (16 <= (long)*(IntPtr*)((byte*)id_ + 16 + IntPtr.Size)) {
		// Heap case: the first word of the object points to the characters.
		id = new String(*(sbyte **)id_);
	  } else {
	    // Short case: the characters are stored inline at the start of the object.
	    id = new String((sbyte *) id_);
	  }//if-else
      // Reinterprets the native location as the managed struct, so both layouts must stay
      // identical.
      Location tmp = *(Location*)location_;
      location = tmp;
    }//constructor
  }//struct
  
  /// <summary>
  /// A tracker for seprating faces over several captured images to recognize a
  /// face as the same person an not as an other person.
  /// A tracker can follow a face over several images. One can ask the tracker
  /// how confident it is that the last face is the same person as all the other faces
  /// it has seen so far. (see TrackerLocation)
  /// see also <see cref="Dranetec.FRsdk.Face.TrackerLocation"></see>/
  /// <see cref="Dranetec.FRsdk.Face.Location"></see>
  /// </summary>
  public partial class Tracker {
    /// <summary>
    /// Native tracker owned by this wrapper.
    /// </summary>
    unsafe private global::FRsdk.Face.Tracker* imp;
    /// <summary>
    /// Frees the native tracker now and prevents a second release.
    /// </summary>
    public void Dispose() {
      System.GC.SuppressFinalize(this);
      Finalize();
    }
  }/* end of class Tracker */
}
