using System;
using System.Xml.Serialization;

namespace Drarerex.Localization.LocalizedPropertyGrid.XmlProperty
{
    /// <summary>
    /// Принадлежность к категории.
    /// </summary>
    [Serializable]
    public class XmlPropertyCategory
    {
        /// <summary>
        /// Имя категории.
        /// </summary>
        [XmlAttribute]
        public string Name { get; set; }

        /// <summary>
        /// Свойств множество.
        /// </summary>
        [XmlArray, XmlArrayItem(Type = typeof(XmlPropertyProperty), ElementName = "Property")]
        public XmlPropertyProperty[] Properties { get; set; }
    }
}
