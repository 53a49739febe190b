using System;
using System.ComponentModel;

namespace Drarerex.Localization.LocalizedPropertyGrid
{
    /// <summary>
    /// Представляет контекст из источника типов.
    /// </summary>
    internal class LocalizedTypeDescriptorContext : ITypeDescriptorContext
    {
        /// <summary>
        /// Exists only to give a converter the property descriptor and target instance during
        /// SetValue.
        /// </summary>
        private readonly PropertyDescriptor _propertyDescriptor;
        private readonly object _instance;

        /// <summary>
        /// Инициализация нового экземпляра класса <see cref="Drarerex.Localization.LocalizedPropertyGrid.LocalizedTypeDescriptorContext"/>.
        /// </summary>
        /// <param name="pd">Объект присущего свойства.</param>
        /// <param name="instance">Ссылка на объект контекста.</param>
        public LocalizedTypeDescriptorContext(PropertyDescriptor pd, object instance)
        {
            _propertyDescriptor = pd;
            _instance = instance;
        }

        /// <summary>
        /// Контейнер.
        /// </summary>
        public IContainer Container
        {
            // There is no container or service provider, so converters relying on either receive
            // null.
            get { return null; }
        }

        /// <summary>
        /// Объект в текущем контексте.
        /// </summary>
        public object Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// При вызовах компонент или действие компонента.
        /// </summary>
        public void OnComponentChanged()
        {
        }

        /// <summary>
        /// Определяет, что объект возможно изменит своё значение.
        /// </summary>
        /// <returns></returns>
        public bool OnComponentChanging()
        {
            // Always permits the change; no component change service is consulted.
            return true;
        }

        /// <summary>
        /// Описатить свойства.
        /// </summary>
        public PropertyDescriptor PropertyDescriptor
        {
            get { return _propertyDescriptor; }
        }
        /// <summary>
        /// Получить сервис.
        /// </summary>
        /// <param name="serviceType">Тип сервиса.</param>
        /// <returns>Сервисы не предоставляются, всегда <see langword="null"/>.</returns>
        public object GetService(Type serviceType)
        {
            return null;
        }
    }
}
