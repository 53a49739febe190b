/*
 * Keeps one face-detector row as an Entity Framework entity and maps it to and from the
 * FaceDetector domain object. Each scalar setter runs its partial On...Changing hook, reports the
 * change to the owning context's tracker, stores the checked value and then reports completion, in
 * that order, so SaveChanges sees the edit. The navigation properties find related rows through
 * the relationship manager by association and role name. The owning camera comes through
 * FK_FaceCaptures_Cams, whose key column is parent_id, and servers and protocols come through
 * their link associations. GetEntity reaches through that camera reference, so it relies on the
 * related Cams row being loaded or loadable by the context.
 */
namespace Drarerex.FaceRecognition.DataBase.EF
{
	using System;
	using System.ComponentModel;
	using System.Data.Entity.Core.Objects.DataClasses;
	using System.Runtime.Serialization;
	using System.Xml.Serialization;
	using Interface;
	using Drarerex.FaceRecognition.Common.Facade;

	[EdmEntityTypeAttribute(NamespaceName="FaceModel", Name="FaceCaptures")]
	[Serializable()]
	[DataContractAttribute(IsReference=true)]
	public partial class FaceCaptures : EntityObject, IDomainObject<FaceDetector>, IDeletedObject, IGuidableDomainObject
	{
		#region Factory Method
	
		/// <summary>
		/// Create a new FaceCaptures object.
		/// </summary>
		/// <param name="id">Initial value of the id property.</param>
		/// <param name="parent_id">Initial value of the parent_id property.</param>
		/// <param name="name">Initial value of the name property.</param>
		/// <param name="ext_id">Initial value of the ext_id property.</param>
		public static FaceCaptures CreateFaceCaptures(global::System.Guid id, global::System.Guid parent_id, global::System.String name, global::System.String ext_id)
		{
			// A detector needs its owning camera id at creation; parent_id is the foreign key
			// behind the Cams reference.
			FaceCaptures faceCaptures = new FaceCaptures();
			// _id starts as Guid.Empty, so passing Guid.Empty skips the id setter body and raises
			// no notification; any other id goes through the full change path.
			faceCaptures.id = id;
			faceCaptures.parent_id = parent_id;
			// Both string setters reject null, so a null name or ext_id throws before the new
			// object is returned.
			faceCaptures.name = name;
			faceCaptures.ext_id = ext_id;
			return faceCaptures;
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
				// The equality guard lets SetEntity copy an unchanged key onto an attached entity
				// without effect; a different value reaches ReportPropertyChanging, which Entity
				// Framework refuses for a key property of an entity that is tracked and not in the
				// Added state.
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
	
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[DataMemberAttribute()]
		public global::System.Guid parent_id
		{
			get
			{
				return _parent_id;
			}
			set
			{
				// Unlike id, this setter has no equality guard, so assigning the current value
				// still raises both change notifications; name, ext_id and deleted behave the same
				// way.
				Onparent_idChanging(value);
				ReportPropertyChanging("parent_id");
				// Changing parent_id does not reload the Cams reference already in memory, so the
				// two can disagree until the next load or save.
				_parent_id = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("parent_id");
				Onparent_idChanged();
			}
		}
		private global::System.Guid _parent_id;
		partial void Onparent_idChanging(global::System.Guid value);
		partial void Onparent_idChanged();
	
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[DataMemberAttribute()]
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
				// A null value throws at this assignment, so the entity never holds a null name.
				_name = StructuralObject.SetValidValue(value, false);
				ReportPropertyChanged("name");
				OnnameChanged();
			}
		}
		private global::System.String _name;
		partial void OnnameChanging(global::System.String value);
		partial void OnnameChanged();
	
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[DataMemberAttribute()]
		public global::System.String ext_id
		{
			get
			{
				return _ext_id;
			}
			set
			{
				Onext_idChanging(value);
				ReportPropertyChanging("ext_id");
				_ext_id = StructuralObject.SetValidValue(value, false);
				ReportPropertyChanged("ext_id");
				Onext_idChanged();
			}
		}
		private global::System.String _ext_id;
		partial void Onext_idChanging(global::System.String value);
		partial void Onext_idChanged();
	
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
				// Null is accepted here, and GetEntity and SetEntity never touch this column, so
				// only code outside this mapping sets or clears it.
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
	
		[XmlIgnore()]
		[SoapIgnore()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("FaceModel", "FK_FaceCaptures_Cams", "Cams")]
		public Cams Cams
		{
			get
			{
				// Value is null when no camera is linked; with lazy loading on, as the context's
				// constructors set it, a reference not yet loaded is fetched by parent_id on this
				// read.
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Cams>("FaceModel.FK_FaceCaptures_Cams", "Cams").Value;
			}
			// Assigning a camera changes the association itself rather than writing the key
			// column; it is the alternative to setting parent_id.
			set
			{
				((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Cams>("FaceModel.FK_FaceCaptures_Cams", "Cams").Value = value;
			}
		}

		[DataMemberAttribute()]
		[Browsable(false)]
		public EntityReference<Cams> CamsReference
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Cams>("FaceModel.FK_FaceCaptures_Cams", "Cams");
			}
			set
			{
				// Null is ignored, so this setter can install a reference object but cannot remove
				// one.
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Cams>("FaceModel.FK_FaceCaptures_Cams", "Cams", value);
				}
			}
		}
	
		[XmlIgnore()]
		[SoapIgnore()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("FaceModel", "ServerDetectorLink", "Servers")]
		public EntityCollection<Servers> Servers
		{
			get
			{
				// The association and role strings must match the model; a mismatch fails only
				// when the property is first read, not when the class loads.
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Servers>("FaceModel.ServerDetectorLink", "Servers");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Servers>("FaceModel.ServerDetectorLink", "Servers", value);
				}
			}
		}
	
		[XmlIgnore()]
		[SoapIgnore()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("FaceModel", "ProtocolFaceCaptures", "Protocols")]
		public EntityCollection<Protocols> Protocols
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Protocols>("FaceModel.ProtocolFaceCaptures", "Protocols");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Protocols>("FaceModel.ProtocolFaceCaptures", "Protocols", value);
				}
			}
		}

		#endregion

		#region IDomainObject<FaceDetector> Members

		/// <summary>
		/// Reading Cams may lazily query the database, and throws a null reference if no camera is
		/// linked.
		/// </summary>
		public FaceDetector GetEntity(FaceModelContainer model)
		{
			// A new FaceDetector is built on each call, so edits to the returned object reach this
			// entity only when SetEntity copies them back.
			return new FaceDetector
			       {
			               Id = id,
			               Name = name,
			               Parent = Cams.GetEntity(model),
						   ExtId = ext_id
			       };
		}


		/// <summary>
		/// Only the parent id is copied from value.Parent, so a null Parent throws and the Cams
		/// reference is left for EF to fix up from the key.
		/// </summary>
		public void SetEntity(FaceModelContainer model, FaceDetector value)
		{
			id = value.Id;
			name = value.Name;
			parent_id = value.Parent.Id;
			ext_id = value.ExtId;
		}

		#endregion

	}
}
