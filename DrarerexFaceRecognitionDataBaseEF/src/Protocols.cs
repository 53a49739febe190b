/*
 * Defines two Entity Framework entity classes: a protocol record, and a link row that ties it to
 * users with a similarity score. Every scalar setter wraps the field write in
 * ReportPropertyChanging/ReportPropertyChanged so the context's change tracker sees edits. Each
 * navigation property resolves through the RelationshipManager by an association name and role in
 * the "FaceModel" namespace. Protocols also converts to and from the ProtocolData domain object.
 * GetEntity flattens its photos, FIRs, face capture and categories into one Details array, and
 * SetEntity walks such an array back onto the entity, reusing child rows that match by id.
 */
namespace Drarerex.FaceRecognition.DataBase.EF
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Linq;
    using System.Xml.Serialization;
    using DRAREREX.Misc;
    using System.Runtime.Serialization;
    using Drarerex.FaceRecognition.Common.Facade;
    using Drarerex.FaceRecognition.DataBase.EF.Interface;

    /// <summary>
    /// Join entity between Protocols and Users that carries a similarity value. Its key is the pair
    /// submitted_id and comparison_id, the two properties marked EntityKeyProperty = true, so one
    /// protocol and one user can appear in only one row.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    [EdmEntityTypeAttribute(NamespaceName = "FaceModel", Name = "ProtocolsUsersLink")]
    public class ProtocolsUsersLink : EntityObject, ILinkTable<Users>
    {
        private Guid _submitted_id;
        private Guid _comparison_id;
        private double _similarity;

        /// <summary>
        /// Sets only the three scalar columns. The navigation references stay unset and the new
        /// object is not attached to any context until the caller adds it.
        /// </summary>
        public static ProtocolsUsersLink CreateProtocolsUsersLink(Guid submitted_id, Guid comparison_id, double similarity)
        {
            var link = new ProtocolsUsersLink();
            link.submitted_id = submitted_id;
            link.comparison_id = comparison_id;
            link.similarity = similarity;
            return link;
        }

        [DataMember]
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid submitted_id
        {
            get { return _submitted_id; }
            set
            {
                // Assigning the value a key already holds returns early, so no change is reported
                // for a key member that did not actually change.
                if (_submitted_id == value)
                {
                    return;
                }
                ReportPropertyChanging("submitted_id");
                _submitted_id = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("submitted_id");
            }
        }

        [DataMember]
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid comparison_id
        {
            get { return _comparison_id; }
            set
            {
                if (_comparison_id == value)
                {
                    return;
                }
                ReportPropertyChanging("comparison_id");
                _comparison_id = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("comparison_id");
            }
        }

        [DataMember]
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public double similarity
        {
            get { return _similarity; }
            set
            {
                // This non-key setter has no equality check, so assigning the same value still
                // raises both change notifications.
                ReportPropertyChanging("similarity");
                _similarity = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("similarity");
            }
        }

        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("FaceModel", "FK_ProtocolsUsersLink_Protocols", "Protocols")]
        public Protocols Protocols
        {
            // Returns ProtocolsReference.Value, which is null when the related protocol has not
            // been loaded or set.
            get { return ProtocolsReference.Value; }
            set { ProtocolsReference.Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<Protocols> ProtocolsReference
        {
            get
            {
                // The association name and role here must match the
                // EdmRelationshipNavigationProperty attribute on Protocols, or the
                // RelationshipManager will not find the relationship.
                return ((IEntityWithRelationships) this).RelationshipManager
                    .GetRelatedReference<Protocols>("FaceModel.FK_ProtocolsUsersLink_Protocols", "Protocols");
            }
            set
            {
                // A null assignment is ignored, so the existing reference object stays in place
                // rather than being cleared.
                if (value != null)
                {
                    ((IEntityWithRelationships) this).RelationshipManager
                        .InitializeRelatedReference("FaceModel.FK_ProtocolsUsersLink_Protocols", "Protocols", value);
                }
            }
        }

        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("FaceModel", "FK_ProtocolsUsersLink_Users", "Users")]
        public Users Users
        {
            get { return UsersReference.Value; }
            set { UsersReference.Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<Users> UsersReference
        {
            get
            {
                // Same pattern as ProtocolsReference, but for the FK_ProtocolsUsersLink_Users
                // association with the "Users" role.
                return ((IEntityWithRelationships) this).RelationshipManager
                    .GetRelatedReference<Users>("FaceModel.FK_ProtocolsUsersLink_Users", "Users");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships) this).RelationshipManager
                        .InitializeRelatedReference("FaceModel.FK_ProtocolsUsersLink_Users", "Users", value);
                }
            }
        }

        /// <summary>
        /// Read-only alias that returns the same object as the Users navigation property. It has no
        /// setter and adds no lookup of its own.
        /// </summary>
        public Users Comparison
        {
            get { return Users; }
        }
    }

    /// <summary>
    /// Protocol entity keyed by id. It carries a server id, a timestamp and a nullable deleted
    /// time, and owns collections of photos, FIRs, user links, request links and categories, plus
    /// optional face capture and server references.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    [EdmEntityTypeAttribute(NamespaceName = "FaceModel", Name = "Protocols")]
    public class Protocols : EntityObject, IProtocolData, IDomainObject<ProtocolData>, IDeletedObject, IGuidableDomainObject
    {
        private Guid _id;
        private Guid _server_id;
        private DateTime _timestamp;
        private DateTime? _deleted;

        /// <summary>
        /// Sets id, server_id and timestamp only. The deleted column and all relationships are left
        /// at their defaults.
        /// </summary>
        public static Protocols CreateProtocols(Guid id, Guid server_id, DateTime timestamp)
        {
            var protocol = new Protocols();
            protocol.id = id;
            protocol.server_id = server_id;
            protocol.timestamp = timestamp;
            return protocol;
        }

        [DataMember]
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid id
        {
            get { return _id; }
            set
            {
                // id is the only key member of this entity, and like the link's keys it skips
                // notifications when the value is unchanged.
                if (_id == value)
                {
                    return;
                }
                ReportPropertyChanging("id");
                _id = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("id");
            }
        }

        [DataMember]
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid server_id
        {
            get { return _server_id; }
            set
            {
                ReportPropertyChanging("server_id");
                _server_id = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("server_id");
            }
        }

        [DataMember]
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public DateTime timestamp
        {
            get { return _timestamp; }
            set
            {
                ReportPropertyChanging("timestamp");
                _timestamp = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("timestamp");
            }
        }

        /// <summary>
        /// The only nullable scalar column on this entity (IsNullable = true). Null passes through
        /// SetValidValue and is stored as no value.
        /// </summary>
        [DataMember]
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? deleted
        {
            get { return _deleted; }
            set
            {
                ReportPropertyChanging("deleted");
                _deleted = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("deleted");
            }
        }

        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("FaceModel", "FK_ProtocolFirs_Protocols", "ProtocolFirs")]
        public EntityCollection<ProtocolFirs> ProtocolFirs
        {
            get
            {
                // Returns the live EntityCollection owned by the RelationshipManager. Adding to or
                // removing from it changes the relationship directly rather than a copy.
                return ((IEntityWithRelationships) this).RelationshipManager
                    .GetRelatedCollection<ProtocolFirs>("FaceModel.FK_ProtocolFirs_Protocols", "ProtocolFirs");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships) this).RelationshipManager
                        .InitializeRelatedCollection("FaceModel.FK_ProtocolFirs_Protocols", "ProtocolFirs", value);
                }
            }
        }

        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("FaceModel", "FK_ProtocolPhotos_Protocols", "ProtocolPhotos")]
        public EntityCollection<ProtocolPhotos> ProtocolPhotos
        {
            get
            {
                return ((IEntityWithRelationships) this).RelationshipManager
                    .GetRelatedCollection<ProtocolPhotos>("FaceModel.FK_ProtocolPhotos_Protocols", "ProtocolPhotos");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships) this).RelationshipManager
                        .InitializeRelatedCollection("FaceModel.FK_ProtocolPhotos_Protocols", "ProtocolPhotos", value);
                }
            }
        }

        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("FaceModel", "FK_Protocols_Servers", "Servers")]
        public Servers Servers
        {
            get { return ServersReference.Value; }
            set { ServersReference.Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<Servers> ServersReference
        {
            get
            {
                return ((IEntityWithRelationships) this).RelationshipManager
                    .GetRelatedReference<Servers>("FaceModel.FK_Protocols_Servers", "Servers");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships) this).RelationshipManager
                        .InitializeRelatedReference("FaceModel.FK_Protocols_Servers", "Servers", value);
                }
            }
        }

        /// <summary>
        /// Link rows to users are exposed here but are not read by GetEntity or written by
        /// SetEntity.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("FaceModel", "FK_ProtocolsUsersLink_Protocols", "ProtocolsUsersLink")]
        public EntityCollection<ProtocolsUsersLink> ProtocolsUsersLink
        {
            get
            {
                return ((IEntityWithRelationships) this).RelationshipManager
                    .GetRelatedCollection<ProtocolsUsersLink>("FaceModel.FK_ProtocolsUsersLink_Protocols", "ProtocolsUsersLink");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships) this).RelationshipManager
                        .InitializeRelatedCollection("FaceModel.FK_ProtocolsUsersLink_Protocols", "ProtocolsUsersLink", value);
                }
            }
        }

        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("FaceModel", "FK_RequestsProtocolsLink_Protocols", "RequestsProtocolsLink")]
        public EntityCollection<RequestsProtocolsLink> RequestsProtocolsLink
        {
            get
            {
                return ((IEntityWithRelationships) this).RelationshipManager
                    .GetRelatedCollection<RequestsProtocolsLink>("FaceModel.FK_RequestsProtocolsLink_Protocols", "RequestsProtocolsLink");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships) this).RelationshipManager
                        .InitializeRelatedCollection("FaceModel.FK_RequestsProtocolsLink_Protocols", "RequestsProtocolsLink", value);
                }
            }
        }

        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("FaceModel", "ProtocolsCategoriesLink", "Categories")]
        public EntityCollection<Categories> Categories
        {
            get
            {
                return ((IEntityWithRelationships) this).RelationshipManager
                    .GetRelatedCollection<Categories>("FaceModel.ProtocolsCategoriesLink", "Categories");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships) this).RelationshipManager
                        .InitializeRelatedCollection("FaceModel.ProtocolsCategoriesLink", "Categories", value);
                }
            }
        }

        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("FaceModel", "ProtocolFaceCaptures", "FaceCaptures")]
        public FaceCaptures FaceCaptures
        {
            // Returns null when no face capture is related or loaded. GetEntity and SetEntity both
            // rely on that null to mean "no face capture".
            get { return FaceCapturesReference.Value; }
            set { FaceCapturesReference.Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<FaceCaptures> FaceCapturesReference
        {
            get
            {
                return ((IEntityWithRelationships) this).RelationshipManager
                    .GetRelatedReference<FaceCaptures>("FaceModel.ProtocolFaceCaptures", "FaceCaptures");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships) this).RelationshipManager
                        .InitializeRelatedReference("FaceModel.ProtocolFaceCaptures", "FaceCaptures", value);
                }
            }
        }

        /// <summary>
        /// Builds the domain object in a fixed order: photos, FIRs, one ProtocolDetails for the
        /// face capture, then categories. For example, 2 photos, 1 FIR, a face capture and 3
        /// categories give a 7-element Details array in that order. The model is handed to each
        /// child's own GetEntity. User and request links are not included in the result.
        /// </summary>
        public ProtocolData GetEntity(FaceModelContainer model)
        {
            var details = new List<Details>();

            if (ProtocolPhotos.Count > 0)
            {
                details.AddRange(ProtocolPhotos.Select(photo => photo.GetEntity(model)));
            }

            if (ProtocolFirs.Count > 0)
            {
                details.AddRange(ProtocolFirs.Select(fir => fir.GetEntity(model)));
            }

            if (FaceCaptures != null)
            {
                // The face capture is returned as a ProtocolDetails that holds the protocol's own
                // id plus the capture's id, not as the capture data itself.
                details.Add(new ProtocolDetails
                                {
                                    Id = id,
                                    FaceCaptureId = FaceCaptures.id
                                });
            }
            // No Count guard is used here; an empty Categories collection simply adds nothing.
            details.AddRange(Categories.Select(category => category.GetEntity(model)));
            return new ProtocolData
                       {
                           Id = id,
                           Timestamp = timestamp,
                           Details = details.ToArray()
                       };
        }

        /// <summary>
        /// Overwrites this entity from value. The face capture and the categories are reset and
        /// rebuilt from Details. Photos and FIRs are matched by id and then updated or added, so an
        /// existing photo or FIR whose id is absent from value is kept.
        /// </summary>
        public void SetEntity(FaceModelContainer model, ProtocolData value)
        {
            ParameterHelper.CheckNull(value);

            // Clearing first means that after the call, only the face capture and categories named
            // in value remain related.
            FaceCaptures = null;
            Categories.Clear();

            // id is assigned before the loop so that any new child photo or FIR gets the incoming
            // id as its parent_id.
            id = value.Id;
            timestamp = value.Timestamp;

            // If Details is null or empty, the protocol ends with no face capture and no
            // categories, and its photos and FIRs are left as they were.
            if (value.Details != null && value.Details.Count() > 0)
            {
                foreach (Details data in value.Details)
                {
                    // The type checks are separate ifs, not else-if, so each detail is tested
                    // against every branch. ImageData, FirData and ProtocolDetails use `is`, which
                    // also matches subclasses.
                    if (data is ImageData)
                    {
                        // Searches only the photos already in the collection. When none matches, a
                        // new child is created with parent_id set and added, and then the child's
                        // SetEntity fills in the rest.
                        var detailPhotos = ProtocolPhotos.Where(photo => photo.id == data.Id).FirstOrDefault();
                        if (detailPhotos == null)
                        {
                            detailPhotos = new ProtocolPhotos () {parent_id = this.id};
                                ProtocolPhotos.Add(detailPhotos);
                        }
                        detailPhotos.SetEntity(model, (ImageData) data);
                    }

                    if (data is FirData)
                    {
                        // Same match-or-create step as for photos, applied to the FIR collection.
                        var firDetail = ProtocolFirs.Where(fir => fir.id == data.Id).FirstOrDefault();
                        if (firDetail == null)
                        {
                            firDetail = new ProtocolFirs
                                     {
                                         parent_id = id,
                                     };
                            ProtocolFirs.Add(firDetail);
                        }
                        firDetail.SetEntity(model, (FirData) data);
                    }
                    
                    if (data is ProtocolDetails)
                    {
                        // Looks up the capture in the context by FaceCaptureId. An unknown id
                        // yields null and leaves no face capture. If several ProtocolDetails are
                        // present, the last one wins.
                        FaceCaptures = model.FaceCaptures.Where(w => w.id == ((ProtocolDetails) data).FaceCaptureId).FirstOrDefault();
                    }

                    // An exact type comparison, unlike the `is` checks above, so an instance of a
                    // class derived from Category is skipped here.
                    if (data.GetType() == typeof(Category))
                    {
                        var categoryData = (Category) data;
                        // Reuses a category from the context when one has the same id. Otherwise a
                        // new Categories object is created, and either way the incoming data is
                        // copied onto it.
                        var category = model.Categories
                            .Where(w => w.id == categoryData.Id)
                            .FirstOrDefault();
                        if (category == null)
                        {
                            category = new Categories();
                        }
                        category.SetEntity(model, categoryData);

                        // Because Categories was cleared at the start, this relates only the
                        // categories listed in value, each in the order it appears.
                        Categories.Add(category);
                    }
                }
            }
        }
    }
}
