/*
 * Defines the entity type for the Requests table of the FaceModel model as an Entity Framework
 * EntityObject. Its scalar fields are a Guid key, a server id, a timestamp and a nullable deleted
 * time, each set through the same hook, report and SetValidValue sequence. Its navigation
 * properties link it to a Servers row, to optional RequestState and RequestBookmark rows, and to
 * collections of RequestPhotos, RequestFirs and RequestsProtocolsLink rows. The partial class in
 * Requests.Domain.cs builds and applies ProtocolData through these navigations.
 */
namespace Drarerex.FaceRecognition.DataBase.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="FaceModel", Name="Requests")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class Requests : EntityObject
    {
        /// <summary>
        /// Create a new Requests object.
        /// </summary>
        /// <param name="id">Initial value of the id property.</param>
        /// <param name="server_id">Initial value of the server_id property.</param>
        /// <param name="timestamp">Initial value of the timestamp property.</param>
        public static Requests CreateRequests(global::System.Guid id, global::System.Guid server_id, global::System.DateTime timestamp)
        {
            // Only id, server_id and timestamp are required. deleted stays null and no
            // relationships are set on the new object.
            Requests requests = new Requests();
            requests.id = id;
            requests.server_id = server_id;
            requests.timestamp = timestamp;
            return requests;
        }
        #region Primitive Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid id
        {
            get
            {
                return _id;
            }
            set
            {
                // As with every key property here, the id is reported as changed only when the new
                // Guid differs from the stored one.
                if (_id != value)
                {
                    OniddChanging(value);
                    ReportPropertyChanging("id");
                    _id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("id");
                    OniddChanged();
                }
            }
        }
        /// <summary>
        /// Backing field for the key. Requests.Domain copies ProtocolData.Id into it and then gives
        /// the same value to new child rows.
        /// </summary>
        private global::System.Guid _id;
        partial void OniddChanging(global::System.Guid value);
        partial void OniddChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid server_id
        {
            get
            {
                return _server_id;
            }
            set
            {
                // server_id is not set by Requests.Domain.SetEntity, so it keeps its existing
                // value, or the empty Guid on a new object.
                Onserver_idChanging(value);
                ReportPropertyChanging("server_id");
                _server_id = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("server_id");
                Onserver_idChanged();
            }
        }
        private global::System.Guid _server_id;
        partial void Onserver_idChanging(global::System.Guid value);
        partial void Onserver_idChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime timestamp
        {
            get
            {
                return _timestamp;
            }
            set
            {
                OntimestampChanging(value);
                ReportPropertyChanging("timestamp");
                _timestamp = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("timestamp");
                OntimestampChanged();
            }
        }
        /// <summary>
        /// The timestamp is copied unchanged to and from ProtocolData.Timestamp.
        /// </summary>
        private global::System.DateTime _timestamp;
        partial void OntimestampChanging(global::System.DateTime value);
        partial void OntimestampChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> deleted
        {
            get
            {
                return _deleted;
            }
            // Nullable, so a row with no deletion time stores null. The mapping to ProtocolData
            // neither reads nor writes it.
            set
            {
                OndeletedChanging(value);
                ReportPropertyChanging("deleted");
                _deleted = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("deleted");
                OndeletedChanged();
            }
        }
        private Nullable<global::System.DateTime> _deleted;
        partial void OndeletedChanging(Nullable<global::System.DateTime> value);
        partial void OndeletedChanged();

        #endregion
        #region Navigation Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FaceModel", "FK_RequestBookmark_Requests", "RequestBookmark")]
        public RequestBookmark RequestBookmark
        {
            get
            {
                // Returns the related bookmark or null. GetEntity adds it to Details only when it
                // is present, and SetEntity deletes it before writing new values.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<RequestBookmark>("FaceModel.FK_RequestBookmark_Requests", "RequestBookmark").Value;
            }
            // Assigning replaces the related bookmark through the same EntityReference that
            // RequestBookmarkReference exposes.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<RequestBookmark>("FaceModel.FK_RequestBookmark_Requests", "RequestBookmark").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<RequestBookmark> RequestBookmarkReference
        {
            get
            {
                // Gives access to the EntityReference for explicit loading or inspection.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<RequestBookmark>("FaceModel.FK_RequestBookmark_Requests", "RequestBookmark");
            }
            set
            {
                // A null reference is ignored; only a non-null one is attached with
                // InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<RequestBookmark>("FaceModel.FK_RequestBookmark_Requests", "RequestBookmark", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FaceModel", "FK_RequestFirs_Requests", "RequestFirs")]
        public EntityCollection<RequestFirs> RequestFirs
        {
            get
            {
                // The relationship manager owns the collection object. Adding to it, as
                // Requests.Domain does for new firs, links the child to this row.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<RequestFirs>("FaceModel.FK_RequestFirs_Requests", "RequestFirs");
            }
            set
            {
                // Null is ignored, so the collection cannot be replaced by null. A non-null
                // collection is attached through InitializeRelatedCollection.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<RequestFirs>("FaceModel.FK_RequestFirs_Requests", "RequestFirs", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FaceModel", "FK_RequestPhotos_Requests", "RequestPhotos")]
        public EntityCollection<RequestPhotos> RequestPhotos
        {
            get
            {
                // GetEntity maps each item through GetEntityId, while SetEntity looks items up by
                // id and adds the missing ones.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<RequestPhotos>("FaceModel.FK_RequestPhotos_Requests", "RequestPhotos");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<RequestPhotos>("FaceModel.FK_RequestPhotos_Requests", "RequestPhotos", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FaceModel", "FK_Requests_Servers", "Servers")]
        public Servers Servers
        {
            get
            {
                // Resolves the related Servers row through the FK_Requests_Servers relationship;
                // the result is null when none is present.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Servers>("FaceModel.FK_Requests_Servers", "Servers").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Servers>("FaceModel.FK_Requests_Servers", "Servers").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Servers> ServersReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Servers>("FaceModel.FK_Requests_Servers", "Servers");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Servers>("FaceModel.FK_Requests_Servers", "Servers", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FaceModel", "FK_RequestsProtocolsLink_Requests", "RequestsProtocolsLink")]
        public EntityCollection<RequestsProtocolsLink> RequestsProtocolsLink
        {
            get
            {
                // Holds the link rows whose Requests end is this request. RequestState.GetEntity
                // counts matching rows through the context set rather than through this
                // collection, so that count does not depend on whether the collection is loaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<RequestsProtocolsLink>("FaceModel.FK_RequestsProtocolsLink_Requests", "RequestsProtocolsLink");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<RequestsProtocolsLink>("FaceModel.FK_RequestsProtocolsLink_Requests", "RequestsProtocolsLink", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FaceModel", "FK_RequestState_Requests", "RequestState")]
        public RequestState RequestState
        {
            get
            {
                // Optional state row that shares this request's id. SetEntity creates it for the
                // first RequestDetails and updates it on later calls.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<RequestState>("FaceModel.FK_RequestState_Requests", "RequestState").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<RequestState>("FaceModel.FK_RequestState_Requests", "RequestState").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<RequestState> RequestStateReference
        {
            get
            {
                // Exposes the underlying reference so callers can load the state row when it is
                // not yet loaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<RequestState>("FaceModel.FK_RequestState_Requests", "RequestState");
            }
            set
            {
                // As with the other reference setters, a null value is ignored.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<RequestState>("FaceModel.FK_RequestState_Requests", "RequestState", value);
                }
            }
        }

        #endregion
    }
    
}
