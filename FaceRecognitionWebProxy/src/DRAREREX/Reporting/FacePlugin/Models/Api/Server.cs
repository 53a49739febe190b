using System.Runtime.Serialization;

namespace DRAREREX.Reporting.FacePlugin.Models.Api
{
 [System.Diagnostics.DebuggerStepThrough]
 [DataContract(Name = "Server", Namespace = "http://schemas.datacontract.org/2004/07/DRAREREX.Reporting.FacePlugin.Models.Api")]
 [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "3.0.0.0")]
 public class Server : IExtensibleDataObject
 {
  public ExtensionDataObject ExtensionData
  {
   get;
   set;
  }

  [DataMember]
  public string Address
  {
   get;
   set;
  }

  [DataMember(IsRequired = false)]
  public string Id
  {
   get;
   set;
  }

  [DataMember]
  public string Name
  {
   get;
   set;
  }
 }
}
