/*
 * Declares the WCF contract of a face search service, which clients call to start a search request
 * named by a Guid, follow it with GetStatus, cancel or delete it, page through requests and the
 * faces they found, attach bookmarks and metadata, and fetch photos by id. No operation is marked
 * one-way, so even the void calls wait for the service's reply and can receive its faults. Every
 * operation declares ServiceIsNotReadyFault, so a client can catch that case as
 * FaultException<ServiceIsNotReadyFault> on any call.
 */
using System;
using System.ServiceModel;
using Drarerex.FaceService.Contract;
using Drarerex.FaceService.Contract.FaceExceptions;
using Drarerex.FaceService.Contract.FaceMetadata;
using Drarerex.FaceService.Contract.Options;

namespace WCFRecognitionServer.Interfaces
{
    /// <summary>
    /// The face search service of the reporting web site: photo searches (requests) over the
    /// stored protocols, their results and photos, bookmarks, categories and the video sources.
    /// </summary>
    [ServiceContract]
    public interface IFaceService
    {
        [OperationContract]
        [FaultContract(typeof(ServiceIsNotReadyFault))]
        SourceDescriptor[] GetSourceDescriptors();

        /// <summary>
        /// Create is the only operation that also declares RequestFault, so only here can a client
        /// catch a rejected request as a typed FaultException&lt;RequestFault&gt;.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceIsNotReadyFault))]
        [FaultContract(typeof(RequestFault))]
        void Create(Request request);

        /// <summary>
        /// Cancel, GetStatus and the bookmark calls name one request by the Guid the service knows
        /// it by, while Delete takes several at once.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceIsNotReadyFault))]
        void Cancel(Guid requestId);

        [OperationContract]
        [FaultContract(typeof(ServiceIsNotReadyFault))]
        RequestStatus GetStatus(Guid requestId);

        [OperationContract]
        [FaultContract(typeof(ServiceIsNotReadyFault))]
        RequestPage GetRequests(int pageIndex, int pageSize, RequestSortOptions sort, RequestFilterOptions filters);

        [OperationContract]
        [FaultContract(typeof(ServiceIsNotReadyFault))]
        void Delete(Guid[] requestIds);

        [OperationContract]
        [FaultContract(typeof(ServiceIsNotReadyFault))]
        void SetBookmark(Guid requestId, string[] tags, string comment);

        [OperationContract]
        [FaultContract(typeof(ServiceIsNotReadyFault))]
        void DeleteBookmark(Guid requestId);

        /// <summary>
        /// Faces are paged per request with the same pageIndex and pageSize pair as GetRequests,
        /// and requiredMetadata names the metadata kinds asked for.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ServiceIsNotReadyFault))]
        FaceGetResponse GetFaces(Guid requestId, MetadataTypes[] requiredMetadata, int pageIndex, int pageSize, FaceSortOptions sort, FaceFilterOptions filter);

        [OperationContract]
        [FaultContract(typeof(ServiceIsNotReadyFault))]
        void SetMetadata(Guid faceId, Metadata metadata);

        [OperationContract]
        [FaultContract(typeof(ServiceIsNotReadyFault))]
        void RemoveMetadata(Guid faceId, Guid metadataId);

        [OperationContract]
        [FaultContract(typeof(ServiceIsNotReadyFault))]
        FacePhoto[] GetPhotos(Guid[] photoUids);
    }
}
