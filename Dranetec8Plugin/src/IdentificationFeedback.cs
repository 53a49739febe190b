/*
 * Receives identification results from the SDK processor. matches stores the array for the caller
 * to read after process returns, and every other callback is ignored.
 */
using Dranetec.FRsdk;
using Dranetec.FRsdk.Identification;

namespace Dranetec8Plugin
{
    internal class IdentificationFeedback : Feedback
    {
        public Match[] Matches;

        #region Feedback Members

        public void end()
        {
        }

        public void eyesFound(Dranetec.FRsdk.Eyes.Location eyeLoc)
        {
        }

        public void eyesNotFound()
        {
        }

        public void matches(Match[] matches)
        {
            Matches = matches;
        }

        public void processingImage(Dranetec.FRsdk.Image img)
        {
        }

        public void start()
        {
        }

        #endregion Feedback Members
    }
}
