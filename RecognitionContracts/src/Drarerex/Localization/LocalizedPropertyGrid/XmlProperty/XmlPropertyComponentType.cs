using System;
using System.Xml.Serialization;

namespace Drarerex.Localization.LocalizedPropertyGrid.XmlProperty
{

    /// <summary>
    /// Локализация свойств одного типа компонента.
    /// </summary>
    public class XmlPropertyComponentType
    {
        /// <summary>
        /// Полное имя типа.
        /// </summary>
        [XmlAttribute]
        public string Name { get; set; }

        /// <summary>
        /// Множество категорий свойств.
        /// </summary>
        [XmlElement(Type = typeof(XmlPropertyCategory), ElementName = "Category")]
        public XmlPropertyCategory[] Categories { get; set; }
    }
}
