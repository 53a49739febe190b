using System;
using Drarerex.FaceRecognition.Common.Facade;
using DRAREREX.Misc;


namespace RecognitionServer.Facade
{
    /// <summary>
    /// SyncMode: Free-Threaded
    /// </summary>
    public interface IProtocolManager : IManager, IManagerEvents
    {
        /// <summary>
        /// Идентифицирован(-ы) человек(-и).
        /// </summary>
        event ContainingEventHandler<RecognitionResult> OnFound;
        /// <summary>
        /// Процесс поиска изменился
        /// </summary>
        event EventHandler<RequestProgressArgs> OnSearchProgress;
        /// <summary>
        /// Идентификация по запросу завершена
        /// </summary>
        event ContainingEventHandler<Guid> OnSearchComplete;
        /// <summary>
        /// Вызывается при заверешении процесса извлечения данных =><see cref="GetSearchResultData"/>.
        /// </summary>
        event ContainingEventHandler<DataResult<SearchResultItem>> OnGetSearchResultData;
        /// <summary>
        /// Возникла ошибка
        /// </summary>
        event ContainingEventHandler<Exception> OnError;
		/// <summary>
		/// Добавление элемента
		/// </summary>
		/// <param name="entity">добавляемый элемент</param>
        void CompleteAdd(ProtocolData entity);
        /// <summary>
        /// Извлечение результата поиска. Параметры поиска:
        /// SimilarityRange - вероятностный диапазон результата,
        /// TimeStart, TimeEnd - время окончания окна поиска.
        /// </summary>
        void GetSearchResultData(IGetCriteria criteria);
        /// <summary>
        /// Удаление протоколов старше заданного числа дней
        /// Если days = -1, то удаление всех протоколов
        /// </summary>
        /// <param name="days">Дней</param>
        void Clean(int days);
        /// <summary>
        /// Отменить поиск
        /// </summary>
        /// <param name="searchRequestId">идентификатор запроса</param>
        void CancelSearch(Guid searchRequestId);
        /// <summary>
        /// Текущее состояние поиска
        /// </summary>
        /// <param name="searchRequestId">id процесса</param>
        /// <returns>состояние поиска</returns>
        SearchState GetSearchState(Guid searchRequestId);
        /// <summary>
        /// Обновление протокола
        /// </summary>
        /// <param name="entity">Модифицироемый протокол</param>
        void Update(ProtocolData entity);
    }
}
