namespace Dranetec.FRsdk.Enrollment {
///<summary>
///progress notification has started
///
///  - processingImage
///  - eyesFound/eyesNotFound
///  - success/failure
///  - end
///</summary>
public interface Feedback {
  ///the enrollment process has started
  void start();

  ///Now processing the given image.
  void processingImage(FRsdk.Image img);

  ///eyes have been found at the given positions
  void eyesFound(Dranetec.FRsdk.Eyes.Location eyeLoc);

  ///eyes could not be be found
  void eyesNotFound();

  ///enrollment process has finished successfully
  void success(FIR p0);

  ///enrollment process has failed
  void failure();

  ///enrollment process has ended
  void end();
}//end of Feedback

}//end of Enrollment
