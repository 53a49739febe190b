/*
 * A template that can also carry the SDK samples used by population search.
 */
using Recognition.Process.Interface;
using RecognitionContracts;

namespace Dranetec8Plugin
{
    internal class ExtendedFir : Fir
    {
        public Dranetec.FRsdk.Sample[] Samples;
    }
}
