/*
 * Represents one stored user row of the FaceModel entity model and converts it to and from the
 * exchanged ProtocolData object. Scalar setters raise the entity change notifications in a fixed
 * order around the store, and navigation properties read and write related rows through the
 * relationship manager. GetEntity flattens the related photos, templates and info into one Details
 * array under the user's id. SetEntity walks such an array back, updating matched children by id
 * and attaching new ones. SetEntity assigns id before the children so that new child rows take the
 * new id as their parent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using DRAREREX.Misc;
using Drarerex.FaceRecognition.Common;
using Drarerex.FaceRecognition.DataBase.EF.Interface;
using Drarerex.FaceRecognition.Common.Facade;

namespace Drarerex.FaceRecognition.DataBase.EF
{
    [EdmEntityTypeAttribute(NamespaceName="FaceModel", Name="Users")]
    [Serializable]
    [DataContractAttribute(IsReference=true)]
    public partial class Users : EntityObject, IProtocolData, IDomainObject<Common.Facade.ProtocolData>, IDeletedObject, IGuidableDomainObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new Users object.
        /// </summary>
        /// <param name="id">Initial value of the id property.</param>
        /// <param name="server_id">Initial value of the server_id property.</param>
        /// <param name="timestamp">Initial value of the timestamp property.</param>
        public static Users CreateUsers(global::System.Guid id, global::System.Guid server_id, global::System.DateTime timestamp)
        {
            // The initializer goes through the property setters, so each value raises the change
            // notifications; deleted is left null.
            return new Users
                                       {
                                           id = id,
                                           server_id = server_id,
                                           timestamp = timestamp
                                       };
        }

        #endregion
        #region Primitive Properties
    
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
                // Unlike the other setters, id only reports a change when the value differs, so
                // SetEntity assigning the id a row already has raises nothing.
                if (_id != value)
                {
                    // Order matters: the changing hook and ReportPropertyChanging run while the
                    // old value is still stored, and the changed notifications run only after the
                    // new one is in place.
                    OnidChanging(value);
                    ReportPropertyChanging("id");
                    _id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("id");
                    OnidChanged();
                }
            }
        }
        private global::System.Guid _id;
        /// <summary>
        /// Partial hooks that another part of this partial class may implement; when none does, the
        /// calls in the setter do nothing.
        /// </summary>
        partial void OnidChanging(global::System.Guid value);
        partial void OnidChanged();
    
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
                // No equality guard here: assigning the same server id still raises both
                // notifications and both hooks.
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
        private global::System.DateTime _timestamp;
        partial void OntimestampChanging(global::System.DateTime value);
        partial void OntimestampChanged();
    
        /// <summary>
        /// The only nullable scalar; CreateUsers never sets it, so a new row starts with null here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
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
        /// Ignored by XML and SOAP serialization but kept as a data member; the getter returns the
        /// related collection from the relationship manager.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FaceModel", "FK_ProtocolsUsersLink_Users", "ProtocolsUsersLink")]
        public EntityCollection<ProtocolsUsersLink> ProtocolsUsersLink
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<ProtocolsUsersLink>("FaceModel.FK_ProtocolsUsersLink_Users", "ProtocolsUsersLink");
            }
            set
            {
                // A null assignment is silently ignored, so the collection can't be cleared by
                // setting it to null.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<ProtocolsUsersLink>("FaceModel.FK_ProtocolsUsersLink_Users", "ProtocolsUsersLink", value);
                }
            }
        }

        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FaceModel", "FK_Users_Servers", "Servers")]
        public Servers Servers
        {
            get
            {
                // Returns the Servers object held by the reference, or null when it holds none.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Servers>("FaceModel.FK_Users_Servers", "Servers").Value;
            }
            // Unlike ServersReference, this setter accepts null, which clears the reference.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Servers>("FaceModel.FK_Users_Servers", "Servers").Value = value;
            }
        }
        
        /// <summary>
        /// Hidden from designers; gives access to the reference object itself, e.g. to load it,
        /// while Servers only gives its value.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Servers> ServersReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Servers>("FaceModel.FK_Users_Servers", "Servers");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Servers>("FaceModel.FK_Users_Servers", "Servers", value);
                }
            }
        }

        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FaceModel", "FK_UserFirs_Users", "UserFirs")]
        public EntityCollection<UserFirs> UserFirs
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<UserFirs>("FaceModel.FK_UserFirs_Users", "UserFirs");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<UserFirs>("FaceModel.FK_UserFirs_Users", "UserFirs", value);
                }
            }
        }

        /// <summary>
        /// Zero or one info row per user; GetEntity and SetEntity treat null here as no info.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FaceModel", "FK_UserInfo_Users", "UserInfo")]
        public UserInfo UserInfo
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<UserInfo>("FaceModel.FK_UserInfo_Users", "UserInfo").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<UserInfo>("FaceModel.FK_UserInfo_Users", "UserInfo").Value = value;
            }
        }
        
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<UserInfo> UserInfoReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<UserInfo>("FaceModel.FK_UserInfo_Users", "UserInfo");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<UserInfo>("FaceModel.FK_UserInfo_Users", "UserInfo", value);
                }
            }
        }

        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FaceModel", "FK_UserPhotos_Users", "UserPhotos")]
        public EntityCollection<UserPhotos> UserPhotos
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<UserPhotos>("FaceModel.FK_UserPhotos_Users", "UserPhotos");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<UserPhotos>("FaceModel.FK_UserPhotos_Users", "UserPhotos", value);
                }
            }
        }

        /// <summary>
        /// Unlike the other relationships, this one is named UserGroup rather than following the
        /// FK_ pattern, so every lookup string here must keep FaceModel.UserGroup.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FaceModel", "UserGroup", "GroupList")]
        public GroupList GroupList
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<GroupList>("FaceModel.UserGroup", "GroupList").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<GroupList>("FaceModel.UserGroup", "GroupList").Value = value;
            }
        }
        
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<GroupList> GroupListReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<GroupList>("FaceModel.UserGroup", "GroupList");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<GroupList>("FaceModel.UserGroup", "GroupList", value);
                }
            }
        }

        #endregion

        /// <summary>
        /// Builds the exchanged data object: photos, then templates, then the person's info when
        /// there is one.
        /// </summary>
        public Common.Facade.ProtocolData GetEntity(FaceModelContainer model)
        {
            // Details keeps a fixed order: for two photos, one template and an info row, the array
            // holds four items, photos first and info last.
            var details = new List<Common.Facade.Details>();
            details.AddRange(UserPhotos.Select(photo => photo.GetEntity(model)));
            details.AddRange(UserFirs.Select(fir => fir.GetEntity(model)));
            if (UserInfo != null)
            {
                var info = UserInfo.GetEntity(model);
                // The info detail is stamped with the user's id whatever UserInfo.GetEntity set,
                // matching SetEntity, which creates a missing UserInfo under the user's id.
                info.Id = id;
                details.Add(info);
            }
            return new Common.Facade.ProtocolData()
                                         {
                                             Id = id,
                                             Timestamp = timestamp,
                                             Details = details.ToArray()
                                         };
        }

        /// <summary>
        /// The inverse of GetEntity. Photos and templates are matched by id and updated in place,
        /// new ones are attached; the person's info is kept under the person's id. A null value is
        /// rejected before any property is touched.
        /// </summary>
        public void SetEntity(FaceModelContainer model, Common.Facade.ProtocolData value)
        {            
            // Rejected before id and timestamp are written, so a null value leaves this object
            // unchanged.
            ParameterHelper.CheckNull(value);
            // Set before the loop: new child rows created below copy this id as their parent_id.
            id = value.Id;
            timestamp = value.Timestamp;
            // A null Details array counts as empty; children absent from the array are left in
            // place, since nothing is removed here.
            foreach (var detail in value.Details ?? new Common.Facade.Details[0])
            {
                // The three type checks are separate ifs, not else-if, so a detail matching more
                // than one type is applied in each matching branch.
                if (detail is Common.Facade.ImageData)
                {
                    // Matched by id among existing photos: with photo A stored and a detail array
                    // holding A and B, A is updated in place and a new row is added for B.
                    var photo = UserPhotos.FirstOrDefault(p => p.id == detail.Id);
                    if (photo == null)
                    {
                        // The new row gets the user id as parent before the photo's own SetEntity
                        // fills in the rest from the detail.
                        photo = new UserPhotos { parent_id = id };
                        UserPhotos.Add(photo);
                    }
                    photo.SetEntity(model, (Common.Facade.ImageData)detail);
                }
                if (detail is Common.Facade.FirData)
                {
                    // Templates follow the same rule as photos: update the row with the matching
                    // id, else add a new row under this user.
                    var fir = UserFirs.FirstOrDefault(f => f.id == detail.Id);
                    if (fir == null)
                    {
                        fir = new UserFirs { parent_id = id };
                        UserFirs.Add(fir);
                    }
                    fir.SetEntity(model, (Common.Facade.FirData)detail);
                }
                if (detail is Common.Facade.PersonDetails)
                {
                    // Only one info row exists per user, so several PersonDetails entries are each
                    // applied in turn to the same UserInfo.
                    if (UserInfo == null)
                    {
                        UserInfo = new UserInfo { id = id };
                    }
                    UserInfo.SetEntity(model, (Common.Facade.PersonDetails)detail);
                }
            }
        }
    }
}
