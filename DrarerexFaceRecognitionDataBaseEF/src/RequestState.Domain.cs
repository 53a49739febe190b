/*
 * Maps a RequestState row to and from the RequestDetails domain object. GetEntity copies the
 * stored counters into a new RequestDetails and uses the supplied model to count matching link
 * rows. SetEntity writes a RequestDetails back onto the row but leaves id and total_faces_removed
 * as they are.
 */
using System;
using System.Linq;
using Drarerex.FaceRecognition.Common.Facade;
using Drarerex.FaceRecognition.DataBase.EF.Interface;
using DRAREREX.Misc;

namespace Drarerex.FaceRecognition.DataBase.EF
{
    public partial class RequestState : IDomainObject<RequestDetails>, IGuidableDomainObject
    {

        public RequestDetails GetEntity(FaceModelContainer model)
        {
            RequestDetails entity = new RequestDetails();

            // The stored int is cast to ESearchState with no range check, and SetEntity casts it
            // back the same way.
            entity.State = (ESearchState)state;
            entity.Id = id;
            entity.Author = author;
            entity.Criteria = tag;
            entity.TotalProtocolsRemoved = total_faces_removed;
            // FoundItems is not stored on this row. It is counted from the link rows on every
            // call, so each call runs a database query. The row shares its id with its request.
            entity.Status = new SearchState { CheckedItems = checked_faces, FoundItems = model.RequestsProtocolsLink.Where(link => link.submitted_id == id).Count(),
                TotalItems = total_faces, LastCheckedItemTime = last_checked_protocol_time ?? default(DateTime), Duration = duration };

            return entity;
        }

        
        public void SetEntity(FaceModelContainer model, RequestDetails value)
        {
            ParameterHelper.CheckNull(value);
            ParameterHelper.CheckNull(value.Status);

            duration = value.Status.Duration;
            state = (int)value.State;
            checked_faces = value.Status.CheckedItems;
            total_faces = value.Status.TotalItems;
            author = value.Author;
            // A default(DateTime) is stored as null, and GetEntity turns null back into
            // default(DateTime), so both directions agree.
            last_checked_protocol_time = (value.Status.LastCheckedItemTime != default(DateTime) ? value.Status.LastCheckedItemTime : (DateTime?)null);
            tag = value.Criteria;
        }
    }
}
