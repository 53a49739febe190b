namespace Dranetec.FRsdk.Identification {
///<summary>
///progress notification interface
///</summary>
public interface Feedback {
  ///identification has started
  void start();

  ///now searching through given image
  void processingImage(FRsdk.Image img);

  ///eyes have been found
  void eyesFound(Dranetec.FRsdk.Eyes.Location eyeLoc);

  ///eyes have not been found
  void eyesNotFound();

  ///one O or more possible matches have been found
  void matches(Match[] matches);
  
  ///identification has ended
  void end();
}/* end of interface Feedback*/

}
