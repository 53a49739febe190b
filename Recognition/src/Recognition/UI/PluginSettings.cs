/*
 * Wraps a plug-in settings object so it can be listed by name. The plug-in name and DLL name come
 * from a PluginSettingsAttribute on the settings type when it gives non-empty values. Otherwise
 * the type's name and its assembly file are used.
 */
namespace Recognition.UI
{
    using System.IO;
    using System.Reflection;

    using DRAREREX.Misc;

    using RecognitionContracts;

    public class PluginSettings
    {
        public IPluginSettings Settings { get; set; }

        public PluginSettings(IPluginSettings _settings)
        {
            Settings = ParameterHelper.CheckNull(_settings);
        }

        public string PluginName
        {
            get
            {
                PluginSettingsAttribute attribute = settingsAttribute;
                if (attribute != null && !string.IsNullOrEmpty(attribute.PluginName))
                    return attribute.PluginName;

                return Settings.GetType().Name;
            }
        }

        public string PluginDll
        {
            get
            {
                PluginSettingsAttribute attribute = settingsAttribute;
                if (attribute != null && !string.IsNullOrEmpty(attribute.PluginDll))
                    return attribute.PluginDll;

                // As a fallback, every "Settings" is removed from the assembly file name, so
                // FooSettings.dll gives Foo.dll.
                string dll = Path.GetFileName(Settings.GetType().Assembly.CodeBase);
                return dll.Replace("Settings", string.Empty);
            }
        }

        public override string ToString()
        {
            // A combo box displays this text for each entry.
            return PluginName;
        }

        private PluginSettingsAttribute settingsAttribute
            => System.Attribute.GetCustomAttribute(Settings.GetType(), typeof(PluginSettingsAttribute)) as PluginSettingsAttribute;
    }
}
