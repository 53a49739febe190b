using System.Runtime.Serialization;

namespace Drarerex.FaceService.Contract.FaceExceptions
{
    /// <summary>
    /// Detail of a fault that the face service sends; Reason tells what went wrong.
    /// </summary>
    [DataContract]
    public class FaceServiceFault
    {
        [DataMember]
        public string Reason { get; set; }
    }

    /// <summary>
    /// The module could not be set up.
    /// </summary>
    [DataContract]
    public class InvalidLicenceFault : FaceServiceFault
    {
    }

    /// <summary>
    /// No module is running: Setup was not called, failed, or Stop was called.
    /// </summary>
    [DataContract]
    public class ServiceIsNotReadyFault : FaceServiceFault
    {
    }

    /// <summary>
    /// A search request could not be carried out.
    /// </summary>
    [DataContract]
    public class RequestFault : FaceServiceFault
    {
    }
}
