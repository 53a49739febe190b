/*
 * Describes a recognition server by version, vendor, a MaxFirs limit and a ValidThru date.
 */
using System;

namespace Drarerex.FaceRecognition.Common.Facade
{
    public class RecognitionServerInfo
    {
        public Version Version { get; set; }
        public String  Vendor  { get; set; }
        public int MaxFirs { get; set; }
        public DateTime ValidThru { get; set; }
    }
}
