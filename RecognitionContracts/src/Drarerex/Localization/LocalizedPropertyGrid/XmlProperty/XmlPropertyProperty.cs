using System;
using System.Xml.Serialization;

namespace Drarerex.Localization.LocalizedPropertyGrid.XmlProperty
{
    /// <summary>
    /// Предоставляет подробную информацию о определенном свойства.
    /// </summary>
    public class XmlPropertyProperty
    {
        /// <summary>
        /// Имя свойства.
        /// </summary>
        [XmlAttribute]
        public string Name { get; set; }

        /// <summary>
        /// Отображаемое имя свойства, который будет отображен на таблице.
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// Описание свойства.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Значения для множества вариантов.
        /// </summary>
        [XmlArray(ElementName = "ValueDescription"), XmlArrayItem(Type = typeof(XmlPropertyType), ElementName = "Type")]
        public XmlPropertyType[] ValueDescription { get; set; }
    }
}
