/*
 * Wraps the face recognition SDK as a recognition plugin that turns images into templates,
 * searches a loaded working set for scores above a threshold, and reports license limits. Each
 * image goes through face and eye finding, portrait analysis and a full-frontal compliance test to
 * become a scored sample. Samples for the same id build up in a dictionary between CreateFir and
 * CompleteCreateFir, and FirGenerator turns them into templates. Searching splits the working set
 * into packs no larger than the license allows and raises progress, found and completion events.
 * Only one instance may exist at a time, until it is disposed.
 */
using DRAREREX.Misc;
using Plugin;
using Recognition.Process.Interface;
using RecognitionContracts;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Dranetec.FRsdk;

namespace Dranetec8Plugin
{
    public class Dranetec8Plugin : IRecognitionPlugin, ILicense, IVersion, IDisposable
    {
        /// <summary>
        /// VERSION and VENDOR are stamped onto templates built by FirGenerator and written to the
        /// trace output alongside quality values.
        /// </summary>
        public static readonly Version VERSION = new Version(8, 8);
        public const string VENDOR = "Dranetec";
        private const string CONFIG = "Dranetec8/bin/Dranetec8.cfg";
        private const string MAX_FIRS_KEY = "FRSDK.LicenseSettings.MaxFIRInstances";
        private const string LICENSE_VALIDITY_KEY = "FNLicenseValidity";
        /// <summary>
        /// Group 3 captures the text after "until", which is parsed as the end of the license
        /// period.
        /// </summary>
        private const string REGEX_VALIDITY = @"issued (.*) valid (.*) until (.*)";
        private const int DEFAULT_MAX_FIRS = 2;
        private const int MAX_MATCHES = 1000;

        /// <summary>
        /// Set at the end of the constructor and cleared by Dispose; while it is non-null,
        /// constructing another plugin throws.
        /// </summary>
        private static Dranetec8Plugin _instance;

        private PluginSettings _settings = new PluginSettings();
        private Dranetec.FRsdk.Portrait.Analyzer _analyzer;
        private Dranetec.FRsdk.ISO_19794_5.FullFrontal.Test _frontalTest;
        private Dranetec.FRsdk.Face.Finder _faceFinder;
        private Dranetec.FRsdk.Eyes.Finder _eyesFinder;
        private Dranetec.FRsdk.FacialMatchingEngine _matcher;
        private Dranetec.FRsdk.FIRBuilder _builder;
        private Dranetec.FRsdk.Configuration _cfg;
        /// <summary>
        /// Pending samples per template id: CreateFir adds to them, and CompleteCreateFir either
        /// consumes them or drops them once they expire.
        /// </summary>
        private Dictionary<Guid, SampleList> _samples = new Dictionary<Guid, SampleList>();
        private IList<IFir> _workingSet = new List<IFir>();
        /// <summary>
        /// Stays at 2 when the license item can't be read or parsed.
        /// </summary>
        private int _licenseMaxFirs = DEFAULT_MAX_FIRS;
        /// <summary>
        /// Stays at DateTime.MinValue when license parsing fails or the pattern doesn't match, so
        /// IsValid then returns false.
        /// </summary>
        private DateTime _validThrough;
        private FirGenerator _generator;
        /// <summary>
        /// A pending sample list untouched for 10 seconds or more is discarded by the next
        /// CompleteCreateFir.
        /// </summary>
        private static readonly TimeSpan SAMPLES_EXPIRED_PERIOD = new TimeSpan(0, 0, 10);

        #region Constructors
        public Dranetec8Plugin()
        {
            if (_instance != null)
                throw new MultipleInstancesNotAllowedException();

            // The configuration file is resolved from the entry assembly's folder, not from the
            // current working directory.
            string path = Path.Combine(
                Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), CONFIG);

            _cfg = new Dranetec.FRsdk.Configuration(path);
            _generator = new FirGenerator(_cfg);
            _analyzer = new Dranetec.FRsdk.Portrait.Analyzer(_cfg);
            _frontalTest = new Dranetec.FRsdk.ISO_19794_5.FullFrontal.Test(_cfg);
            _eyesFinder = new Dranetec.FRsdk.Eyes.Finder(_cfg);
            _faceFinder = new Dranetec.FRsdk.Face.Finder(_cfg);
            _matcher = new Dranetec.FRsdk.FacialMatchingEngine(_cfg);
            _builder = new Dranetec.FRsdk.FIRBuilder(_cfg);



            // License reads are best-effort: a missing item, a non-numeric count or an unparsable
            // date throws here and is traced, and any field already set keeps its new value while
            // the rest keep their defaults.
            try
            {
                List<Dranetec.FRsdk.Configuration.ProtectedItem> items =
                    new List<Dranetec.FRsdk.Configuration.ProtectedItem>(_cfg.protectedItems());
                _licenseMaxFirs = int.Parse(items.Find(item => item.key == MAX_FIRS_KEY).value);

                string validity = items.Find(item => item.key == LICENSE_VALIDITY_KEY).value;
                Regex regex = new Regex(REGEX_VALIDITY);
                System.Text.RegularExpressions.Match match = regex.Match(validity);
                if (match.Success && match.Groups.Count > 3)
                    _validThrough = TimeParser.Parse(match.Groups[3].Value);
            }
            catch (Exception ex)
            {
                ExceptionHelper.Trace(ex);
            }

            // The instance is registered only after every SDK object is built, so a constructor
            // that throws leaves the guard clear.
            _instance = this;
        }

        #endregion Constructors

        public string Id { get; set; }
        public RecognitionContracts.IPluginSettings Settings
        {
            get { return _settings; }
            // Any value that is not a PluginSettings, null included, is replaced by default
            // settings.
            set { _settings = value as PluginSettings ?? new PluginSettings(); }
        }

        #region Search Methods

        /// <summary>
        /// Compares the query against every template in the working set, raises OnFirFound for each
        /// score at or above similarity, and raises OnSearchComplete once at the end.
        /// </summary>
        public void Search(IFir fir, double similarity)
        {
            Action<List<FirInfo>> searchMethod;
            if (_settings.UsePopulations)
            {
                // In population mode each pack is identified against the query's stored SDK
                // samples rather than its template bytes.
                searchMethod = (List<FirInfo> firsList) => searchNextPackPopulation((fir as ExtendedFir).Samples, firsList, similarity);
            }
            else
            {
                // The query template is parsed once here and reused for every pack; if it can't be
                // parsed, the search stops before any events are raised.
                Dranetec.FRsdk.FIR submittedFir = getFir(fir);
                if (submittedFir == null)
                    throw new BadFirException();

                searchMethod = (List<FirInfo> firsList) => searchNextPack(submittedFir, firsList, similarity);
            }

            // The pack size is one below the license FIR limit, so with the default limit of 2
            // each pack holds a single template.
            int packSize = _licenseMaxFirs - 1;

            GC.Collect();

            List<FirInfo> firsPack = new List<FirInfo>();
            // Example: 5 templates and a limit of 3 give packSize 2, so packs are searched at i=1
            // and i=3, and the leftover single template at i=4. A template that fails to parse is
            // skipped but keeps its index.
            for (int i = 0; i < _workingSet.Count; i++)
            {
                Dranetec.FRsdk.FIR firPack = getFir(_workingSet[i]);
                if (firPack != null)
                    firsPack.Add(new FirInfo { Fir = firPack, Id = _workingSet[i].Id, Number = i });

                if ((firsPack.Count == packSize) || (firsPack.Count > 0 && i == _workingSet.Count - 1))
                {
                    searchMethod(firsPack);

                    // Packs are searched synchronously, so the list can be cleared and refilled
                    // for the next pack.
                    firsPack.Clear();

                    GC.Collect();
                }
            }

            CSU.Call(this, OnSearchComplete);
        }

        private void searchNextPack(Dranetec.FRsdk.FIR submitted, List<FirInfo> firs, double similarity)
        {
            foreach (FirInfo info in firs)
            {
                Dranetec.FRsdk.Score score = _matcher.compare(submitted, info.Fir);
                // The comparison is inclusive, so a score exactly equal to similarity counts as
                // found.
                if (score.value >= similarity)
                {
                    CSU.Call(this, OnFirFound, new FirFoundArgs(info.Id, score.value));
                }
                onProgress(info);
            }
        }

        /// <summary>
        /// Builds an SDK population from the pack, naming each entry by its Guid string so that
        /// match names can be turned back into ids, then runs identification with the threshold
        /// passed as a float score.
        /// </summary>
        private void searchNextPackPopulation(Dranetec.FRsdk.Sample[] submitted, List<FirInfo> firs, double similarity)
        {
            Dranetec.FRsdk.Population pop = new Dranetec.FRsdk.Population(_cfg);
            foreach (FirInfo info in firs)
            {
                pop.append(info.Fir, info.Id.ToString());
                // Progress is reported while the pack is loaded, before identification runs.
                onProgress(info);
            }

            Dranetec.FRsdk.Identification.Processor proc = new Dranetec.FRsdk.Identification.Processor(_cfg, pop);
            IdentificationFeedback feedback = new IdentificationFeedback();
            Dranetec.FRsdk.Score score = new Dranetec.FRsdk.Score();
            score.value = (float)similarity;
            proc.process(submitted, score, feedback, (uint)firs.Count);
            // Matches stays null when the processor never calls back with results.
            if (feedback.Matches != null) foreach (Dranetec.FRsdk.Match match in feedback.Matches)
                {
                    CSU.Call(this, OnFirFound, new FirFoundArgs(new Guid(match.name), match.score.value));
                }
        }

        private void onProgress(FirInfo info)
        {
            // The fraction is the template's index over the working-set size, so the last of 5
            // templates reports 0.8, not 1.0.
            CSU.Call(this, OnSearchProgress, new ProgressArgs((double)info.Number / _workingSet.Count));
        }

        public void LoadWorkingSet(IList<IFir> firs)
        {
            // The list is stored by reference, so changes the caller makes later show up in the
            // next search.
            _workingSet = firs;
        }

        #endregion Search Methods
        #region Fir generation methods

        /// <summary>
        /// Turns one image into a scored sample, adds it to the pending list for data.Id, and
        /// returns a template built from that sample alone. It returns null when no face with eyes
        /// is found or analysis throws.
        /// </summary>
        public IFir CreateFir(FirInputData data)
        {
            SampleInfo sample = getSampleInfo(data);
            if (sample != null)
            {
                SampleList list;
                if (!_samples.TryGetValue(data.Id, out list))
                {
                    list = new SampleList();
                    _samples[data.Id] = list;
                }
                list.Samples.Add(sample);

                // Refreshing the timestamp keeps this id's list from expiring while images are
                // still arriving.
                list.Timestamp = DateTime.Now;

                // Sorts by quality, highest first, using (b − a) × 10000 as an int. For example,
                // 0.95 against 0.9667 gives −167, so 0.9667 sorts first; differences under 0.00005
                // count as equal.
                list.Samples.Sort((info1, info2) =>
                    Convert.ToInt32((info2.Quality - info1.Quality) * 10000));
                // Since each call adds one sample, removing the item at index MaxImagesPerProtocol
                // drops the lowest-quality one and keeps the list at that limit.
                if (list.Samples.Count > _settings.MaxImagesPerProtocol)
                    list.Samples.RemoveAt(_settings.MaxImagesPerProtocol);

                return _generator.Generate(data.Id, sample, data.CreateOnCompletion, _settings.UsePopulations);
            }

            return null;
        }

        /// <summary>
        /// First discards every pending list idle for 10 seconds or more, then removes the list for
        /// id and builds one template from all of its samples. It returns that template with the
        /// image of the best-quality sample, or null when nothing is pending or generation gives no
        /// data.
        /// </summary>
        public FirResult CompleteCreateFir(Guid id, bool isRequest)
        {
            _samples.Where(sample => DateTime.Now - sample.Value.Timestamp >= SAMPLES_EXPIRED_PERIOD)
                .Select(sample => sample.Key).ToList()
                .ForEach(key => _samples.Remove(key));

            SampleList list;
            if (_samples.TryGetValue(id, out list))
            {
                // The list is consumed even when generation then returns null.
                _samples.Remove(id);
                ExtendedFir fir = _generator.Generate(id, list.Samples.ToArray(),
                    false, _settings.UsePopulations);
                if (fir != null)
                    return new FirResult(fir, list.Samples[0].Image);
            }

            return null;
        }

        private class SampleList
        {
            public DateTime Timestamp;
            public List<SampleInfo> Samples = new List<SampleInfo>();
        }

        #endregion Fir generation methods
        #region License

        public bool IsValid()
        {
            return DateTime.UtcNow < _validThrough;
        }

        public int GetMaxFirs()
        {
            return _licenseMaxFirs;
        }

        public DateTime ValidThrough { get { return _validThrough; } }

        #endregion License
        #region IVersion Members

        public string VendorName { get { return VENDOR; } }

        public Version Version { get { return VERSION; } }

        public Version[] SupportedVersions { get { return new[] { Version }; } }

        #endregion IVersion Members

        public void Dispose()
        {
            // Clears only the single-instance guard, which lets a new plugin be constructed.
            _instance = null;
        }
        #region Members
        public event EventHandler<ProgressArgs> OnSearchProgress;
        public event EventHandler<FirFoundArgs> OnFirFound;
        public event EventHandler OnSearchComplete;

        #endregion Members
        /// <summary>
        /// Converts the image to a grayscale RawImage and returns a sample for the first face that
        /// has an eye location; later faces and eye candidates are ignored. It returns null when
        /// nothing is found, or when any step throws (the error is traced).
        /// </summary>
        private SampleInfo getSampleInfo(FirInputData data)
        {
            try
            {
                Dranetec.FRsdk.Image image = new RawImage(data.Image as System.Drawing.Bitmap, false);

                foreach (Dranetec.FRsdk.Face.Location loc in _faceFinder.find(image))
                {
                    Dranetec.FRsdk.Eyes.Location[] locEyes = _eyesFinder.find(image, loc);
                    for (int i = 0; i < locEyes.Length; i++)
                    {
                        Dranetec.FRsdk.Eyes.Location el = locEyes[i];
                        
                        Dranetec.FRsdk.AnnotatedImage annotated =
                            new Dranetec.FRsdk.AnnotatedImage(image, el);
                        
                        Dranetec.FRsdk.Portrait.Characteristics characteristics = _analyzer.analyze(annotated);

                        Dranetec.FRsdk.ISO_19794_5.FullFrontal.Compliance comp = _frontalTest.assess(characteristics);

                        // SampleInfo computes quality from the compliance result. The encoded
                        // source image is kept so that CompleteCreateFir can return it.
                        SampleInfo info = new SampleInfo(comp)
                        {
                            Image = ImageHelper.GetBytes(data.Image),
                            Sample = new Dranetec.FRsdk.Sample(annotated),
                            TimeStamp = data.Timestamp,
                            FirData = data.FirData
                        };
                        return info;
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHelper.Trace(ex);
            }
            return null;
        }

        /// <summary>
        /// Deserializes IFir.Data into an SDK template. Any failure, including null data, is traced
        /// and gives null, so Search can skip a template or reject the query.
        /// </summary>
        private Dranetec.FRsdk.FIR getFir(Recognition.Process.Interface.IFir fir)
        {
            try
            {
                using (MemoryStream stream = new MemoryStream(fir.Data))
                {
                    return _builder.build(stream);
                }
            }
            catch (Exception ex)
            {
                ExceptionHelper.Trace(ex);
            }

            return null;
        }
    }
}
