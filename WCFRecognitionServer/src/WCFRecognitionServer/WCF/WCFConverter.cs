/*
 * Translates between the recognition module's internal data (protocols, search states, image
 * details, face channels) and the face service contract types sent to clients. Criterion arrays
 * are turned into GetCriteria queries for the module. They also travel through XML by way of one
 * shared serializer, so criteria saved in a protocol's RequestDetails can be read back by
 * ToRequest. ToRequest rebuilds a persistent protocol search from stored data: it merges photo
 * patterns from the protocol's images with the saved criteria, and it takes its status from the
 * protocol manager's live state when there is one. The remaining methods map filter, sort and
 * metadata options onto module criteria, Face results and source descriptors.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Xml.Serialization;
using Drarerex.FaceRecognition.Common.Facade;
using Drarerex.FaceService.Contract;
using Drarerex.FaceService.Contract.FaceExceptions;
using Drarerex.FaceService.Contract.FaceMetadata;
using Drarerex.FaceService.Contract.RequestCriteria;
using Drarerex.FaceService.Contract.RequestFilters;
using Drarerex.FaceService.Contract.Requests;
using RecognitionServer.Interfaces;
using Recognition.Setting;
using Drarerex.FaceService.Contract.Options;
using DRAREREX.Misc.Array;
using RecognitionServer.Facade;
using RecognitionServer.Helpers;
using Bookmark = Drarerex.FaceService.Contract.Bookmark;
using Request = Drarerex.FaceService.Contract.Request;
using System.Linq;

namespace WCFRecognitionServer.WCF
{
    internal static class WCFConverter
    {
        #region Конвертация контрактов критериев

        /// <summary>
        /// Derived criterion types the serializer knows besides Criterion itself. XmlSerializer can
        /// only write or read an array element whose runtime type is the root type or one listed
        /// here.
        /// </summary>
        private static readonly Type[] EXTRA_TYPES = 
        {
            typeof (SimilarityThreshold),
            typeof (Source),
            typeof (TimeRange)
        }; 

        /// <summary>
        /// Shared by CriteriaToXml and XmlToCriteria, so both directions use the same root and
        /// known types and the XML one writes is what the other reads.
        /// </summary>
        private static XmlSerializer _serializer = new XmlSerializer(typeof(Criterion[]), EXTRA_TYPES);

        /// <summary>
        /// Returns the first element of type T, or null when none matches. Later criteria of the
        /// same type are ignored, and a null array throws from OfType.
        /// </summary>
        public static T GetCriterion<T>(this Criterion[] criteria) where T : Criterion
        {
            return criteria.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Copies the time range as is. Source cameras are strings matched against each channel's
        /// Guid.ToString(), so only cameras naming a registered channel become detector ids. For
        /// example, Cameras ["x", id1 as text] with channels id1 and id2 gives DetectorIds [id1].
        /// </summary>
        public static GetCriteria ToCriteria(this Criterion[] criteria, IRecognitionModule module)
        {
            var result = new GetCriteria();
            var timeRange = GetCriterion<TimeRange>(criteria);
            if (timeRange != null)
            {
                result.TimeStart = timeRange.From;
                result.TimeEnd = timeRange.To;
            }

            var source = GetCriterion<Source>(criteria);
            // Without a module there is no channel list to match against, so DetectorIds keeps its
            // default.
            if (source != null && module != null)
            {
                result.DetectorIds = module
                    .GetFaceChannels()
                    .Where(t => source.Cameras.Contains(t.Id.ToString()))
                    .Select(v => v.Id).ToArray();
            }
            return result;
        }

        /// <summary>
        /// Null options give an empty GetCriteria. Otherwise only the first period filter and the
        /// first bookmark filter are used, and the bookmark's search text becomes the query string.
        /// </summary>
        public static GetCriteria ToCriteria(RequestFilterOptions options)
        {
            var crit = new GetCriteria();
            if (options != null)
            {
                var timeRange = options.Filters.OfType<PeriodRequestFilter>().FirstOrDefault();
                if (timeRange != null)
                {
                    crit.TimeStart = timeRange.From;
                    crit.TimeEnd = timeRange.To;
                }
                var source = options.Filters.OfType<BookmarkRequestFilter>().FirstOrDefault();
                if (source != null)
                {
                    crit.Bookmark = source.SearchText;
                }
            }
            return crit;
        }

        /// <summary>
        /// Only the presence of a FromCategories filter matters; nothing inside it is read. The
        /// first similarity range is copied as a min/max pair.
        /// </summary>
        public static GetCriteria ToCriteria(FaceFilterOptions options)
        {
            var crit = new GetCriteria();
            if (options?.Filters != null)
            {
                var category = options.Filters.OfType<FromCategories>().FirstOrDefault();
                if (category != null)
                {
                    crit.Categories = true;
                }

                var similarityRange = options.Filters.OfType<SimilarityRange>().FirstOrDefault();
                if (similarityRange != null)
                {
                    crit.SimilarityRange = new SimilarityCriterion
                    {
                        Min = similarityRange.Min,
                        Max = similarityRange.Max
                    };
                }
                
            }
            return crit;
        }

        /// <summary>
        /// Writes the whole array with the shared serializer into an in-memory string, which is the
        /// form later handed to XmlToCriteria.
        /// </summary>
        public static string CriteriaToXml(Criterion[] criteria)
        {
            using (var writer = new StringWriter())
            {
                _serializer.Serialize(writer, criteria);
                return writer.ToString();
            }
        }

        /// <summary>
        /// Null or empty text yields null rather than an empty array.
        /// </summary>
        public static Criterion[]  XmlToCriteria(string xml)
        {
            if (string.IsNullOrEmpty(xml))
                return null;

            using (var reader = new StringReader(xml))
            {
                return (Criterion[]) _serializer.Deserialize(reader);
            }
        }

        #endregion

        /// <summary>
        /// The stored timestamp is only relabelled as UTC by SpecifyKind; its value is not shifted.
        /// Criteria start with one photo pattern per image of the protocol, and any criteria saved
        /// as XML in RequestDetails are appended after them.
        /// </summary>
        public static Request ToRequest(this ProtocolData data, IProtocolManager requestManager)
        {
            var result = new ProtocolSearch
                             {
                                 Uid = data.Id,
                                 StartTime = DateTime.SpecifyKind(data.Timestamp, DateTimeKind.Utc),
                                 IsPersistent = true,
                                 Criteria = getPhotoPattern(data)
                             };
            var details = data.GetFirstDetail<RequestDetails>();
            if (details != null)
            {
                result.Author = details.Author;
                result.Criteria = result.Criteria.Add(XmlToCriteria(details.Criteria));
            }
            var bookmark = data.GetFirstDetail<Drarerex.FaceRecognition.Common.Facade.Bookmark>();
            if (bookmark != null)
            {
                result.Bookmark = new Bookmark
                {
                    Comment = bookmark.Comment,
                    Tags = bookmark.Tags
                };
            }
            // A live search state from the manager takes priority. Otherwise the status comes from
            // the stored details; a protocol without them has no status.
            var searchState = requestManager.GetSearchState(data.Id);
            result.Status = searchState != null ? ToRequestStatus(searchState) : details != null ? ToRequestStatus(details) : null;
            return result;
        }

        /// <summary>
        /// A live search state is always reported as Executing, with its counters and times copied
        /// across.
        /// </summary>
        public static RequestStatus ToRequestStatus(this SearchState state)
        {
            return new RequestStatus
                       {
                           State = RequestState.Executing,
                           TotalFoundFaces = state.FoundItems,
                           CheckedFaces = state.CheckedItems,
                           TotalFaces = state.TotalItems,
                           LastCheckedFaceTime = state.LastCheckedItemTime,
                           Duration = state.Duration
                       };
        }

        /// <summary>
        /// Builds the counters from the saved status, then replaces the Executing state with the
        /// stored one. For example, a saved Canceled state comes out as Stopped.
        /// </summary>
        public static RequestStatus ToRequestStatus(this RequestDetails details)
        {
            var result = ToRequestStatus(details.Status);
            result.State = ToRequestState(details.State);
            return result;
        }

        /// <summary>
        /// With withImage false only the Uid is set, so the photo can be identified without
        /// carrying its image data.
        /// </summary>
        public static FacePhoto ToFacePhoto(this ImageData data, bool withImage)
        {
            var result = new FacePhoto
                             {
                                 Uid = data.Id,
                                 Image = withImage ? data.Image : null
                             };
            return result;
        }

        /// <summary>
        /// Every value other than Completed, InProgress and Canceled is reported as Error.
        /// </summary>
        public static RequestState ToRequestState(ESearchState state)
        {
            switch (state)
            {
                case ESearchState.Completed:
                    return RequestState.Completed;
                case ESearchState.InProgress:
                    return RequestState.Executing;
                case ESearchState.Canceled:
                    return RequestState.Stopped;
                default:
                    return RequestState.Error;
            }
        }

        /// <summary>
        /// Adds only the requested metadata, in a fixed order: similarity, protocol, photos,
        /// category. The similarity entry has no identity of its own, so its Uid is Guid.Empty.
        /// </summary>
        public static Face ToFace(this SearchResultItem item, MetadataTypes[] requiredMetadata)
        {
            var data = item.Protocol;
            var meta = new List<Metadata>();
            if (requiredMetadata.Contains(MetadataTypes.Similarity))
            {
                meta.Add(new Similarity
                             {
                                 Uid = Guid.Empty,
                                 Value = item.Similarity
                             });
            }
            if (requiredMetadata.Contains(MetadataTypes.Protocol))
            {
                // The camera is the FaceCaptureId of the protocol's first ProtocolDetails, as
                // text.
                meta.Add(new Drarerex.FaceService.Contract.FaceMetadata.Protocol
                             {
                                 Uid = data.Id,
                                 Time = DateTime.SpecifyKind(data.Timestamp, DateTimeKind.Utc),
                                 Camera = data.GetFirstDetail<ProtocolDetails>().FaceCaptureId.ToString()
                             });
            }
            // FullImage adds photos with image data. Cropping alone adds the same photos without
            // it. For example, [Cropping] on a protocol with two images gives two FacePhoto
            // entries whose Image is null.
            var imageData = requiredMetadata.Contains(MetadataTypes.FullImage);
            if (imageData || requiredMetadata.Contains(MetadataTypes.Cropping))
            {
                Array.ForEach(data.GetDetails<ImageData>(), im => meta.Add(ToFacePhoto(im, imageData)));
            }
            if (requiredMetadata.Contains(MetadataTypes.Category))
            {
                // Only the first category detail is reported, and only by its Id.
                var category = data.Details.OfType<Drarerex.FaceRecognition.Common.Facade.Category>().FirstOrDefault();
                if (category != null)
                {
                    meta.Add(new Drarerex.FaceService.Contract.FaceMetadata.Category { Uid = category.Id });
                }
            }

            var faceMetadata = new Face
                             {
                                 Uid = data.Id,
                                 Metadata = meta.ToArray()
                             };
            return faceMetadata;
        }
        /// <summary>
        /// Null options mean no sorting and return null. Time and Camera choose their own sort, and
        /// every other criterion sorts by similarity. The sort is ascending only when Ascending is
        /// requested explicitly.
        /// </summary>
        public static SortCriterion[] ToSort(FaceSortOptions sort)
        {
            if (sort != null)
            {
                SortCriterion sortCriterion;
                switch (sort.Criteria)
                {
                    case FaceSortCriteria.Time:
                        sortCriterion = new DateTimeSort();
                        break;
                    case FaceSortCriteria.Camera:
                        sortCriterion = new CameraSort();
                        break;
                    default:
                        sortCriterion = new SimilaritySort();
                        break;
                }
                sortCriterion.Ascending = sort.FaceOrder == SortOrder.Ascending;
                return new[] { sortCriterion };
            }
            return null;
        }


        /// <summary>
        /// Same scheme for requests: Author and Comment choose their own sort, every other
        /// criterion sorts by date and time, and null options return null.
        /// </summary>
        public static SortCriterion[] ToSort(RequestSortOptions sort)
        {
            if (sort != null)
            {
                SortCriterion sortCriterion;
                switch (sort.Criteria)
                {
                    case RequestSortCriteria.Author:
                        sortCriterion = new AuthorSort();
                        break;
                    case RequestSortCriteria.Comment:
                        sortCriterion = new CommentSort();
                        break;
                    default:
                        sortCriterion = new DateTimeSort();
                        break;
                }
                sortCriterion.Ascending = sort.Order == SortOrder.Ascending;
                return new[] { sortCriterion };
            }
            return null;
        }

        public static SourceDescriptor ToSourceDescriptor(this FaceChannel channel)
        {
            var hostEntry = Dns.GetHostEntry(Dns.GetHostName());
             var serverIPAddress = hostEntry.AddressList
                .Where(a => a.AddressFamily == AddressFamily.InterNetwork).First();
            var connectionString = channel.PluginSettigns
                .Replace("127.0.0.1", serverIPAddress.ToString())
                .Replace(":" + channel.TargetId,":" + channel.CameraTargetId);
            return new SourceDescriptor
                       {
                           Uid = channel.Id,
                           Name = channel.CameraName,
                           ConnectionString = connectionString,
                       };
        }


        /// <summary>
        /// The photos are built with image data, and each one is cast to Criterion so that
        /// ConvertAll returns an array that Add can merge with the saved criteria.
        /// </summary>
        private static Criterion[] getPhotoPattern(ProtocolData data)
        {
            // по каждому ImageData создаем критерий PhotoPattern
            return Array.ConvertAll(data.GetDetails<ImageData>(), 
                image => (Criterion) new PhotoPattern { Value = ToFacePhoto(image, true) });
        }
    }
}
