/*
 * Reads and writes user records and their face templates through Entity Framework, confined to the
 * server id given at construction. Each read runs inside ModelHelper.ReadFromModel, whose lambda
 * assigns the answer to a captured local that the method then returns. Get and getItemsCompare
 * build one query in stages: server scope, criterion filters, ordering, then paging and mapping
 * through ModelHelper.Get. Update hands addServerId to ModelHelper.Update so the saved row carries
 * this instance's server id. The similarity and match-list members throw NotSupportedException.
 */
using System;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Linq.Expressions;
using System.Collections.Generic;
using Drarerex.FaceRecognition.DataBase.EF.Extension;
using Drarerex.FaceRecognition.Common.Facade;
using Recognition.DataBase.Interface;
using DRAREREX.Misc;

namespace Drarerex.FaceRecognition.DataBase.EF.Implementation
{
    internal class EFUserRecognition : IRecognitionDataBase, IMatchListTable, IDataBase<ProtocolData, ProtocolData, Criteria>
    {
        #region Constructor

        /// <summary>
        /// The id is kept for the object's lifetime; Get and getItemsCompare filter on it and
        /// Update stamps it onto saved rows.
        /// </summary>
        public EFUserRecognition(Guid serverId)
        {
            _server_id = serverId;
        }

        #endregion

        #region Property

        private Guid _server_id
        {
            get;
            set;
        }

        #endregion

        #region IRecognitionDataBase

        public int AddSimilarityResult(Guid submittedFirId, RecognitionResult[] results)
        {
            throw new NotSupportedException("AddSimilarityResult");
        }

        /// <summary>
        /// Purges soft-deleted Users rows through ModelHelper; the return is null, so callers get
        /// no list of removed entities back.
        /// </summary>
        public Entity[] Clean(int deep, EDeepFlag deepFlag)
        {
            ModelHelper.RemoveDeleted<Users>();

            return null;
        }

        public DataResult<SearchResultItem> GetSimilarityResult(Criteria criteria)
        {
            throw new NotSupportedException("GetSimilarityResult");
        }

        public IMatchListTable MatchListComparison
        {
            get
            {
                throw new NotSupportedException("MatchListComparison");
            }
        }

        public DataResult<FirData> GetItemsCompare(Criteria criteria)
        {
            var result = new DataResult<FirData>();
            // The lambda replaces the empty DataResult created above, and that replacement is what
            // is returned.
            ModelHelper.ReadFromModel(model => result = getItemsCompare(model, criteria));
            return result;
        }

        public ImageData[] GetPhotos(IdCriterion criterion)
        {
            ImageData[] result = null;
            ModelHelper.ReadFromModel(model => 
            {
                // The id filter runs in the store; AsEnumerable switches to in-memory LINQ so
                // GetEntity, an ordinary method that LINQ to Entities cannot translate, runs on
                // the loaded rows.
                result = model.UserPhotos.Where(t => criterion.Ids.Contains(t.id)).AsEnumerable().Select(o => o.GetEntity(model)).ToArray();
            });
            return result;
        }
        #endregion

        #region IMatchListTable

        public string MatchKey
        {
            get
            {
                throw new NotSupportedException("MatchKey");
            }
        }

        #endregion

        #region IDataBase<ProtocolData, ProtocolData, Criteria>

        public DataResult<ProtocolData> Get(Criteria filterCriterion)
        {
            // Checked before the model is opened, because Filters, Sorts and PageInfo are read off
            // it inside the lambda.
            DRAREREX.Misc.ParameterHelper.CheckNull(filterCriterion);

            var result = new DataResult<ProtocolData>();
            ModelHelper.ReadFromModel(model => 
            {
                // Server scope comes first, so later filters only narrow rows already owned by
                // this server.
                var queryable = model.Users.Where(w => w.server_id == _server_id);
                queryable = addQueryResultFilter(queryable, filterCriterion.Filters);
                // Ordering is applied before ModelHelper.Get pages, so each page is a stable
                // slice.
                var queryable_result = addResultSort(queryable, filterCriterion.Sorts);
                result = ModelHelper.Get(queryable_result, filterCriterion.PageInfo, entity => entity.GetEntity(model));
            });
            return result;
        }

        public void Remove(Guid idItem)
        {
            ModelHelper.Remove<Users>(idItem);
        }

        public void Update(ProtocolData item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }

            // addServerId is passed as a callback so the Users row is given this instance's server
            // id during the update.
            ModelHelper.Update<ProtocolData, Users>(item, addServerId);
        }
        #endregion

        #region Private
        #region addResultSort
        /// <summary>
        /// Each DateTimeSort orders by timestamp in its own direction, and any other sort type
        /// throws. A null or empty array falls back to timestamp descending, newest first.
        /// </summary>
        private IQueryable<Users> addResultSort(IQueryable<Users> queryable, SortCriterion[] sorts)
        {
            if (sorts != null && sorts.Length > 0)
            {
                foreach (var criterion in sorts)
                {
                    if (criterion is DateTimeSort)
                    {
                        queryable = queryable.OrderByAuto(order => order.timestamp, criterion.Ascending);
                    }
                    else
                    {
                        throw new NotSupportedException("sorts");
                    }
                }
            }
            else
            {
                queryable = queryable.OrderByAuto(order => order.timestamp, false);
            }
            return queryable;
        }
        #endregion

        #region addQueryResultFilter
        /// <summary>
        /// Each matched criterion adds one more Where, so filters combine with AND. An unknown
        /// criterion type throws NotSupportedException; null or empty filters leave the query
        /// unchanged.
        /// </summary>
        private IQueryable<Users> addQueryResultFilter(IQueryable<Users> queryable, FilterCriterion[] filters)
        {
            if (filters != null && filters.Length > 0)
            {
                foreach (var criterion in filters)
                {
                    if (criterion is TimeRangeCriterion)
                    {
                        var trc = (TimeRangeCriterion)criterion;

                        // A default DateTime is an open bound. With Start set and End left at
                        // default, only timestamp >= Start applies.
                        if (trc.Start != default(DateTime))
                        {
                            queryable = queryable.Where(w => w.timestamp >= trc.Start);
                        }
                        if (trc.End != default(DateTime))
                        {
                            queryable = queryable.Where(w => w.timestamp <= trc.End);
                        }
                    }
                    else if (criterion is IdCriterion)
                    {
                        var ic = (IdCriterion)criterion;

                        queryable = queryable.Where(w => ic.Ids.Contains((Guid)w.id));
                    }
                    else if (criterion.GetType() == typeof(UnremovedCriterion))
                    {
                        // A null deleted column marks a row that has not been soft-deleted.
                        queryable = queryable.Where(w => w.deleted == null);
                    }
                    else
                    {
                        throw new NotSupportedException("filters");
                    }
                }
            }
            return queryable;
        }
        #endregion

        private void addServerId(Users item)
        {
            item.server_id = _server_id;
        }


        /// <summary>
        /// Queries face templates (UserFirs) and reaches user fields through the Users navigation.
        /// Filters here use exact type matches, and unknown criterion types are skipped rather than
        /// rejected as in addQueryResultFilter.
        /// </summary>
        DataResult<FirData> getItemsCompare(FaceModelContainer model, Criteria criteria) 
        {
            var queryable = model.UserFirs as IQueryable<UserFirs>;

            #region filterCriterion
            if (criteria.Filters != null)
            {
                foreach (var criterion in criteria.Filters)
                {
                    #region TimeRangeCriterion
                    if (criterion.GetType() == typeof(TimeRangeCriterion))
                    {
                        var trc = (TimeRangeCriterion)criterion;

                        if (trc.Start != default(DateTime))
                        {
                            queryable = queryable.Where(o => o.Users.timestamp >= trc.Start);
                        }
                        if (trc.End != default(DateTime))
                        {
                            queryable = queryable.Where(o => o.Users.timestamp <= trc.End);
                        }
                    }
                    #endregion

                    #region EngineCriterion
                    if (criterion.GetType() == typeof(EngineCriterion))
                    {
                        var ec = (EngineCriterion)criterion;

                        // The versions become strings to compare with the text version column;
                        // Contains becomes an IN test, and the vendor must match as well.
                        var versions = ec.Versions.Select(o => o.ToString());

                        queryable = queryable.Where(f => 
                            versions.Contains(f.version) && 
                            f.vendor == ec.Vendor);
                    }
                    #endregion

                    #region IdCriterion
                    if (criterion.GetType() == typeof(IdCriterion))
                    {
                        var ids = (IdCriterion)criterion;

                        // Here the ids select templates by their owning user (parent_id), not by
                        // the template's own id.
                        queryable = queryable.Where(o => ids.Ids.Contains((Guid)o.parent_id));
                    }
                    #endregion
                }
            }
            #endregion

            // Applied after the filters; since every Where narrows with AND, the rows kept are the
            // same as if it came first.
            queryable = queryable.Where(w => w.Users.server_id == _server_id);

            // Only the first DateTimeSort counts. Without one, the templates are paged in id
            // order, since paging needs sorted input.
            var datetimeSort = criteria.Sorts == null ? null : criteria.Sorts.Where(w => w is DateTimeSort).Cast<DateTimeSort>().FirstOrDefault();
            if (datetimeSort != null)
            {
                queryable = queryable.OrderByAuto(o => o.Users.timestamp, datetimeSort.Ascending);
            }
            else
            {
                queryable = queryable.OrderBy(o => o.id);
            }

            // Each row on the requested page is turned into a FirData by GetEntity with the same
            // model.
            return ModelHelper.Get(queryable, criteria.PageInfo, o => o.GetEntity(model));
        }

        #endregion
    }
}
