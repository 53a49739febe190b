/*
 * Stores, queries and purges face-recognition protocol records through Entity Framework, scoped to
 * the server id given at construction. Reads start from getMasterQuery, which keeps only this
 * server's rows. Built-in filters and sorts are applied to that query, and criteria the base does
 * not know are handed to the abstract Ext hooks before ModelHelper.Get pages the result.
 * Similarity results are kept as link rows that join a submitted id to a comparison id. Clean
 * removes rows with raw SQL and calls PreClean with the selected ids before the delete runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using DRAREREX.Misc;
using Drarerex.FaceRecognition.Common.Facade;
using Drarerex.FaceRecognition.DataBase.EF.Extension;
using Drarerex.FaceRecognition.DataBase.EF.Interface;
using Recognition.DataBase.Interface;
using System.Diagnostics;

namespace Drarerex.FaceRecognition.DataBase.EF.Implementation
{
    /// <summary>
    /// TDomainObject is the main protocol entity filtered by server_id, TLinkDomain is the entity
    /// whose ids are valid comparison targets, and TLinkTable holds one similarity score per pair
    /// of submitted and comparison ids.
    /// </summary>
    internal abstract class EFRecognitionDataBaseImpl<TDomainObject, TLinkDomain, TLinkTable> : IRecognitionDataBase
        where TDomainObject : System.Data.Entity.Core.Objects.DataClasses.EntityObject, IProtocolData, new()
        where TLinkDomain : System.Data.Entity.Core.Objects.DataClasses.EntityObject, IProtocolData, new()
        where TLinkTable : System.Data.Entity.Core.Objects.DataClasses.EntityObject, ILinkTable<TLinkDomain>, new()
    {
        private readonly Guid _serverId;


        protected EFRecognitionDataBaseImpl(Guid serverId, IMatchListTable matchList)
        {
            _serverId = serverId;
            // The entity set name also serves as the table name in the raw SQL built by cleanCount
            // and cleanDay, so the two must match in the store.
            MatchKey = ModelEntityHelper<TDomainObject>.ENTITY_SET_NAME;
            MatchListComparison = matchList;
        }


        #region Implementation of IDataBase

        public string MatchKey { get; private set; }
        public IMatchListTable MatchListComparison { get; private set; }

        #endregion


        #region Implementation of IDataBaseCleanable

        /// <summary>
        /// Day mode purges rows older than deep days before this server's newest timestamp, and
        /// Count mode purges the deep oldest rows. The ids of the removed rows are returned, or
        /// null when cleanDay catches an exception. An unknown flag throws inside the write block,
        /// before SaveChanges.
        /// </summary>
        public Entity[] Clean(int deep, EDeepFlag deepFlag)
        {
            Entity[] result = null;
            ModelHelper.RemoveDeleted<TDomainObject>();
            ModelHelper.WriteToModel(model =>
            {
                switch (deepFlag)
                {
                    case EDeepFlag.Day:
                        result = cleanDay(model, deep);
                        break;
                    case EDeepFlag.Count:
                        result = cleanCount(model, deep);
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("deepFlag");
                }
                // ExecuteStoreCommand runs at once, so this save mainly persists whatever changes
                // PreClean made through the context.
                model.SaveChanges();
            });
            return result;
        }

        /// <summary>
        /// Hook that receives the ids to be purged while their rows still exist, so a derived class
        /// can handle dependent data first. By default it does nothing.
        /// </summary>
        protected virtual void PreClean(FaceModelContainer model, Guid[] entity)
        { }

        private Entity[] cleanCount(FaceModelContainer model, int deep)
        {
            // Ordering by timestamp with TOP(@p0) picks the oldest rows. For example, deep = 100
            // selects the 100 oldest ids for this server.
            var selectClean = string.Format("SELECT TOP(@p0) id FROM {0} WITH(NOLOCK) WHERE server_id = @p1 ORDER BY timestamp", MatchKey);
            var parameters = new object[] { deep, _serverId };
            // The select is embedded as the subquery of the delete, so both statements share one
            // parameter array with @p0 as the count and @p1 as the server id.
            var deleteClean = string.Format("DELETE FROM {0} WHERE id IN ({1})", MatchKey, selectClean);
            return cleanFromDataBase(model, selectClean, deleteClean, parameters);
        }

        private Entity[] cleanDay(FaceModelContainer model, int deep)
        {
            try
            {
                // The maximum is taken over this server's rows, as the select and delete below
                // filter by server_id.
                var lastTime = getMasterQuery(model).Max(o => o.timestamp);
                // The cutoff counts back from this server's newest timestamp, not from the current
                // clock. For example, a newest entry at 10 March 12:00 with deep = 7 gives a
                // cutoff of 3 March 12:00, and older rows are purged.
                var cleanTime = lastTime - new TimeSpan(deep, 0, 0, 0);
                // The select and the delete use the same conditions and the same parameters, so
                // the ids passed to PreClean and returned describe the rows the delete targets.
                var selectClean = string.Format("SELECT id FROM {0} WITH(NOLOCK) WHERE timestamp < @p0 AND server_id = @p1", MatchKey);
                var parameters = new object[] { cleanTime, _serverId };
                var deleteClean = string.Format("DELETE FROM {0} WHERE timestamp < @p0 AND server_id = @p1", MatchKey);
                return cleanFromDataBase(model, selectClean, deleteClean, parameters);
            }
            catch (Exception e)
            {
                // Any exception in the Day path, whether from Max or from the store commands, is
                // traced and swallowed. Clean then returns null, and its SaveChanges still runs.
                ExceptionHelper.Trace(e);
            }
            return null;
        }

        private Entity[] cleanFromDataBase(FaceModelContainer model, string selectCommand, string deleteCommand, object[] parameters)
        {
            // ToArray materializes the ids before the delete, so they are still available for
            // PreClean and the result afterwards.
            var ids = model.ExecuteStoreQuery<Guid>(selectCommand, parameters).ToArray();
            PreClean(model, ids);
            model.ExecuteStoreCommand(deleteCommand, parameters);
            // Each returned Entity carries only its Id.
            return ids.Select(o => new Entity { Id = o }).ToArray();
        }

        #endregion

        #region Implementation of ISimilarityComparison

        /// <summary>
        /// Only results whose ComparisonId exists as an id in the TLinkDomain set are stored, and
        /// the rest are dropped without error. For example, with 5 results of which 3 ids exist, 3
        /// link rows are added and 3 is returned. Because results is an array, the join is LINQ to
        /// Objects and enumerates the TLinkDomain set in memory. Duplicate results produce
        /// duplicate rows.
        /// </summary>
        public virtual int AddSimilarityResult(Guid submittedFirId, RecognitionResult[] results)
        {
            var cntActualResult = 0;
            ModelHelper.WriteToModel(model =>
            {
                var modelEntities = model.CreateObjectSet<TLinkDomain>();

                var actualResults = from result in results
                                    join link in modelEntities
                                        on result.ComparisonId equals link.id
                                    select result;
                foreach (var r in actualResults)
                {
                    model.AddObject(ModelEntityHelper<TLinkTable>.ENTITY_SET_NAME, new TLinkTable
                    {
                        comparison_id = r.ComparisonId,
                        submitted_id = submittedFirId,
                        similarity = r.Similarity
                    });
                    cntActualResult++;
                }
                // All new link rows are saved together in one call.
                model.SaveChanges();
            });
            return cntActualResult;
        }

        public DataResult<SearchResultItem> GetSimilarityResult(Criteria criteria)
        {
            var result = new DataResult<SearchResultItem>();
            ModelHelper.ReadFromModel(model =>
            {
                // The derived class maps this server's domain rows to the link rows to search.
                // Filters, sorts and paging are then applied in that order.
                var masterQuery = PreEntityCompareResult(model, getMasterQuery(model));
                masterQuery = addQueryCompareResultFilter(masterQuery, criteria.Filters);
                masterQuery = addCompareSort(masterQuery, criteria.Sorts);
                result = ModelHelper.Get(masterQuery,
                    criteria.PageInfo,
                    o => new SearchResultItem
                    {
                        Protocol = o.Comparison.GetEntity(model),
                        Similarity = o.similarity,
                    });
            });
            return result;
        }

        /// <summary>
        /// Delegates to the derived overload with the server-scoped query, inside a read block.
        /// </summary>
        public DataResult<FirData> GetItemsCompare(Criteria criteria)
        {
            DataResult<FirData> result = null;
            ModelHelper.ReadFromModel(model =>
            {
                result = GetItemsCompare(model, getMasterQuery(model), criteria);
            });
            return result;
        }

        #endregion

        /// <summary>
        /// Base of every read here and of the Day purge's maximum timestamp, restricting rows to
        /// this instance's server id.
        /// </summary>
        private IQueryable<TDomainObject> getMasterQuery(FaceModelContainer model)
        {
            var objectSet = model.CreateObjectSet<TDomainObject>();
            return objectSet.Where(o => o.server_id == _serverId);
        }

        /// <summary>
        /// Criteria are applied one after another in array order, and any that are not
        /// SimilaritySort go to the derived hook. With no sorts, the highest similarity comes
        /// first.
        /// </summary>
        private IQueryable<TLinkTable> addCompareSort(IQueryable<TLinkTable> queryable, SortCriterion[] sorts)
        {

            if (sorts != null && sorts.Length != 0)
            {
                foreach (var sortCriterion in sorts)
                {
                    if (sortCriterion is SimilaritySort)
                    {
                        queryable = queryable.OrderByAuto(s => s.similarity, sortCriterion.Ascending);
                    }
                    else
                    {
                        queryable = ExtQueryCompareResultSort(queryable, sortCriterion);
                    }
                }
            }
            else
            {
                queryable = queryable.OrderByAuto(s => s.similarity, false);
            }
            return queryable;
        }

        /// <summary>
        /// Like addCompareSort but keyed on DateTimeSort, with the newest timestamp first when no
        /// sorts are given.
        /// </summary>
        private IQueryable<TDomainObject> addResultSort(IQueryable<TDomainObject> queryable, SortCriterion[] sorts)
        {

            if (sorts != null && sorts.Length != 0)
            {
                foreach (var sortCriterion in sorts)
                {
                    if (sortCriterion is DateTimeSort)
                    {
                        queryable = queryable.OrderByAuto(order => order.timestamp, sortCriterion.Ascending);
                    }
                    else
                        queryable = ExtQueryResultSort(queryable, sortCriterion);
                }
            }
            else
            {
                queryable = queryable.OrderByAuto(order => order.timestamp, false);
            }
            return queryable;
        }

        /// <summary>
        /// Types are matched exactly with GetType, so a subclass of these criteria falls through to
        /// ExtQueryResultFilter. Each filter adds a Where, so several filters combine with AND.
        /// </summary>
        private IQueryable<TDomainObject> addQueryResultFilter(IQueryable<TDomainObject> queryable, FilterCriterion[] filters)
        {
            if (filters != null && filters.Length != 0)
            {
                foreach (var filterCriterion in filters)
                {
                    if (filterCriterion.GetType() == typeof(TimeRangeCriterion))
                    {
                        var trc = (TimeRangeCriterion)filterCriterion;
                        // A default DateTime leaves that side open, and both bounds are inclusive.
                        if (trc.Start != default(DateTime))
                            queryable = queryable.Where(w => w.timestamp >= trc.Start);

                        if (trc.End != default(DateTime))
                            queryable = queryable.Where(w => w.timestamp <= trc.End);
                    }
                    else if (filterCriterion.GetType() == typeof(IdCriterion))
                    {
                        var ic = (IdCriterion)filterCriterion;
                        queryable = queryable.Where(w => ic.Ids.Contains(w.id));

                    }
                    else if (filterCriterion.GetType() == typeof(UnremovedCriterion))
                    {
                        // UnremovedCriterion keeps only rows whose deleted column is null.
                        queryable = queryable.Where(w => w.deleted == null);
                    }
                    else
                        queryable = ExtQueryResultFilter(queryable, filterCriterion);
                }
            }
            return queryable;
        }

        /// <summary>
        /// Filters over link rows, where IdCriterion matches submitted_id rather than the
        /// comparison id. Unknown criteria go to ExtQueryCompareResultFilter.
        /// </summary>
        private IQueryable<TLinkTable> addQueryCompareResultFilter(IQueryable<TLinkTable> queryable, FilterCriterion[] filters)
        {
            if (filters != null && filters.Length != 0)
            {
                foreach (var filterCriterion in filters)
                {
                    if (filterCriterion.GetType() == typeof(SimilarityCriterion))
                    {
                        var sc = (SimilarityCriterion)filterCriterion;
                        // Min and Max are optional and inclusive. For example, Min = 0.8 keeps a
                        // row whose similarity is exactly 0.8.
                        if (sc.Min.HasValue)
                            queryable = queryable.Where(w => w.similarity >= sc.Min);

                        if (sc.Max.HasValue)
                            queryable = queryable.Where(w => w.similarity <= sc.Max);
                    }
                    else if (filterCriterion.GetType() == typeof(IdCriterion))
                    {
                        var ic = (IdCriterion)filterCriterion;
                        queryable = queryable.Where(o => ic.Ids.Contains(o.submitted_id));
                    }
                    else
                        queryable = ExtQueryCompareResultFilter(queryable, filterCriterion);
                }
            }
            return queryable;
        }

        /// <summary>
        /// Derived classes supply the sorts and filters the base does not handle, the mapping from
        /// domain rows to link rows, the item comparison query and photo lookup.
        /// </summary>
        protected abstract IQueryable<TLinkTable> ExtQueryCompareResultSort(IQueryable<TLinkTable> queryable, SortCriterion sortCriterion);
        protected abstract IQueryable<TLinkTable> ExtQueryCompareResultFilter(IQueryable<TLinkTable> queryable, FilterCriterion filter);
        protected abstract IQueryable<TLinkTable> PreEntityCompareResult(FaceModelContainer model, IQueryable<TDomainObject> queryable);
        protected abstract DataResult<FirData> GetItemsCompare(FaceModelContainer model, IQueryable<TDomainObject> masterQuery, Criteria criteria);
        protected abstract IQueryable<TDomainObject> ExtQueryResultFilter(IQueryable<TDomainObject> queryable, FilterCriterion filter);
        protected abstract IQueryable<TDomainObject> ExtQueryResultSort(IQueryable<TDomainObject> queryable, SortCriterion sortCriterion);
        public abstract ImageData[] GetPhotos(IdCriterion criterion);


        public void Update(ProtocolData item)
        {
            if (item == null) throw new ArgumentNullException("item");
            // addServerId is passed as a callback so the updated entity is stamped with this
            // instance's server id.
            ModelHelper.Update<ProtocolData, TDomainObject>(item, addServerId);
        }

        public void Remove(Guid idItem)
        {
            // Only the id is passed on, and no server filter is applied in this method.
            ModelHelper.Remove<TDomainObject>(idItem);
        }

        public DataResult<ProtocolData> Get(Criteria criteria)
        {
            // Get rejects a null criteria up front, and the result is filtered, sorted, then paged
            // by PageInfo.
            ParameterHelper.CheckNull(criteria);
            DataResult<ProtocolData> result = new DataResult<ProtocolData>();
            ModelHelper.ReadFromModel(model =>
            {
                var masterQuery = getMasterQuery(model);
                masterQuery = addQueryResultFilter(masterQuery, criteria.Filters);
                var queryResult = addResultSort(masterQuery, criteria.Sorts);
                result = ModelHelper.Get(queryResult, criteria.PageInfo, entity => entity.GetEntity(model));
            });
            return result;
        }

        /// <summary>
        /// Used as the Update callback, it overwrites server_id with the id given at construction.
        /// </summary>
        private void addServerId(TDomainObject domainObject)
        {
            domainObject.server_id = _serverId;
        }


    }
}
