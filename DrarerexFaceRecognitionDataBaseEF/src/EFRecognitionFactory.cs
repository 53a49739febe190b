/*
 * Static entry point that hands out Entity Framework backed stores: protocol, user and request
 * recognition stores keyed by a server id, each returned as IRecognitionDataBase, plus a database
 * setup object. Every call constructs a fresh instance and nothing is cached.
 */
using Drarerex.FaceRecognition.DataBase.EF.Implementation;
using Drarerex.FaceRecognition.DataBase.EF.Interface;

using Recognition.DataBase.Interface;

namespace Drarerex.FaceRecognition.DataBase.EF
{
	public static class EFRecognitionFactory
	{
		public static IRecognitionDataBase CreateProtocols(System.Guid serverId, IMatchListTable matchList)
		{
			return new EFProtocolRecognition(serverId, matchList);
		}

		public static IRecognitionDataBase CreateUsers(System.Guid serverId, IMatchListTable matchList)
		{
			return new EFUserRecognition(serverId);
		}

		public static IRecognitionDataBase CreateRequests(System.Guid serverId, IMatchListTable matchList)
		{
			return new EFRequestRecognition(serverId, matchList);
		}

		public static IDataBaseSetup CreateDataBaseSetup()
		{
			return new EFDataBaseSetup();
		}
	}
}
