/*
 * Message type names the main form registers handlers for, and the port it reports.
 */
namespace FaceRecognitionProxy.GlobalSetting
{
 class RecognitionServerConst
 {
  public const string UPDATE_FACE_RECOGNITION = "UPDATE_FACE_RECOGNITION";
  public const string DELETE_FACE_RECOGNITION = "DELETE_FACE_RECOGNITION";
  public const string SETUP_COMPLETE = "SETUP_COMPLETE";
 }

 public class CoreConst
 {
  public const int CORE_PORT = 2214;
 }
}
