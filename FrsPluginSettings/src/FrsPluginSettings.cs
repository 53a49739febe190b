/*
 * Holds the plugin's database path, port and password, each starting at a fixed default; the
 * attributes mark the class and its three properties as plugin settings and attach a localized
 * expandable type converter.
 */
using System.ComponentModel;
using Drarerex.Localization.LocalizedPropertyGrid;
using RecognitionContracts;

namespace FrsPlugin
{
    [PluginSettings(PluginName = "Pelrirel plugin")]
    [TypeConverter(typeof(LocalizedExpandableObjectConverter))]
    public class FrsPluginSettings : IPluginSettings
    {
        private const int DEFAULT_PORT = 7885;
        private readonly string DEFAULT_PASSWORD = string.Empty;
        private readonly string DEFAULT_DATABASEPATH = "FRS_DATABASE";

        /// <summary>
        /// Every new instance starts from the defaults; the public setters can replace any of them
        /// afterwards.
        /// </summary>
        public FrsPluginSettings()
        {
            Port = DEFAULT_PORT;
            Password = DEFAULT_PASSWORD;
            DatabasePath = DEFAULT_DATABASEPATH;
        }

        [PluginParameter]
        public string DatabasePath { get; set; }

        [PluginParameter]
        public int Port { get; set; }

        [PluginParameter]
        public string Password { get; set; }
    }
}
