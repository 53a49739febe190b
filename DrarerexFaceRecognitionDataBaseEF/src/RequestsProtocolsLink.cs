/*
 * Defines the entity type for the RequestsProtocolsLink table of the FaceModel model. It is an
 * Entity Framework EntityObject that links one request to one compared protocol with a similarity
 * score. Its key is the pair submitted_id and comparison_id, so a given request and protocol can
 * be linked only once. The Requests and Protocols navigations resolve the two ends through their
 * foreign-key relationships. RequestState.GetEntity counts these rows by submitted_id to report
 * found items.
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
    [EdmEntityTypeAttribute(NamespaceName="FaceModel", Name="RequestsProtocolsLink")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class RequestsProtocolsLink : EntityObject
    {
        /// <summary>
        /// Create a new RequestsProtocolsLink object.
        /// </summary>
        /// <param name="submitted_id">Initial value of the submitted_id property.</param>
        /// <param name="comparison_id">Initial value of the comparison_id property.</param>
        /// <param name="similarity">Initial value of the similarity property.</param>
        public static RequestsProtocolsLink CreateRequestsProtocolsLink(global::System.Guid submitted_id, global::System.Guid comparison_id, double similarity)
        {
            // The factory fills both key parts and the score; the navigations stay unset until the
            // context or a caller relates them.
            RequestsProtocolsLink requestsProtocolsLink = new RequestsProtocolsLink();
            requestsProtocolsLink.submitted_id = submitted_id;
            requestsProtocolsLink.comparison_id = comparison_id;
            requestsProtocolsLink.similarity = similarity;
            return requestsProtocolsLink;
        }
        #region Primitive Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid submitted_id
        {
            get
            {
                return _submitted_id;
            }
            set
            {
                // This is one part of a composite key, so, like comparison_id, it is reported only
                // when the value changes.
                if (_submitted_id != value)
                {
                    Onsubmitted_idChanging(value);
                    ReportPropertyChanging("submitted_id");
                    _submitted_id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("submitted_id");
                    Onsubmitted_idChanged();
                }
            }
        }
        /// <summary>
        /// Request side of the key. RequestState.GetEntity compares it with the state row's id,
        /// which equals the request id.
        /// </summary>
        private global::System.Guid _submitted_id;
        partial void Onsubmitted_idChanging(global::System.Guid value);
        partial void Onsubmitted_idChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid comparison_id
        {
            get
            {
                return _comparison_id;
            }
            set
            {
                if (_comparison_id != value)
                {
                    Oncomparison_idChanging(value);
                    ReportPropertyChanging("comparison_id");
                    _comparison_id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("comparison_id");
                    Oncomparison_idChanged();
                }
            }
        }
        /// <summary>
        /// Protocol side of the key, paired with submitted_id.
        /// </summary>
        private global::System.Guid _comparison_id;
        partial void Oncomparison_idChanging(global::System.Guid value);
        partial void Oncomparison_idChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public double similarity
        {
            get
            {
                return _similarity;
            }
            set
            {
                // Similarity is reported on every assignment, even when equal, and no range is
                // enforced here.
                OnsimilarityChanging(value);
                ReportPropertyChanging("similarity");
                _similarity = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("similarity");
                OnsimilarityChanged();
            }
        }
        /// <summary>
        /// Score for this request and protocol pair, stored as a double and never null.
        /// </summary>
        private double _similarity;
        partial void OnsimilarityChanging(double value);
        partial void OnsimilarityChanged();

        #endregion
        #region Navigation Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FaceModel", "FK_RequestsProtocolsLink_Protocols", "Protocols")]
        public Protocols Protocols
        {
            get
            {
                // Resolves the compared protocol through FK_RequestsProtocolsLink_Protocols. The
                // Comparison property in the LinkTable part returns this same value.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Protocols>("FaceModel.FK_RequestsProtocolsLink_Protocols", "Protocols").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Protocols>("FaceModel.FK_RequestsProtocolsLink_Protocols", "Protocols").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Protocols> ProtocolsReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Protocols>("FaceModel.FK_RequestsProtocolsLink_Protocols", "Protocols");
            }
            set
            {
                // Null is ignored; a non-null reference is attached through
                // InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Protocols>("FaceModel.FK_RequestsProtocolsLink_Protocols", "Protocols", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FaceModel", "FK_RequestsProtocolsLink_Requests", "Requests")]
        public Requests Requests
        {
            get
            {
                // Resolves the request end through FK_RequestsProtocolsLink_Requests, the same
                // relationship that Requests.RequestsProtocolsLink uses from the other side.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Requests>("FaceModel.FK_RequestsProtocolsLink_Requests", "Requests").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Requests>("FaceModel.FK_RequestsProtocolsLink_Requests", "Requests").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Requests> RequestsReference
        {
            get
            {
                // Exposes the reference object for loading or inspecting the request end.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Requests>("FaceModel.FK_RequestsProtocolsLink_Requests", "Requests");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Requests>("FaceModel.FK_RequestsProtocolsLink_Requests", "Requests", value);
                }
            }
        }

        #endregion
    }
    
}
