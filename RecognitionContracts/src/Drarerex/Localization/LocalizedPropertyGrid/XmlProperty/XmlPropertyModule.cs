using System;
using System.Xml.Serialization;

namespace Drarerex.Localization.LocalizedPropertyGrid.XmlProperty
{

    /// <summary>
    /// Документ локализации для свойств многих типов из одной сборки.
    /// </summary>
    [Serializable]
    public class XmlPropertyModule
    {
        /// <summary>
        /// Имя сборка.
        /// </summary>
        [XmlAttribute]
        public string Name { get; set; }

        /// <summary>
        /// Множество типов.
        /// </summary>
        [XmlElement(Type = typeof(XmlPropertyComponentType))]
        public XmlPropertyComponentType[] ComponentType { get; set; }
    }
}
