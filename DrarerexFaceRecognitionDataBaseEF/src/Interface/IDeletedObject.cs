/*
 * Soft deletion: ModelHelper stamps deleted with UTC time, and RemoveDeleted purges stamped rows.
 */
using System;

namespace Drarerex.FaceRecognition.DataBase.EF.Interface
{
    public interface IDeletedObject : IGuidableDomainObject
    {
        DateTime? deleted { get; set; }
    }
}
