/*
 * Builds a FaceServer from a message, putting the message's ip_address parameter into a fixed
 * service URL on port 8000.
 */
using FaceRecognitionProxy.DomainObject; 
using DRAREREX.Misc;

namespace RecognitionServer.DomainObject.Mappers
{
 public class FaceServerMsgMapper : AbstractMsgMapper<FaceServer>
 {
  private const string IP_ADDRESS = "ip_address";
  /// <summary>
  /// Only the host part varies; the port and path stay the same for every server.
  /// </summary>
  private const string PATH_FORMAT = "http://{0}:8000/Face/RecognitionService";
  protected override FaceServer DoLoad(Msg msg)
  {
   return new FaceServer
          {
           Url = string.Format(PATH_FORMAT, msg.GetParam(IP_ADDRESS)),
          };
  }
 }
}
