/*
 * Defines the UserPhotos entity, which stores one image as a byte array for a Users entity, and
 * converts it to and from Common.Facade.ImageData. Setters run the tracked sequence: Changing
 * hook, ReportPropertyChanging, SetValidValue, ReportPropertyChanged and Changed hook. Only the id
 * and the image bytes cross the mapping in GetEntity and SetEntity. parent_id and the Users
 * reference are left to the caller.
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
    [EdmEntityTypeAttribute(NamespaceName="FaceModel", Name="UserPhotos")]
    public partial class UserPhotos : EntityObject, Drarerex.FaceRecognition.DataBase.EF.Interface.IDomainObject<Common.Facade.ImageData>, Drarerex.FaceRecognition.DataBase.EF.Interface.IGuidableDomainObject
    {
        /// <summary>
        /// Create a new UserPhotos object.
        /// </summary>
        /// <param name="id">Initial value of the id property.</param>
        /// <param name="parent_id">Initial value of the parent_id property.</param>
        /// <param name="data">Initial value of the data property.</param>
        public static UserPhotos CreateUserPhotos(global::System.Guid id, global::System.Guid parent_id, global::System.Byte[] data)
        {
            // All three columns are non-nullable. A null data array throws from its setter before
            // the object is returned.
            UserPhotos userPhotos = new UserPhotos();
            userPhotos.id = id;
            userPhotos.parent_id = parent_id;
            userPhotos.data = data;
            return userPhotos;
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
                // Reassigning the current id is a no-op, which lets SetEntity pass an unchanged Id
                // without raising notifications or running the hooks.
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
                // The parent_id hooks are named OnparentChanging and OnparentChanged, so an
                // implementation elsewhere in the partial class must use those names.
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
                // The getter passes the stored array through GetValidValue rather than returning
                // the field directly.
                return StructuralObject.GetValidValue(_data);
            }
            set
            {
                OndataChanging(value);
                ReportPropertyChanging("data");
                // Passing false rejects a null array, while an empty array is accepted.
                _data = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("data");
                OndataChanged();
            }
        }
        private global::System.Byte[] _data;
        partial void OndataChanging(global::System.Byte[] value);
        partial void OndataChanged();

        #endregion
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationPropertyAttribute("FaceModel", "FK_UserPhotos_Users", "Users")]
        public Users Users
        {
            get
            {
                // Null when the owning Users entity is not loaded or attached.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Users>("FaceModel.FK_UserPhotos_Users", "Users").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Users>("FaceModel.FK_UserPhotos_Users", "Users").Value = value;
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
                // The EntityReference offers Load and IsLoaded for fetching the owner.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Users>("FaceModel.FK_UserPhotos_Users", "Users");
            }
            set
            {
                // Null is ignored. A non-null reference goes to InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Users>("FaceModel.FK_UserPhotos_Users", "Users", value);
                }
            }
        }

        #endregion

        /// <summary>
        /// Создает из текущего объекта DB.<see cref="ImageData"/>
        /// </summary>
        /// <returns></returns>
        public Common.Facade.ImageData GetEntity(FaceModelContainer model)
        {
            // Only the id and the image bytes are read. Neither parent_id nor the owner is
            // touched, so the Users reference need not be loaded here.
            var imageData = new Common.Facade.ImageData();
            imageData.Id = this.id;
            // The facade calls the bytes Image while the entity calls them data.
            imageData.Image = this.data;

            return imageData;
        }

        /// <summary>
        /// Задает свойства текущего объекта на основе значений DB.<see cref="ImageData"/>
        /// </summary>
        /// <param name="value"></param>
        public void SetEntity(FaceModelContainer model, Common.Facade.ImageData value)
        {
            // The id is assigned first. Image must be non-null because data is non-nullable, and
            // parent_id stays as it was.
            this.id = value.Id;
            this.data = value.Image;
        }
    }
}
