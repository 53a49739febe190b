/*
 * Exposes the Protocols end of a link row as Comparison, so the row can be used through the
 * ILinkTable interface over Protocols.
 */
using System;
using Drarerex.FaceRecognition.DataBase.EF.Interface;
using ILinkTable = Drarerex.FaceRecognition.DataBase.EF.Interface.ILinkTable<Drarerex.FaceRecognition.DataBase.EF.Protocols>;

namespace Drarerex.FaceRecognition.DataBase.EF
{
    public partial class RequestsProtocolsLink : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject, ILinkTable
    {
        public Protocols Comparison
        {
            get { return Protocols; }
        }
    }
}
