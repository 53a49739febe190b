/*
 * Sort types for Criteria.Sorts. Only the base class holds the direction, and each empty subclass
 * names its sort key through its type.
 */
using System;

namespace Drarerex.FaceRecognition.Common.Facade
{
    public class SortCriterion
    {
        public Boolean Ascending;
    }

    public class DateTimeSort : SortCriterion
    {
    }

    public class SimilaritySort : SortCriterion
    {
    }

    public class FaceCaptureSort : SortCriterion
    {
    }

    public class CameraSort : SortCriterion
    {
    }

    public class DurationSort : SortCriterion
    {
    }

    public class CommentSort : SortCriterion
    {
    }

    public class AuthorSort : SortCriterion
    {
    }
}
