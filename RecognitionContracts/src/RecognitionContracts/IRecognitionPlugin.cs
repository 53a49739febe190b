using System;
using System.Collections.Generic;
using Recognition.Process.Interface;

namespace RecognitionContracts
{
    /// <summary>
    /// Интерфейс плагина.
    /// </summary>
    public interface IRecognitionPlugin : ILicense, IVersion, IDisposable
    {
        /// <summary>
        /// Id плагина.
        /// </summary>
        String Id { get; set; }

        /// <summary>
        /// Настройки плагина.
        /// </summary>
        IPluginSettings Settings { get; set; }

        /// <summary>
        /// Операция поиска сходства ФИРов.
        /// </summary>
        /// <param name="fir">ФИР для сравнения.</param>
        /// <param name="similarity">Параметры схожести, при которых возвращать найденные совпадения.</param>
        void Search(IFir fir, double similarity);

        /// <summary>
        /// Загрузка Рабочего множества ФИРов.
        /// </summary>
        /// <param name="firs">Список ФИРов.</param>
        void LoadWorkingSet(IList<IFir> firs);

        /// <summary>
        /// Создание ФИРа.
        /// </summary>
        /// <param name="data">Входные параметры.</param>
        /// <returns>Созданный ФИР.</returns>
        IFir CreateFir(FirInputData data);

        /// <summary>
        /// Завершение создания ФИРа.
        /// </summary>
        /// <param name="id">ID идентификатор запроса на создания ФИРа.</param>
        /// <param name="isRequest">Ответ для запроса на создания ФИРа.</param>
        /// <returns>ФИР и Jpeg-кодированное фото.</returns>
        FirResult CompleteCreateFir(Guid id, bool isRequest);

        /// <summary>
        /// Список версий ФИРов которые могут обработаться плагином.
        /// </summary>
        Version[] SupportedVersions { get; }

        /// <summary>
        /// Уведомление о ходе скана.
        /// </summary>
        event EventHandler<ProgressArgs> OnSearchProgress;

        /// <summary>
        /// Уведомление о найденных ФИРах.
        /// </summary>
        event EventHandler<FirFoundArgs> OnFirFound;

        /// <summary>
        /// Уведомление об окончании поиска.
        /// </summary>
        event EventHandler OnSearchComplete;
    }
}
