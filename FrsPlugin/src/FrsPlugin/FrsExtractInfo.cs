/*
 * Pairs an FrsFir with a byte array; both are set only by the constructor.
 */
namespace FrsPlugin
{
    class FrsExtractInfo
    {
        public FrsExtractInfo(FrsFir fir, byte[] sourceImage)
        {
            Fir = fir;
            SourceImage = sourceImage;
        }

        public FrsFir Fir { get; private set; }
        public byte[] SourceImage { get; private set; }
    }
}
