/*
 * Routes database access through one process-wide reader-writer lock, a fresh FaceModelContainer
 * and a ReadUncommitted transaction scope, and turns PostgreSQL disk-full errors into
 * AllocateSpaceException. On top of this it offers an upsert by Guid id, lookups, soft deletion
 * with a raw-SQL purge, and paged reads that sort, skip, take and convert rows while reporting a
 * total count. ModelEntityHelper supplies each type's entity set name, which serves both as the
 * context set name and as the SQL table name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Transactions;
using DRAREREX.Misc.Array;
using DRAREREX.Misc.Reflection;
using Drarerex.FaceRecognition.Common.DataBase;
using Drarerex.FaceRecognition.Common.Facade;
using IsolationLevel = System.Transactions.IsolationLevel;
using Drarerex.FaceRecognition.DataBase.EF;
using DRAREREX.Misc;
using System.Reflection.Emit;
using System.Threading;
using Drarerex.FaceRecognition.DataBase.EF.Extension;
using Drarerex.FaceRecognition.DataBase.EF.Interface;

namespace Drarerex.FaceRecognition.DataBase.EF {
    internal static class ModelHelper {
        /// <summary>
        /// Zero lifts the command time limit, so long queries or purges are never cut off by a
        /// timeout.
        /// </summary>
        private const int COMMAND_TIMEOUT = 0;
        /// <summary>
        /// Shared by all callers in the process: reads may overlap, while a write excludes every
        /// reader and every other writer.
        /// </summary>
        private static readonly ReaderWriterLock _rwl = new ReaderWriterLock();

        public static void WriteToModel(Action<FaceModelContainer> action)
        {
            _rwl.AcquireWriterLock(-1);
            try
            {
                useModel(action);
            }
            finally
            {
                _rwl.ReleaseWriterLock();
            }
        }

        public static void ReadFromModel(Action<FaceModelContainer> action)
        {
            _rwl.AcquireReaderLock(-1);
            try
            {
                useModel(action);
            }
            finally
            {
                _rwl.ReleaseReaderLock();
            }
        }

        private static void useModel(Action<FaceModelContainer> action) {
            try {
                // Each call gets its own context, disposed when the action ends, so no tracked
                // state carries over between calls.
                using (var model = new FaceModelContainer((Singleton<FaceRecognitionConnectionString>.Instance.ConnectionString)) { CommandTimeout = COMMAND_TIMEOUT })
                using(var scope=new TransactionScope(TransactionScopeOption.Required, new TransactionOptions{IsolationLevel = IsolationLevel.ReadUncommitted})) {

                    action(model);
                    // Reached only when the action returns normally; if it throws, the scope is
                    // disposed without Complete and the work is rolled back.
                    scope.Complete();
                }
            } catch(Exception e) {
                // The PostgresException may arrive wrapped by Entity Framework, so the whole chain is
                // inspected. Every other failure is rethrown unchanged with its stack intact.
                for (var inner = e; inner != null; inner = inner.InnerException) {
                    // PostgreSQL's disk-full error 53100 means it could not allocate space, which
                    // callers see as a dedicated exception.
                    if ((inner as Npgsql.PostgresException)?.SqlState == "53100") {
                        throw new AllocateSpaceException(Singleton<FaceRecognitionConnectionString>.Instance.ConnectionString, e);
                    }
                }
                throw;
            }
        }

        /// <summary>
        /// Calls are compiled in only for DEBUG builds; in other builds the calls and their
        /// argument expressions vanish.
        /// </summary>
        [Conditional("DEBUG")]
        public static void ToTrace(object query) {
        }

        /// <summary>
        /// A detached item is first added to the named set so that SaveChanges inserts it; attached
        /// items are just saved, along with any other pending change in the context.
        /// </summary>
        public static void Update(FaceModelContainer model, string entityKeyName, EntityObject item) {
            if(item.EntityState == System.Data.Entity.EntityState.Detached) {
                model.AddObject(entityKeyName, item);
            }
            model.SaveChanges();
        }

        /// <summary>
        /// Upsert by Id under the writer lock: the stored row is loaded, or a new detached one is
        /// made, then filled by SetEntity. The optional hook runs after that, so its changes
        /// override the copied values before saving.
        /// </summary>
        internal static void Update<TInput, TDomainObject>(TInput item, Action<TDomainObject> preUpdateObject) where TInput : Entity where TDomainObject : EntityObject, IDomainObject<TInput>, new() {
            WriteToModel(model => {
                var set = model.CreateObjectSet<TDomainObject>();
                var domainItem = set.Where(o => o.id == item.Id).FirstOrDefault();
                if(domainItem == null) {
                    domainItem = new TDomainObject();
                }
                domainItem.SetEntity(model, item);
                if (preUpdateObject != null)
                {
                    preUpdateObject(domainItem);
                }
                Update(model, ModelEntityHelper<TDomainObject>.ENTITY_SET_NAME, domainItem);
            });
        }

        /// <summary>
        /// With no date or similarity criterion, rows come back in descending id order, since paging
        /// needs sorted input.
        /// </summary>
        public static IQueryable<TQuery> AddSort<TQuery>(IQueryable<TQuery> query, SortCriterion[] sorts) {
            if (sorts == null || !sorts.Any(s => s is DateTimeSort || s is SimilaritySort)) {
                query = query.OrderBy("id", false);
            } else {
                // Each sort is applied in list order; kinds other than date and similarity pass
                // through unchanged.
                sorts.ForEach(s => {query = createSort(query, s);});
            }
            return query;
        }

        /// <summary>
        /// Maps the date sort to the timestamp column and the similarity sort to the similarity
        /// column, keeping the requested direction.
        /// </summary>
        private static IQueryable<TQuery> createSort<TQuery>(IQueryable<TQuery> query, SortCriterion sorts){
            if(sorts is DateTimeSort){
                query = query.OrderBy("timestamp", sorts.Ascending);
            }
            if (sorts is SimilaritySort)
            {
                query = query.OrderBy("similarity", sorts.Ascending);
            }

            return query;
        }

        /// <summary>
        /// Searches in the caller's context, so a found entity stays tracked and that context's
        /// SaveChanges stores any edits to it; returns null when no row matches.
        /// </summary>
        private static TDomainObject FindObject<TDomainObject>(FaceModelContainer model, Guid idItem) where TDomainObject : EntityObject, IGuidableDomainObject {
            var set = model.CreateObjectSet<TDomainObject>();
            return (from o in set where o.id == idItem select o).FirstOrDefault();
        }

        public static TDomainObject FindObject<TDomainObject>(Guid idItem) where TDomainObject : EntityObject, IGuidableDomainObject {
            TDomainObject domainObject = null;
            ReadFromModel(model => {
                domainObject = FindObject<TDomainObject>(model, idItem);
            });
            return domainObject;
        }

        /// <summary>
        /// Hard-deletes every soft-deleted row with raw SQL, using the entity set name as the table
        /// name.
        /// </summary>
        public static void RemoveDeleted<TDomainObject>() where TDomainObject : EntityObject {
            WriteToModel(model => {
                model.ExecuteStoreCommand(
                    string.Format("DELETE FROM {0} WHERE deleted IS NOT NULL",
                                  ModelEntityHelper<TDomainObject>.ENTITY_SET_NAME));
            });
        }

        private static void markDeleted<TDomainObject>(TDomainObject item) where TDomainObject : EntityObject, IDeletedObject {
            // A missing item is skipped, so removing an unknown id saves nothing and raises no
            // error.
            if (item != null)
            {
                item.deleted = DateTime.UtcNow;
            }
        }

        /// <summary>
        /// Soft deletion only: the row stays in place, stamped with the current UTC time, until
        /// RemoveDeleted purges it.
        /// </summary>
        public static void Remove<TDomainObject>(Guid idItem) where TDomainObject : EntityObject, IDeletedObject {
            WriteToModel(model => {
                markDeleted(FindObject<TDomainObject>(model, idItem));
                model.SaveChanges();
            });
        }

        internal static DataResult<TResult> Get<TResult>(IQueryable<TResult> query, PageInfo pageInfo) where TResult : class, new() {
            // Applies no sort, so the query's own order, if any, decides what each page holds.
            return Get<TResult, TResult>(query, pageInfo, o => o);
        }

        internal static DataResult<TOutput> Get<TInput, TOutput>(IQueryable<TInput> query, Criteria criteria, Func<TInput, TOutput> converter) where TInput : class {
            // Sorting comes before paging so that Skip and Take work on a defined order.
            var sortedQuery = AddSort(query, criteria.Sorts);
            return Get<TInput, TOutput>(sortedQuery, criteria.PageInfo, converter);
        }

        internal static DataResult<TOutput> Get<TInput, TOutput>(IQueryable<TInput> queryable, PageInfo pageInfo, Func<TInput, TOutput> converter) where TInput : class{
            // Pages count from zero: Index 2 with Size 10 skips 20 rows and returns rows 21 to 30.
            var from = pageInfo.Index*pageInfo.Size;

            // Each row carries the count of the whole query, so one query returns both the page
            // and the total.
            var collection = (from o in queryable select new {item = o, totalCount = queryable.Count()}).Skip(from)
                .Take(pageInfo.Size);

            var result = new DataResult<TOutput>();
            var items = new List<TOutput>();
            // Read whole before the converters lazy-load: a connection has one open reader.
            foreach(var o in collection.ToList()){
                result.TotalCount = o.totalCount;
                if (o.item != null)
                {
                    items.Add(converter(o.item));
                }
            }
            // An empty page brings no row, so the total is counted on its own.
            if (items.Count == 0)
                result.TotalCount = queryable.Count();
            result.Items = items.ToArray();

            return result;
        }
    }

    static class ModelEntityHelper<TDomainObject> where TDomainObject : EntityObject {
        public static readonly string ENTITY_SET_NAME;

        /// <summary>
        /// Reads the set name once per type. If a type lacks EdmEntityTypeAttribute, the
        /// ArgumentException raised here reaches callers wrapped in TypeInitializationException.
        /// </summary>
        static ModelEntityHelper() {
            try {
                ENTITY_SET_NAME = typeof (TDomainObject).GetAttribute<EdmEntityTypeAttribute>().Name;
            } catch (Exception) {
                throw new ArgumentException(string.Format("Type {0} not marked EdmEntityTypeAttribute", typeof(TDomainObject).Name));
            }
        }
    }

}
