/*
 * Builds the Entity Framework form of IDataBaseSetup. It creates one EFDataBase store each for
 * servers, match lists, cameras and face detectors, each typed by a facade class and a second type
 * argument.
 */
using Drarerex.FaceRecognition.Common.Facade;
using Drarerex.FaceRecognition.DataBase.EF.Interface;
using Recognition.DataBase.Interface;

namespace Drarerex.FaceRecognition.DataBase.EF.Implementation
{
    class EFDataBaseSetup : IDataBaseSetup
    {
        public EFDataBaseSetup()
        {
            Servers = new EFDataBase<Server, EF.Servers>();
            MatchLists = new EFDataBase<MatchList, GroupList>();
            Cams = new EFDataBase<Camera, EF.Cams>();
            Detectors = new EFDataBase<FaceDetector,FaceCaptures>();
        }

        /// <summary>
        /// Set only in the constructor, so a setup instance keeps the same stores for its whole
        /// lifetime.
        /// </summary>
        public IDataBase<Server, Criteria> Servers { get; private set; }
        public IDataBase<MatchList, Criteria> MatchLists { get; private set; }
        public IDataBase<Camera, Criteria> Cams { get; private set; }
        public IDataBase<FaceDetector, Criteria> Detectors { get; private set; }
    }
}
