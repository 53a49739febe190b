namespace FaceRecognitionProxy.DomainObject
{
 /// <summary>
 /// Url is the address sent to reporting endpoints as Server.Address.
 /// </summary>
 public class FaceServer : RecognitionServer.DomainObject.DrarerexBaseObject
 {
  public string Url;

  // Servers are the same when their host object is, so a deleted one leaves its set.
  public override bool Equals(object obj) => obj is FaceServer server && server.Id == Id;

  public override int GetHashCode() => Id.GetHashCode();
 }
}
