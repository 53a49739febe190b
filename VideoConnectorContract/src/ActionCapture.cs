/*
 * Pairs a START or STOP action with the Guid of a face.
 */
using System;

namespace VideoConnectorContract
{
    public class ActionCapture
    {
        public enum EAction
        {
            START,
            STOP
        }

        public EAction Action;
        public Guid FaceId;
    }
}
