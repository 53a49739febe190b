using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Core.Objects.DataClasses;
using Drarerex.FaceRecognition.DataBase.EF;

// The entity classes belong to the FaceModel schema; one attribute per association of EF/FaceModel.csdl.
[assembly: EdmSchema]
[assembly: EdmRelationship("FaceModel", "FK_FaceCaptures_Cams", "Cams", RelationshipMultiplicity.One, typeof(Cams), "FaceCaptures", RelationshipMultiplicity.Many, typeof(FaceCaptures), true)]
[assembly: EdmRelationship("FaceModel", "FK_Protocols_Servers", "Servers", RelationshipMultiplicity.One, typeof(Servers), "Protocols", RelationshipMultiplicity.Many, typeof(Protocols), true)]
[assembly: EdmRelationship("FaceModel", "FK_Requests_Servers", "Servers", RelationshipMultiplicity.One, typeof(Servers), "Requests", RelationshipMultiplicity.Many, typeof(Requests), true)]
[assembly: EdmRelationship("FaceModel", "FK_Users_Servers", "Servers", RelationshipMultiplicity.One, typeof(Servers), "Users", RelationshipMultiplicity.Many, typeof(Users), true)]
[assembly: EdmRelationship("FaceModel", "FK_ProtocolFirs_Protocols", "Protocols", RelationshipMultiplicity.One, typeof(Protocols), "ProtocolFirs", RelationshipMultiplicity.Many, typeof(ProtocolFirs), true)]
[assembly: EdmRelationship("FaceModel", "FK_ProtocolPhotos_Protocols", "Protocols", RelationshipMultiplicity.One, typeof(Protocols), "ProtocolPhotos", RelationshipMultiplicity.Many, typeof(ProtocolPhotos), true)]
[assembly: EdmRelationship("FaceModel", "FK_ProtocolsUsersLink_Protocols", "Protocols", RelationshipMultiplicity.One, typeof(Protocols), "ProtocolsUsersLink", RelationshipMultiplicity.Many, typeof(ProtocolsUsersLink), true)]
[assembly: EdmRelationship("FaceModel", "FK_ProtocolsUsersLink_Users", "Users", RelationshipMultiplicity.One, typeof(Users), "ProtocolsUsersLink", RelationshipMultiplicity.Many, typeof(ProtocolsUsersLink), true)]
[assembly: EdmRelationship("FaceModel", "FK_RequestsProtocolsLink_Requests", "Requests", RelationshipMultiplicity.One, typeof(Requests), "RequestsProtocolsLink", RelationshipMultiplicity.Many, typeof(RequestsProtocolsLink), true)]
[assembly: EdmRelationship("FaceModel", "FK_RequestsProtocolsLink_Protocols", "Protocols", RelationshipMultiplicity.One, typeof(Protocols), "RequestsProtocolsLink", RelationshipMultiplicity.Many, typeof(RequestsProtocolsLink), true)]
[assembly: EdmRelationship("FaceModel", "FK_RequestFirs_Requests", "Requests", RelationshipMultiplicity.One, typeof(Requests), "RequestFirs", RelationshipMultiplicity.Many, typeof(RequestFirs), true)]
[assembly: EdmRelationship("FaceModel", "FK_RequestPhotos_Requests", "Requests", RelationshipMultiplicity.One, typeof(Requests), "RequestPhotos", RelationshipMultiplicity.Many, typeof(RequestPhotos), true)]
[assembly: EdmRelationship("FaceModel", "FK_UserFirs_Users", "Users", RelationshipMultiplicity.One, typeof(Users), "UserFirs", RelationshipMultiplicity.Many, typeof(UserFirs), true)]
[assembly: EdmRelationship("FaceModel", "FK_UserPhotos_Users", "Users", RelationshipMultiplicity.One, typeof(Users), "UserPhotos", RelationshipMultiplicity.Many, typeof(UserPhotos), true)]
[assembly: EdmRelationship("FaceModel", "RequestBookmarkRequestBookmarkTags", "RequestBookmark", RelationshipMultiplicity.One, typeof(RequestBookmark), "RequestBookmarkTags", RelationshipMultiplicity.Many, typeof(RequestBookmarkTags), true)]
[assembly: EdmRelationship("FaceModel", "FK_RequestState_Requests", "Requests", RelationshipMultiplicity.One, typeof(Requests), "RequestState", RelationshipMultiplicity.ZeroOrOne, typeof(RequestState), true)]
[assembly: EdmRelationship("FaceModel", "FK_RequestBookmark_Requests", "Requests", RelationshipMultiplicity.One, typeof(Requests), "RequestBookmark", RelationshipMultiplicity.ZeroOrOne, typeof(RequestBookmark), true)]
[assembly: EdmRelationship("FaceModel", "FK_UserInfo_Users", "Users", RelationshipMultiplicity.One, typeof(Users), "UserInfo", RelationshipMultiplicity.ZeroOrOne, typeof(UserInfo), true)]
[assembly: EdmRelationship("FaceModel", "ProtocolFaceCaptures", "FaceCaptures", RelationshipMultiplicity.ZeroOrOne, typeof(FaceCaptures), "Protocols", RelationshipMultiplicity.Many, typeof(Protocols), false)]
[assembly: EdmRelationship("FaceModel", "UserGroup", "GroupList", RelationshipMultiplicity.ZeroOrOne, typeof(GroupList), "Users", RelationshipMultiplicity.Many, typeof(Users), false)]
[assembly: EdmRelationship("FaceModel", "ProtocolsCategoriesLink", "Protocols", RelationshipMultiplicity.Many, typeof(Protocols), "Categories", RelationshipMultiplicity.Many, typeof(Categories), false)]
[assembly: EdmRelationship("FaceModel", "ServerDetectorLink", "Servers", RelationshipMultiplicity.Many, typeof(Servers), "FaceCaptures", RelationshipMultiplicity.Many, typeof(FaceCaptures), false)]
