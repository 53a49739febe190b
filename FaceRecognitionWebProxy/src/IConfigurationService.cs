using System.ServiceModel;
using DRAREREX.Reporting.Plugin.Settings;
using DRAREREX.Reporting.FacePlugin.Models.Api;
using DRAREREX.Logger;
using DRAREREX.Misc;
using System.CodeDom.Compiler;

/// <summary>
/// Содержит методы для работы с конфигурацией отчета.
/// </summary>
[ServiceContract(ConfigurationName = "IConfigurationService")]
[GeneratedCode("System.ServiceModel", "3.0.0.0")]
public interface IConfigurationService
{
 [OperationContract(Action = "http://tempuri.org/IConfigurationService/Apply", ReplyAction = "http://tempuri.org/IConfigurationService/ApplyResponse")]
 void Apply(string pluginName, PluginConfiguration configuration);
}
