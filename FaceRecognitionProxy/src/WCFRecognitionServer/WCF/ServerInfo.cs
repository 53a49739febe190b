/*
 * A WCF data contract carrying the server's vendor, version text, MaxFir and ValidThru.
 */
using System;
using System.Runtime.Serialization;

namespace WCFRecognitionServer.WCF
{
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
}
