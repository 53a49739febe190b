using System.Xml.Serialization;

namespace Drarerex.Localization.LocalizedPropertyGrid.XmlProperty
{
    /// <summary>
    /// Описание типа..
    /// <para/>
    /// Описывает локализованное представление значения свойства.
    /// </summary>
    [XmlRoot("ValueDescription")]
    public class XmlPropertyType
    {
        /// <summary>
        /// Значение.
        /// </summary>
        [XmlAttribute]
        public string Value { get; set; }

        /// <summary>
        /// Описание этого значения.
        /// </summary>
        [XmlAttribute]
        public string Description { get; set; }
    }
}
