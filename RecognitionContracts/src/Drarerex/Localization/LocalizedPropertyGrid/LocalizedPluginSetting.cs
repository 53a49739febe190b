using System.Xml.Serialization;
using System.ComponentModel;
using Drarerex.Localization.LocalizedPropertyGrid.XmlProperty;

namespace Drarerex.Localization.LocalizedPropertyGrid
{
    /// <summary>
    /// Holds one process-wide reader; every converter and grid sees whichever reader was passed to
    /// Setup most recently.
    /// </summary>
    public static class LocalizedPluginSetting
    {
        private static ILocalizedPluginSettingReader _reader;

        /// <summary>
        /// Настройка использования соответствующей технологии хранения и получения локализации.
        /// </summary>
        /// <param name="reader">Читатель.</param>
        public static void Setup(ILocalizedPluginSettingReader reader)
        {
            _reader = reader;
        }

        /// <summary>
        /// Чтение описания свойства..
        /// </summary>
        /// <param name="parent">Базовое описание.</param>
        /// <returns>Результат чтения или <see langword="null"/> если описания нет или произошла ошибка.</returns>
        public static PropertyDescriptor CreatePropertyDescriptor(PropertyDescriptor parent)
        {
            // Until Setup is called with a reader, this returns null and properties keep their
            // original, unlocalized descriptors.
            return _reader?.ReadDescriptor(parent);
        }
    }
}
