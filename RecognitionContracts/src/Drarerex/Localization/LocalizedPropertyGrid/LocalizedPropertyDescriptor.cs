using System;
using System.ComponentModel;
using System.Threading;
namespace Drarerex.Localization.LocalizedPropertyGrid
{
    /// <summary>
    /// Осуществляет представление о наборе свойств, наборе событий и других атрибутах объекта.
    /// </summary>
    internal class LocalizedPropertyDescriptor : PropertyDescriptor
    {
        /// <summary>
        /// Only the display name, description, category and converter are replaced; everything else
        /// is forwarded to the wrapped descriptor.
        /// </summary>
        private readonly string displayName;
        private readonly string _description;
        private readonly string _category;
        private readonly PropertyDescriptor parent;
        private readonly TypeConverter _converter;

        /// <summary>
        /// Инициализация нового экземпляра класса <see cref="Drarerex.Localization.LocalizedPropertyGrid.LocalizedPropertyDescriptor"/>.
        /// </summary>
        /// <remarks>Чаще конструкция применяется для небольшого изменения какого-то свойства. Например, замена свойства <see cref="TypeConverter"/> на свое со множеством преобразований.</remarks>
        /// <param name="parent">Базовый компонент.</param>
        /// <param name="displayName">Отображаемое имя.</param>
        /// <param name="description">Описание.</param>
        /// <param name="converter">Преобразователь.</param>
        /// <param name="category">Категория.</param>
        public LocalizedPropertyDescriptor(PropertyDescriptor parent, string displayName, string description, string category, TypeConverter converter) : base(parent)
        {
            // The converter may be null, in which case values pass through unconverted and the
            // parent's converter is reported.
            _converter = converter;
            _description = description;
            _category = category;
            this.displayName = displayName;
            this.parent = parent;
        }


        /// <summary>
        /// Имя.
        /// </summary>
        public override string DisplayName
        {
            get
            {
                return displayName;
            }
        }

        /// <summary>
        /// Категория.
        /// </summary>
        public override string Category
        {
            get
            {
                return _category;
            }
        }

        /// <summary>
        /// Определяет, должно ли сохранятся текущее значение свойства.
        /// </summary>
        /// <param name="component">Текущий экземпляр.</param>
        /// <returns></returns>
        public override bool ShouldSerializeValue(object component)
        {
            return parent.ShouldSerializeValue(component);
        }

        /// <summary>
        /// Установить значение свойства.
        /// </summary>
        /// <param name="component">Текущий экземпляр.</param>
        /// <param name="value">Значение.</param>
        public override void SetValue(object component, object value)
        {
            // The grid hands back the localized display string, so it is converted to the
            // property's real value before being stored; a context carrying this descriptor lets
            // the converter read the target property type.
            var cvalue = _converter != null ? _converter.ConvertFrom(new LocalizedTypeDescriptorContext(this, component), Thread.CurrentThread.CurrentCulture, value) : value;
            // The parent performs the actual write, so its change notifications and read-only
            // checks still apply.
            parent.SetValue(component, cvalue);
        }

        /// <summary>
        /// Получить значение свойства.
        /// </summary>
        /// <param name="component">Текущий экземпляр.</param>
        /// <returns></returns>
        public override object GetValue(object component)
        {
            // Returns the raw value; turning it into a localized string is left to the converter.
            return parent.GetValue(component);

        }

        /// <summary>
        /// Сброс значения свойства.
        /// </summary>
        /// <param name="component">Текущий экземпляр.</param>
        public override void ResetValue(object component)
        {
            parent.ResetValue(component);
        }

        /// <summary>
        /// Определяет возможность сброса значения свойства.
        /// </summary>
        /// <param name="component">Текущий экземпляр.</param>
        /// <returns></returns>
        public override bool CanResetValue(object component)
        {
            return parent.CanResetValue(component);
        }

        /// <summary>
        /// Определяет, является ли свойство недоступным для записи.
        /// </summary>
        public override bool IsReadOnly
        {
            get
            {
                return parent.IsReadOnly;
            }
        }

        /// <summary>
        /// Добавление обработчика на событие изменения значения свойства.
        /// </summary>
        /// <param name="component">Текущий экземпляр.</param>
        /// <param name="handler">Обработчик события.</param>
        public override void AddValueChanged(object component, EventHandler handler)
        {
            parent.AddValueChanged(component, handler);
        }

        /// <summary>
        /// Удаление обработчика с события из списка.
        /// </summary>
        /// <param name="component">Текущий экземпляр.</param>
        /// <param name="handler">Обработчик события.</param>
        public override void RemoveValueChanged(object component, EventHandler handler)
        {
            parent.RemoveValueChanged(component, handler);

        }

        /// <summary>
        /// Поддерживает ли базовое свойство уведомления об изменении значения.
        /// </summary>
        public override bool SupportsChangeEvents
        {
            get
            {
                return parent.SupportsChangeEvents;
            }
        }

        /// <summary>
        /// Тип свойства.
        /// </summary>
        public override Type PropertyType
        {
            get
            {
                return parent.PropertyType;
            }
        }

        /// <summary>
        /// Получить объект преобразователя.
        /// </summary>
        /// <returns>Объект преобразователя.</returns>
        public override TypeConverter Converter
        {
            get
            {
                // Falls back to the parent's converter so properties without a value list keep
                // their normal editing behaviour.
                return _converter ?? parent.Converter;
            }
        }

        /// <summary>
        /// Тип текущего свойства.
        /// </summary>
        public override Type ComponentType
        {
            get
            {
                return parent.ComponentType;
            }
        }

        /// <summary>
        /// Получение описания.
        /// </summary>
        /// <returns></returns>
        public override string Description
        {
            get
            {
                return _description;
            }
        }


        /// <summary>
        /// Получение дочерних свойств объекта.
        /// </summary>
        /// <param name="instance">Ссылка на объект.</param>
        /// <param name="filter">Фильтр.</param>
        /// <returns></returns>
        public override PropertyDescriptorCollection GetChildProperties(object instance, Attribute[] filter)
        {
            // Child properties come from the parent, so nested settings are localized only if
            // their own converter wraps them.
            return parent.GetChildProperties(instance, filter);
        }

        /// <summary>
        /// Имя свойства.
        /// </summary>
        public override string Name
        {
            get
            {
                // The real property name is kept, because the XML lookup and serialization both
                // match on it rather than on the display name.
                return parent.Name;
            }
        }
    }
}
