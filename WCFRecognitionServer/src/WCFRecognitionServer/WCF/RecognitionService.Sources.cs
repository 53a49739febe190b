/*
 * Lists the recognition module's face channels as source descriptors by converting each
 * FaceChannel through ToSourceDescriptor. It runs inside invoke, so a missing server reaches the
 * client as a fault.
 */
using System;
using Recognition.Setting;
using DRAREREX.Misc.Array;
using DRAREREX.Misc;
using Drarerex.FaceService.Contract;
using Drarerex.FaceService.Contract.Options;
using Drarerex.FaceService.Contract.FaceExceptions;
using Drarerex.FaceService.Contract.FaceMetadata;

namespace WCFRecognitionServer.WCF
{
    internal partial class RecognitionService
    {
        public SourceDescriptor[] GetSourceDescriptors()
        {
            return invoke(() => getSourceDescriptors());
        }

        private SourceDescriptor[] getSourceDescriptors()
        {
            return Array.ConvertAll<FaceChannel, SourceDescriptor>(recognitionModule.GetFaceChannels(), channel => channel.ToSourceDescriptor());
        }
    }
}
