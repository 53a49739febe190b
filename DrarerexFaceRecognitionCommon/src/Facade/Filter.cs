/*
 * Filter types used in Criteria.Filters. The base class is empty, so the subclass type names the
 * filter and its fields hold the arguments.
 */
using System;

namespace Drarerex.FaceRecognition.Common.Facade
{
    public class FilterCriterion
    {
    }

    public class IdCriterion : FilterCriterion
    {
        public Guid[] Ids;
    }

    /// <summary>
    /// Adds no fields and differs from IdCriterion only by its type.
    /// </summary>
    public class FaceCaptureIdCriterion : IdCriterion
    {
    }

    /// <summary>
    /// Adds no fields; only the type sets it apart from a plain IdCriterion.
    /// </summary>
    public class NotIdCriterion : IdCriterion
    {
    }

    public class TimeRangeCriterion : FilterCriterion
    {
        public DateTime End;
        public DateTime Start;
    }

    public class EngineCriterion : FilterCriterion
    {
        public String Vendor;
        public Version[] Versions;
    }

    public class BookmarkCriterion : FilterCriterion
    {
        public String Text;
    }

    public class CategoryCriterion : FilterCriterion
    {
    }

    public class UnremovedCriterion : FilterCriterion
    {
    }

    public class SimilarityCriterion : FilterCriterion
    {
        /// <summary>
        /// Both bounds are nullable, so either one can be left unset.
        /// </summary>
        public double? Min;
        public double? Max;
    }
}
