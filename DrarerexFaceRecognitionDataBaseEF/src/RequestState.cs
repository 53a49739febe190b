/*
 * Defines the entity type for the RequestState table of the FaceModel model, as an Entity
 * Framework EntityObject whose fields the object context tracks. Each scalar setter runs its
 * partial Changing hook, reports the change, stores the value through
 * StructuralObject.SetValidValue, reports completion and then runs its Changed hook, in that
 * order. The key id is shared with the Requests row it belongs to, which is reached through the
 * FK_RequestState_Requests relationship. The partial class in RequestState.Domain.cs adds the
 * mapping to RequestDetails on top of these fields.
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
    [EdmEntityTypeAttribute(NamespaceName="FaceModel", Name="RequestState")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class RequestState : EntityObject
    {
        /// <summary>
        /// Create a new RequestState object.
        /// </summary>
        /// <param name="id">Initial value of the id property.</param>
        /// <param name="state">Initial value of the state property.</param>
        /// <param name="duration">Initial value of the duration property.</param>
        /// <param name="checked_faces">Initial value of the checked_faces property.</param>
        /// <param name="total_faces">Initial value of the total_faces property.</param>
        /// <param name="tag">Initial value of the tag property.</param>
        /// <param name="total_faces_removed">Initial value of the total_faces_removed property.</param>
        public static RequestState CreateRequestState(global::System.Guid id, int state, global::System.TimeSpan duration, int checked_faces, int total_faces, string tag, int total_faces_removed)
        {
            // The factory sets every non-nullable field, leaves author and
            // last_checked_protocol_time null, and does not attach the new object to any context.
            RequestState requestState = new RequestState();
            requestState.id = id;
            requestState.state = state;
            requestState.duration = duration;
            requestState.checked_faces = checked_faces;
            requestState.total_faces = total_faces;
            requestState.tag = tag;
            requestState.total_faces_removed = total_faces_removed;
            return requestState;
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
                // The key is written only when it differs, so assigning the same Guid again
                // reports no change and runs no hooks.
                if (_id != value)
                {
                    // The partial hook runs before the change is reported. If no partial body
                    // exists, C# removes the call at compile time.
                    OniddChanging(value);
                    // The Changing and Changed reports bracket the store so that EntityObject
                    // change tracking sees the edit; without them the new value would not be
                    // picked up as a modification.
                    ReportPropertyChanging("id");
                    // For value types SetValidValue just returns the value; only the string
                    // overloads below take a nullability flag.
                    _id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("id");
                    OniddChanged();
                }
            }
        }
        /// <summary>
        /// Backing field for the key. The two partial declarations are optional hooks that a
        /// partial class may implement to observe key changes.
        /// </summary>
        private global::System.Guid _id;
        partial void OniddChanging(global::System.Guid value);
        partial void OniddChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int state
        {
            get
            {
                return _state;
            }
            set
            {
                // Unlike id, state and the other non-key fields report a change on every
                // assignment, even when the value is equal.
                OnstateChanging(value);
                ReportPropertyChanging("state");
                _state = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("state");
                OnstateChanged();
            }
        }
        /// <summary>
        /// Holds the numeric ESearchState value that RequestState.Domain casts in both directions.
        /// </summary>
        private int _state;
        partial void OnstateChanging(int value);
        partial void OnstateChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.TimeSpan duration
        {
            get
            {
                return _duration;
            }
            set
            {
                OndurationChanging(value);
                ReportPropertyChanging("duration");
                _duration = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("duration");
                OndurationChanged();
            }
        }
        /// <summary>
        /// Stored as a TimeSpan and copied unchanged into and out of SearchState.Duration.
        /// </summary>
        private global::System.TimeSpan _duration;
        partial void OndurationChanging(global::System.TimeSpan value);
        partial void OndurationChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int checked_faces
        {
            get
            {
                return _checked_faces;
            }
            set
            {
                // The hook names spell the field as cheked, so a partial body must use exactly
                // these names to be called.
                Oncheked_facesChanging(value);
                ReportPropertyChanging("checked_faces");
                _checked_faces = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("checked_faces");
                Oncheked_facesChanged();
            }
        }
        /// <summary>
        /// Count of faces already checked, mapped to SearchState.CheckedItems.
        /// </summary>
        private int _checked_faces;
        partial void Oncheked_facesChanging(int value);
        partial void Oncheked_facesChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int total_faces
        {
            get
            {
                return _total_faces;
            }
            set
            {
                Ontotal_facesChanging(value);
                ReportPropertyChanging("total_faces");
                _total_faces = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("total_faces");
                Ontotal_facesChanged();
            }
        }
        /// <summary>
        /// Mapped to SearchState.TotalItems. No check here ties it to checked_faces.
        /// </summary>
        private int _total_faces;
        partial void Ontotal_facesChanging(int value);
        partial void Ontotal_facesChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> last_checked_protocol_time
        {
            get
            {
                return _last_checked_protocol_time;
            }
            set
            {
                Onlast_checked_protocol_timeChanging(value);
                ReportPropertyChanging("last_checked_protocol_time");
                _last_checked_protocol_time = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("last_checked_protocol_time");
                Onlast_checked_protocol_timeChanged();
            }
        }
        /// <summary>
        /// Null means no item time is recorded; the domain mapping reads it back as
        /// default(DateTime).
        /// </summary>
        private Nullable<global::System.DateTime> _last_checked_protocol_time;
        partial void Onlast_checked_protocol_timeChanging(Nullable<global::System.DateTime> value);
        partial void Onlast_checked_protocol_timeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string author
        {
            get
            {
                return _author;
            }
            set
            {
                OnauthorChanging(value);
                ReportPropertyChanging("author");
                // The true argument lets author be null, matching IsNullable=true on the
                // attribute.
                _author = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("author");
                OnauthorChanged();
            }
        }
        private string _author;
        partial void OnauthorChanging(string value);
        partial void OnauthorChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string tag
        {
            get
            {
                return _tag;
            }
            set
            {
                OntagChanging(value);
                ReportPropertyChanging("tag");
                // The false argument makes SetValidValue reject a null tag with an exception, so
                // RequestDetails.Criteria must not be null when SetEntity copies it.
                _tag = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("tag");
                OntagChanged();
            }
        }
        private string _tag;
        partial void OntagChanging(string value);
        partial void OntagChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int total_faces_removed
        {
            get
            {
                return _total_faces_removed;
            }
            set
            {
                Ontotal_faces_removedChanging(value);
                ReportPropertyChanging("total_faces_removed");
                _total_faces_removed = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("total_faces_removed");
                Ontotal_faces_removedChanged();
            }
        }
        /// <summary>
        /// Set by CreateRequestState and read by GetEntity as TotalProtocolsRemoved, but never
        /// written by SetEntity.
        /// </summary>
        private int _total_faces_removed;
        partial void Ontotal_faces_removedChanging(int value);
        partial void Ontotal_faces_removedChanged();

        #endregion
        #region Navigation Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("FaceModel", "FK_RequestState_Requests", "Requests")]
        public Requests Requests
        {
            get
            {
                // Resolves the related Requests row through the relationship manager, using the
                // FK_RequestState_Requests name and the Requests role. The result is null when no
                // related object is present.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Requests>("FaceModel.FK_RequestState_Requests", "Requests").Value;
            }
            // Assigning sets or clears the relationship through the same EntityReference that
            // RequestsReference returns.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Requests>("FaceModel.FK_RequestState_Requests", "Requests").Value = value;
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
                // Returns the EntityReference itself, which callers can use to load or inspect the
                // related Requests without going through Value.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Requests>("FaceModel.FK_RequestState_Requests", "Requests");
            }
            set
            {
                // A null assignment is ignored, so this setter cannot clear the relationship.
                // Assign Requests = null to do that.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Requests>("FaceModel.FK_RequestState_Requests", "Requests", value);
                }
            }
        }

        #endregion
    }
    
}
