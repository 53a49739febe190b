/*
 * Fetches the match-list photos for the given ids and completes with them as an ImageData array.
 */
using Drarerex.FaceRecognition.Common.Facade;
using DRAREREX.Misc;
using Recognition.DataBase.Interface;
using System;

namespace RecognitionServer.Job
{
    class GetImagesJob : AbstractJob<Guid[], ImageData[]>
    {
        private IMatchListTable _table;

        public GetImagesJob(IMatchListTable table) => _table = table.CheckNull();

        public override void Run()
        {
            Complete(_table.GetPhotos(new IdCriterion { Ids = Param }));
        }
    }
}
