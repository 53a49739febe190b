/*
 * Exposes face-level operations of the recognition service: paging a request's search results as
 * faces, and adding or removing a category detail on a stored protocol. Each public method runs
 * its private worker through invoke, so any exception that is not already a FaultException reaches
 * the client as a fault. The workers block on event-based manager calls by attaching a SyncCall
 * handler to the completion event and then starting the call. getFaces combines one page of search
 * results with the request's status to decide whether that page may still grow.
 */
using System;
using RecognitionServer.Helpers;
using RecognitionServer.Facade;
using RecognitionServer.Interfaces;
using DRAREREX.Misc.Array;
using DRAREREX;
using DRAREREX.Misc;
using Drarerex.FaceService.Contract;
using Drarerex.FaceService.Contract.Options;
using Drarerex.FaceService.Contract.FaceExceptions;
using StructSearchResultItem = Drarerex.FaceRecognition.Common.Facade.SearchResultItem;
using StructProtocol = Drarerex.FaceRecognition.Common.Facade.ProtocolData;
using Drarerex.FaceService.Contract.FaceMetadata;
using Drarerex.FaceRecognition.Common.Facade;

namespace WCFRecognitionServer.WCF
{
    internal partial class RecognitionService
    {
        public FaceGetResponse GetFaces(Guid requestId, MetadataTypes[] requiredMetadata, int pageIndex, int pageSize, FaceSortOptions sort,FaceFilterOptions filter)
        {
            return invoke(() => getFaces(requestId, requiredMetadata, pageIndex, pageSize, sort, filter));
        }

        /// <summary>
        /// Builds the query from the client filter, then limits it to the single request id with
        /// the given page and sort.
        /// </summary>
        private FaceGetResponse getFaces(Guid requestId, MetadataTypes[] requiredMetadata, int pageIndex, int pageSize, FaceSortOptions sort, FaceFilterOptions filter)
        {
            var criteria = WCFConverter.ToCriteria(filter);
            // Assigning DbIds replaces whatever the converter set, so only this request's results
            // are read.
            criteria.DbIds = new Guid[] { requestId };
            criteria.Page = new PageInfo { Index = pageIndex, Size = pageSize };
            criteria.Sort = WCFConverter.ToSort(sort);
            var result = getRequestResults(criteria);
            // GetStatus is the public wrapper, so it runs through invoke again; a null status also
            // counts as finished below.
            var requestStatus = GetStatus(requestId);
            // A page counts as complete when it is filled or the request is no longer processing.
            // For example, pageIndex 1 and pageSize 20 need more than 40 results: with 35 results
            // while Executing, IsIncomplete is true.
            var requestIsComplete = (pageIndex + 1) * pageSize <= result.TotalCount || requestStatus == null || requestStatus.State != RequestState.Executing;
            return new FaceGetResponse 
                { 
                    IsIncomplete = !requestIsComplete,
                    Faces = result.Items.ConvertAll(data => data.ToFace(requiredMetadata)),
                    TotalFilteredFaceCount = result.TotalCount,
                };
        }

        public void SetMetadata(Guid faceId, Metadata metadata)
        {
            invoke(() => setMetadata(faceId, metadata));
        }

        /// <summary>
        /// Only Category metadata is handled: a category with the metadata's Uid is added when the
        /// protocol has none yet. An existing category is left as it is, and other metadata types
        /// change nothing.
        /// </summary>
        private void setMetadata(Guid faceId, Metadata metadata)
        {
            var manager = recognitionModule.GetProtocolManager();
            var call = new SyncCall<DataResult<StructProtocol>>();
            // The result arrives through OnGet, so the handler is attached before Call starts the
            // Get.
            manager.OnGet += call.OnCallComplete;
            var result = call.Call(() => manager.Get(new GetCriteria(faceId)));
            // Both zero and several matches throw; invoke turns this plain Exception into a
            // ServiceIsNotReadyFault.
            if(result.Items.Length != 1)
                throw new Exception("No protocol with such id");
            var requestResult = result.Items[0];
            if(metadata is Drarerex.FaceService.Contract.FaceMetadata.Category)
            {
                var categoryToSet = requestResult.GetFirstDetail<Drarerex.FaceRecognition.Common.Facade.Category>();
                if(categoryToSet == null)
                {
                    categoryToSet = new Drarerex.FaceRecognition.Common.Facade.Category { Id = metadata.Uid, };
                    requestResult.AddDetail(categoryToSet);
                    // The protocol is written back only when a detail was actually added.
                    manager.Update(requestResult);
                }
            }
        }

        public void RemoveMetadata(Guid faceId, Guid metadataId)
        {
            invoke(() => removeMetadata(faceId, metadataId));
        }

        /// <summary>
        /// Removes the first detail whose Id equals metadataId, but only if it is a Category. A
        /// null Details list, no match or a detail of another type leave the protocol unchanged and
        /// unsaved.
        /// </summary>
        private void removeMetadata(Guid faceId, Guid metadataId)
        {
            var manager = recognitionModule.GetProtocolManager();
            var call = new SyncCall<DataResult<StructProtocol>>();
            manager.OnGet += call.OnCallComplete;
            var result = call.Call(() => manager.Get(new GetCriteria(faceId)));
            if(result.Items.Length != 1)
                throw new Exception("No protocol with such id");
            var request = result.Items[0];
            if(request.Details != null)
            {
                var categoryToRemove = request.Details.Find(d => d.Id == metadataId);
                if(categoryToRemove is Drarerex.FaceRecognition.Common.Facade.Category)
                {
                    // Remove returns the shortened collection, which has to be stored back into
                    // Details before Update.
                    request.Details = request.Details.Remove(categoryToRemove);
                    manager.Update(request);
                }
            }
        }
    }
}
