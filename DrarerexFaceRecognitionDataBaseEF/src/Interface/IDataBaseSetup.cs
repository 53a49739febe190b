/*
 * Exposes four stores, for servers, match lists, cameras and face detectors, each queried by
 * Criteria and read-only to callers.
 */
using Drarerex.FaceRecognition.Common.Facade;
using Recognition.DataBase.Interface;

namespace Drarerex.FaceRecognition.DataBase.EF.Interface
{
    public interface IDataBaseSetup
    {
        IDataBase<Server, Criteria> Servers { get; }
        IDataBase<MatchList, Criteria> MatchLists { get; }
        IDataBase<Camera, Criteria> Cams { get; }
        IDataBase<FaceDetector, Criteria> Detectors { get; }
    }
}
