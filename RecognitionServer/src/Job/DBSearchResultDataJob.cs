/*
 * Runs a similarity search against one database and completes with its result.
 */
using Drarerex.FaceRecognition.Common.Facade;
using DRAREREX.Misc;
using Recognition.DataBase.Interface;
using RecognitionServer.Facade;
using RecognitionServer.Helpers;

namespace RecognitionServer.Job
{
    class DBSearchResultDataJob : AbstractJob<IGetCriteria, DataResult<SearchResultItem>>
    {
        private IRecognitionDataBase _db;

        public DBSearchResultDataJob(IRecognitionDataBase table) => _db = table.CheckNull();

        public override void Run()
        {
            // Searches only when exactly one database id is given; a null or multi-id list
            // completes with an empty DataResult.
            if (Param.DbIds != null && Param.DbIds.Length == 1) {
                Criteria criteria = Param.GetCriteria();
                // Without a requested sort, results are ordered by SimilaritySort.
                criteria.Sorts = Param.Sort ?? new SortCriterion [] { new SimilaritySort() };
                Complete(_db.GetSimilarityResult(criteria));
            } else {
                Complete(new DataResult<SearchResultItem>());
            }
        }
    }
}
