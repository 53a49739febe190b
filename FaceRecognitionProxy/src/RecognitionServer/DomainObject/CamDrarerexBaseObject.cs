/*
 * A camera domain object with an IP that keeps its face captures keyed by Id. Adding a capture
 * with an existing Id replaces it, removing an unknown Id does nothing, and looking up an unknown
 * Id returns null.
 */
using System;
using System.Collections.Generic;

namespace RecognitionServer.DomainObject
{
    public class CamDrarerexBaseObject : DrarerexBaseObject
    {
        public string Ip { get; set; }
        private Dictionary<Guid, FaceCaptureDrarerexBase> _faceCaptures = new Dictionary<Guid, FaceCaptureDrarerexBase>();

        public void AddFaceCapture(FaceCaptureDrarerexBase fcb)
        {
            // The key is read at insertion, so changing fcb.Id later leaves the entry under its
            // old key.
            _faceCaptures[fcb.Id] = fcb;
        }
        public void RemoveFaceCapture(Guid id)
        {
            _faceCaptures.Remove(id);
        }
        public FaceCaptureDrarerexBase GetFaceCapture(Guid id)
        {
            FaceCaptureDrarerexBase fcb;
            _faceCaptures.TryGetValue(id, out fcb);
            return fcb;
        }
    }
}
