/*
 * WCF contract for the recognition service: start and stop, setup with module settings, server
 * info, and adding or removing face channels.
 */
using System;
using System.ServiceModel;
using Drarerex.FaceService.Contract.FaceExceptions;
using Recognition.Setting;

namespace WCFRecognitionServer.WCF {
    [ServiceContract]
    public interface IRecognitionService {
        [OperationContract]
        void Start();
        
        [OperationContract]
        void Stop();

        /// <summary>
        /// Declares InvalidLicenceFault as a typed fault, so callers can catch it as
        /// FaultException&lt;InvalidLicenceFault&gt;.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof (InvalidLicenceFault))]
        void Setup(ModuleSetting settings);
        
        [OperationContract]
        ServerInfo GetServerInfo();        
        
        [OperationContract]
        void AddFaceChannel(FaceChannel channel);

        [OperationContract]
        void RemoveFaceChannel(Guid id);

        [OperationContract]
        void RemoveAllFaceChannels();
    }
}
