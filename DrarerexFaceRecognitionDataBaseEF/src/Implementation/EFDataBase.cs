/*
 * Serves reads, updates and removals of one exchanged entity type by forwarding each call to
 * ModelHelper, typed by the stored domain object that converts itself to that entity.
 */
using System.Collections.Generic;
using System.Data.Entity.Core.Objects.DataClasses;
using Drarerex.FaceRecognition.Common.Facade;
using Drarerex.FaceRecognition.DataBase.EF.Interface;

namespace Drarerex.FaceRecognition.DataBase.EF.Implementation
{
    class EFDataBase<TEntity, TDomainObject> : Recognition.DataBase.Interface.IDataBase<TEntity, Criteria>
        where TEntity: Common.Facade.Entity, new()
        where TDomainObject: EntityObject, IDomainObject<TEntity>, IDeletedObject, new()
    {
        #region IDataBase<TEntity,Criteria> Members

        public void Update(TEntity item)
        {
            ModelHelper.Update<TEntity, TDomainObject>(item, null);
        }

        public void Remove(System.Guid idItem)
        {
            ModelHelper.Remove<TDomainObject>(idItem);
        }

        public DataResult<TEntity> Get(Criteria criteria)
        {
            DataResult<TEntity> result = null;
            // The result is captured from inside ReadFromModel's callback, which builds an object
            // set from that model and converts each stored object with the same model; if the
            // callback never runs, null is returned.
            ModelHelper.ReadFromModel(model => { result = ModelHelper.Get<TDomainObject, TEntity>(
                                                    model.CreateObjectSet<TDomainObject>(),
                                                    criteria, o => o.GetEntity(model));
                                          });
            return result;
        }

        #endregion
    }
}
