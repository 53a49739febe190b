using DRAREREX.Reporting.Plugin.Settings;
using System.Runtime.Serialization;
using DRAREREX.Reporting.FacePlugin.Models.Api;

namespace DRAREREX.Reporting.FacePlugin.Settings
{
 [DataContract(Name = "FaceConfiguration", Namespace = "http://schemas.datacontract.org/2004/07/DRAREREX.Reporting.FacePlugin.Settings")]
 [System.Diagnostics.DebuggerStepThrough]
 [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "3.0.0.0")]
 public class FaceConfiguration : PluginConfiguration
 {
  #region Members

  [DataMember]
  public Server[] Servers
  {
   get;
   set;
  }
  #endregion       
 }
}
