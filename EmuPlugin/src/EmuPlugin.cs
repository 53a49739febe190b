/*
 * Emulates a face recognition engine: CreateFir encodes an image as JPEG, gives it a random
 * confidence and keeps it in a per-id list held in _faces, and CompleteCreateFir later removes
 * that list and returns its best entry. Search works over the list handed to LoadWorkingSet, so
 * that call comes first, and it reports a random score for each entry through the three events. No
 * result depends on the image content.
 */
using Recognition.Process.Interface;
using RecognitionContracts;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace EmuPlugin
{
    public class EmuPlugin : IRecognitionPlugin
    {
        private const string VENDOR = "FaceRecognitionEmulator";
        private const int MIN_RANDOM_VALUE = 50;
        private const int MAX_RANDOM_VALUE = 95;
        private readonly Version _version = new Version(1, 0);
        private PluginSettings _settings = new PluginSettings();
        private readonly Random _rng = new Random();
        private IList<IFir> _worksetFirs = new List<IFir>();
        private readonly Dictionary<Guid, List<Fir>> _faces = new Dictionary<Guid, List<Fir>>();

        #region Implementation of IRecognitionPlugin

        public string VendorName
        {
            get { return VENDOR; }
        }

        public Version Version
        {
            get { return _version; }
        }

        public string Id { get; set; }

        public Version[] SupportedVersions
        {
            get { return new[] { Version }; }
        }

        /// <summary>
        /// Next excludes its upper bound, so this yields 0.50 to 0.94 in steps of 0.01; a draw of
        /// 72 becomes 0.72.
        /// </summary>
        private double GetRandomValue()
        {
            return _rng.Next(MIN_RANDOM_VALUE, MAX_RANDOM_VALUE) / (double)100;
        }

        public FirResult CompleteCreateFir(Guid id, bool isRequest)
        {
            List<Fir> firs;

            // An id with no pending FIRs, or one already completed, gives null.
            if ( _faces.TryGetValue(id, out firs) )
            {
                _faces.Remove(id);
                var number = 0;
                foreach ( var fir in firs )
                {
                    Trace.WriteLine($"Engine: {VENDOR}, Version: {Version}, Extractor #{++number} : confidence = {fir.Confidence}");
                }
                // CreateFir keeps each list sorted by descending confidence, so the first entry
                // has the highest confidence.
                var bestFir = firs.First();
                return new FirResult(bestFir, bestFir.Data);
            }

            return null;
        }

        public IFir CreateFir(FirInputData data)
        {
            using ( var ms = new MemoryStream() )
            {
                data.Image.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
                List<Fir> firs;
                // The first FIR for an id starts a new list, which is stored only by the
                // assignment below.
                if ( !_faces.TryGetValue(data.Id, out firs) )
                {
                    firs = new List<Fir>();
                }
                var res = new Fir
                {
                    Id = data.Id,
                    Data = ms.ToArray(),
                    Confidence = GetRandomValue(),
                    TimeStamp = data.Timestamp,
                    VendorName = VENDOR,
                    Version = _version
                };
                firs.Add(res);

                // Keeps the highest-confidence FIRs up to MaxFirPerPerson: with a limit of 2 and
                // stored confidences 0.8 and 0.6, adding 0.7 leaves 0.8 and 0.7.
                _faces[data.Id] = firs.OrderByDescending(t => t.Confidence).Take(_settings.MaxFirPerPerson).ToList();

                return res;
            }
        }

        public void LoadWorkingSet(IList<IFir> firs)
        {
            _worksetFirs = firs;
        }

        public event EventHandler<FirFoundArgs> OnFirFound;

        public event EventHandler OnSearchComplete;

        public event EventHandler<ProgressArgs> OnSearchProgress;

        public void Search(IFir fir, double similarity)
        {
            var curIndex = 0;
            foreach ( var src in _worksetFirs )
            {
                var value = GetRandomValue();
                // Scores never exceed 0.94, so a similarity above that finds nothing, while one of
                // 0.50 or less reports every entry.
                if ( value >= similarity && OnFirFound != null )
                {
                    var args = new FirFoundArgs(src.Id, value);
                    OnFirFound(this, args);
                }
                curIndex++;
                if ( OnSearchProgress != null )
                {
                    // Progress is the fraction done: with four entries it reports 0.25, 0.5, 0.75
                    // and 1.0.
                    OnSearchProgress(this, new ProgressArgs(((double)curIndex) / _worksetFirs.Count));
                }
            }
            if ( OnSearchComplete != null )
            {
                OnSearchComplete(this, new EventArgs());
            }
        }

        public IPluginSettings Settings
        {
            get { return _settings; }
            // A value that is not a PluginSettings is stored as null.
            set { _settings = value as PluginSettings; }
        }

        #endregion Implementation of IRecognitionPlugin

        #region Implementation of ILicense

        /// <summary>
        /// These license members return fixed values and check nothing.
        /// </summary>
        public int GetMaxFirs()
        {
            return -1;
        }

        public bool IsValid()
        {
            return true;
        }

        public DateTime ValidThrough
        {
            get
            {
                return DateTime.MaxValue;
            }
        }

        #endregion Implementation of ILicense

        public void Dispose()
        {
        }
    }
}
