/*
 * Gives callers one PostgreSQL-backed object context through which every FaceModel table is
 * queried and new rows are staged. The static constructor swaps in the Npgsql configuration ahead
 * of any instance. All three instance constructors bind to the same container and switch lazy
 * loading on, so related rows are fetched the first time a navigation property is read. Each
 * entity set property builds its ObjectSet once and caches it in a private field of that instance,
 * and each AddTo method hands an entity to the matching set by name. Whatever is read or added is
 * tracked only by the instance that did it, until SaveChanges on that instance writes it.
 */
namespace Drarerex.FaceRecognition.DataBase.EF
{
	using System.Data.Entity.Core.Objects;
	using System.Data.Entity.Core.EntityClient;
	
	/// <summary>
	/// Object context over the FaceModel entity sets; the container name passed to each base
	/// constructor must match the model's entity container.
	/// </summary>
	public class FaceModelContainer : ObjectContext
	{
		/// <summary>
		/// The model runs on PostgreSQL through the Npgsql provider, registered before first use.
		/// </summary>
		static FaceModelContainer()
		{
			// Entity Framework locks its configuration once it is first used, so this call sits in
			// the static constructor, where it runs before the first context is built.
			System.Data.Entity.DbConfiguration.SetConfiguration(new NpgsqlEntityFramework.NpgsqlConfiguration());
		}

		/// <summary>
		/// Reads the named "FaceModelContainer" connection string from application configuration.
		/// </summary>
		public FaceModelContainer()
			: base("name=FaceModelContainer", "FaceModelContainer")
		{
			// Lazy loading is on in every constructor, so navigation properties such as
			// FaceCaptures.Cams query the database on first access.
			this.ContextOptions.LazyLoadingEnabled = true;
		}
	
		/// <summary>
		/// Expects a full entity connection string, such as the one built by
		/// FaceRecognitionConnectionString.
		/// </summary>
		public FaceModelContainer(string connectionString)
			: base(connectionString, "FaceModelContainer")
		{
			// The string must be an entity connection string that carries model metadata and a
			// provider, not a bare database connection string.
			this.ContextOptions.LazyLoadingEnabled = true;
		}
	
		public FaceModelContainer(EntityConnection connection)
			: base(connection, "FaceModelContainer")
		{
			// A connection built by the caller must still carry metadata that defines the
			// FaceModelContainer container named in the base call.
			this.ContextOptions.LazyLoadingEnabled = true;
		}
	
		/// <summary>
		/// Each set is created once per context on first access and then reused; the string must
		/// match the entity set name in the model.
		/// </summary>
		public ObjectSet<Cams> Cams
		{
			get
			{
				if ((_Cams == null))
				{
					// The set name is resolved against the default container when the set is
					// created, so a name absent from the model fails here at first read rather
					// than at construction.
					_Cams = base.CreateObjectSet<Cams>("Cams");
				}
				return _Cams;
			}
		}
		private ObjectSet<Cams> _Cams;
	
		public ObjectSet<Categories> Categories
		{
			get
			{
				if ((_Categories == null))
				{
					// Rows come back whatever their deleted value; nothing in this set filters
					// soft-deleted categories, so callers must test deleted themselves.
					_Categories = base.CreateObjectSet<Categories>("Categories");
				}
				return _Categories;
			}
		}
		private ObjectSet<Categories> _Categories;
	
		public ObjectSet<FaceCaptures> FaceCaptures
		{
			get
			{
				if ((_FaceCaptures == null))
				{
					_FaceCaptures = base.CreateObjectSet<FaceCaptures>("FaceCaptures");
				}
				return _FaceCaptures;
			}
		}
		private ObjectSet<FaceCaptures> _FaceCaptures;
	
		public ObjectSet<GroupList> GroupList
		{
			get
			{
				if ((_GroupList == null))
				{
					_GroupList = base.CreateObjectSet<GroupList>("GroupList");
				}
				return _GroupList;
			}
		}
		private ObjectSet<GroupList> _GroupList;
	
		public ObjectSet<ProtocolFirs> ProtocolFirs
		{
			get
			{
				if ((_ProtocolFirs == null))
				{
					_ProtocolFirs = base.CreateObjectSet<ProtocolFirs>("ProtocolFirs");
				}
				return _ProtocolFirs;
			}
		}
		private ObjectSet<ProtocolFirs> _ProtocolFirs;
	
		public ObjectSet<ProtocolPhotos> ProtocolPhotos
		{
			get
			{
				if ((_ProtocolPhotos == null))
				{
					_ProtocolPhotos = base.CreateObjectSet<ProtocolPhotos>("ProtocolPhotos");
				}
				return _ProtocolPhotos;
			}
		}
		private ObjectSet<ProtocolPhotos> _ProtocolPhotos;
	
		public ObjectSet<Protocols> Protocols
		{
			get
			{
				if ((_Protocols == null))
				{
					_Protocols = base.CreateObjectSet<Protocols>("Protocols");
				}
				return _Protocols;
			}
		}
		private ObjectSet<Protocols> _Protocols;
	
		public ObjectSet<ProtocolsUsersLink> ProtocolsUsersLink
		{
			get
			{
				if ((_ProtocolsUsersLink == null))
				{
					_ProtocolsUsersLink = base.CreateObjectSet<ProtocolsUsersLink>("ProtocolsUsersLink");
				}
				return _ProtocolsUsersLink;
			}
		}
		private ObjectSet<ProtocolsUsersLink> _ProtocolsUsersLink;
	
		public ObjectSet<RequestBookmark> RequestBookmark
		{
			get
			{
				if ((_RequestBookmark == null))
				{
					_RequestBookmark = base.CreateObjectSet<RequestBookmark>("RequestBookmark");
				}
				return _RequestBookmark;
			}
		}
		private ObjectSet<RequestBookmark> _RequestBookmark;
	
		public ObjectSet<RequestBookmarkTags> RequestBookmarkTags
		{
			get
			{
				if ((_RequestBookmarkTags == null))
				{
					_RequestBookmarkTags = base.CreateObjectSet<RequestBookmarkTags>("RequestBookmarkTags");
				}
				return _RequestBookmarkTags;
			}
		}
		private ObjectSet<RequestBookmarkTags> _RequestBookmarkTags;
	
		public ObjectSet<RequestFirs> RequestFirs
		{
			get
			{
				if ((_RequestFirs == null))
				{
					_RequestFirs = base.CreateObjectSet<RequestFirs>("RequestFirs");
				}
				return _RequestFirs;
			}
		}
		private ObjectSet<RequestFirs> _RequestFirs;
	
		public ObjectSet<RequestPhotos> RequestPhotos
		{
			get
			{
				if ((_RequestPhotos == null))
				{
					_RequestPhotos = base.CreateObjectSet<RequestPhotos>("RequestPhotos");
				}
				return _RequestPhotos;
			}
		}
		private ObjectSet<RequestPhotos> _RequestPhotos;
	
		public ObjectSet<Requests> Requests
		{
			get
			{
				if ((_Requests == null))
				{
					_Requests = base.CreateObjectSet<Requests>("Requests");
				}
				return _Requests;
			}
		}
		private ObjectSet<Requests> _Requests;
	
		public ObjectSet<RequestsProtocolsLink> RequestsProtocolsLink
		{
			get
			{
				if ((_RequestsProtocolsLink == null))
				{
					_RequestsProtocolsLink = base.CreateObjectSet<RequestsProtocolsLink>("RequestsProtocolsLink");
				}
				return _RequestsProtocolsLink;
			}
		}
		private ObjectSet<RequestsProtocolsLink> _RequestsProtocolsLink;
	
		public ObjectSet<Servers> Servers
		{
			get
			{
				if ((_Servers == null))
				{
					_Servers = base.CreateObjectSet<Servers>("Servers");
				}
				return _Servers;
			}
		}
		private ObjectSet<Servers> _Servers;
	
		public ObjectSet<UserFirs> UserFirs
		{
			get
			{
				if ((_UserFirs == null))
				{
					_UserFirs = base.CreateObjectSet<UserFirs>("UserFirs");
				}
				return _UserFirs;
			}
		}
		private ObjectSet<UserFirs> _UserFirs;
	
		public ObjectSet<UserInfo> UserInfo
		{
			get
			{
				if ((_UserInfo == null))
				{
					_UserInfo = base.CreateObjectSet<UserInfo>("UserInfo");
				}
				return _UserInfo;
			}
		}
		private ObjectSet<UserInfo> _UserInfo;
	
		public ObjectSet<UserPhotos> UserPhotos
		{
			get
			{
				if ((_UserPhotos == null))
				{
					_UserPhotos = base.CreateObjectSet<UserPhotos>("UserPhotos");
				}
				return _UserPhotos;
			}
		}
		private ObjectSet<UserPhotos> _UserPhotos;
	
		public ObjectSet<Users> Users
		{
			get
			{
				if ((_Users == null))
				{
					_Users = base.CreateObjectSet<Users>("Users");
				}
				return _Users;
			}
		}
		private ObjectSet<Users> _Users;
	
		/// <summary>
		/// This set is declared last but is built the same way; the order of these properties plays
		/// no part in queries or saves.
		/// </summary>
		public ObjectSet<RequestState> RequestState
		{
			get
			{
				if ((_RequestState == null))
				{
					_RequestState = base.CreateObjectSet<RequestState>("RequestState");
				}
				return _RequestState;
			}
		}
		private ObjectSet<RequestState> _RequestState;
	
		/// <summary>
		/// Each AddTo method queues a new entity under the named set; nothing is written until
		/// SaveChanges is called on the context.
		/// </summary>
		public void AddToCams(Cams cams)
		{
			// The entity enters the Added state, and no key is assigned here, so a Cams must
			// already carry its id when it is added.
			base.AddObject("Cams", cams);
		}
	
		public void AddToCategories(Categories categories)
		{
			base.AddObject("Categories", categories);
		}
	
		public void AddToFaceCaptures(FaceCaptures faceCaptures)
		{
			// AddObject also adds any related objects not yet tracked, so a detector whose Cams
			// points at a new camera stages that camera as Added too.
			base.AddObject("FaceCaptures", faceCaptures);
		}
	
		public void AddToGroupList(GroupList groupList)
		{
			base.AddObject("GroupList", groupList);
		}
	
		public void AddToProtocolFirs(ProtocolFirs protocolFirs)
		{
			base.AddObject("ProtocolFirs", protocolFirs);
		}
	
		public void AddToProtocolPhotos(ProtocolPhotos protocolPhotos)
		{
			base.AddObject("ProtocolPhotos", protocolPhotos);
		}
	
		public void AddToProtocols(Protocols protocols)
		{
			base.AddObject("Protocols", protocols);
		}
	
		public void AddToProtocolsUsersLink(ProtocolsUsersLink protocolsUsersLink)
		{
			base.AddObject("ProtocolsUsersLink", protocolsUsersLink);
		}
	
		public void AddToRequestBookmark(RequestBookmark requestBookmark)
		{
			base.AddObject("RequestBookmark", requestBookmark);
		}
	
		public void AddToRequestBookmarkTags(RequestBookmarkTags requestBookmarkTags)
		{
			base.AddObject("RequestBookmarkTags", requestBookmarkTags);
		}
	
		public void AddToRequestFirs(RequestFirs requestFirs)
		{
			base.AddObject("RequestFirs", requestFirs);
		}
	
		public void AddToRequestPhotos(RequestPhotos requestPhotos)
		{
			base.AddObject("RequestPhotos", requestPhotos);
		}
	
		public void AddToRequests(Requests requests)
		{
			base.AddObject("Requests", requests);
		}
	
		public void AddToRequestsProtocolsLink(RequestsProtocolsLink requestsProtocolsLink)
		{
			base.AddObject("RequestsProtocolsLink", requestsProtocolsLink);
		}
	
		public void AddToServers(Servers servers)
		{
			base.AddObject("Servers", servers);
		}
	
		public void AddToUserFirs(UserFirs userFirs)
		{
			base.AddObject("UserFirs", userFirs);
		}
	
		public void AddToUserInfo(UserInfo userInfo)
		{
			base.AddObject("UserInfo", userInfo);
		}
	
		public void AddToUserPhotos(UserPhotos userPhotos)
		{
			base.AddObject("UserPhotos", userPhotos);
		}
	
		public void AddToUsers(Users users)
		{
			base.AddObject("Users", users);
		}
	
		public void AddToRequestState(RequestState requestState)
		{
			// An entity still attached to another FaceModelContainer cannot be added here;
			// AddObject throws rather than moving it between contexts.
			base.AddObject("RequestState", requestState);
		}
	}
}
