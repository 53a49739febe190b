/*
 * Defines the UserInfo entity, which holds optional name, surname, patronymic and info text for
 * one Users entity, and converts it to and from Common.Facade.PersonDetails. Setters use the same
 * tracked Changing-report-validate-report-Changed sequence as the other entities shown, and every
 * text column accepts null. GetEntity and SetEntity copy only the four text fields and never read
 * or write the id or the Users link. So the key has to come from CreateUserInfo or the id setter,
 * and the owner has to be linked through Users or UsersReference.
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
    [EdmEntityTypeAttribute(NamespaceName="FaceModel", Name="UserInfo")]
    public partial class UserInfo : EntityObject, Drarerex.FaceRecognition.DataBase.EF.Interface.IDomainObject<Common.Facade.PersonDetails>, Drarerex.FaceRecognition.DataBase.EF.Interface.IGuidableDomainObject
    {
        /// <summary>
        /// Create a new UserInfo object.
        /// </summary>
        /// <param name="id">Initial value of the id property.</param>
        public static UserInfo CreateUserInfo(global::System.Guid id)
        {
            // Only the key is required. All four text columns are nullable and start as null.
            UserInfo userInfo = new UserInfo();
            userInfo.id = id;
            return userInfo;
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
                // Equality guard on the key, so reassigning the current id raises no change
                // notifications.
                if (_id != value)
                {
                    // The Changing hook runs before the field write, so an implementation sees
                    // both the old _id and the incoming value.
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
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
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
                // Passing true allows null, so a PersonDetails with no Name is stored as null
                // rather than rejected. Surname, patronymic and info follow the same rule.
                _name = StructuralObject.SetValidValue(value, true);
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
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String surname
        {
            get
            {
                return _surname;
            }
            set
            {
                OnsurnameChanging(value);
                ReportPropertyChanging("surname");
                _surname = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("surname");
                OnsurnameChanged();
            }
        }
        private global::System.String _surname;
        partial void OnsurnameChanging(global::System.String value);
        partial void OnsurnameChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String patronymic
        {
            get
            {
                return _patronymic;
            }
            set
            {
                OnpatronymicChanging(value);
                ReportPropertyChanging("patronymic");
                _patronymic = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("patronymic");
                OnpatronymicChanged();
            }
        }
        private global::System.String _patronymic;
        partial void OnpatronymicChanging(global::System.String value);
        partial void OnpatronymicChanged();
    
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
                _info = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("info");
                OninfoChanged();
            }
        }
        private global::System.String _info;
        partial void OninfoChanging(global::System.String value);
        partial void OninfoChanged();

        #endregion

        #region Navigation Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationPropertyAttribute("FaceModel", "FK_UserInfo_Users", "Users")]
        public Users Users
        {
            get
            {
                // Returns null when the owning Users entity is not loaded or attached.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Users>("FaceModel.FK_UserInfo_Users", "Users").Value;
            }
            // Setting the Value links this row to a Users entity in the context, or unlinks it
            // when given null.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Users>("FaceModel.FK_UserInfo_Users", "Users").Value = value;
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
                // The EntityReference offers Load and IsLoaded for fetching the owner on demand.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Users>("FaceModel.FK_UserInfo_Users", "Users");
            }
            set
            {
                // Null assignments are ignored. A non-null reference goes to
                // InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Users>("FaceModel.FK_UserInfo_Users", "Users", value);
                }
            }
        }

        #endregion

        /// <summary>
        /// Создает из текущего объекта DB.<see cref="PersonDetails"/>
        /// </summary>
        /// <returns></returns>
        public Common.Facade.PersonDetails GetEntity(FaceModelContainer model)
        {
            // The returned PersonDetails holds the four text fields only. Nothing in it identifies
            // which UserInfo row or which owner it came from.
            return new Common.Facade.PersonDetails
            {
                Name = this.name,
                Surname = this.surname,
                Patronymic = this.patronymic,
                Info = this.info
            };
        }

        /// <summary>
        /// Задает свойства текущего объекта на основе значений DB.<see cref="PersonDetails"/>
        /// </summary>
        /// <param name="value"></param>
        public void SetEntity(FaceModelContainer model, Common.Facade.PersonDetails value)
        {
            // Any of these may be null. The id is not touched, so applying one PersonDetails to
            // two UserInfo objects gives them equal text but keeps their separate keys.
            this.name = value.Name;
            this.surname = value.Surname;
            this.patronymic = value.Patronymic;
            // Each of these setters raises its own change notifications even when the value is
            // unchanged, because only the key setter compares first.
            this.info = value.Info;
        }
    }
}
