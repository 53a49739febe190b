using System.Runtime.Serialization;
using DRAREREX.Reporting.FacePlugin.Settings;

namespace DRAREREX.Reporting.Plugin.Settings
{
    /// <summary>
    /// The settings that the reporting web site takes for one of its plug-ins.
    /// </summary>
    [DataContract(Name = "PluginConfiguration", Namespace = "http://schemas.datacontract.org/2004/07/DRAREREX.Reporting.Plugin.Settings")]
    [KnownType(typeof(FaceConfiguration))]
    public class PluginConfiguration : IExtensibleDataObject
    {
        public ExtensionDataObject ExtensionData { get; set; }
    }
}
