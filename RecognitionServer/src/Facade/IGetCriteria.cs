using System;
using Drarerex.FaceRecognition.Common.Facade;

namespace RecognitionServer.Facade
{
    /// <summary>
    /// Критерии выборки данных. Определяют правило по
    /// которому IManager будет отобюражать объекты.
    /// </summary>
    public interface IGetCriteria
    {
        /// <summary>
        /// Страница и численность возвращаемой выборки данных.
        /// </summary>
        PageInfo Page { get; }
		/// <summary>
		/// Идентификаторы баз
		/// </summary>
        Guid[] DbIds { get; }
        /// <summary>
        /// Идентификаторы детекторов.
        /// </summary>
        Guid[] DetectorIds { get; }
        /// <summary>
        /// Начальное время за которое разрешен сбор данных.
        /// </summary>
        DateTime TimeStart { get; }
        /// <summary>
        /// Предельное время за которое разрешен сбор данных.
        /// </summary>
        DateTime TimeEnd { get; }
        /// <summary>
        /// Закладка. Используется для на-/отправки доп. информации вместе с
        /// результатом работы интерфейса.
        /// </summary>
        String Bookmark { get; set; }
        /// <summary>
        /// Требования определить категорию (Доступно после вызова IRevognitionServer.AddRequest)
        /// </summary>
        bool Categories { get; set; }
        /// <summary>
        /// Границы сходства.
        /// </summary>
        Drarerex.FaceRecognition.Common.Facade.SimilarityCriterion SimilarityRange { get; set; }
        /// <summary>
        /// Параметры сортировки вывода данных.
        /// </summary>
        Drarerex.FaceRecognition.Common.Facade.SortCriterion[] Sort { get; }
    }
}
