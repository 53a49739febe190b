/*
 * Gives each entity a Guid id, which ModelHelper's lookups match against.
 */
using System;

namespace Drarerex.FaceRecognition.DataBase.EF.Interface
{
    public interface IGuidableDomainObject
    {
        Guid id { get; }
    }
}
