namespace FaceRecognitionProxy.DomanObject
{
 /// <summary>
 /// Url is the address sent to reporting endpoints as Server.Address.
 /// </summary>
 public class FaceServer : RecognitionServer.DomanObject.DrarerexBaseObject
 {
  public string Url;
 }
}
