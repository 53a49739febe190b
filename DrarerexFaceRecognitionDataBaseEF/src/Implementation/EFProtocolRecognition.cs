using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using DRAREREX.Misc.Enumerable;
using Drarerex.FaceRecognition.Common.Facade;
using Drarerex.FaceRecognition.DataBase.EF.Extension;
using Recognition.DataBase.Interface;

namespace Drarerex.FaceRecognition.DataBase.EF.Implementation
{
    /// <summary>
    /// Реализация взаимодействия с БД по протоколам распознования
    /// </summary>
    internal class EFProtocolRecognition :
        EFRecognitionDataBaseImpl<Protocols, Users, ProtocolsUsersLink>
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="serverId"> Идентификатор сервера </param>
        /// <param name="matchList"> Интерфейс управления списком совпадений</param>
        public EFProtocolRecognition(Guid serverId, IMatchListTable matchList)
            : base(serverId, matchList)
        {
        }

        #region Реализация интерфейса IProtocolRecognition

        ///<summary>
        /// Запрос результатов распознавания (FIR результаты распознавания лиц)
        ///</summary>
        ///<param name="criteria"> Критерии запроса</param>
        ///<param name="model"> Модель БД </param>
        ///<param name="masterQuery"> Входящий запрос</param>
        /// <returns>Результат</returns>
        protected override DataResult<FirData> GetItemsCompare(FaceModelContainer model, IQueryable<Protocols> masterQuery, Criteria criteria)
        {
            IQueryable<ProtocolFirs> query = model.ProtocolFirs;
            if (criteria.Filters != null)
            {
                foreach (var filter in criteria.Filters)
                {
                    // The exact type is compared, so a subclass of a criterion type matches none
                    // of these branches and is ignored.
                    if (filter.GetType() == typeof(TimeRangeCriterion))
                    {
                        var trc = (TimeRangeCriterion)filter;
                        // A default DateTime means that bound is not set. Either end may be left
                        // open.
                        if (trc.Start != default(DateTime))
                        {
                            masterQuery = masterQuery.Where(o => o.timestamp >= trc.Start);
                        }
                        if (trc.End != default(DateTime))
                        {
                            masterQuery = masterQuery.Where(o => o.timestamp <= trc.End);
                        }
                    }

                    if (filter.GetType() == typeof(FaceCaptureIdCriterion))
                    {
                        var fcic = (FaceCaptureIdCriterion)filter;
                        masterQuery = masterQuery.Where(w => fcic.Ids.Contains(w.FaceCaptures.id));
                    }
                    if (filter.GetType() == typeof(EngineCriterion))
                    {
                        var ec = (EngineCriterion)filter;
                        var versions = ec.Versions.Select(o => o.ToString());
                        // A version matches only together with the exact vendor. Here vendor is
                        // compared for equality, while the protocol-level filter below matches any
                        // vendor containing the text.
                        query = query.Where(f => versions.Contains(f.version) && f.vendor == ec.Vendor);
                    }
                    if (filter.GetType() == typeof(IdCriterion))
                    {
                        var ids = (IdCriterion)filter;
                        query = query.Where(o => ids.Ids.Contains(o.parent_id));
                    }
                    if (filter.GetType() == typeof(CategoryCriterion))
                    {
                        // Only protocols that have at least one category are kept; the criterion
                        // names no categories.
                        masterQuery = masterQuery.Where(o => o.Categories.Any());
                    }
                    if (filter.GetType() == typeof(NotIdCriterion)) // выоделяем единицы которые отсутствуют в критерии
                    {
                        var nic = (NotIdCriterion)filter;
                        // Records whose own id is listed are excluded. This differs from
                        // IdCriterion, which matches on parent_id.
                        query = query.Where(w => !nic.Ids.Contains(w.id));
                    }
                }
            }
            // The join is done after the filter loop, so filters on records and filters on their
            // parent protocols both apply, whatever order they come in. Only records whose parent
            // survives the protocol filters are kept.
            query = query.Join(masterQuery,
                f => f.parent_id,
                p => p.id,
                (f, p) => f);

            // Only a date-time sort is honoured here; any other sort kind is ignored. Without one,
            // the records are paged in id order, since paging needs sorted input.
            var sortCriterion = criteria.Sorts.Where(w => w is DateTimeSort).Cast<DateTimeSort>().FirstOrDefault();
            if (sortCriterion != null)
            {
                query = query.OrderByAuto(o => o.Protocols.timestamp, sortCriterion.Ascending);
            }
            else
            {
                query = query.OrderBy(o => o.id);
            }

            // load into memory
            int skip = criteria.PageInfo.Index * criteria.PageInfo.Size;

            // Each row carries the full filtered count from a subquery, so one round trip returns
            // both the page ids and the total. On an empty page no row comes back, so the total is
            // counted on its own.
            var total =
                query.
                    Select(item => new { item.id, totalCount = query.Count() }).
                        Skip(skip).
                            Take(criteria.PageInfo.Size);
            var pks = new List<Guid>();
            int cnt = 0;
            // Every row holds the same total, so keeping the last one is enough.
            foreach (var t in total)
            {
                pks.Add(t.id);
                cnt = t.totalCount;
            }
            if (pks.Count == 0)
                cnt = query.Count();
            var comparisons = new DataResult<FirData>()
            {
                TotalCount = cnt,
                Items =
                    model.
                        ProtocolFirs.
                            Where(t => pks.Contains(t.id)).
                                ToList().
                                    Select(x => x.GetEntity(model)).
                                        ToArray()
            };
            if (sortCriterion != null)
            {
                // The second query loads records by id with no order, which loses the database
                // sort. The page has to be sorted again in memory, on the timestamp copied into
                // each item.
                comparisons.Items = comparisons.Items.AsQueryable().OrderByAuto(o => o.ProtocolTimestamp, sortCriterion.Ascending).ToArray();
            }
            return comparisons;
        }

        /// <summary>
        /// Получить фотографии
        /// </summary>
        /// <param name="criterion"> Критерий </param>
        /// <returns> Результат </returns>
        public override ImageData[] GetPhotos(IdCriterion criterion)
        {
            // The array is filled inside the callback, so it stays null only if the callback never
            // runs.
            ImageData[] result = null;
            ModelHelper.ReadFromModel(model =>
            result = model.
                ProtocolPhotos.
                    Where(t => criterion.Ids.Contains(t.id)).
                        AsEnumerable().
                            Select(o => o.GetEntity(model)).
                                ToArray());
            return result;
        }
        #endregion Реализация интерфейса IProtocolRecognition

        #region Методы перегрузки для `EFRecognitionDataBaseImpl`

        /// <summary>
        /// Расширение запроса для сущностей результатов совпадений
        /// </summary>
        /// <param name="queryable"> Запрос </param>
        /// <param name="sortCriterion"> критерий сортировки </param>
        /// <returns> Расширенный запрос </returns>
        protected override IQueryable<ProtocolsUsersLink> ExtQueryCompareResultSort(
            IQueryable<ProtocolsUsersLink> queryable,
            SortCriterion sortCriterion)
        {
            if (sortCriterion is DateTimeSort)
            {
                return queryable.OrderByAuto(s => s.Users.timestamp, sortCriterion.Ascending);
            }
            // Only a date-time sort is supported for match links. Any other sort kind fails.
            throw new NotSupportedException("sorts");
        }

        protected override IQueryable<ProtocolsUsersLink> ExtQueryCompareResultFilter(IQueryable<ProtocolsUsersLink> queryable, FilterCriterion filter)
        {
            if (filter.GetType() == typeof(TimeRangeCriterion))
            {
                var trc = filter as TimeRangeCriterion;
                if (trc.Start != default(DateTime))
                    queryable = queryable.Where(o => o.Users.timestamp >= trc.Start);
                if (trc.End != default(DateTime))
                    queryable = queryable.Where(o => o.Users.timestamp <= trc.End);
                return queryable;
            }
            if (filter.GetType() == typeof(UnremovedCriterion))
                return queryable.Where(w => w.Users.deleted == null);
            throw new NotSupportedException("filter");
        }

        protected override IQueryable<Protocols> ExtQueryResultSort(IQueryable<Protocols> queryable, SortCriterion sortCriterion)
        {
            if (sortCriterion.GetType() == typeof(FaceCaptureSort))
                return queryable.OrderByAuto(s => s.FaceCaptures.name, sortCriterion.Ascending);
            if (sortCriterion.GetType() == typeof(CameraSort))
                return queryable.OrderByAuto(s => s.FaceCaptures.Cams.name, sortCriterion.Ascending);
            throw new NotSupportedException("sortCriterion");
        }

        /// <summary>
        /// Расширение запроса для сущностей результатов распознания до осуществления
        /// </summary>
        /// <param name="queryable"> Запрос </param>
        /// <param name="model"> Модель </param>
        /// <returns> Расширенный запрос </returns>
        protected override IQueryable<ProtocolsUsersLink> PreEntityCompareResult(FaceModelContainer model, IQueryable<Protocols> queryable)
        {
            // A match link is reached through submitted_id, so only links where the protocol was
            // the submitted side are returned.
            return
                queryable.
                    Join(
                        model.ProtocolsUsersLink,
                        e => e.id,
                        l => l.submitted_id,
                        (e, l) => l);
        }

        /// <summary>
        /// Расширение запроса для сущностей протоколов
        /// </summary>
        /// <param name="queryable"> Запрос </param>
        /// <param name="filter"> критерий фильтрации </param>
        /// <returns> Расширенный запрос </returns>
        protected override IQueryable<Protocols> ExtQueryResultFilter(IQueryable<Protocols> queryable, FilterCriterion filter)
        {
            if (filter is EngineCriterion)
            {
                var ec = (EngineCriterion)filter;
                var versions = ec.Versions.Select(o => o.ToString());
                return queryable.Where(w => w.ProtocolFirs.Any(f => versions.Contains(f.version) && f.vendor.Contains(ec.Vendor)));
            }
            // Only the engine filter is supported at protocol level. Any other filter kind fails.
            throw new NotSupportedException("filters");
        }

        /// <summary>
        /// Предочистка базы данных
        /// </summary>
        /// <param name="model"> Модель </param>
        /// <param name="idCriterion"> Идентификаторы для промежуточной очистки </param>
        protected override void PreClean(FaceModelContainer model, Guid[] idCriterion)
        {
            // The base cleanup runs first; the counters below are then raised from the link rows
            // that are still loaded.
            base.PreClean(model, idCriterion);

            // Grouping by request adds one removed face for each matching link row. If a request
            // links to several cleaned protocols, its counter goes up by that many.
            var linksByRequest = model.RequestsProtocolsLink.
                Where(w => idCriterion.Contains(w.comparison_id)).
                GroupBy(g => g.Requests);
            linksByRequest.ToList().ForEach(o =>
            {
                // The new value is only set on the tracked entity here. It reaches the database
                // when the caller saves the context.
                o.Key.RequestState.total_faces_removed = o.Key.RequestState.total_faces_removed + o.Count();
            });
        }
        #endregion

    }
}
