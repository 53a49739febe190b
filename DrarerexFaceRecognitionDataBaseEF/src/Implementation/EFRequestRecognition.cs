/*
 * Serves the request side of the face recognition database through Entity Framework. It fetches
 * request photos by id, returns filtered and paged RequestFirs rows, and supplies the
 * request-specific filter, sort and join hooks that the generic base class calls for Requests and
 * RequestsProtocolsLink queries. Every criterion is matched by its exact runtime type with
 * GetType(), so a subclass of a criterion never matches. The hooks throw NotSupportedException for
 * unknown types, while GetItemsCompare silently skips them. Queries are built as IQueryable and
 * run in the database only when they are enumerated.
 */
using System;
using System.Linq;
using System.Data.Entity.Core.Objects;

using Drarerex.FaceRecognition.Common.Facade;
using Drarerex.FaceRecognition.DataBase.EF.Extension;
using Recognition.DataBase.Interface;

namespace Drarerex.FaceRecognition.DataBase.EF.Implementation
{
    /// <summary>
    /// Реализация интерфейса для работы с таблицей запросов
    /// </summary>
    class EFRequestRecognition : EFRecognitionDataBaseImpl<Requests, Protocols, RequestsProtocolsLink>
    {
        /// <summary>
        /// Создание класса с указанным идентификатором сервера и таблицей сопоставлений
        /// </summary>
        /// <param name="serverId">Идентификатор сервера</param>
        /// <param name="matchList">База сопоставлений</param>
        public EFRequestRecognition(Guid serverId, IMatchListTable matchList) : base(serverId, matchList) { }

        /// <summary>
        /// Запрос фотографий
        /// </summary>
        /// <param name="criterion">Критерий по идентификаторам</param>
        /// <returns>Информация о фотографиях</returns>
        public override ImageData[] GetPhotos(IdCriterion criterion)
        {
            ImageData[] result = null;
            // The lambda assigns the captured result, which is returned afterwards. Contains is
            // translated to an IN filter in SQL. AsEnumerable then switches to memory so that
            // GetEntity(model) runs per row. Ids that match nothing are simply absent, and the
            // output follows database order, not the order of criterion.Ids.
            ModelHelper.ReadFromModel(model =>
            {
                //Запрос
                result =
                    (from t in model.RequestPhotos
                     where criterion.Ids.Contains(t.id)
                     select t).AsEnumerable()
                     .Select(o => o.GetEntity(model)).ToArray();
            });
            return result;
        }

        /// <summary>
        /// Выборка из таблицы протоколов
        /// </summary>
        /// <param name="model">Модель</param>
        /// <param name="masterQuery">Основной критерий</param>
        /// <param name="criteria">Критерии</param>
        /// <returns></returns>
        protected override DataResult<FirData> GetItemsCompare(FaceModelContainer model, IQueryable<Requests> masterQuery, Criteria criteria)
        {
            // Starts from every template row. Each filter below narrows either this template query
            // or the request query masterQuery.
            IQueryable<RequestFirs> query = model.RequestFirs;
            
            //Фильтрация
            if (criteria.Filters != null)
            {
                // Filters of a type not handled here are ignored rather than rejected.
                foreach (FilterCriterion item in criteria.Filters)
                {
                    //Интервал времени
                    if (item.GetType() == typeof(TimeRangeCriterion))
                    {
                        // Time limits apply to the request timestamp, not to the template. A bound
                        // left at default(DateTime) is open, so a set Start with a default End
                        // keeps every request from Start onwards.
                        var trc = (TimeRangeCriterion)item;
                        if (trc.Start != default(DateTime))
                            masterQuery = masterQuery.Where(o => o.timestamp >= trc.Start);
                        if (trc.End != default(DateTime))
                            masterQuery = masterQuery.Where(o => o.timestamp <= trc.End);
                    }

                    //Версии движка
                    if (item.GetType() == typeof(EngineCriterion))
                    {
                        var ec = (EngineCriterion)item;
                        // Versions are compared as strings against the version column. Here the
                        // vendor must match exactly.
                        var versions = ec.Versions.Select(o => o.ToString());
                        query = query.Where(f => versions.Contains(f.version) && f.vendor == ec.Vendor);
                    }

                    //Идентификаторы
                    if (item.GetType() == typeof(IdCriterion))
                    {
                        var ids = (IdCriterion)item;
                        // IdCriterion keeps templates whose parent request id is listed.
                        query = query.Where(o => ids.Ids.Contains(o.parent_id));
                    }

                    //Идентификаторы(не)
                    if (item.GetType() == typeof(NotIdCriterion))
                    {
                        var nic = (NotIdCriterion)item;
                        // NotIdCriterion excludes by the template's own id, not by the parent
                        // request id.
                        query = query.Where(w => !nic.Ids.Contains(w.id));
                    }
                }
            }

            // This inner join applies the request-level filters to the templates. Only templates
            // whose parent request survives masterQuery are kept.
            query =
                from f in query
                join r in masterQuery on
                f.parent_id equals r.id
                select f;            

            // Only the first DateTimeSort is used; any other sort kinds are ignored for templates,
            // and with none they are paged in id order, since paging needs sorted input.
            var dt = criteria.Sorts.Where(w => w is DateTimeSort).Cast<DateTimeSort>().FirstOrDefault();
            // criteria.Sorts is read without a null check, so it must be at least an empty
            // collection.
            if (dt != null)
                query = query.OrderByAuto(o => o.Requests.timestamp, dt.Ascending);
            else
                query = query.OrderBy(o => o.id);
            
            //Запрос
            return ModelHelper.Get(query                                   
                                    , criteria.PageInfo
                                    , fir => fir.GetEntity(model));
        }

        /// <summary>
        /// This hook filters request–protocol link rows. Its time range is checked against the
        /// protocol timestamp, not the request timestamp.
        /// </summary>
        protected override IQueryable<RequestsProtocolsLink> ExtQueryCompareResultFilter(IQueryable<RequestsProtocolsLink> queryable, FilterCriterion filter)
        {
            if (filter.GetType() == typeof(TimeRangeCriterion))
            {
                var trc = filter as TimeRangeCriterion;
                if (trc.Start != default(DateTime))
                    queryable = queryable.Where(o => o.Protocols.timestamp >= trc.Start);
                if (trc.End != default(DateTime))
                    queryable = queryable.Where(o => o.Protocols.timestamp <= trc.End);
                return queryable;
            }
            // No property of the category criterion is read. It keeps links whose protocol has at
            // least one category.
            if (filter.GetType() == typeof(CategoryCriterion))
                return queryable.Where(o => o.Protocols.Categories.Any());
            // A protocol counts as not removed while deleted is null.
            if (filter.GetType() == typeof(UnremovedCriterion))
                return queryable.Where(w => w.Protocols.deleted == null);
            throw new NotSupportedException("filter");
        }

        /// <summary>
        /// Orders link rows by a protocol field: its timestamp, its face capture name or its camera
        /// name.
        /// </summary>
        protected override IQueryable<RequestsProtocolsLink> ExtQueryCompareResultSort(IQueryable<RequestsProtocolsLink> queryable, SortCriterion sortCriterion)
        {
            if (sortCriterion.GetType() == typeof(DateTimeSort))
                return queryable.OrderByAuto(s => s.Protocols.timestamp, sortCriterion.Ascending);
            if (sortCriterion.GetType() == typeof(FaceCaptureSort))
                return queryable.OrderByAuto(s => s.Protocols.FaceCaptures.name, sortCriterion.Ascending);
            if (sortCriterion.GetType() == typeof(CameraSort))
                return queryable.OrderByAuto(s => s.Protocols.FaceCaptures.Cams.name, sortCriterion.Ascending);
            throw new NotSupportedException("sorts");
        }

        protected override IQueryable<RequestsProtocolsLink> PreEntityCompareResult(FaceModelContainer model, IQueryable<Requests> masterQuery)
        {
            // The inner join on submitted_id turns requests into their link rows. A request with
            // no links drops out, and a request with three links yields three rows.
            return masterQuery.Join(model.RequestsProtocolsLink, e => e.id, l => l.submitted_id, (e, l) => l);
        }

        protected override IQueryable<Requests> ExtQueryResultFilter(IQueryable<Requests> queryable, FilterCriterion filter)
        {
            //Закладки
            if (filter.GetType() == typeof(BookmarkCriterion))
            {
                var bc = (BookmarkCriterion)filter;
                // The bookmark text is matched as a substring of either the comments or any tag.
                return queryable.Where(w => w.RequestBookmark.comments.Contains(bc.Text)
                    || w.RequestBookmark.RequestBookmarkTags.Any(t => t.tag.Contains(bc.Text)));
            }

            //Версия и производитель
            if (filter.GetType() == typeof(EngineCriterion))
            {
                var ec = (EngineCriterion)filter;
                var versions = ec.Versions.Select(o => o.ToString());
                // A request is kept if any of its templates has a listed version and a vendor
                // containing ec.Vendor. This is a substring test: "Ab" matches a vendor "Abc"
                // here, but not in GetItemsCompare, which requires equality.
                return queryable.Where(f => f.RequestFirs.Any(
                    o => versions.Contains(o.version)
                && o.vendor.Contains(ec.Vendor)));
            }
            throw new NotSupportedException("filters");
        }

        protected override IQueryable<Requests> ExtQueryResultSort(IQueryable<Requests> queryable, SortCriterion sortCriterion)
        {
            // These sorts read related RequestState or RequestBookmark columns. The Ascending flag
            // is passed to OrderByAuto.
            if (sortCriterion.GetType() == typeof(DurationSort))
                return queryable.OrderByAuto(s => s.RequestState.duration, sortCriterion.Ascending);

            //свойство запроса
            if (sortCriterion.GetType() == typeof(CommentSort))
                return queryable.OrderByAuto(s => s.RequestBookmark.comments, sortCriterion.Ascending);

            if (sortCriterion.GetType() == typeof(AuthorSort))
                return queryable.OrderByAuto(s => s.RequestState.author, sortCriterion.Ascending);

            // Any other sort type is rejected.
            throw new NotSupportedException("sortCriterion");
        }
    }
}
