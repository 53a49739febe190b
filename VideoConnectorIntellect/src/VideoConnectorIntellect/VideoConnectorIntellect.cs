/*
 * Adapts an Intellect video receiver to the IVideoConnector contract. Setup parses an IP:ID:CAM_ID
 * string and configures the receiver for the face-capture source type, and Connect and Disconnect
 * pass straight through to it. The receiver's four events are subscribed at construction and
 * re-raised. Connection changes are relayed unchanged, face detected and leave messages become
 * start and stop action captures, and video frames become face-capture image data. Dispose
 * releases the receiver, so it must be the last call.
 */
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using VideoConnectorContract;
using DRAREREX.IIDK;
using DRAREREX.Misc;

namespace VideoConnectorIntellect
{

    public class VideoConnectorIntellect : IVideoConnector
    {
        private const String CAM_FACECAPTURE_SOURCE_TYPE = "CAM_FACECAPTURE";
        private const String EVENT_FACE_DETECTED = "FACE_DETECTED";
        private const String EVENT_FACE_LEAVE = "FACE_LEAVE";
        private const String GUID_PARAM = "guid";
        private const String FIR_DATA_PARAM = "fir_data";
        private const String CONFIDENCE_PARAM = "confidence";

        /// <summary>
        /// Subscribing here works because the field initializer has already created _videoReceiver
        /// before the constructor body runs.
        /// </summary>
        public VideoConnectorIntellect()
        {
            _videoReceiver.OnConnected += onConnected;
            _videoReceiver.OnDisconnected += onDisconnected;
            _videoReceiver.OnMessage += onMessage;
            _videoReceiver.OnVideoFrame += onVideoFrame;
        }

        #region IConnector impl
        /// <summary>
        /// Id is assigned before the settings are checked, so a failing Setup still leaves the new
        /// Id in place.
        /// </summary>
        public void Setup(Guid id, String settings) {
            Id = id;
            
            Match m = settingsPattern.Match(settings);
            if (m.Success)
            {
                String ip = m.Groups["ip"].Value;
                String cameraId = m.Groups["id"].Value;
                _videoReceiver.Setup(ip, cameraId, CAM_FACECAPTURE_SOURCE_TYPE);
            }
            else
            {
                throw new Exception("Intellect camera must be set as IP:ID:CAM_ID (e.g 10.0.0.30:2.1:2)");
            }

        }


        public Guid Id { get; protected set; }

        public void Connect()
        {
            _videoReceiver.Connect();
        }

        public void Disconnect()
        {
            _videoReceiver.Disconnect();
        }


        public Version Version
        {
            get { return version; }
        }

        public String Vendor
        {
            get { return vendorName; }
        }

        public event EventHandler<EventArgs> OnConnected;
        public event EventHandler<EventArgs> OnDisconnected;
        public event ContainingEventHandler<ImageData> OnFaceCapture;
        public event ContainingEventHandler<ActionCapture> OnActionCapture;

        /// <summary>
        /// Once the receiver is set to null, a later Setup, Connect or Disconnect throws
        /// NullReferenceException.
        /// </summary>
        public void Dispose()
        {
            _videoReceiver.Dispose();
            _videoReceiver = null;
        }

        #endregion
        #region actual Intellect video receiver

        /// <summary>
        /// A single receiver per connector, shared by every member.
        /// </summary>
        private IntellectVideoReceiver _videoReceiver = new IntellectVideoReceiver();

        private readonly Regex settingsPattern = new Regex(@"(?<ip>([0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3})):(?<id>(.+)):(?<cam_id>(.+))");
        
        private readonly Version version = new Version(4, 8, 0, 0);
        private const String vendorName = "INTELLECT";

        private void onConnected(object sender, EventArgs args)
        {
            CSU.Call(this, OnConnected, args);
        }

        private void onDisconnected(object sender, EventArgs args)
        {
            CSU.Call(this, OnDisconnected, args);
        }

        private void onMessage(object sender, DrarerexMessageEventArgs args)
        {
            Msg msg = new Msg(args.Message);
            ActionCapture.EAction act;
            // Only FACE_DETECTED (START) and FACE_LEAVE (STOP) go on; any other action returns
            // without raising an event.
            switch (msg.Action)
            {
                case EVENT_FACE_DETECTED:
                    act = ActionCapture.EAction.START;
                    break;
                case EVENT_FACE_LEAVE:
                    act = ActionCapture.EAction.STOP;
                    break;
                default:
                    return;
            }
            Guid id = msg.GetParamAsGuid(GUID_PARAM);
            // Captures whose guid param comes back as Guid.Empty are dropped, so OnActionCapture
            // never carries an empty FaceId.
            if (id != Guid.Empty) {
                CSU.Call(this, OnActionCapture, new ActionCapture
                {
                    FaceId = id,
                    Action = act
                });
            }
        }

        private void onVideoFrame(object sender, DrarerexVideoFrameEventArgs args)
        {
            // Frame metadata arrives as subtitle text, and its source type field is read as the
            // face GUID.
            Msg msg = new Msg(args.Subtitle);
            // If the source type text is not a GUID, the Guid constructor throws, and no
            // OnFaceCapture is raised for that frame.
            ImageData imageData = new ImageData
            {
                Image = new Bitmap(args.ImageBitmap),
                Time = args.Timestamp,
                FaceId = new Guid(msg.SourceType)
            };
            // FirData and Quality are set only when fir_data is present. Otherwise both keep their
            // ImageData defaults, and confidence is read only alongside fir_data.
            if (msg.ContainsParam(FIR_DATA_PARAM))
            {
                imageData.FirData = msg.GetParamAsByteArray(FIR_DATA_PARAM);
                imageData.Quality = msg.GetParamAsDouble(CONFIDENCE_PARAM);
            }

            CSU.Call(this, OnFaceCapture, imageData);
        }

        #endregion

    }
}
