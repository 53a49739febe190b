/*
 * Defines the Servers entity of the FaceModel Entity Framework model and converts it to and from
 * Common.Facade.Server. Each scalar setter runs the same sequence: a partial Changing hook,
 * ReportPropertyChanging, validation through StructuralObject.SetValidValue,
 * ReportPropertyChanged, then a partial Changed hook, so the object context sees every write. Four
 * collection properties reach related Protocols, Requests, Users and FaceCaptures entities through
 * the RelationshipManager instead of stored fields. GetEntity and SetEntity copy id, info, name,
 * vendor and version between the entity and the facade object, keeping the version as text here
 * and as System.Version there. They do not copy deleted, modify or the collections.
 */
namespace Drarerex.FaceRecognition.DataBase.EF
{
    using System;
    using System.Data.Entity.Core.EntityClient;
    using System.Data.Entity.Core.Objects;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;


    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [DataContract(IsReference=true)]
    [Serializable()]
    [EdmEntityTypeAttribute(NamespaceName="FaceModel", Name="Servers")]
    public partial class Servers : EntityObject, Drarerex.FaceRecognition.DataBase.EF.Interface.IDomainObject<Common.Facade.Server>, Drarerex.FaceRecognition.DataBase.EF.Interface.IDeletedObject, Drarerex.FaceRecognition.DataBase.EF.Interface.IGuidableDomainObject
    {
        /// <summary>
        /// Create a new Servers object.
        /// </summary>
        /// <param name="id">Initial value of the id property.</param>
        /// <param name="name">Initial value of the name property.</param>
        /// <param name="vendor">Initial value of the vendor property.</param>
        /// <param name="version">Initial value of the version property.</param>
        public static Servers CreateServers(global::System.Guid id, global::System.String name, global::System.String vendor, global::System.String version)
        {
            // Only the four non-nullable columns are set here, and info, deleted and modify stay
            // null until assigned. Each assignment goes through its property setter, so a null
            // name, vendor or version throws from SetValidValue before the object is returned.
            Servers servers = new Servers();
            servers.id = id;
            servers.name = name;
            servers.vendor = vendor;
            servers.version = version;
            return servers;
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
                // Unlike the other setters, this one checks for equality first. Assigning the
                // current key again, as SetEntity does when the facade Id matches, raises no
                // change notifications and skips both hooks.
                if (_id != value)
                {
                    OnidChanging(value);
                    // The Changing and Changed reports bracket the field write so the object
                    // context's change tracker sees the value before and after it. The Changing
                    // hook runs before this, while _id still holds the old value.
                    ReportPropertyChanging("id");
                    _id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("id");
                    OnidChanged();
                }
            }
        }
        private global::System.Guid _id;
        /// <summary>
        /// These are partial method declarations. If no other part of the class implements them,
        /// the compiler removes the calls, so they cost nothing.
        /// </summary>
        partial void OnidChanging(global::System.Guid value);
        partial void OnidChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.String name
        {
            get
            {
                return _name;
            }
            set
            {
                OnnameChanging(value);
                ReportPropertyChanging("name");
                // Passing false marks the column as non-nullable, so SetValidValue throws a
                // ConstraintException for null. An empty string is accepted.
                _name = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("name");
                OnnameChanged();
            }
        }
        private global::System.String _name;
        partial void OnnameChanging(global::System.String value);
        partial void OnnameChanged();
    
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
                // Same non-null rule as name.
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
                // The version is held as text that System.Version can parse, for example "2.1.0".
                // GetEntity throws if the stored text does not parse.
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
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String info
        {
            get
            {
                return _info;
            }
            set
            {
                OninfoChanging(value);
                ReportPropertyChanging("info");
                // Passing true lets info be null, matching IsNullable=true on the attribute.
                _info = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("info");
                OninfoChanged();
            }
        }
        private global::System.String _info;
        partial void OninfoChanging(global::System.String value);
        partial void OninfoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<global::System.DateTime> deleted
        {
            get
            {
                return _deleted;
            }
            set
            {
                OndeletedChanging(value);
                ReportPropertyChanging("deleted");
                // A nullable DateTime passes through SetValidValue unchanged, and null is allowed.
                _deleted = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("deleted");
                OndeletedChanged();
            }
        }
        private Nullable<global::System.DateTime> _deleted;
        partial void OndeletedChanging(Nullable<global::System.DateTime> value);
        partial void OndeletedChanged();
        /// <summary>
        /// Tracked the same way as deleted. Neither timestamp is read by GetEntity or written by
        /// SetEntity, so the facade Server never carries them.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<global::System.DateTime> modify
        {
            get
            {
                return _modify;
            }
            set
            {
                OnmodifyChanging(value);
                ReportPropertyChanging("modify");
                _modify = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("modify");
                OnmodifyChanged();
            }
        }
        private Nullable<global::System.DateTime> _modify;
        partial void OnmodifyChanging(Nullable<global::System.DateTime> value);
        partial void OnmodifyChanged();

        #endregion
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationPropertyAttribute("FaceModel", "FK_Protocols_Servers", "Protocols")]
        public EntityCollection<Protocols> Protocols
        {
            get
            {
                // The relationship name and role must match the FK_Protocols_Servers association
                // in the model exactly. The collection lives in the RelationshipManager, not in a
                // field of this class.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Protocols>("FaceModel.FK_Protocols_Servers", "Protocols");
            }
            set
            {
                // A null assignment is ignored, so the relation cannot be dropped by setting null.
                // A non-null collection is handed to InitializeRelatedCollection. DataMember
                // includes this property in data-contract serialization, while XmlIgnore and
                // SoapIgnore keep it out of XML and SOAP serialization.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Protocols>("FaceModel.FK_Protocols_Servers", "Protocols", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationPropertyAttribute("FaceModel", "FK_Requests_Servers", "Requests")]
        public EntityCollection<Requests> Requests
        {
            get
            {
                // Same pattern as Protocols, on the FK_Requests_Servers association.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Requests>("FaceModel.FK_Requests_Servers", "Requests");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Requests>("FaceModel.FK_Requests_Servers", "Requests", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationPropertyAttribute("FaceModel", "FK_Users_Servers", "Users")]
        public EntityCollection<Users> Users
        {
            get
            {
                // Same pattern, on the FK_Users_Servers association.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Users>("FaceModel.FK_Users_Servers", "Users");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Users>("FaceModel.FK_Users_Servers", "Users", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationPropertyAttribute("FaceModel", "ServerDetectorLink", "FaceCaptures")]
        public EntityCollection<FaceCaptures> FaceCaptures
        {
            get
            {
                // This association is named ServerDetectorLink rather than following the FK_
                // naming of the others, so the string must stay exactly as the model declares it.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<FaceCaptures>("FaceModel.ServerDetectorLink", "FaceCaptures");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<FaceCaptures>("FaceModel.ServerDetectorLink", "FaceCaptures", value);
                }
            }
        }

        #endregion

        /// <summary>
        /// Создает из текущего объекта DB.<see cref="Server"/>
        /// </summary>
        /// <returns></returns>
        public Common.Facade.Server GetEntity(FaceModelContainer model)
        {
            // Copies the five mapped scalars into a new facade object. The entity itself is not
            // changed, and no related collection is loaded.
            var server = new Common.Facade.Server();
            server.Id = this.id;
            server.Info = this.info;
            server.Name = this.name;
            server.Vendor = this.vendor;           
            // new Version parses the stored text. For example, "2.1" gives major 2 and minor 1,
            // with build and revision left at -1. A single number such as "2", or any non-numeric
            // text, throws, so a row with such a version cannot be converted.
            server.Version = new Version(this.version);          

            return server;
        }

        /// <summary>
        /// Задает свойства текущего объекта на основе значений DB.<see cref="Server"/>
        /// </summary>
        /// <param name="value"></param>
        public void SetEntity(FaceModelContainer model, Common.Facade.Server value)
        {
            // The id is assigned first. Its setter ignores an unchanged value, so applying a
            // facade object with the same Id leaves the key and its notifications untouched.
            this.id = value.Id;
            this.info = value.Info;
            // Name and Vendor must not be null, or the setters throw. Info may be null.
            this.name = value.Name;
            this.vendor = value.Vendor;
            // value.Version must be non-null. Version.ToString emits only the components that were
            // set, so a Version parsed from "2.1" is stored back as "2.1" and round-trips through
            // GetEntity unchanged.
            this.version = value.Version.ToString();
        }
    }
}
