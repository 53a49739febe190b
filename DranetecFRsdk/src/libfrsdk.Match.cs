using System.Runtime.InteropServices;

namespace Dranetec.FRsdk {
/// <summary>
/// Sequential layout keeps name before score.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public unsafe struct Match {
  ///<summary>
  ///name of person
  ///</summary>
  public string name;

  ///<summary>
  ///score of match candidate
  ///</summary>
  public Score score;
}

}
