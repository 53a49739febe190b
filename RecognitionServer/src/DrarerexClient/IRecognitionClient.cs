using System;
using Drarerex.FaceRecognition.Common.Facade;
using DRAREREX.Misc;


namespace RecognitionServer.DrarerexClient
{
    /// <summary>
    /// Клиент распознавания изображений
    /// </summary>
    public interface IRecognitionClient
    {
        /// <summary>
        /// Активен ли сервер (или есть ли подключенные клиенты)
        /// </summary>
        bool Activated { get; set; }
        #region Методы
        /// <summary>
        /// Зарегистрировать клиентог
        /// </summary>
        /// <param name="clientId">id клиента</param>
        void RegisterClient(string clientId);

        /// <summary>
        /// Отключить клиентга
        /// </summary>
        /// <param name="clientId">id клиента</param>
        void UnregisterClient(string clientId);

        /// <summary>
        /// Запрос поиска лиц на изображении
        /// В событии OnImageProcessed возвращается изображение с вырезанными лицами
        /// В событии OnProtocols возвращается протокол распознавания (из которого можно получить id)
        /// </summary>
        /// <param name="clientId">id клиента</param>
        /// <param name="requestId">id запроса</param>
        /// <param name="image">Изображение</param>
        /// <param name="similarity">similarity по которому будут вестись дальнейшие действия с запросом (восприятие)</param>
        /// <param name="dataRequest">типы данных, которые будут включены в запрос</param>
        void RequestSearch(string clientId, Guid requestId,byte[] image, double similarity, DataRequest dataRequest);

        /// <summary>
        /// Запрос перечня запросов
        /// </summary>
        /// <param name="clientId">id клиента</param>
        /// <param name="dataRequest">типы данных, которые будут включены в запрос</param>
        void GetRequests(string clientId, DataRequest dataRequest);

        /// <summary>
        /// Запрос результата последнего поиска по requestId
        /// </summary>
        /// <param name="clientId">id клиента</param>
        /// <param name="requestId">id запроса</param>
        /// <param name="dataRequest">типы данных, которые будут включены в запрос</param>
        void GetRequestResult(string clientId, Guid requestId, DataRequest dataRequest);

        /// <summary>
        /// Удалить запрос
        /// </summary>
        /// <param name="clientId">id клиента</param>
        /// <param name="requestId">id запроса</param>
        void RemoveRequest(string clientId, Guid requestId);

        /// <summary>
        /// Отменить поиск по запросу
        /// </summary>
        /// <param name="requestId">id запроса</param>
        void CancelSearch(Guid requestId);

        /// <summary>
        /// Обновить (изменить) профиль человека
        /// </summary>
        /// <param name="clientId">id клиента</param>
        /// <param name="person">профиль</param>
        void UpdatePerson(string clientId, ProtocolData person);


        /// <summary>
        /// Удалить профиль человека
        /// </summary>
        /// <param name="clientId">id клиента</param>
        /// <param name="personId">id профиля</param>
        void RemovePerson(string clientId, Guid personId);

        /// <summary>
        /// Запросить профили человека
        /// </summary>
        /// <param name="clientId">id клиента</param>
        /// <param name="request">типы данных, которые будут включены в запрос</param>
        void GetPersons(string clientId, DataRequest request);

        /// <summary>
        /// Запрос перечня протоколов
        /// </summary>
        /// <param name="clientId">id клиента</param>
        /// <param name="request">типы данных, которые будут включены в запрос</param>
        void GetProtocols(string clientId, DataRequest request);

        /// <summary>
        /// Запрос результата протокола по id
        /// </summary>
        /// <param name="clientId">id клиента</param>
        /// <param name="protocolId">id протокола</param>
        /// <param name="dataRequest">типы данных, которые будут включены в запрос</param>
        void GetProtocolResult(string clientId, Guid protocolId, DataRequest dataRequest);

        /// <summary>
        /// Вызывается при регистрации клиента
        /// </summary>
        event ContainingEventHandler<ClientInfo> OnRegistered;
        /// <summary>
        /// Вызывается при отключении клиента
        /// </summary>
        event ContainingEventHandler<ClientInfo> OnUnregistered;
        /// <summary>
        /// Вызывается при модификации (добавление/изменение) профиля человека
        /// </summary>
        event ContainingEventHandler<GuidInfo> OnPersonModified;
        /// <summary>
        /// Вызывается при удалении профиля человека
        /// </summary>
        event ContainingEventHandler<GuidInfo> OnPersonRemoved;
        /// <summary>
        /// Возвращает список профилей людей
        /// </summary>
        event ContainingEventHandler<GetResultInfo> OnPersons;
        /// <summary>
        /// Возвращает результат поиска (окно с вырезанными лицами)
        /// </summary>
        event ContainingEventHandler<ProtocolDataInfo> OnImageProcessed;
        /// <summary>
        /// Возвращает список протоколов
        /// </summary>
        event ContainingEventHandler<GetResultInfo> OnProtocols;
        /// <summary>
        /// Возвращает результат поиска по id
        /// </summary>
        event ContainingEventHandler<SearchResultInfo> OnProtocolResult;
        /// <summary>
        /// Вызывается при изменении процесса поиска
        /// </summary>
        event ContainingEventHandler<ProgressInfo> OnSearchProgress;
        /// <summary>
        /// Вызывается при завершении поиска
        /// </summary>
        event ContainingEventHandler<GuidInfo> OnSearchComplete;
        /// <summary>
        /// Возвращает список запросов
        /// </summary>
        event ContainingEventHandler<GetResultInfo> OnRequests;
        /// <summary>
        /// Возвращает список найденных результатов по запросу
        /// </summary>
        event ContainingEventHandler<SearchResultInfo> OnRequestResult;
        /// <summary>
        /// Возвращает результат удаления запроса
        /// </summary>
        event ContainingEventHandler<GuidInfo> OnRequestRemoved;
        /// <summary>
        /// Вызывается при возникновении ошибки в адаптере
        /// </summary>
        event ContainingEventHandler<ErrorInfo> OnError;   
        #endregion
    }
}
