/*
 * Defines the ServerInfo data contract and the shared core of RecognitionService: fault mapping,
 * the invoke wrappers that every operation runs through, access to the host extension and
 * recognition module, and the lifecycle and face channel operations. invoke traces each call
 * through the host extension and lets FaultException pass unchanged. Any other exception is
 * wrapped in a typed fault that carries the exception text. recognitionModule throws
 * ServiceIsNotReadyFault while the extension has no Server, so module-backed operations fail until
 * a server is present.
 */
using System;
using System.ServiceModel;
using System.Runtime.Serialization;
using Recognition.Setting;
using WCFRecognitionServer.Interfaces;
using RecognitionServer.Interfaces;
using RecognitionServer.Facade;
using DRAREREX.Misc.Array;
using RecognitionServer.Helpers;
using DRAREREX.Misc;
using Drarerex.FaceService.Contract;
using Drarerex.FaceService.Contract.Options;
using Drarerex.FaceService.Contract.RequestCriteria;
using Drarerex.FaceService.Contract.FaceExceptions;
using Drarerex.FaceService.Contract.FaceMetadata;

namespace WCFRecognitionServer.WCF
{
    /// <summary>
    /// Returned by GetServerInfo, with values copied from the module's own server info.
    /// </summary>
    [DataContract]
    public class ServerInfo
    {
        [DataMember]
        public string Vendor { get; set; }
        [DataMember]
        public string Version { get; set; }
        [DataMember]
        public int MaxFir { get; set; }
        [DataMember]
        public DateTime ValidThru { get; set; }
    }

    internal partial class RecognitionService : IRecognitionService, IFaceService
    {
        #region Exception
        /// <summary>
        /// Collects errors reported by a manager's OnError event; only the last reported error is
        /// kept.
        /// </summary>
        class ErrorInterceptor
        {
            public Exception Error { get; private set; }
            public void OnError(object sender, ContainingEventArgs<Exception> e)
            {
                Error = e.Data;
            }
        }

        /// <summary>
        /// The text from ExceptionHelper becomes both the fault's Reason and the FaultException
        /// reason.
        /// </summary>
        private FaultException<T> makeException<T>(Exception ex)
            where T : FaceServiceFault, new()
        {
            string reason = DRAREREX.Misc.ExceptionHelper.ToString(ex);
            T fault = new T();
            fault.Reason = reason;
            return new FaultException<T>(fault, reason);
        }
        #endregion

        #region Invoke
        /// <summary>
        /// FaultException is rethrown unchanged, so faults raised on purpose keep their type, such
        /// as ServiceIsNotReadyFault from recognitionModule or RequestFault from create. Everything
        /// else becomes TDefaultException.
        /// </summary>
        private TResult invoke<TResult, TDefaultException>(Func<TResult> func)
            where TDefaultException : FaceServiceFault, new()
        {
            try
            {
                extension.Trace();
                return func();
            }
            catch(FaultException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw makeException<TDefaultException>(ex);
            }
        }

        /// <summary>
        /// ServiceIsNotReadyFault is the default fault for ordinary operations.
        /// </summary>
        private TResult invoke<TResult>(Func<TResult> func)
        {
            return invoke<TResult, ServiceIsNotReadyFault>(func);
        }

        /// <summary>
        /// Adapts an Action to the generic invoke by returning a throwaway 0.
        /// </summary>
        private void invoke(Action func)
        {
            invoke<int>(() => 
                {
                    func();
                    return 0;
                });
        }
        #endregion

        #region Properties
        /// <summary>
        /// The extension is looked up from the current operation's host on every access, so it is
        /// only available while a WCF operation is running.
        /// </summary>
        private HostExtension extension { get { return OperationContext.Current.Host.Extensions.Find<HostExtension>(); } }

        private IRecognitionModule recognitionModule
        {
            get
            {
                var ext = extension;
                if(ext.Server == null)
                {
                    var reason = typeof(ServiceIsNotReadyFault).Name;
                    var fault = new ServiceIsNotReadyFault();
                    fault.Reason = reason;
                    throw new FaultException<ServiceIsNotReadyFault>(fault, reason);
                }
                return ext.Server;
            }
        }

        /// <summary>
        /// The shared manager with threshold 0 and no criteria is used for reads, updates,
        /// cancellation and removal; create builds its own.
        /// </summary>
        private IProtocolManager requestManager
        {
            get { return recognitionModule.GetRequestManager(0, null); }
        }
        #endregion 

        #region Services
        /// <summary>
        /// Restarts the server with new settings: Stop first, then Start. Failures in Start become
        /// InvalidLicenceFault. Stop runs its own invoke, so a failure there already arrives as a
        /// ServiceIsNotReadyFault, which the outer invoke passes on unchanged.
        /// </summary>
        public void Setup(ModuleSetting settings)
        {
            invoke<int, InvalidLicenceFault>(() =>
                {
                    Stop();
                    extension.Start(settings);
                    return 0;
                }
            );
        }

        public ServerInfo GetServerInfo()
        {
            return invoke(() => getServerInfo());
        }

        private ServerInfo getServerInfo()
        {
            // Version is sent as a string; the other values are copied as they are.
            var info = recognitionModule.ServerInfo; 
            return new ServerInfo
            {
                MaxFir = info.MaxFirs,
                Vendor = info.Vendor,
                Version = info.Version.ToString(),
                ValidThru = info.ValidThru,
            };
        }

        public void Start()
        {
            // Does nothing beyond the trace that invoke performs.
            invoke(() => { });
        }

        public void Stop()
        {
            invoke(() => extension.Stop());
        }

        public void AddFaceChannel(FaceChannel channel)
        {
            invoke(() => addFaceChannel(channel));
        }

        private void addFaceChannel(FaceChannel channel)
        {
            // Like the other channel operations, this fails with ServiceIsNotReadyFault when the
            // extension has no server.
            recognitionModule.AddFaceChannel(channel);
        }

        public void RemoveFaceChannel(Guid id)
        {
            invoke(() => removeFaceChannel(id));
        }

        private void removeFaceChannel(Guid id)
        {
            recognitionModule.RemoveFaceChannel(id);
        }

        public void RemoveAllFaceChannels()
        {
            invoke(() => removeAllFaceChannels());
        }

        private void removeAllFaceChannels()
        {
            recognitionModule.RemoveAllFaceChannels();
        }
        #endregion
    }
}
