using RecognitionContracts;

namespace FrsPlugin
{
    /// <summary>
    /// A template tied to the server's numeric face handle.
    /// </summary>
    public class FrsFir : Fir
    {
        public uint FaceHandle;
        /// <summary>
        /// The FRS client that made the face data, which frees it.
        /// </summary>
        public int ClientHandle;
    }
}
