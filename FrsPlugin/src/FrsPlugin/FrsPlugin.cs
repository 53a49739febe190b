/*
 * Wraps a native face-recognition client as a recognition plugin. CreateFir scales a bitmap down
 * to the size limits, extracts a face template and buffers it in _faces with a JPEG copy of the
 * image. CompleteCreateFir keeps the highest-confidence template for an id and disposes the rest.
 * When the template is not a request, it stores the template in the client database through save,
 * which evicts keys given by the database helper to stay within the license. Search runs an
 * identify query and maps the keys it finds back through the helper to templates loaded by
 * LoadWorkingSet, raising events. Id must be set before Settings, and Settings before any member
 * that reads _frs.
 */
using System;
using System.Collections.Generic;
using Recognition.Process.Interface;
using RecognitionContracts;
using Pelrirel;
using Plugin;
using System.IO;
using DRAREREX.Misc.Enumerable;
using System.Linq;
using System.Drawing;
using System.Diagnostics;

namespace FrsPlugin
{
    public class FrsPlugin : IRecognitionPlugin, ILicense, IVersion, IDisposable
    {
        static readonly string VENDOR = "PELRIREL";

        // in percent, between 0 and 100 inclusive
        const long JPEG_QUALITY = 100;

        // The largest acceptable width for the image to process.
        // length of image side is limited by API FRS
        const int MAX_WIDTH = 1600;

        // The largest acceptable height for the image to process.
        // length of image side is limited by API FRS
        const int MAX_HEIGHT = 1200;

        /// <summary>
        /// Stays null until the Settings setter creates it, and disposeFrs sets it back to null.
        /// </summary>
        private FrsClient _frs = null;
        /// <summary>
        /// Holds the candidate templates for each id. CreateFir adds to the list and
        /// CompleteCreateFir empties it.
        /// </summary>
        private Dictionary<Guid, List<FrsExtractInfo>> _faces = new Dictionary<Guid, List<FrsExtractInfo>>();
        /// <summary>
        /// Holds the templates from LoadWorkingSet by id. Search only reports matches whose id is
        /// in this map.
        /// </summary>
        private Dictionary<Guid, IFir> _worksetHandles = new Dictionary<Guid, IFir>();
        private FrsPluginSettings _settings = new FrsPluginSettings();
        /// <summary>
        /// Maps the client's uint keys to template Guids and back, and hands out and evicts keys.
        /// </summary>
        private IFrsDatabaseHelper _frsDatabaseHelper = new FrsDatabaseHelperEF();
        private JpegStream _jpgStream = new JpegStream(JPEG_QUALITY);

        /// <summary>
        /// 1600 / 1200 ≈ 1.333. resizeBitmapToLimits compares the image ratio against this value to
        /// decide which side to clamp.
        /// </summary>
        private readonly double maxAspectRatio = (double)MAX_WIDTH / MAX_HEIGHT;

        public FrsPlugin()
        {
        }

        #region IRecognitionPlugin Members

        public string VendorName
        {
            get 
            { 
                return VENDOR; 
            }
        }

        public Version Version
        {
            get
            {
                // Needs Settings to have been assigned, because _frs is created there.
                return _frs.Version;
            }
        }

        public Version[] SupportedVersions
        {
            get
            {
                return new Version[] { Version };
            }
        }

        public double Compare(Recognition.Process.Interface.IFir fir1, Recognition.Process.Interface.IFir fir2)
        {
            double result = 0.0;
            FrsFir frsFir1 = fir1 as FrsFir;
            FrsFir frsFir2 = fir2 as FrsFir;
            if (frsFir1 != null && frsFir2 != null)
            {
                FrsApi.PAIR_INT_FLOAT[] pTempRes = null;
                // Runs in verify mode with both handles and takes the score from the first result.
                // The method returns 0.0 when either template is not an FrsFir or no result array
                // comes back.
                FrsApi.Search(_frs.Handle, frsFir1.FaceHandle, frsFir2.FaceHandle, FrsApi.FrsSearchMode.FRS_MODE_VERIFY, (uint)GetMaxFirs(), out pTempRes);
                if (pTempRes != null)
                {
                    result = pTempRes[0].floating;
                }
            }
            return result;
        }

        /// <summary>
        /// Frees the native face data through the client that made it when the template is
        /// disposed, then unhooks the handler so the release runs only once per template.
        /// </summary>
        private void onDisposeFir(object sender, EventArgs args)
        {
            FrsFir fir = sender as FrsFir;
            if (fir != null)
            {
                // Uses the client handle stored on the template, not the current _frs, so data is
                // freed by the client that created it.
                FrsApi.frsDataDestoy(fir.ClientHandle, fir.FaceHandle);
                fir.OnDispose -= onDisposeFir;
            }
        }

        public RecognitionContracts.FirResult CompleteCreateFir(Guid id, bool isRequest)
        {
            FirResult firResult = null;
            List<FrsExtractInfo> firs;
            if (_faces.TryGetValue(id, out firs))
            {
                // Sorts the candidates by descending confidence. For example, confidences 0.4, 0.9
                // and 0.7 become 0.9, 0.7 and 0.4.
                _faces[id] = firs.OrderByDescending(t => t.Fir.Confidence).ToList();
                firResult = new FirResult(_faces[id][0].Fir, _faces[id][0].SourceImage);
                // Disposes every template except the best one, which runs onDisposeFir for each.
                // The returned template stays alive for the caller.
                _faces[id].Skip(1).ForEach(t => t.Fir.Dispose());
                // save fir in data base
                if (!isRequest)
                {
                    save(firResult.Fir);
                }
                // Removing the entry means a later CreateFir for the same id starts a fresh
                // candidate list.
                _faces.Remove(id);
            }
            // Returns null when no CreateFir call buffered a candidate for this id.
            return firResult;
        }

        /// <summary>
        /// Синхронизация базы FRS и базы выставлений.
        /// Смысл: если удалить запись из базы выставлений, то надо удалить 
        /// соответствующую ей запись из базы FRS с таким же ключом.
        /// В итоге в базе выставлений весь массив эталонов плюс запрос (может быть)
        /// в базе FRS такоеже количество записей.
        /// Для ускорения проверка происходит только в нулевой записи.
        /// </summary>
        protected void AutoSync()
        {
            // Runs only when the helper holds no records. It walks keys from 1 upward while the
            // client count is above zero and deletes each key for which frsIsExists returns 0.
            if (_frsDatabaseHelper.IsEmpty())
            {
                uint i = 1;
                while (FrsApi.frsCounter(_frs.Handle) > 0)
                {
                    if (FrsApi.frsIsExists(_frs.Handle, i) == 0)
                    {
                        FrsApi.Delete(_frs.Handle, i);
                        Trace.WriteLine(string.Format("FRS: delete from database with id = {0}", i)); 
                    }
                    i++;
                }
            }
        }

        protected void save(IFir fir)
        {
            FrsFir frsFir = fir as FrsFir;
            if (frsFir != null)
            {
                AutoSync();
                
                // Keeps the count at or below the license maximum minus one, so the insert below
                // stays within the license. With a maximum of 100, a count of 100 loses one key,
                // leaving 99, and the insert brings it back to 100.
                while (FrsApi.frsCounter(_frs.Handle) > (GetMaxFirs() - 1))
                {
                    // The helper gives up its first key, and the client entry is deleted only when
                    // frsIsExists returns 0 for that key.
                    uint key = _frsDatabaseHelper.RemoveFirst();
                    if (FrsApi.frsIsExists(_frs.Handle, key) == 0)
                    {
                        FrsApi.Delete(_frs.Handle, key);
                    }
                    AutoSync();
                }

                // Search later passes this key to GetKey to recover the template id.
                uint lastKey = _frsDatabaseHelper.GetNew(fir.Id, fir.TimeStamp);
                FrsApi.Insert(_frs.Handle, lastKey, frsFir.FaceHandle);
                string msg = string.Format("FRS: total fir in database = {0}, last key = {1}", FrsApi.frsCounter(_frs.Handle), lastKey);
                Trace.WriteLine(msg);
            }
        }

        protected Bitmap resizeBitmapToLimits(Bitmap source, out bool needDispose)
        {
            needDispose = false;
            Bitmap result = source; // just set as a pointer to source
            // Images within both limits are returned unchanged with needDispose false.
            if ((source.Width > MAX_WIDTH) || (source.Height > MAX_HEIGHT))
            {
                int width = 0, height = 0;
                // A 3200x1200 image has ratio 2.667, above 1.333, so it becomes 1600x600. A
                // 2000x3000 image has ratio 0.667, so it becomes 800x1200.
                double ratio = (double)source.Width / source.Height;
                if (ratio > maxAspectRatio)
                {   // wider than the limits (image is a wide)
                    width = Math.Min(MAX_WIDTH, source.Width);
                    height = (int)(width / ratio);
                }
                else
                {   // take by height (image is a tall)
                    height = Math.Min(MAX_HEIGHT, source.Height);
                    width = (int)(height * ratio);
                }
                // Extreme ratios can truncate one side to 0. For example, 1x5000 gives a width of
                // (int)0.24 = 0, and the source is then returned unscaled.
                if (width > 0 && height > 0)
                {
                    // needDispose tells the caller that the result is a new bitmap the caller must
                    // dispose. The source remains the caller's to manage.
                    result = new Bitmap(width, height); // easy to dispose
                    using (Graphics graph = Graphics.FromImage(result))
                    {
                        Rectangle destinationRect = new Rectangle(0, 0, width, height);
                        Rectangle sourceRect = new Rectangle(0, 0, source.Width, source.Height);
                        graph.DrawImage(source, destinationRect, sourceRect, GraphicsUnit.Pixel);
                    }
                    needDispose = true; // set flag: dispose result -> dispose source
                }
            }
            return result;
        }

        public IFir CreateFir(FirInputData data)
        {
            Bitmap image = data.Image as Bitmap;
            if (image == null)
            {
                throw new ArgumentException("image must be Bitmap");
            }
            bool needDispose;
            image = resizeBitmapToLimits(image, out needDispose);
            // Only the first face result is used.
            List<FrsApi.FrsFaceResult> results = FrsApi.CreateFir(_frs.Handle, image); 
            if (results != null)
            {
                var face = results[0];
                using (MemoryStream ms = new MemoryStream())
                {
                    // Encodes the possibly resized image as JPEG, and those bytes become the
                    // candidate's source image.
                    _jpgStream.Write(ms, image);
                    byte[] bytes = FrsApi.FirFromHandle(_frs.Handle, face.faceHandle);
                    FrsFir fir = new FrsFir()
                    {
                        Id = data.Id,
                        Data = bytes,
                        Confidence = face.threshold,
                        FaceHandle = face.faceHandle,
                        ClientHandle = _frs.Handle,
                        TimeStamp = data.Timestamp,
                        VendorName = VendorName,
                        Version = Version,
                        EyeLeft = new PointF(face.face.EyeLeft.x, face.face.EyeLeft.y),
                        EyeRight = new PointF(face.face.EyeRight.x, face.face.EyeRight.y),
                    };
                    // Disposing the template will release its native face data through
                    // onDisposeFir.
                    fir.OnDispose += onDisposeFir;
                    // Repeated calls with the same id add candidates to one list until
                    // CompleteCreateFir picks among them.
                    if (!_faces.ContainsKey(data.Id))
                    {
                        _faces[data.Id] = new List<FrsExtractInfo>();
                    }
                    _faces[data.Id].Add(new FrsExtractInfo(fir, ms.ToArray()));
                    if (needDispose)
                    {
                        // Only the resized copy is disposed, after the JPEG has been written. A
                        // caller's original bitmap is never disposed here.
                        image.Dispose();
                    }
                    return fir;
                }
            }
            if (needDispose)
            {
                image.Dispose();
            }
            // Returns null when the client finds no face.
            return null;
        }

        public void LoadWorkingSet(IList<IFir> firs)
        {
            // Replaces the previous working set. If ids repeat in firs, the last template for each
            // id wins.
            _worksetHandles.Clear();
            firs.ForEach(t => { _worksetHandles[t.Id] = t; });
        }

        public event EventHandler<FirFoundArgs> OnFirFound;
        public event EventHandler OnSearchComplete;
        public event EventHandler<ProgressArgs> OnSearchProgress;

        protected void progress(double value)
        {
            if (OnSearchProgress != null)
            {
                OnSearchProgress.Invoke(this, new ProgressArgs(value));
            }
        }

        public string Id { get; set; }

        public void Search(IFir fir, double similarity)
        {
            progress(0.0);
            FrsFir frsFir = fir as FrsFir;
            if (frsFir != null)
            {
                FrsApi.PAIR_INT_FLOAT[] pTempRes = null;
                // Identify mode passes 0 as the second handle and asks for up to the license
                // maximum of results.
                FrsApi.Search(_frs.Handle, frsFir.FaceHandle, 0, FrsApi.FrsSearchMode.FRS_MODE_IDENTIFY, (uint)GetMaxFirs(), out pTempRes);
                if (pTempRes != null && OnFirFound != null)
                {
                    foreach (FrsApi.PAIR_INT_FLOAT pair in pTempRes)
                    {
                        Guid id;
                        IFir result;
                        // A hit counts only if it meets the similarity threshold and the helper
                        // maps its key to a Guid. Without an OnFirFound subscriber, results are
                        // not examined.
                        if (pair.floating >= similarity && _frsDatabaseHelper.GetKey((uint)pair.integer, out id))
                        {
                            if (_worksetHandles.TryGetValue(id, out result))
                            {
                                // Reports the id of the working-set template, not the id of the
                                // searched template.
                                OnFirFound(this, new FirFoundArgs(result.Id, pair.floating));
                            }
                        }
                    }
                }
            }
            // Progress 1.0 and completion fire even when the template is not an FrsFir.
            progress(1.0);
            if (OnSearchComplete != null)
            {
                OnSearchComplete.Invoke(this, null);
            }
        }

        public IPluginSettings Settings
        {
            get
            {
                return _settings;
            }
            set
            {
                // The old client is closed before validation. If either check below throws, no
                // client remains and IsValid returns false.
                disposeFrs();
                _settings = value as FrsPluginSettings;
                if (_settings == null)
                {
                    throw new ArgumentNullException("Settings");
                }
                if (string.IsNullOrEmpty(Id))
                {
                    throw new ArgumentNullException("You must setup 'Id' before setup 'Settings'");
                }
                // Id must parse as a Guid, otherwise the Guid constructor throws FormatException.
                _frsDatabaseHelper.Id = new Guid(Id);
                // CurrentDatabaseName is read only after the helper's Id is assigned above.
                _frs = new FrsClient(null, _settings.Password, _settings.Port, _frsDatabaseHelper.CurrentDatabaseName);
                // An empty client database clears the helper records so the two stores start in
                // step.
                if (FrsApi.frsCounter(_frs.Handle) == 0)
                {
                    _frsDatabaseHelper.Clear();
                }
            }
        }

        private void disposeFrs()
        {
            if (_frs != null)
            {
                _frs.Dispose();
                // Setting the field to null makes repeated disposeFrs calls harmless and makes
                // IsValid return false.
                _frs = null;
            }

        }

        #endregion

        #region ILicence

        public int GetMaxFirs()
        {
            // Needs _frs, so Settings must be assigned first.
            return _frs.MaxFirsInLicense;
        }

        public bool IsValid()
        {
            return _frs != null;
        }

        public DateTime ValidThrough
        {
            // The license never expires through this property.
            get { return DateTime.MaxValue; }
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            disposeFrs();
        }

        #endregion
    }
}
