using System.Runtime.InteropServices;

namespace Dranetec.FRsdk {
///<summary>
///Collection of jpeg data structures
///</summary>
public struct Jpeg {
///<summary>
///properties found in jpeg header
///
///  - fileSize number of bytes in data stream
///  - quality value between 1 and 100 with higher values providing better quality
///</summary>
[StructLayout(LayoutKind.Sequential, Pack=8)]
public struct Properties {
  /// <summary>
  /// Size of the data stream in bytes.
  /// </summary>
  public int fileSize;
		
  /// <summary>
  /// Ranges from 1 to 100, and higher means better quality.
  /// </summary>
  public int quality;
 }; //end of struct Properties
} /*end of class Jpeg*/	
}
