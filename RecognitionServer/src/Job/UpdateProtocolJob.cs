/*
 * Looks up the stored FIR for the protocol's Id under the current engine and re-adds the protocol
 * with it through a child AddProtocolJob, whose result becomes this job's result. With no FIR
 * found, the job fails with FirFailedException.
 */
using Drarerex.FaceRecognition.Common.Facade;
using DRAREREX.Misc;
using Recognition.DataBase.Interface;
using RecognitionServer.Helpers;

namespace RecognitionServer.Job
{
    class UpdateProtocolJob : AbstractJob<ProtocolData, ProtocolData>
    {
        private IMatchListTable _db;

        public UpdateProtocolJob(IMatchListTable db) => _db = db.CheckNull();

        public override void Run()
        {
            // A page of one item in DateTimeSort order, so only the first match is used.
            Criteria criteria = new Criteria {
                PageInfo = new PageInfo { Index = 0, Size = 1 },
                Filters = new FilterCriterion [] { new IdCriterion { Ids = new [] { Param.Id } }, Server.Plugin.GetEngineCriterion() },
                Sorts = new SortCriterion[] { new DateTimeSort() }
            };
            DataResult<FirData> result = _db.GetItemsCompare(criteria);
            if (result.Items != null && result.Items.Length > 0) {
                AddProtocolInput param = new AddProtocolInput(Param, result.Items[0]);
                StartInternal(new AddProtocolJob(_db), param, Complete);
            } else {
                Fail(new FirFailedException());
            }
        }
    }
}
