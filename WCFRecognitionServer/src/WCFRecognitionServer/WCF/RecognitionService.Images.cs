/*
 * Returns photos for a set of ids. It looks in the protocol manager first and falls back to the
 * request manager only when that lookup finds nothing. Each image is converted to a FacePhoto
 * inside invoke.
 */
using System;
using System.ServiceModel;
using RecognitionServer.Interfaces;
using StructRecognitionServer = RecognitionServer.Facade;
using DRAREREX.Misc.Array;
using RecognitionServer.Helpers;
using DRAREREX.Misc;
using DRAREREX;
using Drarerex.FaceService.Contract;
using Drarerex.FaceService.Contract.FaceMetadata;
using Drarerex.FaceService.Contract.FaceExceptions;

namespace WCFRecognitionServer.WCF
{
    internal partial class RecognitionService
    {
        public FacePhoto[] GetPhotos(Guid[] photoUids)
        {
            return invoke(() => getPhotos(photoUids));
        }

        private FacePhoto[] getPhotos(Guid[] photoUids)
        {
            var images = getImages(recognitionModule.GetProtocolManager(), photoUids);
            // The fallback replaces the whole result, so ids found in the protocol store suppress
            // the request-store lookup for all other ids.
            if(images.Length == 0)
                images = getImages(requestManager, photoUids);

            return images.ConvertAll(image => image.ToFacePhoto(true));
        }

        /// <summary>
        /// Attaches to OnImages before starting GetImages, then blocks until the images arrive.
        /// </summary>
        private Drarerex.FaceRecognition.Common.Facade.ImageData[] getImages(StructRecognitionServer.IManager manager, Guid[] ids)
        {
            var call = new SyncCall<Drarerex.FaceRecognition.Common.Facade.ImageData[]>();
            manager.OnImages += call.OnCallComplete;
            return call.Call(() => manager.GetImages(ids));
        }
    }
}
