using System;

namespace RecognitionContracts
{

    /// <summary>
    /// Атрибут свойства плагина.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class PluginParameterAttribute : Attribute
    {
        /// <summary>
        /// Название свойства.
        /// </summary>
        public string Name;
    }
}
