namespace Drarerex.FaceRecognition.DataBase.EF
{
    /// <summary>
    /// There are no comments for Drarerex.FaceRecognition.DataBase.EF.GroupList in the schema.
    /// </summary>
    /// <KeyProperties>
    /// id
    /// </KeyProperties>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="FaceModel", Name="GroupList")]
    public class GroupList : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject, global::Drarerex.FaceRecognition.DataBase.EF.Interface.IDomainObject<Drarerex.FaceRecognition.Common.Facade.MatchList>, global::Drarerex.FaceRecognition.DataBase.EF.Interface.IDeletedObject, global::Drarerex.FaceRecognition.DataBase.EF.Interface.IGuidableDomainObject
    {
        #region Factory Method
        /// <summary>
        /// Create a new GroupList object.
        /// </summary>
        /// <param name="id">Initial value of the id property.</param>
        /// <param name="name">Initial value of the name property.</param>
        public static GroupList CreateGroupList(global::System.Guid id, global::System.String name)
        {
            GroupList groupList = new GroupList();
            groupList.id = id;
            groupList.name = name;
            return groupList;
        }
        #endregion

        #region Primitive Properties

        private global::System.Guid _id;

        /// <summary>
        /// There are no comments for id in the schema.
        /// </summary>
        /// <KeyProperty>
        /// true
        /// </KeyProperty>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public global::System.Guid id
        {
            get
            {
                return _id;
            }
            set
            {
                if (_id != value)
                {
                    ReportPropertyChanging("id");
                    _id = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("id");
                }
            }
        }

        private global::System.String _name;

        /// <summary>
        /// There are no comments for name in the schema.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.String name
        {
            get
            {
                return _name;
            }
            set
            {
                ReportPropertyChanging("name");
                _name = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("name");
            }
        }

        private global::System.String _info;

        /// <summary>
        /// There are no comments for info in the schema.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.String info
        {
            get
            {
                return _info;
            }
            set
            {
                ReportPropertyChanging("info");
                _info = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("info");
            }
        }

        private global::System.Nullable<global::System.DateTime> _deleted;

        /// <summary>
        /// There are no comments for deleted in the schema.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.DateTime> deleted
        {
            get
            {
                return _deleted;
            }
            set
            {
                ReportPropertyChanging("deleted");
                _deleted = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("deleted");
            }
        }

        #endregion


        #region Navigation Properties

        /// <summary>
        /// There are no comments for Users in the schema.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FaceModel", "UserGroup", "Users")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityCollection<Users> Users
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Users>("FaceModel.UserGroup", "Users");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Users>("FaceModel.UserGroup", "Users", value);
                }
            }
        }
        #endregion

        public global::Drarerex.FaceRecognition.Common.Facade.MatchList GetEntity(FaceModelContainer model)
        {
            global::Drarerex.FaceRecognition.Common.Facade.MatchList list = new global::Drarerex.FaceRecognition.Common.Facade.MatchList();

            list.Id = this.id;
            list.Info = this.info;
            list.Name = this.name;

            return list;
        }

        public void SetEntity(FaceModelContainer model, global::Drarerex.FaceRecognition.Common.Facade.MatchList value)
        {
            this.id = value.Id;
            this.info = value.Info;
            this.name = value.Name;
        }
    }
    
    /// <summary>
    /// There are no comments for Drarerex.FaceRecognition.DataBase.EF.ProtocolFirs in the schema.
    /// </summary>
    /// <KeyProperties>
    /// id
    /// </KeyProperties>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="FaceModel", Name="ProtocolFirs")]
    public class ProtocolFirs : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject, global::Drarerex.FaceRecognition.DataBase.EF.Interface.IDomainObject<Drarerex.FaceRecognition.Common.Facade.FirData>, global::Drarerex.FaceRecognition.DataBase.EF.Interface.IGuidableDomainObject
    {
        #region Factory Method
        /// <summary>
        /// Create a new ProtocolFirs object.
        /// </summary>
        /// <param name="id">Initial value of the id property.</param>
        /// <param name="parent_id">Initial value of the parent_id property.</param>
        /// <param name="data">Initial value of the data property.</param>
        /// <param name="vendor">Initial value of the vendor property.</param>
        /// <param name="version">Initial value of the version property.</param>
        /// <param name="confidence">Initial value of the confidence property.</param>
        public static ProtocolFirs CreateProtocolFirs(global::System.Guid id, global::System.Guid parent_id, global::System.Byte[] data, global::System.String vendor, global::System.String version, global::System.Double confidence)
        {
            ProtocolFirs protocolFirs = new ProtocolFirs();
            protocolFirs.id = id;
            protocolFirs.parent_id = parent_id;
            protocolFirs.data = data;
            protocolFirs.vendor = vendor;
            protocolFirs.version = version;
            protocolFirs.confidence = confidence;
            return protocolFirs;
        }
        #endregion


        #region Primitive Properties
        private global::System.Guid _id;

        /// <summary>
        /// There are no comments for id in the schema.
        /// </summary>
        /// <KeyProperty>
        /// true
        /// </KeyProperty>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public global::System.Guid id
        {
            get
            {
                return _id;
            }
            set
            {
                if (_id != value)
                {
                    ReportPropertyChanging("id");
                    _id = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("id");
                }
            }
        }

        private global::System.Guid _parent_id;

        /// <summary>
        /// There are no comments for parent_id in the schema.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Guid parent_id
        {
            get
            {
                return _parent_id;
            }
            set
            {
                ReportPropertyChanging("parent_id");
                _parent_id = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("parent_id");
            }
        }

        private global::System.Byte[] _data;

        /// <summary>
        /// There are no comments for data in the schema.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Byte[] data
        {
            get
            {
                return global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.GetValidValue(_data);
            }
            set
            {
                ReportPropertyChanging("data");
                _data = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("data");
            }
        }

        private global::System.String _tags;

        /// <summary>
        /// There are no comments for tags in the schema.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.String tags
        {
            get
            {
                return _tags;
            }
            set
            {
                ReportPropertyChanging("tags");
                _tags = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("tags");
            }
        }

        private global::System.String _vendor;

        /// <summary>
        /// There are no comments for vendor in the schema.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.String vendor
        {
            get
            {
                return _vendor;
            }
            set
            {
                ReportPropertyChanging("vendor");
                _vendor = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("vendor");
            }
        }

        private global::System.String _version;

        /// <summary>
        /// There are no comments for version in the schema.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.String version
        {
            get
            {
                return _version;
            }
            set
            {
                ReportPropertyChanging("version");
                _version = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("version");
            }
        }

        private global::System.Double _confidence;

        /// <summary>
        /// There are no comments for confidence in the schema.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Double confidence
        {
            get
            {
                return _confidence;
            }
            set
            {
                ReportPropertyChanging("confidence");
                _confidence = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("confidence");
            }
        }

        #endregion



        #region Navigation Properties

        /// <summary>
        /// There are no comments for Protocols in the schema.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FaceModel", "FK_ProtocolFirs_Protocols", "Protocols")]
        public Protocols Protocols
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Protocols>("FaceModel.FK_ProtocolFirs_Protocols", "Protocols").Value;
            }
            set
            {
                ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Protocols>("FaceModel.FK_ProtocolFirs_Protocols", "Protocols").Value = value;
            }
        }
        /// <summary>
        /// There are no comments for Protocols in the schema.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityReference<Protocols> ProtocolsReference
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Protocols>("FaceModel.FK_ProtocolFirs_Protocols", "Protocols");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Protocols>("FaceModel.FK_ProtocolFirs_Protocols", "Protocols", value);
                }
            }
        }
        #endregion

        public global::Drarerex.FaceRecognition.Common.Facade.FirData GetEntity(FaceModelContainer model)
        {
            global::Drarerex.FaceRecognition.Common.Facade.FirData data = new global::Drarerex.FaceRecognition.Common.Facade.FirData();

            data.Confidence = this.confidence;
            data.Data = this.data;
            data.Id = this.id;
            data.Tags = this.tags;
            data.Vendor = this.vendor;
            data.Version = new System.Version(this.version);
            data.ProtocolTimestamp = this.Protocols.timestamp;

            return data;
        }

        public void SetEntity(FaceModelContainer mode, global::Drarerex.FaceRecognition.Common.Facade.FirData value)
        {
            this.confidence = value.Confidence;
            this.data = value.Data;
            this.id = value.Id;
            this.tags = value.Tags;
            this.vendor = value.Vendor;
            this.version = value.Version.ToString();
        }
    }
    
    /// <summary>
    /// There are no comments for Drarerex.FaceRecognition.DataBase.EF.ProtocolPhotos in the schema.
    /// </summary>
    /// <KeyProperties>
    /// id
    /// </KeyProperties>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="FaceModel", Name="ProtocolPhotos")]
    public class ProtocolPhotos : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject, global::Drarerex.FaceRecognition.DataBase.EF.Interface.IDomainObject<Drarerex.FaceRecognition.Common.Facade.ImageData>, global::Drarerex.FaceRecognition.DataBase.EF.Interface.IGuidableDomainObject
    {
        #region Factory Method
        /// <summary>
        /// Create a new ProtocolPhotos object.
        /// </summary>
        /// <param name="id">Initial value of the id property.</param>
        /// <param name="parent_id">Initial value of the parent_id property.</param>
        /// <param name="data">Initial value of the data property.</param>
        public static ProtocolPhotos CreateProtocolPhotos(global::System.Guid id, global::System.Guid parent_id, global::System.Byte[] data)
        {
            ProtocolPhotos protocolPhotos = new ProtocolPhotos();
            protocolPhotos.id = id;
            protocolPhotos.parent_id = parent_id;
            protocolPhotos.data = data;
            return protocolPhotos;
        }
        #endregion


        #region Primitive Properties
        private global::System.Guid _id;

        /// <summary>
        /// There are no comments for id in the schema.
        /// </summary>
        /// <KeyProperty>
        /// true
        /// </KeyProperty>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public global::System.Guid id
        {
            get
            {
                return _id;
            }
            set
            {
                if (_id != value)
                {
                    ReportPropertyChanging("id");
                    _id = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("id");
                }
            }
        }

        private global::System.Guid _parent_id;

        /// <summary>
        /// There are no comments for parent_id in the schema.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Guid parent_id
        {
            get
            {
                return _parent_id;
            }
            set
            {
                ReportPropertyChanging("parent_id");
                _parent_id = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("parent_id");
            }
        }

        private global::System.Byte[] _data;

        /// <summary>
        /// There are no comments for data in the schema.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Byte[] data
        {
            get
            {
                return global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.GetValidValue(_data);
            }
            set
            {
                ReportPropertyChanging("data");
                _data = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("data");
            }
        }
        #endregion



        #region Navigation Properties

        /// <summary>
        /// There are no comments for Protocols in the schema.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("FaceModel", "FK_ProtocolPhotos_Protocols", "Protocols")]
        public Protocols Protocols
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Protocols>("FaceModel.FK_ProtocolPhotos_Protocols", "Protocols").Value;
            }
            set
            {
                ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Protocols>("FaceModel.FK_ProtocolPhotos_Protocols", "Protocols").Value = value;
            }
        }
        /// <summary>
        /// There are no comments for Protocols in the schema.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityReference<Protocols> ProtocolsReference
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Protocols>("FaceModel.FK_ProtocolPhotos_Protocols", "Protocols");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Protocols>("FaceModel.FK_ProtocolPhotos_Protocols", "Protocols", value);
                }
            }
        }
        #endregion

        public global::Drarerex.FaceRecognition.Common.Facade.ImageData GetEntity(FaceModelContainer model)
        {
            global::Drarerex.FaceRecognition.Common.Facade.ImageData data = new global::Drarerex.FaceRecognition.Common.Facade.ImageData();

            data.Id = this.id;
            data.Image = this.data;

            return data;
        }

        public void SetEntity(FaceModelContainer model, global::Drarerex.FaceRecognition.Common.Facade.ImageData value)
        {
            this.id = value.Id;
            this.data = value.Image;
        }
    }
}
