/*
 * Groups an IFir value with a similarity threshold and search criteria into one parameter object.
 */
using Recognition.Process.Interface;
using RecognitionServer.Facade;

namespace RecognitionServer.Implementation
{
    public class FirRecognizeParams
    {
        public IFir Fir { get; set; }
        public double Similarity { get; set; }
        public IGetCriteria Criteria { get; set; }
    }
}
