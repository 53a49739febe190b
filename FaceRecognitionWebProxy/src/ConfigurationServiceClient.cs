using System.ServiceModel;
using DRAREREX.Reporting.Plugin.Settings;

/// <summary>
/// Client of the reporting web site's configuration service, from an endpoint of the config file.
/// </summary>
public class ConfigurationServiceClient : ClientBase<IConfigurationService>, IConfigurationService
{
    public ConfigurationServiceClient(string endpointConfigurationName)
        : base(endpointConfigurationName)
    {
    }

    public void Apply(string pluginName, PluginConfiguration configuration)
    {
        Channel.Apply(pluginName, configuration);
    }
}
