/*
 * Entity Framework entity classes for the FaceModel conceptual model: a request bookmark with its
 * tag rows, RequestFirs records and photo records. Each is keyed by a Guid, and the tag,
 * RequestFirs and photo rows point at a parent through parent_id. Every scalar setter runs the
 * same sequence: a partial Changing hook, ReportPropertyChanging, StructuralObject.SetValidValue,
 * ReportPropertyChanged, then a partial Changed hook, so the object context records each edit.
 * Navigation properties find related entities through the RelationshipManager by relationship name
 * and role. RequestBookmark, RequestFirs and RequestPhotos implement IDomainObject<T>: GetEntity
 * copies stored columns into a domain object and SetEntity copies a domain object back into the
 * entity.
 */
namespace Drarerex.FaceRecognition.DataBase.EF
{
    using System;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using System.ComponentModel;
    using Drarerex.FaceRecognition.DataBase.EF.Interface;
    using System.Linq;
    using DRAREREX.Misc;
    using DRAREREX.Misc.Array;
    using Drarerex.FaceRecognition.Common.Facade;

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [Serializable()]
    [DataContract(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="FaceModel", Name="RequestBookmark")]
    public partial class RequestBookmark : EntityObject, IDomainObject<Bookmark>, IGuidableDomainObject
    {
        /// <summary>
        /// Create a new RequestBookmark object.
        /// </summary>
        /// <param name="id">Initial value of the id property.</param>
        /// <param name="comments">Initial value of the comments property.</param>
        public static RequestBookmark CreateRequestBookmark(global::System.Guid id, global::System.String comments)
        {
            // Only the non-nullable scalar columns are set here. The Requests link and any
            // RequestBookmarkTags rows are left for the caller to attach.
            RequestBookmark requestBookmark = new RequestBookmark();
            // Setting the key through the property raises the same change notifications as any
            // later edit.
            requestBookmark.id = id;
            requestBookmark.comments = comments;
            return requestBookmark;
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public global::System.Guid id
        {
            get
            {
                return _id;
            }
            set
            {
                // The equality guard skips the notifications when the key does not change.
                // Reassigning the same id therefore reports no change to a key property, which
                // Entity Framework does not allow on an entity it is tracking.
                if (_id != value)
                {
                    OnidChanging(value);
                    // Changing is reported before the field is written and Changed after it, so
                    // change tracking can see the old value before it is replaced.
                    ReportPropertyChanging("id");
                    _id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("id");
                    OnidChanged();
                }
            }
        }
        /// <summary>
        /// Backing field for the entity key. SetEntity reads it as the parent key for new tag rows.
        /// </summary>
        private global::System.Guid _id;
        /// <summary>
        /// Optional partial hooks. If no other part of the class implements them, these calls do
        /// nothing. The Changing hook gets the new value while the old one is still stored.
        /// </summary>
        partial void OnidChanging(global::System.Guid value);
        partial void OnidChanged();
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember()]
        public global::System.String comments
        {
            get
            {
                return _comments;
            }
            set
            {
                // There is no equality guard here, unlike the id setter. Every assignment, even of
                // the same text, reports a change to comments.
                OncommentsChanging(value);
                ReportPropertyChanging("comments");
                // The false flag matches IsNullable=false on the attribute, so the value is
                // checked as a required column.
                _comments = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("comments");
                OncommentsChanged();
            }
        }
        private global::System.String _comments;
        partial void OncommentsChanging(global::System.String value);
        partial void OncommentsChanged();

        #region Navigation Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        [XmlIgnore()]
        [SoapIgnore()]
        [EdmRelationshipNavigationPropertyAttribute("FaceModel", "FK_RequestBookmark_Requests", "Requests")]
        public Requests Requests
        {
            get
            {
                // Resolves the single related Requests entity by relationship name and the target
                // role "Requests". Value is null while no related entity is attached or loaded
                // through this reference.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Requests>("FaceModel.FK_RequestBookmark_Requests", "Requests").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Requests>("FaceModel.FK_RequestBookmark_Requests", "Requests").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        [Browsable(false)]
        public EntityReference<Requests> RequestsReference
        {
            get
            {
                // Returns the EntityReference itself rather than its Value. Callers can use it to
                // load the related Requests or to work with its key without touching the entity.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Requests>("FaceModel.FK_RequestBookmark_Requests", "Requests");
            }
            set
            {
                // Assigning null is ignored and leaves the existing reference in place. Only a
                // non-null reference is handed to InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Requests>("FaceModel.FK_RequestBookmark_Requests", "Requests", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        [XmlIgnore()]
        [SoapIgnore()]
        [EdmRelationshipNavigationPropertyAttribute("FaceModel", "RequestBookmarkRequestBookmarkTags", "RequestBookmarkTags")]
        public EntityCollection<RequestBookmarkTags> RequestBookmarkTags
        {
            get
            {
                // Returns the live collection of tag rows for this bookmark. Adding to it, as
                // SetEntity does, relates each new row to this bookmark.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<RequestBookmarkTags>("FaceModel.RequestBookmarkRequestBookmarkTags", "RequestBookmarkTags");
            }
            set
            {
                // As with the reference setter, a null collection is ignored rather than clearing
                // the relationship.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<RequestBookmarkTags>("FaceModel.RequestBookmarkRequestBookmarkTags", "RequestBookmarkTags", value);
                }
            }
        }

        #endregion
        #region IDomainObject<Bookmark> Members

        /// <summary>
        /// Builds a Bookmark from this row: id becomes Id, comments becomes Comment, and Tags is
        /// the tag text of each row now in the RequestBookmarkTags collection, in collection order.
        /// The model argument is not read.
        /// </summary>
        public Bookmark GetEntity(FaceModelContainer model)
        {
            // Example: a bookmark whose collection holds rows with tags "x" and "y" yields Tags =
            // {"x", "y"}. An empty collection yields an empty array, not null.
            return new Bookmark() { Id = id, Comment = comments, Tags = this.RequestBookmarkTags.Select(o => o.tag).ToArray() };
        }

        /// <summary>
        /// Copies a Bookmark into this row but does not take value.Id. this.id must already hold
        /// the bookmark key, because every new tag row copies it into parent_id.
        /// </summary>
        public void SetEntity(FaceModelContainer model, Bookmark value)
        {
            // Overwrites the comment; comments is a required column, so Comment is checked as
            // non-nullable on assignment.
            comments = value.Comment;
            // Adds one new tag row per entry in value.Tags, each with a fresh sequential Guid as
            // its key. Existing rows are not removed, so calling this twice with {"a","b"} leaves
            // four rows. Duplicate entries in value.Tags each get their own row.
            value.Tags.ForEach(o => this.RequestBookmarkTags.Add(new RequestBookmarkTags() { id = GuidHelper.CreateSequentialGUID(), parent_id = this.id, tag = o }));
        }
        #endregion
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [Serializable()]
    [DataContract(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="FaceModel", Name="RequestBookmarkTags")]
    public partial class RequestBookmarkTags : EntityObject
    {
        /// <summary>
        /// Create a new RequestBookmarkTags object.
        /// </summary>
        /// <param name="id">Initial value of the id property.</param>
        /// <param name="parent_id">Initial value of the parent_id property.</param>
        /// <param name="tag">Initial value of the tag property.</param>
        public static RequestBookmarkTags CreateRequestBookmarkTags(global::System.Guid id, global::System.Guid parent_id, global::System.String tag)
        {
            // Sets all three required scalars. The RequestBookmark navigation is not set here; it
            // comes from adding the row to a bookmark's RequestBookmarkTags collection.
            RequestBookmarkTags requestBookmarkTags = new RequestBookmarkTags();
            requestBookmarkTags.id = id;
            requestBookmarkTags.parent_id = parent_id;
            requestBookmarkTags.tag = tag;
            return requestBookmarkTags;
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public global::System.Guid id
        {
            get
            {
                return _id;
            }
            set
            {
                // The guard avoids reporting a key change when the same id is assigned again.
                if (_id != value)
                {
                    OnidChanging(value);
                    ReportPropertyChanging("id");
                    _id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("id");
                    OnidChanged();
                }
            }
        }
        private global::System.Guid _id;
        partial void OnidChanging(global::System.Guid value);
        partial void OnidChanged();
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Guid parent_id
        {
            get
            {
                return _parent_id;
            }
            set
            {
                // There is no equality guard, so assigning parent_id always reports a change.
                // SetEntity on RequestBookmark sets it from the owning bookmark's id.
                Onparent_idChanging(value);
                ReportPropertyChanging("parent_id");
                _parent_id = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("parent_id");
                Onparent_idChanged();
            }
        }
        private global::System.Guid _parent_id;
        partial void Onparent_idChanging(global::System.Guid value);
        partial void Onparent_idChanged();
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.String tag
        {
            get
            {
                return _tag;
            }
            set
            {
                OntagChanging(value);
                ReportPropertyChanging("tag");
                // The tag text is a required column; the false flag matches IsNullable=false on
                // the attribute.
                _tag = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("tag");
                OntagChanged();
            }
        }
        private global::System.String _tag;
        partial void OntagChanging(global::System.String value);
        partial void OntagChanged();

        #region Navigation Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        [XmlIgnore()]
        [SoapIgnore()]
        [EdmRelationshipNavigationPropertyAttribute("FaceModel", "RequestBookmarkRequestBookmarkTags", "RequestBookmark")]
        public RequestBookmark RequestBookmark
        {
            get
            {
                // This is the other end of the RequestBookmarkRequestBookmarkTags relationship,
                // seen from the tag row with the role "RequestBookmark". Value is null when the
                // owner is neither attached nor loaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<RequestBookmark>("FaceModel.RequestBookmarkRequestBookmarkTags", "RequestBookmark").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<RequestBookmark>("FaceModel.RequestBookmarkRequestBookmarkTags", "RequestBookmark").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        [Browsable(false)]
        public EntityReference<RequestBookmark> RequestBookmarkReference
        {
            get
            {
                // Returns the reference object for the owning bookmark, used to load it or reach
                // its key.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<RequestBookmark>("FaceModel.RequestBookmarkRequestBookmarkTags", "RequestBookmark");
            }
            set
            {
                // A null reference is ignored; only a non-null reference is handed to
                // InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<RequestBookmark>("FaceModel.RequestBookmarkRequestBookmarkTags", "RequestBookmark", value);
                }
            }
        }

        #endregion

    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [Serializable()]
    [DataContract(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="FaceModel", Name="RequestFirs")]
    public partial class RequestFirs : EntityObject, IDomainObject<FirData>, IGuidableDomainObject
    {
        /// <summary>
        /// Create a new RequestFirs object.
        /// </summary>
        /// <param name="id">Initial value of the id property.</param>
        /// <param name="parent_id">Initial value of the parent_id property.</param>
        /// <param name="data">Initial value of the data property.</param>
        /// <param name="vendor">Initial value of the vendor property.</param>
        /// <param name="version">Initial value of the version property.</param>
        /// <param name="confidence">Initial value of the confidence property.</param>
        public static RequestFirs CreateRequestFirs(global::System.Guid id, global::System.Guid parent_id, global::System.Byte[] data, global::System.String vendor, global::System.String version, global::System.Double confidence)
        {
            // Sets every required column. tags is left out because it is the one nullable column
            // of this entity, so a newly created row has no tags until they are assigned.
            RequestFirs requestFirs = new RequestFirs();
            requestFirs.id = id;
            requestFirs.parent_id = parent_id;
            requestFirs.data = data;
            requestFirs.vendor = vendor;
            requestFirs.version = version;
            requestFirs.confidence = confidence;
            return requestFirs;
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public global::System.Guid id
        {
            get
            {
                return _id;
            }
            set
            {
                // The guard keeps a same-value assignment, such as SetEntity copying back an
                // unchanged Id, from reporting a key change.
                if (_id != value)
                {
                    OnidChanging(value);
                    ReportPropertyChanging("id");
                    _id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("id");
                    OnidChanged();
                }
            }
        }
        private global::System.Guid _id;
        partial void OnidChanging(global::System.Guid value);
        partial void OnidChanged();
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember()]
        public global::System.Guid parent_id
        {
            get
            {
                return _parent_id;
            }
            set
            {
                Onparent_idChanging(value);
                ReportPropertyChanging("parent_id");
                _parent_id = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("parent_id");
                Onparent_idChanged();
            }
        }
        private global::System.Guid _parent_id;
        partial void Onparent_idChanging(global::System.Guid value);
        partial void Onparent_idChanged();
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember()]
        public global::System.Byte[] data
        {
            get
            {
                // The stored byte array goes through StructuralObject.GetValidValue on the way
                // out, keeping the read path paired with SetValidValue in the setter.
                return StructuralObject.GetValidValue(_data);
            }
            set
            {
                OndataChanging(value);
                ReportPropertyChanging("data");
                // The byte array is required; the false flag matches IsNullable=false on the
                // attribute.
                _data = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("data");
                OndataChanged();
            }
        }
        private global::System.Byte[] _data;
        partial void OndataChanging(global::System.Byte[] value);
        partial void OndataChanged();
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember()]
        public global::System.String tags
        {
            get
            {
                return _tags;
            }
            set
            {
                OntagsChanging(value);
                ReportPropertyChanging("tags");
                // The true flag marks tags as nullable, matching IsNullable=true on the attribute,
                // so null is accepted here, unlike vendor and version.
                _tags = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("tags");
                OntagsChanged();
            }
        }
        private global::System.String _tags;
        partial void OntagsChanging(global::System.String value);
        partial void OntagsChanged();
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember()]
        public global::System.String vendor
        {
            get
            {
                return _vendor;
            }
            set
            {
                OnvendorChanging(value);
                ReportPropertyChanging("vendor");
                _vendor = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("vendor");
                OnvendorChanged();
            }
        }
        private global::System.String _vendor;
        partial void OnvendorChanging(global::System.String value);
        partial void OnvendorChanged();
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember()]
        public global::System.String version
        {
            get
            {
                return _version;
            }
            set
            {
                OnversionChanging(value);
                ReportPropertyChanging("version");
                // version is kept as text. GetEntity parses it into a System.Version, so it must
                // stay in a form that Version's string constructor accepts.
                _version = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("version");
                OnversionChanged();
            }
        }
        private global::System.String _version;
        partial void OnversionChanging(global::System.String value);
        partial void OnversionChanged();
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember()]
        public global::System.Double confidence
        {
            get
            {
                return _confidence;
            }
            set
            {
                OnconfidenceChanging(value);
                ReportPropertyChanging("confidence");
                // Any double is stored as given; no range is enforced for confidence here.
                _confidence = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("confidence");
                OnconfidenceChanged();
            }
        }
        private global::System.Double _confidence;
        partial void OnconfidenceChanging(global::System.Double value);
        partial void OnconfidenceChanged();

        #region Navigation Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        [SoapIgnore()]
        [XmlIgnore()]
        [EdmRelationshipNavigationPropertyAttribute("FaceModel", "FK_RequestFirs_Requests", "Requests")]
        public Requests Requests
        {
            get
            {
                // Resolves the owning Requests row through FK_RequestFirs_Requests. GetEntity
                // reads its timestamp.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Requests>("FaceModel.FK_RequestFirs_Requests", "Requests").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Requests>("FaceModel.FK_RequestFirs_Requests", "Requests").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        [Browsable(false)]
        public EntityReference<Requests> RequestsReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Requests>("FaceModel.FK_RequestFirs_Requests", "Requests");
            }
            set
            {
                // A null reference is ignored; only a non-null reference is initialized.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Requests>("FaceModel.FK_RequestFirs_Requests", "Requests", value);
                }
            }
        }

        #endregion

        #region IDomainObject<FirData> Members

        /// <summary>
        /// Builds a FirData from the stored columns. It needs the related Requests entity to be
        /// available, because ProtocolTimestamp is read from Requests.timestamp, and a null
        /// Requests makes that read fail.
        /// </summary>
        public FirData GetEntity(FaceModelContainer model)
        {
            // Version is rebuilt from its string. For example, a stored "1.2.3" gives a Version
            // with Major 1, Minor 2 and Build 3, while text that does not parse makes the Version
            // constructor throw.
            return new FirData() { Confidence = this.confidence,
                Data = this.data,
                Id = this.id,
                Tags = tags,
                Vendor = this.vendor,
                Version = new Version(this.version),
                ProtocolTimestamp= this.Requests.timestamp
            }; 
        }

        /// <summary>
        /// Copies a FirData into this row. parent_id, the Requests link and ProtocolTimestamp are
        /// not written, so the row's owner must be set separately.
        /// </summary>
        public void SetEntity(FaceModelContainer model, FirData value)
        {
            this.confidence = value.Confidence;
            this.data = value.Data;
            // Unlike the bookmark mapping, this takes the key from the domain object; the setter's
            // guard makes writing back the same Guid a no-op.
            this.id = value.Id;
            this.tags = value.Tags;
            this.vendor = value.Vendor;
            // value.Version must be non-null. ToString writes only the parts Version defines, so a
            // Version(1,2) is stored as "1.2" and parses back to the same two parts.
            this.version = value.Version.ToString();
        }

        #endregion
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [Serializable()]
    [DataContract(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="FaceModel", Name="RequestPhotos")]
    public partial class RequestPhotos : EntityObject, IDomainObject<ImageData>, IGuidableDomainObject
    {
        /// <summary>
        /// Create a new RequestPhotos object.
        /// </summary>
        /// <param name="id">Initial value of the id property.</param>
        /// <param name="parent_id">Initial value of the parent_id property.</param>
        /// <param name="data">Initial value of the data property.</param>
        public static RequestPhotos CreateRequestPhotos(global::System.Guid id, global::System.Guid parent_id, global::System.Byte[] data)
        {
            // Sets the key, parent key and image bytes; the Requests navigation is left unset.
            RequestPhotos requestPhotos = new RequestPhotos();
            requestPhotos.id = id;
            requestPhotos.parent_id = parent_id;
            requestPhotos.data = data;
            return requestPhotos;
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public global::System.Guid id
        {
            get
            {
                return _id;
            }
            set
            {
                // Assigning the same Guid again, as SetEntity may do, skips the notifications.
                if (_id != value)
                {
                    OnidChanging(value);
                    ReportPropertyChanging("id");
                    _id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("id");
                    OnidChanged();
                }
            }
        }
        private global::System.Guid _id;
        partial void OnidChanging(global::System.Guid value);
        partial void OnidChanged();
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember()]
        public global::System.Guid parent_id
        {
            get
            {
                return _parent_id;
            }
            set
            {
                Onparent_idChanging(value);
                ReportPropertyChanging("parent_id");
                _parent_id = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("parent_id");
                Onparent_idChanged();
            }
        }
        private global::System.Guid _parent_id;
        partial void Onparent_idChanging(global::System.Guid value);
        partial void Onparent_idChanged();
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember()]
        public global::System.Byte[] data
        {
            get
            {
                // The image bytes are read through GetValidValue, paired with SetValidValue in the
                // setter.
                return StructuralObject.GetValidValue(_data);
            }
            set
            {
                OndataChanging(value);
                ReportPropertyChanging("data");
                _data = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("data");
                OndataChanged();
            }
        }
        private global::System.Byte[] _data;
        partial void OndataChanging(global::System.Byte[] value);
        partial void OndataChanged();

        #region Navigation Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        [XmlIgnore()]
        [SoapIgnore()]
        [EdmRelationshipNavigationPropertyAttribute("FaceModel", "FK_RequestPhotos_Requests", "Requests")]
        public Requests Requests
        {
            get
            {
                // Resolves the owning Requests row through FK_RequestPhotos_Requests; Value is
                // null when it is neither attached nor loaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Requests>("FaceModel.FK_RequestPhotos_Requests", "Requests").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Requests>("FaceModel.FK_RequestPhotos_Requests", "Requests").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        [Browsable(false)]
        public EntityReference<Requests> RequestsReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Requests>("FaceModel.FK_RequestPhotos_Requests", "Requests");
            }
            set
            {
                // A null reference is ignored; only a non-null reference is initialized.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Requests>("FaceModel.FK_RequestPhotos_Requests", "Requests", value);
                }
            }
        }

        #endregion
        #region IDomainObject<ImageData> Members

        /// <summary>
        /// Returns the id together with the full image bytes held by this entity. The model
        /// argument is not read.
        /// </summary>
        public ImageData GetEntity(FaceModelContainer model)
        {
            return new ImageData() { Id = id, Image = data };
        }

        #endregion

        #region IDomainObject<ImageData> Members


        /// <summary>
        /// A lighter form of GetEntity that returns only the Id and leaves Image unset. It suits
        /// listings where the image bytes are not needed.
        /// </summary>
        public ImageData GetEntityId()
        {
            return new ImageData() { Id = id };
        }

        /// <summary>
        /// Copies an ImageData into this row. parent_id and the Requests link are not touched and
        /// come from elsewhere.
        /// </summary>
        public void SetEntity(FaceModelContainer model, ImageData value)
        {
            this.id = value.Id;
            // The image is replaced only when value.Image is non-null. An ImageData carrying just
            // an Id, such as one from GetEntityId, therefore updates the key and keeps the stored
            // bytes.
            if (value.Image != null)
                this.data = value.Image;
        }

        #endregion

    }
}
