/*
 * Plain data types for the facade, with no behaviour of their own. Every type here except
 * ESearchState, SearchState and RecognitionResult derives from Entity and so carries a Guid Id.
 * Details is the base for the payloads a ProtocolData holds, such as images, FIR data, bookmarks,
 * search requests and person records. ExternalObject adds a string external id for servers,
 * cameras and face detectors, and a FaceDetector refers to its parent Camera.
 */
using System;

namespace Drarerex.FaceRecognition.Common.Facade
{
    public class Entity
    {
        public Guid Id;
    }

    public class MatchList : Entity
    {
        public String Name { get; set; }

        public String Info { get; set; }
    }

    /// <summary>
    /// Adds nothing beyond Id, so subclasses are told apart only by their runtime type.
    /// </summary>
    public class Details : Entity 
    {
    }

    public class ImageData : Details
    {
        public Byte[] Image;
    }

    public class FirData : Details
    {        
        public double Confidence; 
        public Byte[] Data;
        public String Tags;
        public String Vendor;
        /// <summary>
        /// System.Version, so it compares component by component rather than as text.
        /// </summary>
        public Version Version;
        public DateTime ProtocolTimestamp;
    }

    public class ProtocolData : Entity 
    {        
        /// <summary>
        /// Typed as the base Details, so one protocol can hold any mix of the subclasses in this
        /// file.
        /// </summary>
        public Details[] Details;        
        public DateTime Timestamp;
    }

    public class Bookmark : Details
    {
        public String Comment;
        public String[] Tags;
    }

    public class RequestDetails : Details
    {
        /// <summary>
        /// A new request reports Error until its state is set, and Status is created up front so
        /// its counters can be written without a null check.
        /// </summary>
        public ESearchState State = ESearchState.Error;
        public SearchState Status=new SearchState();
        public String Author;
        public String Criteria;
        public int TotalProtocolsRemoved;
    }
                
    public enum ESearchState
    {
        InProgress,
        Completed,
        Canceled,
        Error
    }    

    public class SearchState
    {
        public int FoundItems;
        public int CheckedItems;
        public int TotalItems;
        public DateTime LastCheckedItemTime;
        public TimeSpan Duration;
    }    

    public class ProtocolDetails : Details
    {
        public Guid FaceCaptureId;
    }

    public class PersonDetails : Details
    {
        public String Info;
        public String Name;
        public String Patronymic;
        public String Surname;
    }

    public class Category : Details 
    {
    }

    public class ExternalObject : Entity
    {
        public String ExtId;
    }

    public class Server : ExternalObject 
    {
        public String Info;
        public String Name;
        public String Vendor;
        public Version Version;
    }

    public class RecognitionResult
    {
        public Guid ComparisonId;
        public double Similarity;
    }

    public class Camera : ExternalObject
    {
        public String Name;
    }

    public class FaceDetector : ExternalObject
    {
        public String Name;
        public Camera Parent;
    }
}
