using System;

namespace RecognitionContracts
{
    /// <summary>
    /// Атрибута для класса содержащий локализованные наименования плагина.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class PluginSettingsAttribute : Attribute
    {
        /// <summary>
        /// Название плагина.
        /// </summary>
        public string PluginName;

        /// <summary>
        /// DLL плагина.
        /// </summary>
        public string PluginDll;

        /// <summary>
        /// Имя класса.
        /// </summary>
        public string PluginClassName;
    }
}
