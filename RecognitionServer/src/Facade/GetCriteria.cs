/*
 * Holds the query settings that StructHelper.GetCriteria turns into a Criteria made of filters, a
 * page and sorts.
 */
using Drarerex.FaceRecognition.Common.Facade;
using System;

namespace RecognitionServer.Facade
{
    public class GetCriteria : IGetCriteria
    {
        /// <summary>
        /// The page size starts at 1 unless the caller replaces Page.
        /// </summary>
        public GetCriteria()
        {
            Page = new PageInfo { Size = 1 };
        }

        /// <summary>
        /// Narrows the query to one database id and keeps the page size of 1.
        /// </summary>
        public GetCriteria(Guid id) : this()
        {
            DbIds = new[] { id };
        }

        public PageInfo Page { get; set; }

        public Guid[] DbIds { get; set; }

        public Guid[] DetectorIds { get; set; }

        public DateTime TimeStart { get; set; }

        public DateTime TimeEnd { get; set; }

        public SortCriterion[] Sort { get; set; }        

        public string Bookmark { get; set; }

        public bool Categories { get; set; }

        public SimilarityCriterion SimilarityRange { get; set; }
    }
}
