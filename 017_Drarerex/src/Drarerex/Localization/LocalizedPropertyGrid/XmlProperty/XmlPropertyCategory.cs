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
        [XmlArray, XmlArrayItem(Type = typeof(XmlProperyProperty), ElementName = "Property")]
        public XmlProperyProperty[] Properties { get; set; }
    }
}
