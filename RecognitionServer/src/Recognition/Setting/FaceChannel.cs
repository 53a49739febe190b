/*
 * Plain settings for one recognition channel: its own ids, its camera, and the video connector DLL
 * name with that plugin's settings string.
 */
using System;

namespace Recognition.Setting
{
    public class FaceChannel
    {
        public Guid Id;
        public string Name;
        public string TargetId;
        public Guid CameraId;
        public string CameraName;
        public string CameraTargetId;
        public string Plugin;
        public string PluginSettigns;

        /// <summary>
        /// All fields are Guid or string, so the copy shares nothing mutable with the original.
        /// </summary>
        public FaceChannel ShallowCopy() => MemberwiseClone() as FaceChannel;
    }
}
