using Recognition.Setting;
using RecognitionServer.Facade;
using System;

namespace RecognitionServer.Interfaces
{
    /// <summary>
    /// Channel and server control for one recognition server instance.
    /// </summary>
    public interface IRecognitionModule
    {
        event EventHandler OnModuleStarted;

        event EventHandler OnModuleStopped;

        bool Activated { get; set; }

        /// <summary>
        /// Must be set before Activated is turned on; start() checks it.
        /// </summary>
        ModuleSetting Settings { set; }

        IManager GetMatchListManager();

        IProtocolManager GetProtocolManager();

        IProtocolManager GetRequestManager(double similarity, IGetCriteria criteria);

        void AddFaceChannel(FaceChannel data);

        void RemoveFaceChannel(Guid id);

        void RemoveAllFaceChannels();

        FaceChannel [] GetFaceChannels();
    }
}
