/*
 * Builds templates from samples by running the SDK enrollment processor with itself as the
 * feedback receiver. On success, the callback serializes the resulting FIR into _data, which
 * Generate then takes and clears. When the first sample already carries template bytes, enrollment
 * is skipped and those bytes are used. The other feedback callbacks do nothing.
 */
using Dranetec.FRsdk;
using Recognition.Process.Interface;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Dranetec.FRsdk.Enrollment;
using Dranetec.FRsdk.Eyes;

namespace Dranetec8Plugin
{
    internal class FirGenerator : Feedback
    {
        Processor _processor;
        byte[] _data;

        public FirGenerator(Configuration cfg)
        {
            _processor = new Processor(cfg);
        }

        /// <summary>
        /// With emptyData, enrollment is skipped and the template has null Data and null Samples.
        /// saveSamples keeps the SDK samples on the result. It returns null when enrollment yields
        /// no data. samples must be non-empty, because the first one supplies the timestamp and
        /// confidence.
        /// </summary>
        public ExtendedFir Generate(Guid id, SampleInfo[] samples, bool emptyData, bool saveSamples)
        {
            Dranetec.FRsdk.Sample[] samps = null;
            if (!emptyData)
            {
                samps = Array.ConvertAll(samples, sample => sample.Sample);
                if ((samples.Length > 0) && (samples[0].FirData != null))
                {
                    _data = samples[0].FirData;
                }
                else
                {
                    _processor.process(samps, this);
                }
            }
            // _data is cleared before returning, so a later enrollment that fails cannot reuse an
            // earlier result.
            if (emptyData || (_data != null))
            {
                byte[] data = _data;
                _data = null;

                if (data != null)
                    Trace.TraceInformation(string.Format(
                        "Engine: {0}, Version: {1}, Fir length: {2} bytes"
                        , Dranetec8Plugin.VENDOR, Dranetec8Plugin.VERSION, data.Length));

                return new ExtendedFir
                {
                    Id = id,
                    TimeStamp = samples.First().TimeStamp,
                    Data = data,
                    VendorName = Dranetec8Plugin.VENDOR,
                    Version = Dranetec8Plugin.VERSION,
                    Confidence = samples.First().Quality,
                    Samples = saveSamples ? samps : null
                };
            }

            return null;
        }

        public ExtendedFir Generate(Guid id, SampleInfo sample, bool emptyData, bool saveSamples)
        {
            return Generate(id, new SampleInfo[] { sample }, emptyData, saveSamples);
        }

        public void end()
        {
        }

        public void eyesFound(Location eyeLoc)
        {
        }

        public void eyesNotFound()
        {
        }

        public void failure()
        {
        }

        public void processingImage(Dranetec.FRsdk.Image img)
        {
        }

        public void start()
        {
        }

        /// <summary>
        /// Called by the processor when enrollment succeeds; the serialized bytes become the
        /// template's Data.
        /// </summary>
        public void success(FIR fir)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                fir.serialize(stream);
                _data = stream.ToArray();
            }
        }
    }
}
