/*
 * Protocol records convert to ProtocolData, can be soft-deleted, and carry a server id and a
 * timestamp, which the date sort orders by.
 */
using System;
using Drarerex.FaceRecognition.Common.Facade;

namespace Drarerex.FaceRecognition.DataBase.EF.Interface
{
    public interface IProtocolData : IDomainObject<ProtocolData>, IDeletedObject
    {
        Guid server_id { get; set; }
        DateTime timestamp { get; set; }
    }
}
