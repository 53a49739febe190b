using RecognitionContracts;

namespace FrsPlugin
{
    /// <summary>
    /// A template tied to the server's numeric face handle.
    /// </summary>
    public class FrsFir : Fir
    {
        public uint FaceHandle;
    }
}
