/*
 * Converts an entity row to and from a facade value T inside a given model context.
 */
namespace Drarerex.FaceRecognition.DataBase.EF.Interface
{
    public interface IDomainObject<T> : IGuidableDomainObject
    {
        T GetEntity(FaceModelContainer model);
        void SetEntity(FaceModelContainer model, T value);
    }
}
