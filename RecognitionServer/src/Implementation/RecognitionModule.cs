/*
 * Runs a face recognition server behind an on/off switch and feeds it faces from plugin video
 * connectors, one connector per registered channel. Turning Activated on stops any previous run,
 * starts the server through _face and re-adds every remembered channel. The server and its
 * protocol manager arrive later through onServerStarted and are cleared again in onServerStopped.
 * Each channel is written to the database as a camera with a detector, then gets a connector
 * loaded from a DLL in the VideoConnectors folder. Connector callbacks run one at a time under a
 * single lock and become ProtocolData records, which are dropped while no protocol manager is set.
 */
using DRAREREX.Misc;
using Drarerex.FaceRecognition.Common.Facade;
using Drarerex.FaceRecognition.DataBase.EF;
using Drarerex.FaceRecognition.DataBase.EF.Interface;
using Recognition.DataBase;
using Recognition.Setting;
using RecognitionContracts;
using RecognitionServer.Facade;
using RecognitionServer.Helpers;
using RecognitionServer.Interfaces;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using VideoConnectorContract;
using ImageData = VideoConnectorContract.ImageData;

namespace RecognitionServer.Implementation
{
    public class RecognitionModule : IRecognitionModule
    {
        /// <summary>
        /// One instance per module, so each module hears only its own server's events.
        /// </summary>
        private readonly IFace _face = new Face();
        /// <summary>
        /// Set by onServerStarted and cleared by onServerStopped; the manager getters and
        /// ServerInfo read it directly, so they need a started server.
        /// </summary>
        private IRecognitionServer _server;
        /// <summary>
        /// Built with Settings.MatchListSimilarity when the server starts; both capture handlers
        /// drop captures while it is null.
        /// </summary>
        private IProtocolManager _protocolManager;
        /// <summary>
        /// Every added channel by Id; entries survive stop so the next start reconnects them, and
        /// only RemoveFaceChannel drops them.
        /// </summary>
        private readonly Dictionary<Guid, FaceChannel> _faceChannels = new Dictionary<Guid, FaceChannel>();
        /// <summary>
        /// Open connectors by channel Id; stop empties it while _faceChannels keeps the channels.
        /// </summary>
        private readonly Dictionary<Guid, IVideoConnector> _videoConnectors = new Dictionary<Guid, IVideoConnector>();
        /// <summary>
        /// Number of handled face captures per logged rate sample in accumulateFps.
        /// </summary>
        private const int FPS_STATISTICS_SIZE = 25;

        public RecognitionModule(ILog log)
        {
            _log = log.CheckNull();
        }

        public event EventHandler OnModuleStarted;

        public event EventHandler OnModuleStopped;

        private bool _activated;
        /// <summary>
        /// Every set acts, even with an unchanged value: true restarts the server (start calls stop
        /// first), false stops it.
        /// </summary>
        public bool Activated {
            get => _activated;
            set {
                _activated = value;
                if (_activated) start();
                else stop();
            }
        }

        private ModuleSetting _moduleSettings;
        public ModuleSetting Settings {
            private get => _moduleSettings;
            // A null value throws NullReferenceException here; PluginsPath is replaced by the
            // FacePlugins folder beside the executing assembly, whatever the incoming settings
            // held.
            set {
                _moduleSettings = value;
                _moduleSettings.ServerSettings.PluginsPath = Path.Combine(System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "FacePlugins");
            }
        }

        public IManager GetMatchListManager() => _server.GetMatchListManager();

        /// <summary>
        /// Asks for a manager with similarity 0, unlike _protocolManager, which uses
        /// Settings.MatchListSimilarity.
        /// </summary>
        public IProtocolManager GetProtocolManager() => _server.GetProtocolManager(0);

        public IProtocolManager GetRequestManager(double similarity, IGetCriteria criteria) => _server.GetRequestManager(similarity, criteria);

        public void AddFaceChannel(FaceChannel channel)
        {
            channel.CheckNull();
            Camera camera = new Camera {
                Id = channel.CameraId,
                Name = channel.CameraName,
                ExtId = channel.CameraTargetId
            };
            // The camera and its detector are written on every add, including the re-adds done by
            // start.
            IDataBaseSetup database = EFRecognitionFactory.CreateDataBaseSetup();
            database.Cams.Update(camera);
            database.Detectors.Update(new FaceDetector {
                Id = channel.Id,
                Name = channel.Name,
                Parent = camera,
                ExtId = channel.TargetId
            });
            // A repeated Id overwrites the stored settings, but addChannel keeps an existing
            // connector, so new Plugin or PluginSettigns values take effect only after that
            // connector is removed.
            _faceChannels[channel.Id] = channel;
            addChannel(channel);
        }

        public void RemoveFaceChannel(Guid id)
        {
            // An unknown id changes nothing, as both removals skip absent keys.
            removeChannel(id);
            _faceChannels.Remove(id);
        }

        /// <summary>
        /// Walks a copy of the values, since each RemoveFaceChannel removes from _faceChannels;
        /// every connector is disposed on the way.
        /// </summary>
        public void RemoveAllFaceChannels() => _faceChannels.Values.ToList().ForEach(faceCapture => RemoveFaceChannel(faceCapture.Id));

        /// <summary>
        /// Copies are handed out, so callers changing the returned objects leave the stored
        /// channels untouched.
        /// </summary>
        public FaceChannel[] GetFaceChannels() => _faceChannels.Values.Select(o => o.ShallowCopy()).ToArray();

        public RecognitionServerInfo ServerInfo => _server.ServerInfo;

        #region private

        private void start()
        {
            // Stopping first turns a second start into a restart.
            stop();
            Settings.CheckNull(nameof(Settings));
            // Handlers go on before StartServer so the started event is heard even if raised
            // during that call; onServerStopped takes them off again.
            _face.OnServerStarted += onServerStarted;
            _face.OnServerStopped += onServerStopped;
            _face.StartServer(Settings.ServerSettings, _log);
            // Goes through AddFaceChannel again, so the database rows are rewritten; the list copy
            // lets that call overwrite entries while looping.
            _faceChannels.Values.ToList().ForEach(AddFaceChannel);
            _log.TraceInfo("Recognition server started");
        }

        private void stop()
        {
            // Disconnects every channel but remembers them, so a later start restores them.
            _faceChannels.Keys.ToList().ForEach(removeChannel);
            // With no started server, only the connectors are closed and the event handlers stay
            // attached.
            if (_server != null) {
                _face.StopServer(_server);
                _log.TraceInfo("Recognition server stopped");
            }
        }

        private void onServerStarted(object sender, ContainingEventArgs<IRecognitionServer> e)
        {
            _server = e.Data;
            _protocolManager = _server.GetProtocolManager(Settings.MatchListSimilarity);
            // Raised after both fields are set, so listeners can already use the manager getters.
            CSU.Call(this, OnModuleStarted);
        }

        private void onServerStopped(object sender, ContainingEventArgs<IRecognitionServer> e)
        {
            // Raised before the fields are cleared, so listeners can still reach the server.
            CSU.Call(this, OnModuleStopped);
            _protocolManager = null;
            _server = null;
            _face.OnServerStarted -= onServerStarted;
            _face.OnServerStopped -= onServerStopped;
        }

        private void addChannel(FaceChannel channel)
        {
            // An existing connector for this Id is reused and not reconnected.
            if (!_videoConnectors.TryGetValue(channel.Id, out IVideoConnector connector)) {
                connector = createVideoConnector(channel.Plugin, channel.Id, channel.PluginSettigns);
                // A DLL without a video connector gives none, and the channel stays unconnected.
                if (connector != null) {
                    _videoConnectors[channel.Id] = connector;
                    connector.Connect();
                }
            }
        }

        private void removeChannel(Guid id)
        {
            IVideoConnector connector = null;
            if (_videoConnectors.TryGetValue(id, out connector)) {
                connector.Dispose();
                _videoConnectors.Remove(id);
            }
        }

        private IVideoConnector createVideoConnector(string pluginDll, Guid id, string settings)
        {
            // Looks one folder above the executing assembly's folder: an assembly in <root>\bin
            // gives <root>\VideoConnectors.
            string dllDirectory = Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)), "VideoConnectors");
            var libraryLoader = new PluginLoader(dllDirectory, false);
            IVideoConnector connector = null;
            var connectors = libraryLoader.GetPluginInstances<IVideoConnector>(pluginDll);
            // Only the first IVideoConnector found in the DLL is used. When there is none, null is
            // returned.
            if (connectors.Count > 0) {
                connector = connectors[0];
                // Handlers are attached before Setup and before addChannel calls Connect, so early
                // captures reach them.
                connector.OnActionCapture += onActionCapture;
                connector.OnFaceCapture += onFaceCapture;
                connector.Setup(id, settings);
            }
            return connector;
        }

        private void onActionCapture(object sender, ContainingEventArgs<ActionCapture> e)
        {
            // onFaceCapture takes the same lock, so callbacks from all connectors run one at a
            // time.
            lock (_videoConnectors) {
                // Events from any other sender are ignored; the connector's Id becomes the
                // record's FaceCaptureId.
                if (sender is IVideoConnector connector) {
                    if (e.Data.Action == ActionCapture.EAction.STOP) {
                        // A STOP action completes the face's record with no image and no FIR,
                        // stamped with the current UTC time.
                        if (_protocolManager != null) _protocolManager.CompleteAdd(createProtocol(connector.Id, e.Data.FaceId, DateTime.UtcNow, null, null));
                    }
                }
            }
        }

        private void onFaceCapture(object sender, ContainingEventArgs<ImageData> e)
        {
            lock (_videoConnectors) {
                // Times this handler's own work, including the protocol add; dropped captures are
                // counted too.
                Stopwatch sw = new Stopwatch();
                sw.Start();
                if (sender is IVideoConnector connector) {
                    if (_protocolManager != null) {
                        FirData fir = null;
                        // FIR is attached only when the capture carries FIR bytes, with Quality
                        // stored as its Confidence.
                        if (e.Data.FirData != null)
                            fir = new FirData { Id = e.Data.FaceId, Confidence = e.Data.Quality, Data = e.Data.FirData };
                        // Converted to UTC to match the STOP records stamped with DateTime.UtcNow.
                        _protocolManager.Add(createProtocol(connector.Id, e.Data.FaceId, e.Data.Time.ToUniversalTime(), e.Data.Image, fir));
                    }
                }
                sw.Stop();
                accumulateFps(sw.Elapsed);
            }
        }

        /// <summary>
        /// Called only inside the onFaceCapture lock, so the counters need no lock of their own.
        /// </summary>
        private void accumulateFps(TimeSpan elapsed)
        {
            _captureCount += 1;
            _captureTime += elapsed;
            if (_captureCount == FPS_STATISTICS_SIZE) {
                // A handling rate, not a camera frame rate: 25 captures taking 0.5 s in total log
                // 50.000; a zero total gives Infinity.
                double avgFps = _captureCount / _captureTime.TotalSeconds;
                _log.TraceInfo(string.Format("Face capture FPS: {0:F3}", avgFps));
                _captureCount = 0;
                _captureTime = TimeSpan.Zero;
            }
        }

        private ProtocolData createProtocol(Guid channelId, Guid id, DateTime time, Image image, FirData fir)
        {
            // The face id keys the record and its image and channel details; a STOP record ends up
            // with only the ProtocolDetails entry.
            ProtocolData data = new ProtocolData { Id = id, Timestamp = time };
            if (image != null)
                data.AddDetail(StructHelper.NewImageData(image.GetBytes()), id);
            data.AddDetail(new ProtocolDetails { FaceCaptureId = channelId }, id);
            if (fir != null)
                data.AddDetail(fir);
            return data;
        }

        private TimeSpan _captureTime;
        private int _captureCount;
        private readonly ILog _log;

        #endregion
    }
}
