/*
 * Fixed port numbers; CORE_PORT is what CoreObjectPort returns.
 */
namespace FaceRecognitionProxy.GlobalSetting {
    public class CoreConst {
        public const int CORE_PORT = 2207;
        public const int VIDEO_PORT = 900;
    }
}
