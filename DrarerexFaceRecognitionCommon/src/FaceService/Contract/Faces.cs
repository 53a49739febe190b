/*
 * Defines the data contracts the face service exchanges for face searches: each Face carries its
 * Uid and a Metadata array, and FaceGetResponse wraps a page of them with a completeness flag and
 * a filtered total. Metadata and FaceFilter are base types whose subclasses travel only because
 * KnownType lists them, which DataContractSerializer needs for a derived instance in a base-typed
 * member. The options types pair sort criteria and orders with filter arrays.
 */
using System;
using System.Runtime.Serialization;
using Drarerex.FaceService.Contract.FaceMetadata;

namespace Drarerex.FaceService.Contract
{
    /// <summary>
    /// A face found by a search, with the metadata the caller asked for.
    /// </summary>
    [DataContract]
    public class Face
    {
        [DataMember]
        public Guid Uid { get; set; }
        /// <summary>
        /// Elements keep their own subclass on the wire through the KnownType list on Metadata.
        /// </summary>
        [DataMember]
        public Metadata[] Metadata { get; set; }
    }

    /// <summary>
    /// One page of found faces; IsIncomplete tells that the search may still add faces to it.
    /// </summary>
    [DataContract]
    public class FaceGetResponse
    {
        [DataMember]
        public bool IsIncomplete { get; set; }
        [DataMember]
        public Face[] Faces { get; set; }
        [DataMember]
        public int TotalFilteredFaceCount { get; set; }
    }
}

namespace Drarerex.FaceService.Contract.FaceMetadata
{
    public enum MetadataTypes
    {
        Similarity,
        Protocol,
        Cropping,
        FullImage,
        Category
    }

    /// <summary>
    /// A new Metadata subclass needs its own KnownType line here; without it DataContractSerializer
    /// throws a SerializationException when such an object is sent in Metadata[].
    /// </summary>
    [DataContract]
    [KnownType(typeof(Similarity))]
    [KnownType(typeof(Protocol))]
    [KnownType(typeof(Category))]
    [KnownType(typeof(FacePhoto))]
    public class Metadata
    {
        [DataMember]
        public Guid Uid { get; set; }
    }

    [DataContract]
    public class Similarity : Metadata
    {
        [DataMember]
        public double Value { get; set; }
    }

    /// <summary>
    /// When and on which channel (its id) the face was captured.
    /// </summary>
    [DataContract]
    public class Protocol : Metadata
    {
        [DataMember]
        public DateTime Time { get; set; }
        [DataMember]
        public string Camera { get; set; }
    }

    [DataContract]
    public class Category : Metadata
    {
    }

    [DataContract]
    public class FacePhoto : Metadata
    {
        [DataMember]
        public byte[] Image { get; set; }
    }
}

namespace Drarerex.FaceService.Contract.Options
{
    using Drarerex.FaceService.Contract.RequestFilters;

    /// <summary>
    /// Enums without DataContract are written by member name, so renaming a member breaks peers
    /// still sending the old name.
    /// </summary>
    public enum SortOrder
    {
        Ascending,
        Descending
    }

    public enum FaceSortCriteria
    {
        Similarity,
        Time,
        Camera
    }

    public enum RequestSortCriteria
    {
        DateTime,
        Author,
        Comment
    }

    [DataContract]
    public class RequestSortOptions
    {
        [DataMember]
        public RequestSortCriteria Criteria { get; set; }
        [DataMember]
        public SortOrder Order { get; set; }
    }

    [DataContract]
    public class FaceSortOptions
    {
        [DataMember]
        public FaceSortCriteria Criteria { get; set; }
        [DataMember]
        public SortOrder FaceOrder { get; set; }
    }

    [DataContract]
    public class RequestFilterOptions
    {
        [DataMember]
        public RequestFilter[] Filters { get; set; }
    }

    /// <summary>
    /// A new FaceFilter subclass must join this KnownType list before it can travel in
    /// FaceFilterOptions.Filters.
    /// </summary>
    [DataContract]
    [KnownType(typeof(FromCategories))]
    [KnownType(typeof(SimilarityRange))]
    public class FaceFilter
    {
    }

    /// <summary>
    /// Only faces that have a category.
    /// </summary>
    [DataContract]
    public class FromCategories : FaceFilter
    {
    }

    [DataContract]
    public class SimilarityRange : FaceFilter
    {
        /// <summary>
        /// Both bounds are nullable, so a filter may set only Min, only Max, or neither.
        /// </summary>
        [DataMember]
        public double? Min { get; set; }
        [DataMember]
        public double? Max { get; set; }
    }

    [DataContract]
    public class FaceFilterOptions
    {
        [DataMember]
        public FaceFilter[] Filters { get; set; }
    }
}
