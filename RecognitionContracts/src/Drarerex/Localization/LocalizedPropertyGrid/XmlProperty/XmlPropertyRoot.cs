using System.Xml.Serialization;

namespace Drarerex.Localization.LocalizedPropertyGrid.XmlProperty
{
    /// <summary>
    /// Корневой элемент документа локализации.
    /// </summary>
    [XmlRoot(ElementName = "Localization")]
    public class XmlPropertyRoot
    {
        /// <summary>
        /// Модуль локализации.
        /// </summary>
        [XmlElement(Type = typeof (XmlPropertyModule), ElementName = "Module")]
        public XmlPropertyModule[] Modules { get; set; }
    }
}
