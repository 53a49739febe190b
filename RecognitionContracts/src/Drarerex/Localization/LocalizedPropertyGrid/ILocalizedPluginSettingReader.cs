using System.ComponentModel;
using Drarerex.Localization.LocalizedPropertyGrid.XmlProperty;

namespace Drarerex.Localization.LocalizedPropertyGrid
{
    /// <summary>
    /// Интерфейс объекта чтения.
    /// </summary>
    public interface ILocalizedPluginSettingReader
    {
        /// <summary>
        /// Чтение дескриптора локализация для свойства.
        /// </summary>
        /// <param name="parent">Базовое свойство, содержащие все известности  о описании.</param>
        /// <returns>Если документ локализации не содержащий информации о <paramref name="parent"/> возвращает <see langword="null"/> иначе новый дескриптор с локализацией.</returns>
        PropertyDescriptor ReadDescriptor(PropertyDescriptor parent);

    }
}
