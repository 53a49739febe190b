/*
 * Converts a Requests row and its child rows to and from the ProtocolData domain object. GetEntity
 * gathers photo ids, the state and the bookmark into one Details array. SetEntity first deletes
 * any stored bookmark and saves. It then writes id and timestamp, and updates or adds a child row
 * for each ImageData, FirData, RequestDetails or Bookmark in the incoming details.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Drarerex.FaceRecognition.Common.Facade;
using Drarerex.FaceRecognition.DataBase.EF.Interface;

using DRAREREX.Misc;

namespace Drarerex.FaceRecognition.DataBase.EF
{
    public partial class Requests : IProtocolData, IDomainObject<ProtocolData>, IDeletedObject, IGuidableDomainObject
    {
        public ProtocolData GetEntity(FaceModelContainer model)
        {
            List<Details> details = new List<Details>();

            // Photos contribute only their id form, through GetEntityId.
            if (RequestPhotos.Count > 0)
            {
                details.AddRange(RequestPhotos.Select(o => o.GetEntityId()));
            }

            if (RequestState != null)
            {
                details.Add(RequestState.GetEntity(model));
            }

            if (RequestBookmark != null)
            {
                details.Add(RequestBookmark.GetEntity(model));
            }

            ProtocolData entity = new ProtocolData();

            entity.Id = id;
            entity.Timestamp = timestamp;
            entity.Details = details.ToArray();

            return entity;
        }

        public void SetEntity(FaceModelContainer model, ProtocolData value)
        {
            ParameterHelper.CheckNull(value);

            // The bookmark is removed and saved at once, even when the incoming details hold no
            // Bookmark, so a stored bookmark does not survive a SetEntity call. SaveChanges also
            // commits every other pending change in the context.
            if (RequestBookmark != null)
            {
                model.DeleteObject(RequestBookmark);
                model.SaveChanges();
            }

            // id is set before the loop so that new child rows below take the incoming id as
            // parent_id or key.
            id = value.Id;
            timestamp = value.Timestamp;

            // Null or empty details leave the child rows untouched, apart from the bookmark
            // removal above.
            if (value.Details != null && value.Details.Count() > 0)
            {
                foreach (Details detail in value.Details)
                {
                    if (detail is ImageData)
                    {
                        ImageData imageData = (ImageData)detail;

                        // An existing photo is matched by id and updated in place; a photo with a
                        // new id is appended to the collection.
                        RequestPhotos photos = RequestPhotos.Where(detailPhotos => detailPhotos.id == imageData.Id).FirstOrDefault();

                        if (photos == null)
                        {
                            photos = new RequestPhotos { parent_id = id };
                            RequestPhotos.Add(photos);
                        }

                        photos.SetEntity(model, (ImageData)detail);
                    }

                    if (detail is FirData)
                    {
                        FirData firData = (FirData)detail;

                        RequestFirs firs = RequestFirs.Where(detailFirs => detailFirs.id == firData.Id).FirstOrDefault();

                        if (firs == null)
                        {
                            firs = new RequestFirs { parent_id = id };
                            RequestFirs.Add(firs);
                        }

                        firs.SetEntity(model, (FirData)detail);
                    }

                    if (detail is RequestDetails)
                    {
                        // The state row is created once with the request id and reused on later
                        // calls.
                        if (RequestState == null)
                        {
                            RequestState = new RequestState { id = id };
                        }
                        RequestState.SetEntity(model, (RequestDetails)detail);                        
                    }

                    if (detail is Bookmark)
                    {
                        // A new bookmark is created for each Bookmark detail, since the old one
                        // was deleted above.
                        RequestBookmark = new RequestBookmark { id = id };
                        RequestBookmark.SetEntity(model, (Bookmark)detail);
                    }
                }
            }
        }
    }
}
