/*
 * Defines the serializable data contracts for face search requests, their criteria and the filters
 * used to list them. A Request carries an array of base-typed Criterion conditions, an optional
 * Bookmark and a RequestStatus that reports progress. ProtocolSearch is the only Request subtype
 * declared here. The KnownType attributes on Request, Criterion and RequestFilter let a data
 * contract serializer send a derived instance through a member declared with the base type and
 * read it back as that derived type.
 */
using System;
using System.Runtime.Serialization;
using Drarerex.FaceService.Contract.RequestCriteria;
using Drarerex.FaceService.Contract.Requests;

namespace Drarerex.FaceService.Contract
{
    /// <summary>
    /// A search request with its criteria, bookmark and status.
    /// </summary>
    [DataContract]
    [KnownType(typeof(ProtocolSearch))]
    public class Request
    {
        [DataMember]
        public Guid Uid { get; set; }
        [DataMember]
        public Criterion[] Criteria { get; set; }
        [DataMember]
        public string Author { get; set; }
        [DataMember]
        public Bookmark Bookmark { get; set; }
        [DataMember]
        public DateTime StartTime { get; set; }
        [DataMember]
        public bool IsPersistent { get; set; }
        /// <summary>
        /// Status is a separate object, so a new Request has it null until one is assigned.
        /// </summary>
        [DataMember]
        public RequestStatus Status { get; set; }
    }

    [DataContract]
    public class Bookmark
    {
        [DataMember]
        public string Comment { get; set; }
        [DataMember]
        public string[] Tags { get; set; }
    }

    /// <summary>
    /// No explicit values are given, so the members number 0 to 5 in the order listed. Completed is
    /// therefore 0, the State of a freshly created RequestStatus. Inserting a member shifts the
    /// numbers of those after it.
    /// </summary>
    public enum RequestState
    {
        Completed,
        Executing,
        Stopped,
        Error,
        Failed,
        Processing
    }

    [DataContract]
    public class RequestStatus
    {
        [DataMember]
        public RequestState State { get; set; }
        [DataMember]
        public int TotalFoundFaces { get; set; }
        [DataMember]
        public int CheckedFaces { get; set; }
        [DataMember]
        public int TotalFaces { get; set; }
        [DataMember]
        public DateTime LastCheckedFaceTime { get; set; }
        [DataMember]
        public TimeSpan Duration { get; set; }
    }

    /// <summary>
    /// One page of requests and the count of all requests that pass the filters.
    /// </summary>
    [DataContract]
    public class RequestPage
    {
        [DataMember]
        public int TotalCount { get; set; }
        [DataMember]
        public Request[] Requests { get; set; }
    }

    [DataContract]
    public class SourceDescriptor
    {
        [DataMember]
        public Guid Uid { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string ConnectionString { get; set; }
    }
}

namespace Drarerex.FaceService.Contract.Requests
{
    /// <summary>
    /// A search for a face photo among the stored protocols.
    /// </summary>
    [DataContract]
    public class ProtocolSearch : Request
    {
    }
}

namespace Drarerex.FaceService.Contract.RequestCriteria
{
    using System.Collections.Generic;
    using Drarerex.FaceService.Contract.FaceMetadata;

    /// <summary>
    /// A condition of a search request; the criteria other than the photo are stored as XML.
    /// </summary>
    [DataContract]
    [KnownType(typeof(PhotoPattern))]
    [KnownType(typeof(SimilarityThreshold))]
    [KnownType(typeof(Source))]
    [KnownType(typeof(TimeRange))]
    public class Criterion
    {
    }

    [DataContract]
    public class PhotoPattern : Criterion
    {
        [DataMember]
        public FacePhoto Value { get; set; }
    }

    [DataContract]
    public class SimilarityThreshold : Criterion
    {
        [DataMember]
        public double Value { get; set; }
    }

    /// <summary>
    /// The channels (their ids) to search in.
    /// </summary>
    [DataContract]
    public class Source : Criterion
    {
        [DataMember]
        public List<string> Cameras { get; set; }
    }

    [DataContract]
    public class TimeRange : Criterion
    {
        [DataMember]
        public DateTime From { get; set; }
        [DataMember]
        public DateTime To { get; set; }
    }
}

namespace Drarerex.FaceService.Contract.RequestFilters
{
    /// <summary>
    /// This is an empty base type whose KnownType list plays the same part as on Criterion. A
    /// filter passed as RequestFilter keeps its PeriodRequestFilter or BookmarkRequestFilter type
    /// across the wire.
    /// </summary>
    [DataContract]
    [KnownType(typeof(PeriodRequestFilter))]
    [KnownType(typeof(BookmarkRequestFilter))]
    public class RequestFilter
    {
    }

    /// <summary>
    /// From and To are plain DateTime values, so nothing here checks that From is not after To.
    /// </summary>
    [DataContract]
    public class PeriodRequestFilter : RequestFilter
    {
        [DataMember]
        public DateTime From { get; set; }
        [DataMember]
        public DateTime To { get; set; }
    }

    /// <summary>
    /// Requests whose bookmark comment or tags hold the text.
    /// </summary>
    [DataContract]
    public class BookmarkRequestFilter : RequestFilter
    {
        [DataMember]
        public string SearchText { get; set; }
    }
}
