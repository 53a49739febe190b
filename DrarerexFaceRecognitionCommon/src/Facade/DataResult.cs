/*
 * Result holder that pairs an item array with a separately stored total count.
 */
namespace Drarerex.FaceRecognition.Common.Facade
{
    public class DataResult<TItem>
    {
        public int TotalCount;
        public TItem[] Items;
    }
}
