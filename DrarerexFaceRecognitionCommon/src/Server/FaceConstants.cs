/*
 * Shared folder names for plugins, recognition and video connectors, plus a Settings postfix
 * string.
 */
namespace Drarerex.FaceRecognition.Common.Server
{
    public static class FaceConstants
    {
        public const string PLUGINS_FOLDER = "FacePlugins";
        public const string RECOGNITION_FOLDER = "FaceRecognition";
        public const string VIDEOCONNECTORS_FOLDER = "VideoConnectors";

        public const string SETTINGS_POSTFIX = "Settings";
    }
}
