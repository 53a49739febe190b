/*
 * Launches the recognition server executable as a hidden child process when the form is built,
 * echoes its output lines into the form's log, and stops it when the form closes. It registers
 * handlers for four core messages, keeps camera and face-capture objects in local maps keyed by
 * Guid, and turns capture updates and deletions into AddFaceChannel and RemoveFaceChannel calls on
 * the recognition client. SetupClient decodes the module settings, injects the database details,
 * calls Setup and then GetServerInfo, and answers the core with RUNNING or INVALID_LICENCE. A face
 * capture is accepted only if its parent camera already arrived through UPDATE_CAM.
 */
#define TRACE

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Windows.Forms;
using FaceRecognitionProxy.Client;
using FaceRecognitionProxy.GlobalSetting;
using FaceRecognitionProxy.Properties;
using DRAREREX.Clients.Interface;
using DRAREREX.GUI;
using DRAREREX.Misc;
using DRAREREX.Misc.Array;
using Drarerex.FaceRecognition.Common.Facade;
using Drarerex.FaceService.Contract.FaceExceptions;
using Recognition.Setting;
using RecognitionServer;
using RecognitionServer.DomainObject;
using RecognitionServer.DomainObject.Mappers;
using System.Reflection;

namespace FaceRecognitionProxy {
    public partial class FaceRecognitionProxyMainForm : BaseMainForm {
        /// <summary>
        /// Resolved in the constructor under a "FaceRecognition" subfolder of the entry assembly's
        /// directory.
        /// </summary>
        private const string RECOGNITION_SERVER_APP = "WCFRecognitionServer.exe";

        private ProcessRunner _processRunner;

        /// <summary>
        /// Filled by UPDATE_CAM and emptied by DELETE_CAM; a capture whose ParentId is not a key
        /// here is dropped.
        /// </summary>
        private Dictionary<Guid, CamDrarerexBaseObject> _cams = new Dictionary<Guid, CamDrarerexBaseObject>();
        /// <summary>
        /// Holds only captures that matched a cached camera; DELETE_CAM uses it to find which
        /// channels belong to the removed camera.
        /// </summary>
        private Dictionary<Guid, FaceCaptureDrarerexBase> _faceCaptures = new Dictionary<Guid, FaceCaptureDrarerexBase>();

        private CamMsgMapper _camMapper = new CamMsgMapper();
        private FaceCaptureMsgMapper _faceCaptureDrarerexBaseObjectMapper = new FaceCaptureMsgMapper();

        public FaceRecognitionProxyMainForm()
            : base() {
            InitializeComponent();

            // With the entry assembly in "C:\App", the server path becomes
            // "C:\App\FaceRecognition\WCFRecognitionServer.exe".
            string assemblyLocation = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            string faceRecognition = Path.Combine(assemblyLocation, "FaceRecognition");
            string fileName = Path.Combine(faceRecognition, RECOGNITION_SERVER_APP);
            _processRunner = new ProcessRunner(fileName);
            // Subscribed before Start, because the runner drops lines raised while nobody is
            // subscribed.
            _processRunner.OutputDataReceived += _processRunner_OutputDataReceived;
            _processRunner.Start();
        }

        /// <summary>
        /// Runs on the process runner's output thread; e.Data can be null when the output stream
        /// ends, which yields an empty suffix.
        /// </summary>
        private void _processRunner_OutputDataReceived(object sender, ContainingEventArgs<string> e) {
            WriteLine(string.Format("WCF recognition server : {0}", e.Data));
        }

        /// <summary>
        /// The base registrations run first, then each of the four actions is routed to its handler
        /// together with the recognition client the message belongs to.
        /// </summary>
        protected override void RegisterMessageHandlers() {
            base.RegisterMessageHandlers();
            RegisterMessage<DRAREREXRecognitionClient>(RecognitionServerConst.UPDATE_CAM_ACTION, updateCamAction);
            RegisterMessage<DRAREREXRecognitionClient>(RecognitionServerConst.DELETE_CAM_ACTION, deleteCamAction);
            RegisterMessage<DRAREREXRecognitionClient>(RecognitionServerConst.UPDATE_CAM_FACECAPTURE, updateFaceCaptureAction);
            RegisterMessage<DRAREREXRecognitionClient>(RecognitionServerConst.DELETE_CAM_FACECAPTURE, deleteFaceCaptureAction);
        }

        protected override int CoreObjectPort {
            get { return CoreConst.CORE_PORT; }
        }

        protected override IITVClient CreateClient(Msg msg) {
            DRAREREXRecognitionClient client = new DRAREREXRecognitionClient();
            client.Create(msg.SourceType, msg.SourceId, msg.GetParam("name"));

            return client;
        }

        /// <summary>
        /// Clients that are not recognition clients are ignored.
        /// </summary>
        protected override void SetupClient(IITVClient client, Msg msg) {
            DRAREREXRecognitionClient recognitionClient = client as DRAREREXRecognitionClient;

            if (recognitionClient != null) {
                // The setting parameter carries Base64-encoded XML, which is decoded and then
                // parsed into ModuleSetting.
                string encodedSettings = msg.GetParam(RecognitionServerConst.SETTING_PARAM_NAME);
                string settings = StringEncoder.DecodeBase64(encodedSettings);
                ModuleSetting moduleSettings = ModuleSetting.FromXml(settings);
                // The id from the message and the database name and connection string from the
                // native helper replace whatever the XML held for these fields.
                moduleSettings.ServerSettings.Id =
                    msg.GetParamAsGuid(RecognitionServerConst.GUID);
                moduleSettings.ServerSettings.DBName = FaceConnectionString.DbName;
                moduleSettings.ServerSettings.DBConnectionString =
                    FaceConnectionString.ConnectionString;
                
                // Only the licence fault is caught here; any other exception from Setup or
                // GetServerInfo propagates to the caller.
                try {
                    recognitionClient.Setup(moduleSettings);

                    RecognitionServerInfo serverInfo = recognitionClient.GetServerInfo();

                    //Работа началась
                    Msg newMsg = new Msg(msg.SourceType, msg.SourceId, RecognitionServerConst.RUNNING);

                    // MaxFirs of -1 and ValidThru of DateTime.MaxValue are shown as the unlimited
                    // text; for example, MaxFirs 50 prints as "50".
                    string info =
                        string.Format(Resources.ServerInfoFormat, serverInfo.Vendor, serverInfo.Version,
                                      serverInfo.MaxFirs == -1 ? Resources.UnlimitedString : serverInfo.MaxFirs.ToString(),
                                      serverInfo.ValidThru == DateTime.MaxValue ? Resources.UnlimitedString : serverInfo.ValidThru.ToString());
                    
                    newMsg.SetParam(RecognitionServerConst.ADD_INFO, info);
                    SendMsgToCore(newMsg);

                } catch (FaultException<InvalidLicenceFault> ile) {
                    ExceptionHelper.Trace(ile);
                    WriteLine(string.Format("Error : {0}", ile.Message));
                    Msg msgError = new Msg(msg.SourceType, msg.SourceId, RecognitionServerConst.INVALID_LICENCE);


                    string info = ile.Message;

                    // Every character listed in Msg.FORBIDDEN_CHARACTERS is stripped from the
                    // fault text before it goes into the message parameter.
                    ArrayHelper.ForEach(Msg.FORBIDDEN_CHARACTERS, (character) => info = info.Replace(character.ToString(), string.Empty));
                    msgError.SetParam(RecognitionServerConst.ADD_INFO, info);
                    SendMsgToCore(msgError);
                }
            }
        }

        protected override void ActivateClient(IITVClient client, bool activate) {
        }

        protected override void OnDeleteClient(IITVClient client) {
        }
        
        /// <summary>
        /// Inserts or replaces the camera by Id; captures already attached keep referring to the
        /// earlier camera object.
        /// </summary>
        private void updateCamAction(DRAREREXRecognitionClient client, Msg msg) {
            CamDrarerexBaseObject cam = _camMapper.Load(msg);
            if (cam != null) {
                _cams[cam.Id] = cam;
            }
        }

        private void deleteCamAction(DRAREREXRecognitionClient client, Msg msg) {
            CamDrarerexBaseObject cam = _camMapper.Load(msg);

            if (cam != null) {

                // ToList takes a snapshot, so entries can be removed from the dictionary without
                // changing the collection being enumerated.
                var list = _faceCaptures.Values
                                         .Where(faceCapture => faceCapture.ParentCam.Id == cam.Id)
                                         .ToList();

                // Channels are removed on the service before they are dropped from the local map,
                // and the camera leaves the camera cache, so no later capture attaches to it.
                list.ForEach(faceCapture => client.RemoveFaceChannel(faceCapture.Id));
                list.ForEach(faceCapture => _faceCaptures.Remove(faceCapture.Id));
                _cams.Remove(cam.Id);
            }
        }

        /// <summary>
        /// A capture arriving before its parent camera, or for an unknown parent, is silently
        /// ignored.
        /// </summary>
        private void updateFaceCaptureAction(DRAREREXRecognitionClient client, Msg msg) {
            FaceCaptureDrarerexBase faceCapture = _faceCaptureDrarerexBaseObjectMapper.Load(msg);
            CamDrarerexBaseObject cam;

            //Отфильтровываем обьекты детекторов, уизвестным типом родителя
            if (faceCapture != null &&
                _cams.TryGetValue(faceCapture.ParentId, out cam)) {
                
                // Attach must run first, because the channel below reads the camera's id, name, ip
                // and DrarerexId through ParentCam.
                faceCapture.Attach(cam);
                _faceCaptures[faceCapture.Id] = faceCapture;
                
                // PluginSettigns joins camera ip, capture DrarerexId and camera DrarerexId with
                // colons; ip "host", capture "3" and camera "1" give "host:3:1".
                client.AddFaceChannel(new FaceChannel {
                    Id = faceCapture.Id,
                    Name = faceCapture.Name,
                    TargetId = faceCapture.DrarerexId,
                    CameraId = faceCapture.ParentCam.Id,
                    CameraName = faceCapture.ParentCam.Name,
                    CameraTargetId = faceCapture.ParentCam.DrarerexId,
                    Plugin = faceCapture.PluginDll,
                    PluginSettigns = string.Format("{0}:{1}:{2}", faceCapture.ParentCam.Ip, faceCapture.DrarerexId, faceCapture.ParentCam.DrarerexId),
                });
            }
        }

        /// <summary>
        /// The service removal is requested even when the capture is not in the local map.
        /// </summary>
        private void deleteFaceCaptureAction(DRAREREXRecognitionClient client, Msg msg) {
            FaceCaptureDrarerexBase faceCapture = _faceCaptureDrarerexBaseObjectMapper.Load(msg);

            if (faceCapture != null) {
                client.RemoveFaceChannel(faceCapture.Id);
                _faceCaptures.Remove(faceCapture.Id);
            }
        }

        /// <summary>
        /// Stops the child process started in the constructor.
        /// </summary>
        private void FaceRecognitionProxyMainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            Trace.WriteLine("FaceRecognitionProxyMainForm_FormClosed");
            _processRunner.Stop();
        }
    }
}
