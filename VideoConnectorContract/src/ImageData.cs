/*
 * Holds one captured face: its Guid, image, capture time, FirData bytes and quality value.
 */
using System;
using System.Drawing;
 

namespace VideoConnectorContract
{
    public class ImageData
    {
        public Guid FaceId;

        public Image Image;

        public DateTime Time;

        public byte[] FirData;

        public double Quality;
    }
}
