/*
 * Defines the UserFirs entity, which holds a byte array together with vendor, version, confidence
 * and optional tags for one Users entity, and converts it to and from Common.Facade.FirData.
 * Setters follow the tracked sequence: Changing hook, ReportPropertyChanging, SetValidValue,
 * ReportPropertyChanged and Changed hook. The owning Users entity is reached through a
 * single-valued reference on the FK_UserFirs_Users association. GetEntity reads that owner's
 * timestamp, so the reference must be loaded before conversion. SetEntity writes the scalars but
 * neither parent_id nor the Users link, so the owner has to be set separately.
 */
namespace Drarerex.FaceRecognition.DataBase.EF
{
    using System;
    using System.Data.Entity.Core.EntityClient;
    using System.Data.Entity.Core.Objects;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Xml.Serialization;
    using System.Runtime.Serialization;
    using System.ComponentModel;


    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [DataContract(IsReference=true)]
    [Serializable()]
    [EdmEntityTypeAttribute(NamespaceName="FaceModel", Name="UserFirs")]
    public partial class UserFirs : EntityObject, Drarerex.FaceRecognition.DataBase.EF.Interface.IDomainObject<Common.Facade.FirData>, Drarerex.FaceRecognition.DataBase.EF.Interface.IGuidableDomainObject
    {
        /// <summary>
        /// Create a new UserFirs object.
        /// </summary>
        /// <param name="id">Initial value of the id property.</param>
        /// <param name="parent_id">Initial value of the parent_id property.</param>
        /// <param name="data">Initial value of the data property.</param>
        /// <param name="vendor">Initial value of the vendor property.</param>
        /// <param name="version">Initial value of the version property.</param>
        /// <param name="confidence">Initial value of the confidence property.</param>
        public static UserFirs CreateUserFirs(global::System.Guid id, global::System.Guid parent_id, global::System.Byte[] data, global::System.String vendor, global::System.String version, global::System.Double confidence)
        {
            // Sets every non-nullable column, leaving tags as the only scalar that stays null. A
            // null data, vendor or version throws from its setter.
            UserFirs userFirs = new UserFirs();
            userFirs.id = id;
            userFirs.parent_id = parent_id;
            userFirs.data = data;
            userFirs.vendor = vendor;
            userFirs.version = version;
            userFirs.confidence = confidence;
            return userFirs;
        }

        #region Primitive Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public global::System.Guid id
        {
            get
            {
                return _id;
            }
            set
            {
                // This is the key setter, and an equal value is a no-op. That lets SetEntity pass
                // an unchanged Id without touching the key.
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
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Guid parent_id
        {
            get
            {
                return _parent_id;
            }
            set
            {
                // The hooks for parent_id are named OnparentChanging and OnparentChanged, so an
                // implementation in another part of the class must use those names.
                OnparentChanging(value);
                ReportPropertyChanging("parent_id");
                _parent_id = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("parent_id");
                OnparentChanged();
            }
        }
        private global::System.Guid _parent_id;
        partial void OnparentChanging(global::System.Guid value);
        partial void OnparentChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Byte[] data
        {
            get
            {
                // The getter returns the field through GetValidValue. The setter calls
                // SetValidValue with false, which rejects a null array but accepts an empty one.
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
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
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
                // Tags is the only nullable scalar here, so null is accepted.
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
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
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
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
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
                // Stored as text. GetEntity parses it with new Version, so it needs at least two
                // numeric parts, such as "1.0".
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
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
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
                // A double passes through SetValidValue unchanged. No range is enforced here, so
                // NaN or negative values are stored as given.
                _confidence = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("confidence");
                OnconfidenceChanged();
            }
        }
        private global::System.Double _confidence;
        partial void OnconfidenceChanging(global::System.Double value);
        partial void OnconfidenceChanged();
        #endregion

        #region Navigation Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationPropertyAttribute("FaceModel", "FK_UserFirs_Users", "Users")]
        public Users Users
        {
            get
            {
                // Reads Value of the EntityReference, which is null when the owning Users entity
                // has not been loaded or attached.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Users>("FaceModel.FK_UserFirs_Users", "Users").Value;
            }
            // Assigning sets the reference's Value, which links this entity to a Users entity in
            // the context. Assigning null removes that link.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Users>("FaceModel.FK_UserFirs_Users", "Users").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMember()]
        public EntityReference<Users> UsersReference
        {
            get
            {
                // Exposes the EntityReference itself, which offers Load and IsLoaded for fetching
                // the owner before reading Users.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Users>("FaceModel.FK_UserFirs_Users", "Users");
            }
            set
            {
                // Null is ignored. A non-null reference is handed to InitializeRelatedReference
                // instead of changing the link through Value.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Users>("FaceModel.FK_UserFirs_Users", "Users", value);
                }
            }
        }

        #endregion

        /// <summary>
        /// Создает из текущего объекта DB.<see cref="FirData"/>
        /// </summary>
        /// <returns></returns>
        public Common.Facade.FirData GetEntity(FaceModelContainer model)
        {
            // Copies the scalar columns into a new FirData. parent_id is not copied.
            var firData = new Common.Facade.FirData();
            firData.Confidence = this.confidence;
            firData.Data = this.data;
            firData.Id = this.id;
            firData.Tags = this.tags;
            firData.Vendor = this.vendor;
            // Parses the stored text. For example, "1.0" yields Version 1.0, while text such as
            // "1" or "abc" throws here.
            firData.Version = new Version(this.version);
            // ProtocolTimestamp comes from the owning Users entity's timestamp, so the Users
            // reference must be loaded. If its Value is null, this member access throws a
            // NullReferenceException.
            firData.ProtocolTimestamp = this.Users.timestamp;

            return firData;
        }

        /// <summary>
        /// Задает свойства текущего объекта на основе значений DB.<see cref="FirData"/>
        /// </summary>
        /// <param name="value"></param>
        public void SetEntity(FaceModelContainer model, Common.Facade.FirData value)
        {
            // Applies all mapped scalars and leaves parent_id and the Users link as they were.
            // Data, Vendor and Version must be non-null, or the setters throw.
            this.confidence = value.Confidence;
            this.data = value.Data;
            this.id = value.Id;
            this.tags = value.Tags;
            this.vendor = value.Vendor;
            // Version.ToString emits only the components that were set, so a Version of 1.0 is
            // stored as "1.0" and parses back to an equal Version.
            this.version = value.Version.ToString();
        }
    }
}
