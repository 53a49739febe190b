/*
 * Describes a link row that joins a submitted item to a comparison protocol record by their Guids
 * and holds the similarity between them.
 */
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace Drarerex.FaceRecognition.DataBase.EF.Interface
{
    public interface ILinkTable<TComparison> where TComparison : EntityObject, IProtocolData
    {
        Guid submitted_id { get; set; }
        Guid comparison_id { get; set; }
        TComparison Comparison { get; }
        double similarity { get; set; }
    }
}
