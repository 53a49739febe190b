/*
 * Maps the FaceModel entity type Cams onto an Entity Framework EntityObject and converts it to and
 * from the Camera domain object. Each scalar setter runs the same sequence: the partial changing
 * hook, ReportPropertyChanging, validation through StructuralObject.SetValidValue,
 * ReportPropertyChanged, then the partial changed hook, so the change tracker sees the old value
 * before it is replaced. Face captures linked through FK_FaceCaptures_Cams are reached through the
 * relationship manager rather than a stored field.
 */
namespace Drarerex.FaceRecognition.DataBase.EF
{
	using System;
	using System.Data.Entity.Core.Objects.DataClasses;
	using System.Runtime.Serialization;
	using System.Xml.Serialization;
	using Interface;
	using Drarerex.FaceRecognition.Common.Facade;

	[EdmEntityTypeAttribute(NamespaceName="FaceModel", Name="Cams")]
	[Serializable()]
	[DataContractAttribute(IsReference=true)]
	public partial class Cams : EntityObject, IDomainObject<Camera>, IDeletedObject, IGuidableDomainObject
	{
		#region Factory Method
	
		/// <summary>
		/// Create a new Cams object.
		/// </summary>
		/// <param name="id">Initial value of the id property.</param>
		/// <param name="name">Initial value of the name property.</param>
		/// <param name="ext_id">Initial value of the ext_id property.</param>
		public static Cams CreateCams(global::System.Guid id, global::System.String name, global::System.String ext_id)
		{
			// The factory sets only the three non-nullable properties; deleted stays null, and a
			// null name or ext_id throws from its setter.
			Cams cams = new Cams();
			cams.id = id;
			cams.name = name;
			cams.ext_id = ext_id;
			return cams;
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
				// Only a different key goes through the notification sequence; assigning the same
				// Guid again, as SetEntity does for an unchanged camera, does nothing.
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
				// Passing false makes SetValidValue reject null with a ConstraintException,
				// matching IsNullable=false; an empty string is accepted.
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
		[EdmRelationshipNavigationPropertyAttribute("FaceModel", "FK_FaceCaptures_Cams", "FaceCaptures")]
		public EntityCollection<FaceCaptures> FaceCaptures
		{
			get
			{
				// The relationship manager creates and owns this collection on first access, so
				// the getter never returns null.
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<FaceCaptures>("FaceModel.FK_FaceCaptures_Cams", "FaceCaptures");
			}
			set
			{
				// A null assignment is ignored, which leaves any existing collection in place.
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<FaceCaptures>("FaceModel.FK_FaceCaptures_Cams", "FaceCaptures", value);
				}
			}
		}

		#endregion

		#region IDomainObject<Camera> Members

		public Camera GetEntity(FaceModelContainer model)
		{
			// Only id, name and ext_id are copied; deleted and the related captures are not part
			// of the returned Camera.
			return new Camera
			       {
			               Id = id,
			               Name = name,
						   ExtId = ext_id
			       };
		}

		public void SetEntity(FaceModelContainer model, Camera value)
		{
			// Properties are assigned in order, so a Camera whose Name is null updates id, then
			// throws at name and leaves ext_id unchanged.
			id = value.Id;
			name = value.Name;
			ext_id = value.ExtId;
		}

		#endregion

	}
}
