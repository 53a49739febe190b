/*
 * Manages search requests: creating one from a client Request, cancelling, listing, deleting,
 * bookmarking and reporting status. A request is stored as a ProtocolData whose details hold the
 * image, a RequestDetails with the author and serialized criteria, and optionally a Bookmark.
 * Reads and writes go through the request manager. A SyncCall is attached to the matching
 * completion and error events so each manager call blocks until it finishes. Status comes from the
 * live search state when there is one, and otherwise from the stored request details.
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
using Drarerex.FaceService.Contract.RequestCriteria;
using Drarerex.FaceService.Contract.FaceExceptions;
using StructFacade = Drarerex.FaceRecognition.Common.Facade;
using StructRecognitionServer = RecognitionServer.Facade;
using StructProtocol = Drarerex.FaceRecognition.Common.Facade.ProtocolData;
using StructRequestDetails = Drarerex.FaceRecognition.Common.Facade.RequestDetails;
using StructSearchResultItem = Drarerex.FaceRecognition.Common.Facade.SearchResultItem;
using StructBookmark = Drarerex.FaceRecognition.Common.Facade.Bookmark;
using StructSearchState = Drarerex.FaceRecognition.Common.Facade.SearchState;

namespace WCFRecognitionServer.WCF
{
    internal partial class RecognitionService
    {
        public void Create(Request request)
        {
            invoke(() => create(request));
        }

        /// <summary>
        /// The photo pattern's image is stored as image data and becomes null when there is no
        /// pattern or no value. The remaining criteria are serialized without the pattern; for
        /// example, criteria [PhotoPattern, SimilarityThreshold] are saved as just the threshold.
        /// </summary>
        private void create(Request request)
        {
            var requestId = request.Uid;
            var photoPattern = request.Criteria.GetCriterion<PhotoPattern>();
            var image = photoPattern == null || photoPattern.Value == null ? null : photoPattern.Value.Image;

            var requestData = new StructProtocol{ Id = requestId, Timestamp = DateTime.UtcNow };
            requestData.AddDetail(StructHelper.NewImageData(image));
            requestData.AddDetail(new StructRequestDetails
                { 
                    Author = request.Author,
                    Criteria = WCFConverter.CriteriaToXml(request.Criteria.Remove(item => item is PhotoPattern)),
                });

            if(request.Bookmark != null)
                requestData.AddDetail(new StructBookmark { Comment = request.Bookmark.Comment, Tags = request.Bookmark.Tags == null ? null : request.Bookmark.Tags, });

            var similarityThreshold = request.Criteria.GetCriterion<SimilarityThreshold>();
            // A missing threshold becomes 0.
            var similarityThresholdValue = similarityThreshold == null ? 0 : similarityThreshold.Value;

            // Errors reported through OnError during Add or CompleteAdd are only checked after
            // both calls. Each error overwrites the previous one, so the last one is thrown as a
            // RequestFault.
            var error = new ErrorInterceptor();
            // This manager is built for the request's own threshold and criteria, unlike the
            // requestManager property, which uses 0 and no criteria.
            var manager = recognitionModule.GetRequestManager(similarityThresholdValue, request.Criteria.ToCriteria(recognitionModule));
            manager.OnError += error.OnError;
            manager.Add(requestData);
            manager.CompleteAdd(requestData);
            if(error.Error != null)
                throw makeException<RequestFault>(error.Error);
        }

        public void Cancel(Guid requestId)
        {
            invoke(() => cancel(requestId));
        }

        private void cancel(Guid requestId)
        {
            requestManager.CancelSearch(requestId);
        }

        public RequestPage GetRequests(int pageIndex, int pageSize, RequestSortOptions sort, RequestFilterOptions filters)
        {
            return invoke(() => getRequests(pageIndex, pageSize, sort, filters));
        }

        /// <summary>
        /// Page and sort are applied on top of the criteria converted from the filters. Each stored
        /// protocol is turned into a Request with the help of the request manager.
        /// </summary>
        private RequestPage getRequests(int pageIndex, int pageSize, RequestSortOptions sort, RequestFilterOptions filters)
        {
            var criteria = WCFConverter.ToCriteria(filters);
            criteria.Page = new StructFacade.PageInfo { Index = pageIndex, Size = pageSize };
            criteria.Sort = WCFConverter.ToSort(sort);
            var result = getRequests(criteria);
            // The manager is read once into a local, so the conversion lambda does not repeat the
            // extension and module lookup for every item.
            var manager = requestManager;
            return new RequestPage 
                { 
                    TotalCount = result.TotalCount,
                    Requests = result.Items.ConvertAll(item => item.ToRequest(manager)),
                };
        }

        public void Delete(Guid[] requestIds)
        {
            invoke(() => delete(requestIds));
        }

        /// <summary>
        /// Removes requests one at a time. Each removal blocks until OnRemoved or OnError fires on
        /// a fresh SyncCall.
        /// </summary>
        private void delete(Guid[] requestIds)
        {
            foreach(var id in requestIds)
            {
                var manager = requestManager;
                var call = new SyncCall<Guid>();
                manager.OnRemoved += call.OnCallComplete;
                manager.OnError += call.OnCallError;
                call.Call(() => manager.Remove(id));
            }
        }

        public void SetBookmark(Guid requestId, string[] tags, string comment)
        {
            invoke(() => setBookmarkCall(requestId, tags, comment));
        }

        /// <summary>
        /// Setting and deleting a bookmark share setBookmark; here the new tags and comment are
        /// wrapped in a bookmark.
        /// </summary>
        private void setBookmarkCall(Guid requestId, string[] tags, string comment)
        {
            setBookmark(requestId, new StructBookmark { Comment = comment, Tags = tags, });
        }

        public void DeleteBookmark(Guid requestId)
        {
            invoke(() => deleteBookmark(requestId));
        }

        private void deleteBookmark(Guid requestId)
        {
            // A null bookmark tells setBookmark to remove the existing one.
            setBookmark(requestId, null);
        }

        public RequestStatus GetStatus(Guid requestId)
        {
            return invoke(() => getStatus(requestId));
        }

        /// <summary>
        /// The order matters: the live search state wins, then the RequestDetails stored with the
        /// request. If neither exists, including for an unknown id, Failed is returned.
        /// </summary>
        private RequestStatus getStatus(Guid requestId)
        {
            var searchState = requestManager.GetSearchState(requestId);
            if(searchState != null)
                return searchState.ToRequestStatus();
            var request = getRequest(requestId);
            if(request != null)
            {
                var requestDetails = StructHelper.GetFirstDetail<StructRequestDetails>(request);
                if(requestDetails != null)
                    return requestDetails.ToRequestStatus();
            }
            return new RequestStatus { State = RequestState.Failed, };
        }
        #region util

        /// <summary>
        /// Nothing happens when the request is not found. A non-null bookmark overwrites the
        /// existing one or is added as a new detail; a null bookmark removes the current one.
        /// </summary>
        private void setBookmark(Guid requestId, StructBookmark bookmark)
        {
            var request = getRequest(requestId);
            if(request != null)
            {
                var curBookmark = StructHelper.GetFirstDetail<StructBookmark>(request);
                if(bookmark == null)
                    request.Details = request.Details.Remove(curBookmark);
                else
                {
                    if(curBookmark == null)
                    {
                        curBookmark = new StructBookmark();
                        request.AddDetail(curBookmark);
                    }
                    curBookmark.Comment = bookmark.Comment;
                    curBookmark.Tags = bookmark.Tags;
                }

                // The update is skipped only when deleting from a request that had no bookmark;
                // for example, DeleteBookmark on an unbookmarked request saves nothing.
                if(curBookmark != null)
                    updateRequest(request);
            }
        }

        /// <summary>
        /// Returns null unless exactly one protocol matches the id, including when Items is null.
        /// </summary>
        private StructProtocol getRequest(Guid id)
        {
            var result = getRequests(new GetCriteria(id));
            if(result.Items == null || result.Items.Length != 1)
                return null;
            return result.Items[0];
        }

        /// <summary>
        /// Blocks until the manager raises OnModified or OnError for this update.
        /// </summary>
        private void updateRequest(StructProtocol request)
        {
            var manager = requestManager;
            var call = new SyncCall<Guid>();
            manager.OnModified += call.OnCallComplete;
            manager.OnError += call.OnCallError;
            call.Call(() => manager.Update(request));
        }
        #endregion

        /// <summary>
        /// A blocking Get against the request store; it completes on OnGet or on OnError.
        /// </summary>
        private StructFacade.DataResult<StructProtocol> getRequests(GetCriteria criteria)
        {
            var manager = requestManager;
            var call = new SyncCall<StructFacade.DataResult<StructProtocol>>();
            manager.OnGet += call.OnCallComplete;
            manager.OnError += call.OnCallError;
            return call.Call(() => manager.Get(criteria));
        }

        /// <summary>
        /// Reads the paged search results rather than the protocols; it completes on
        /// OnGetSearchResultData or on OnError.
        /// </summary>
        private StructFacade.DataResult<StructSearchResultItem> getRequestResults(GetCriteria criteria)
        {
            var manager = requestManager;
            var call = new SyncCall<StructFacade.DataResult<StructSearchResultItem>>();
            manager.OnGetSearchResultData += call.OnCallComplete;
            manager.OnError += call.OnCallError;
            return call.Call(() => manager.GetSearchResultData(criteria));
        }
    }
}
