using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Linq;

namespace Drarerex.Localization.LocalizedPropertyGrid.XmlProperty
{
    /// <summary>
    /// Локализация происходит на уровне свойств.
    /// <para/>
    ///  Локализация читается из XML-файлов следующего вида.
    /// <code>
    ///  <?xml version="1.0" encoding="utf-8"?>
    ///  <Localization>
    ///    <Module Name="LocalizedPropertyGridSample.exe">
    ///    <ComponentType Name="LocalizedPropertyGridSample.Setting">
    ///      <Category Name="Процесс">
    ///        <Properties>
    ///        <Property Name="LoginSimple">
    ///          <DisplayName>Логин</DisplayName>
    ///          <Description>Простоя авторизация</Description>
    ///        </Property>
    ///        <Property Name="LoginType">
    ///          <DisplayName>Тип авторизации</DisplayName>
    ///          <Description>Метод авторизации.</Description>
    ///          <ValueDescription>
    ///            <Type Value="Type1" Description="Тип 1"></Type>
    ///            <Type Value="Type2" Description="Тип 2"></Type>
    ///          </ValueDescription>
    ///        </Property>
    ///        </Properties>
    ///      </Category>
    ///      <Category Name="Настройка">
    ///        <Properties>
    ///        <Property Name="ConnectString">
    ///          <DisplayName>Строка подключения</DisplayName>
    ///          <Description>Строка подключения</Description>
    ///        </Property>
    ///        <Property Name="IntegerParam">
    ///          <DisplayName>Целочисленный параметр</DisplayName>
    ///          <Description>Целый тип</Description>
    ///        </Property>
    ///        </Properties>
    ///      </Category>
    ///    </ComponentType>
    ///  </Module>
    ///  </Localization>
    /// </code>
    /// </summary>
    public class XmlLocalizedPropertyReader : ILocalizedPluginSettingReader
    {
        /// <summary>
        /// Keyed by module (assembly file) name; a later file that declares the same module
        /// replaces the earlier entry instead of merging with it.
        /// </summary>
        private readonly Dictionary<string, XmlPropertyModule> _moduleLocalization = new Dictionary<string, XmlPropertyModule>();

        /// <summary>
        /// Initializes a new instance of the <see cref="Drarerex.Localization.LocalizedPropertyGrid.XmlProperty.XmlLocalizedPropertyReader"/> class.
        /// </summary>
        public XmlLocalizedPropertyReader()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Drarerex.Localization.LocalizedPropertyGrid.XmlProperty.XmlLocalizedPropertyReader"/> class.
        /// </summary>
        /// <copydoc cref="Drarerex.Localization.LocalizedPropertyGrid.XmlProperty"/>
        /// <param name="uri">Количество <paramref name="uri"/> будет добавляться список файлов чтения локализации.</param>
        public XmlLocalizedPropertyReader(params string[] uri)
        {
            // Each path is added independently, so a missing or malformed file only skips that
            // file.
            if (uri.Length > 0)
            {
                Array.ForEach(uri, AddUri);
            }
        }

        /// <summary>
        /// Добавить <paramref name="uri"/> к списку, если такого файл не существует, то игнорируется.
        /// </summary>
        /// <param name="uri">Путь к файл.</param>
        public void AddUri(string uri)
        {
            // A missing file is silently ignored, so a wrong path leaves properties unlocalized
            // without any error.
            if (!File.Exists(uri))
            {
                return;
            }

            try
            {
                using (TextReader reader = new StreamReader(uri))
                using (var xmlReader = XmlReader.Create(reader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
                {
                    var serializer = new XmlSerializer(typeof(XmlPropertyRoot));
                    var root = (XmlPropertyRoot)serializer.Deserialize(xmlReader);
                    if (root != null && root.Modules != null && root.Modules.Length > 0)
                    {
                        // Module names are matched later against the ComponentType.Module.Name of
                        // a property, for example "LocalizedPropertyGridSample.exe".
                        Array.ForEach(root.Modules, s => _moduleLocalization[s.Name] = s);
                    }
                }
            }
            catch (Exception exp)
            {
                // Parse errors are only traced, and the reader keeps whatever was loaded before
                // this file.
                Trace.WriteLine(exp.Message);
            }
        }

        /// <summary>
        /// Чтение дескриптора локализация для свойства.
        /// </summary>
        /// <param name="parent">Базовое свойство, содержащие все известности  о описании.</param>
        /// <returns>
        /// Новый дескриптор с локализацией, если документ локализации содержит информацию о <paramref name="parent"/>.
        /// </returns>
        public System.ComponentModel.PropertyDescriptor ReadDescriptor(System.ComponentModel.PropertyDescriptor parent)
        {
            // Any lookup miss throws from First() and is caught below, which turns "not described"
            // into a null result.
            try
            {
                XmlPropertyModule module;

                if (_moduleLocalization.TryGetValue(parent.ComponentType.Module.Name, out module))
                {
                    // The component type is matched by full type name; the first matching entry is
                    // used if there are several.
                    var type = module.ComponentType.Where(w => w.Name == parent.ComponentType.FullName).First();

                    // The category is the first one that lists this property; its Name becomes the
                    // grid category.
                    var cat =type.Categories.Where(w =>w.Properties.Any(wp => wp.Name == parent.Name)).First();

                    var prop = cat.Properties.Where(w => w.Name == parent.Name).First();

                    TypeConverter typeConvert = null;
                    // A value converter is created only when the XML lists at least one value
                    // description.
                    if (prop.ValueDescription != null && prop.ValueDescription.Length > 0)
                    {
                        var values = prop.ValueDescription.Select(item => new KeyValuePair<string, string>(item.Value, item.Description)).ToArray();

                        typeConvert = new LocalizedTypeConverter(values);
                    }
                    return new LocalizedPropertyDescriptor(parent, prop.DisplayName, prop.Description,  cat.Name, typeConvert);
                }
            }
            catch (Exception exp)
            {
                Trace.WriteLine(exp.Message);
            }

            // Null tells the caller to keep the original descriptor.
            return null;
        }
    }
}
