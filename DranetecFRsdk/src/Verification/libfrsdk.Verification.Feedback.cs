namespace Dranetec.FRsdk.Verification {
///<summary>
///progress notification about verification process
///</summary>
public interface Feedback {
  ///verification has started
  void start();

  ///now processing image
  void processingImage(FRsdk.Image img);

  ///eyes have been found
  void eyesFound(Dranetec.FRsdk.Eyes.Location eyeLoc);

  ///eyes have not been found
  void eyesNotFound();

  ///match result
  void match(Score s);

  ///verification was successfull
  void success();

  ///verification was not successfull
  void failure();

  ///verification has ended
  void end();
}/* end of interface Feedback*/
}
