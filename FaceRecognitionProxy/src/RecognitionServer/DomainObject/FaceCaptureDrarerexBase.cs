/*
 * A face capture bound to one parent camera: Attach rejects null, stores the camera and passes
 * itself to the camera's AddFaceCapture.
 */
using RecognitionServer.DomainObject;

namespace RecognitionServer.DomainObject {
    public class FaceCaptureDrarerexBase : DrarerexBaseObject {
        public void Attach(CamDrarerexBaseObject parentCam) {
            if (parentCam == null) {
                throw new System.NullReferenceException("CamDrarerexBaseObject parentCam");
            }            
            ParentCam = parentCam;
            ParentCam.AddFaceCapture(this);
        }

        public CamDrarerexBaseObject ParentCam { get; private set; }

        public string PluginDll { get; set; }
    }
}
