/*
 * Describes a sort order as a field-name string plus a direction.
 */
namespace Drarerex.FaceRecognition.Common.Facade
{
    public class SortExpression
    {
        public string Field { get; set; }
        public bool IsAscending { get; set; }
    }
}
