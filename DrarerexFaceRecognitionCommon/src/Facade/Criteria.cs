/*
 * Bundles a query's filter criteria, page index and size, and sort criteria into public fields.
 */
using System;

namespace Drarerex.FaceRecognition.Common.Facade
{
    public class PageInfo
    {
        public int Index;
        public int Size;
    }

    public class Criteria
    {
        public FilterCriterion[] Filters;
        public PageInfo PageInfo;
        public SortCriterion[] Sorts;
    }
}
