/*
 * Message action names and parameter keys exchanged with the core. ADD_INFO is the "param0" slot
 * that carries status text in RUNNING and INVALID_LICENCE replies, and GUID names the parameter
 * holding the server id.
 */
namespace FaceRecognitionProxy.GlobalSetting {
    class RecognitionServerConst {
        public const string FACE_SERVER_OBJ = "FACE_SERVER";        
        public const string SETTING_PARAM_NAME = "setting";
        public const string UPDATE_CAM_ACTION = "UPDATE_CAM";
        public const string DELETE_CAM_ACTION = "DELETE_CAM";
        public const string UPDATE_CAM_FACECAPTURE = "UPDATE_CAM_FACECAPTURE";
        public const string DELETE_CAM_FACECAPTURE = "DELETE_CAM_FACECAPTURE";
        public const string INVALID_LICENCE = "INVALID_LICENCE";
        public const string ADD_INFO = "param0";
        public const string RUNNING = "RUNNING";
        public const string GUID = "guid";
    }
}
