/*
 * Module settings are rebuilt from an XML string by FromXml, which deserializes with
 * XmlStringSerializer and, when that yields null, returns a fresh instance instead. The
 * ServerSettings getter creates its object on first read, so callers and FromXml can write into it
 * directly.
 */
using System;
using DRAREREX.Serialization;

namespace Recognition.Setting
{
    /// <summary>
    /// Description: модуль распознавания лиц<br/>
    /// </summary>
    [Serializable]
    public class ModuleSetting
    {
        private RecognitionServer.Facade.RecognitionServerSettings _serverSettings;
        
        /// <summary>
        /// Конструктор класса
        /// </summary>
        public ModuleSetting()
        {
        }

        /// <summary>
        /// Настройки сервера
        /// </summary>
        public RecognitionServer.Facade.RecognitionServerSettings ServerSettings
        {
            get
            {
                // A null assigned through the setter is replaced here on the next read, so the
                // getter never returns null.
                if (_serverSettings == null)
                {
                    _serverSettings = new RecognitionServer.Facade.RecognitionServerSettings();
                }
                return _serverSettings;
            }
            set
            {
                _serverSettings = value;
            }
        }

        /// <summary>
        /// Similarity фоторобота
        /// </summary>
        public double MatchListSimilarity { get; set; }

        /// <summary>
        /// Инициализировать настройки модуля из xml-схемы
        /// </summary>
        /// <param name="xmlParam">xml-схема настроек модуля</param>
        public static ModuleSetting FromXml(string xmlParam)
        {
            XmlStringSerializer<ModuleSetting> serializer = new XmlStringSerializer<ModuleSetting>(xmlParam);
            ModuleSetting ms = serializer.Deserialize();
            // Reading ServerSettings on the fresh instance creates the server settings object,
            // which is why Id can be assigned straight away.
            if (ms == null)
            {
                ms = new ModuleSetting();
                ms.ServerSettings.Id = Guid.Empty;
            }
            return ms;
        }
    }
}
