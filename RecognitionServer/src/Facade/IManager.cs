using System;
using Drarerex.FaceRecognition.Common.Facade;
using DRAREREX.Misc;
using RecognitionServer.Facade;

namespace RecognitionServer.Facade
{
    /// <summary>
    /// SyncMode: Free-Threaded<br/>
    /// Manager контролирует отображение и добавление заданных объектов. Отображение контролируется IGetCriteria
    /// </summary>
    public interface IManager : IManagerEvents
    {
        /// <summary>
        /// Получение страницы с данными согласно заданному запросу.
        /// </summary>
        event ContainingEventHandler<DataResult<ProtocolData>> OnGet;

        /// <summary>
        /// Получено изображение данных
        /// </summary>
        event ContainingEventHandler<ImageData[]> OnImages;
        /// <summary>
        /// Закладка. Используется для на-/отправки доп. информации вместе с
        /// результатом работы интерфейса. Свойство может быть неподдерживаемым конкретным
        /// источником.
        /// Если свойство изменяется, данные перезагружаются при включенной автоматической загрузке.
        /// </summary>
        object State { get; set; }
        /// <summary>
        /// Глобальные события менеджера
        /// </summary>
        IManagerEvents GlobalEvents { get; }
        /// <summary>
        /// Загрузка данных согласно запросу
        /// </summary>
        /// <param name="criteria">запрос</param>
        void Get(IGetCriteria criteria);
        /// <summary>
        /// Добавление элемента
        /// </summary>
        /// <param name="entity">добавляемый элемент</param>
        void Add(ProtocolData entity);
        /// <summary>
        /// Удаление элемента
        /// </summary>
        /// <param name="id">id элемента</param>
        void Remove(Guid id);
        /// <summary>
        /// Загружает список изображений по переданным id
        /// </summary>
        /// <param name="ids">Список id</param>
        void GetImages(Guid[] ids);
    }
}
