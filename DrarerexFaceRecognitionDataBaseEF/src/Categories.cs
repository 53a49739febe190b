/*
 * Maps the FaceModel entity type Categories onto an Entity Framework EntityObject and converts it
 * to and from the Category domain object. Scalar setters use the same order as the camera entity:
 * changing hook, report, validate, report, changed hook, so the change tracker captures the prior
 * value. Protocols linked through ProtocolsCategoriesLink come from the relationship manager
 * rather than a stored field.
 */
namespace Drarerex.FaceRecognition.DataBase.EF
{
	using System;
	using System.Data.Entity.Core.Objects.DataClasses;
	using System.Runtime.Serialization;
	using System.Xml.Serialization;
	using Interface;
	using Drarerex.FaceRecognition.Common.Facade;

	[EdmEntityTypeAttribute(NamespaceName="FaceModel", Name="Categories")]
	[Serializable()]
	[DataContractAttribute(IsReference=true)]
	public partial class Categories : EntityObject, IDomainObject<Category>, IGuidableDomainObject
	{
		#region Factory Method
	
		/// <summary>
		/// Create a new Categories object.
		/// </summary>
		/// <param name="id">Initial value of the id property.</param>
		public static Categories CreateCategories(global::System.Guid id)
		{
			// Only the key is required; name and deleted start as null, and both columns permit
			// null.
			Categories categories = new Categories();
			categories.id = id;
			return categories;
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
				// An equal Guid skips notification, so SetEntity with an unchanged Id raises no
				// key change.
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
	
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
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
				// Passing true lets SetValidValue accept null here, matching IsNullable=true,
				// unlike the camera name.
				_name = StructuralObject.SetValidValue(value, true);
				ReportPropertyChanged("name");
				OnnameChanged();
			}
		}
		private global::System.String _name;
		partial void OnnameChanging(global::System.String value);
		partial void OnnameChanged();
	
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
		[EdmRelationshipNavigationPropertyAttribute("FaceModel", "ProtocolsCategoriesLink", "Protocols")]
		public EntityCollection<Protocols> Protocols
		{
			get
			{
				// The relationship manager creates this collection on first access, so the getter
				// never returns null.
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Protocols>("FaceModel.ProtocolsCategoriesLink", "Protocols");
			}
			set
			{
				// A null assignment is ignored, so an existing collection stays attached.
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Protocols>("FaceModel.ProtocolsCategoriesLink", "Protocols", value);
				}
			}
		}

		#endregion

		#region IDomainObject<Category> Members

		public Category GetEntity(FaceModelContainer model)
		{
			// Only Id reaches the domain object; name, deleted and the linked protocols stay on
			// the entity.
			return new Category
			       {
			               Id = id
			       };
		}

		public void SetEntity(FaceModelContainer model, Category value)
		{
			// Only the key is written back; name and deleted keep their current values.
			id = value.Id;
		}

		#endregion
	}
}
