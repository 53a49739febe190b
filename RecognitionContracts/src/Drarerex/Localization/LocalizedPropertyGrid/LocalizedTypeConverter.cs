using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
namespace Drarerex.Localization.LocalizedPropertyGrid
{
    /// <summary>
    /// Pреобразователь типа, используемый для преобразования типов.
    /// </summary>
    /// <copydoc cref="Drarerex.Localization.LocalizedPropertyGrid.XmlProperty"/>
    internal class LocalizedTypeConverter : TypeConverter
    {
        /// <summary>
        /// Each pair maps a stored value (Key) to its localized description (Value), in the order
        /// given by the XML.
        /// </summary>
        private readonly KeyValuePair<string, string>[] _params;
        /// <summary>
        /// Built once in the constructor, so the dropdown list holds the descriptions in the same
        /// order as the pairs.
        /// </summary>
        private readonly StandardValuesCollection _standardValues;

        /// <summary>
        /// Инициализация нового экземпляра класса <see cref="Drarerex.Localization.LocalizedPropertyGrid.LocalizedTypeConverter"/>.
        /// </summary>
        /// <param name="typeParam">Массив типов.</param>
        public LocalizedTypeConverter(params KeyValuePair<string, string>[] typeParam)
        {
            _params = typeParam;
            _standardValues = new StandardValuesCollection(_params.Select(s => s.Value).ToArray());
        }

        /// <summary>
        /// Получить список описаний значений перечисления.
        /// </summary>
        /// <param name="context">Контекст текущего использования.</param>
        /// <returns>Коллекция значений.</returns>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return _standardValues;
        }

        /// <summary>
        /// Считывается ли список допустимых значений, возвращаемый <see cref="LocalizedTypeConverter.GetStandardValues" /> , исчерпывающе.
        /// </summary>
        /// <param name="context">Контекст текущего использования.</param>
        /// <returns>Возращает true, <see cref="LocalizedTypeConverter.GetStandardValues" /> вызывает значения стандартный метод возвращает Исчерпывающе. У false, если возможно принимать значения, которые не входят в список, возвращаемый GetStandardValues.</returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Exclusive list: the grid shows a dropdown and does not allow free-text input outside
            // the descriptions.
            return true;
        }

        /// <summary>
        /// Указывает, поддерживает ли объект стандартный набор допустимых значений, который может быть извлечен со <see cref="GetStandardValues"/>.
        /// </summary>
        /// <param name="context">Контекст текущего использования.</param>
        /// <returns>Возращает true, <see cref="LocalizedTypeConverter.GetStandardValues" /> вызывает то значение стандартный метод Supported. У false, если <see cref="LocalizedTypeConverter.GetStandardValues" /> вызывает то значение стандартный метод может вернуть null (Nothing в Visual Basic).</returns>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Преобразует данный объект в заданный тип.
        /// </summary>
        /// <param name="context">Контекст текущего использования.</param>
        /// <param name="culture">Язык текущего использования.</param>
        /// <param name="value">Преобразуемое значение.</param>
        /// <param name="destType">Тип, полученный из этого преобразования.</param>
        /// <returns>При успешном преобразовании возвращается объект типа <paramref name="destType"/>, представленный объектом <see cref="Object"/>.</returns>
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destType)
        {
            object result = value;
            if (value != null && (context == null || context.PropertyDescriptor.PropertyType == value.GetType()))
            {
                // For a value of the property's own type, its ToString text is looked up among the
                // keys; for example, enum value Type1 displays as "Тип 1". When nothing matches,
                // FirstOrDefault gives a default pair and the result is null. A null value stays
                // null.
                result = _params.Where(w => w.Key.Equals(value.ToString())).FirstOrDefault().Value;
            }

            return result;
        }

        /// <summary>
        /// Преобразует указанное значение в требуемый тип.
        /// </summary>
        /// <param name="context">Контекст текущего использования.</param>
        /// <param name="culture">Язык текущего использования.</param>
        /// <param name="value">Значение для преобразования.</param>
        /// <returns>Преобразованное значение.</returns>
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            // A value already of the property type needs no conversion and is returned as is,
            // unless it is one of the descriptions, as the picked value of a string property is.
            if (context.PropertyDescriptor.PropertyType == value.GetType() && !_params.Any(w => w.Value == value.ToString()))
            {
                return value;
            }

            // Reverse lookup from the description back to its stored key; the first matching pair
            // wins when descriptions repeat.
            var result = _params.Where(w => w.Value == value.ToString()).FirstOrDefault().Key;
            // Enums are parsed by member name; other types go through Convert.ChangeType with the
            // current culture, so the XML keys must be parseable in that type.
            return context.PropertyDescriptor.PropertyType.IsEnum ? Enum.Parse(context.PropertyDescriptor.PropertyType, result) :  Convert.ChangeType(result, context.PropertyDescriptor.PropertyType);
        }
    }
}
