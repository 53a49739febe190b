/*
 * Scores a face sample from its ISO 19794-5 full-frontal compliance results. It keeps the sample
 * together with the encoded image, capture time and any existing template bytes.
 */
using Dranetec.FRsdk;
using DRAREREX.Misc;
using System;
using System.Diagnostics;
using System.Linq;
using Dranetec.FRsdk.ISO_19794_5.FullFrontal;

namespace Dranetec8Plugin
{
    internal class SampleInfo
    {
        private const float MAX_QUALITY = 1.0f;
        private const float MAJOR_QUALITY_PART = 0.95f;

        public Sample Sample;
        public byte[] Image;
        public float Quality;
        public DateTime TimeStamp;
        public byte[] FirData;

        public SampleInfo(Compliance compliance)
        {
            ParameterHelper.CheckNull(compliance);

            bool[] mandatoryScores =
            {
                compliance.goodExposure(), compliance.goodGrayScaleProfile(), 
                compliance.goodVerticalFacePosition(), compliance.horizontallyCenteredFace(), 
                compliance.isFrontal(), compliance.isLightingUniform(), compliance.isSharp(),
                compliance.lengthOfHead(), compliance.noHotSpots(), compliance.noTintedGlasses(),
                compliance.onlyOneFaceVisible(), compliance.resolution(), compliance.widthOfHead()
            };

            bool[] bestPracticeScores = 
            {
                compliance.eyesGazeFrontalBestPractice(), 
                compliance.eyesOpenBestPractice(),
                compliance.imageWidthToHeightBestPractice(),
                compliance.isBackgroundUniformBestPractice(),
                compliance.isFrontalBestPractice(),
                compliance.lengthOfHeadBestPractice(),
                compliance.mouthClosedBestPractice(),
                compliance.resolutionBestPractice(),
                compliance.widthOfHeadBestPractice()
            };

            // Quality lies in 0..1, with 95% weight on the share of 13 mandatory checks passed and
            // 5% on the share of 9 best-practice checks. Example: all mandatory checks plus 3 of 9
            // best-practice give 0.95 + 0.05 × 0.333 ≈ 0.967.
            Quality = getPositivePart(mandatoryScores) * MAJOR_QUALITY_PART + 
                getPositivePart(bestPracticeScores) * (1 - MAJOR_QUALITY_PART);

            Trace.TraceInformation(string.Format("Engine: {0}, Version: {1}, Quality: {2}"
                , Dranetec8Plugin.VENDOR, Dranetec8Plugin.VERSION, Quality));
        }

        private float getPositivePart(bool[] scores)
        {
            // Divides the number of passed checks by the total, so 10 of 13 gives about 0.769.
            return (float)scores.Count(score => score) / scores.Length;
        }
    }
}
