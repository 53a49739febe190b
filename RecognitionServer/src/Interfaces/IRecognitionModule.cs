using System;
using RecognitionServer.Facade;
using Recognition.Setting;

namespace RecognitionServer.Interfaces
{
    /// <summary>
    /// Description: модуль распознавания лиц<br/>
    /// </summary>
    public interface IRecognitionModule
    {
        /// <summary>
        /// Активен ли модуль?
        /// </summary>
        bool Activated { get; set; }
        /// <summary>
        /// Настройки модуля
        /// Must be set before Activated is turned on; start() checks it.
        /// </summary>
        Recognition.Setting.ModuleSetting Settings { set; }
        /// <summary>
        /// Создать или получить существующий MatchList-менеджер
        /// </summary>
        /// <returns>MatchList-менеджер</returns>
        IManager GetMatchListManager();
        /// <summary>
        /// Создать или получить существующий Protocol-менеджер
        /// </summary>
        /// <returns>Protocol-менеджер</returns>
        IProtocolManager GetProtocolManager();
        /// <summary>
        /// Создать или получить существующий Request-менеджер
        /// </summary>
        /// <returns>Request-менеджер</returns>
        IProtocolManager GetRequestManager(double similarity, IGetCriteria criteria);
        /// <summary>
        /// Добавить канал распознавания
        /// </summary>
        /// <param name="channel">Настройки канала</param>
        void AddFaceChannel(FaceChannel channel);
        /// <summary>
        /// Удаление канала распознавания
        /// </summary>
        /// <param name="id">id канала</param>
        void RemoveFaceChannel(Guid id);
        /// <summary>
        /// Удалить все каналы распознавани
        /// </summary>
        void RemoveAllFaceChannels();
        /// <summary>
        /// Получить все AddFaceChannel-сервера 
        /// </summary>
        /// <returns>Список серверов</returns>
        Recognition.Setting.FaceChannel[] GetFaceChannels();
        /// <summary>
        /// Модуль стартовал
        /// </summary>
        event EventHandler OnModuleStarted;
        /// <summary>
        /// Модуль остановился
        /// </summary>
        event EventHandler OnModuleStopped;

        /// <summary>
        /// Инфа по серверу
        /// </summary>
        Drarerex.FaceRecognition.Common.Facade.RecognitionServerInfo ServerInfo { get; }
    }
}
