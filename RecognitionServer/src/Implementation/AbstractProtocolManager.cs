/*
 * Wraps a recognition database in asynchronous jobs run on a Server and re-raises each job's
 * result as an event of this manager. Setup must run first, because it supplies the Server and
 * database that every job needs. Most requests go through StartJob, which also forwards job
 * failures to OnError. Clean, GetImages and Remove start their jobs directly, so their failures
 * bypass OnJobComplete. Adding protocols is left to derived classes.
 */
using System;
using DRAREREX.Misc;
using Drarerex.FaceRecognition.Common.Facade;
using Recognition.DataBase.Interface;
using RecognitionServer.Facade;
using RecognitionServer.Job;

namespace RecognitionServer.Implementation
{
    internal abstract class AbstractProtocolManager : IProtocolManager
    {
        protected Server Server;
        private ManagerEvents _globalEvents;

        public abstract void CompleteAdd(ProtocolData entity);

        public abstract void Add(ProtocolData entity);

        public IRecognitionDataBase DbRecognition { get; private set; }
        public double Similarity { get; private set; }
        public IGetCriteria Criteria { get; private set; }

        /// <summary>
        /// Until this runs, Server and DbRecognition are null and every job-starting method fails.
        /// The return of this allows chaining after construction. Similarity and Criteria are
        /// stored without checks.
        /// </summary>
        public AbstractProtocolManager Setup(Server server, IRecognitionDataBase db, double similarity, IGetCriteria criteria, ManagerEvents globalEvents)
        {
            Server = ParameterHelper.CheckNull(server);
            DbRecognition = ParameterHelper.CheckNull(db);
            _globalEvents = ParameterHelper.CheckNull(globalEvents);
            _globalEvents.Subscribe(this);
            Similarity = similarity;
            Criteria = criteria;
            return this;
        }

        public void GetSearchResultData(IGetCriteria criteria)
        {
            // Found rows reach callers through callOnGetSearchResultData, which raises
            // OnGetSearchResultData.
            StartJob(new DBSearchResultDataJob(DbRecognition), criteria, callOnGetSearchResultData);
        }

        public void Clean(int days)
        {
           // No completion callback and no OnJobComplete subscription, so nothing is raised when
           // the cleanup ends or fails.
           new DBCleanJob(DbRecognition).Start(Server, days, null);
        }

        public void CancelSearch(Guid searchRequestId)
        {
            AbstractJob job;
            // An unknown or already finished id is ignored silently.
            if(Server.JobManager.TryGetJob(searchRequestId, out job))
            {
                job.Cancel();
            }
        }

        public Drarerex.FaceRecognition.Common.Facade.SearchState GetSearchState(Guid searchRequestId)
        {
            AbstractJob job;
            if(Server.JobManager.TryGetJob(searchRequestId, out job))
            {
                var addJob = job as AddProtocolJob;
                if(addJob != null)
                {
                    return addJob.SearchState;
                }
            }
            // Null covers both an unknown id and a running job that is not an AddProtocolJob, such
            // as a plain database search.
            return null;
        }

        public void Update(ProtocolData entity)
        {
            // Completion goes to CallOnModified, which raises both OnModified and OnSearchComplete
            // for the entity's Id.
            StartJob(new UpdateProtocolJob(DbRecognition), entity, CallOnModified);
        }

        public event ContainingEventHandler<DataResult<SearchResultItem>> OnGetSearchResultData;

        public event ContainingEventHandler<RecognitionResult> OnFound;

        public event EventHandler<RequestProgressArgs> OnSearchProgress;

        public event ContainingEventHandler<Guid> OnSearchComplete;

        public event ContainingEventHandler<Exception> OnError;

        public void Get(IGetCriteria criteria)
        {
            StartJob(new DBSearchJob(DbRecognition), criteria, callOnGet);
        }

        public void GetImages(Guid[] ids)
        {
            new GetImagesJob(DbRecognition).Start(Server, ids, callOnImages);
        }

        public void Remove(Guid id)
        {
            // The current value of the OnRemoved delegate is passed, so handlers subscribed after
            // this call are not invoked for this removal.
            new RemoveProtocolJob(DbRecognition).Start(Server, id, OnRemoved);
        }

        public object State { get; set; }
        public IManagerEvents GlobalEvents { get { return _globalEvents; } }
        public event ContainingEventHandler<DataResult<ProtocolData>> OnGet;
        public event ContainingEventHandler<Guid> OnModified;
        public event ContainingEventHandler<Guid> OnRemoved;

        public event ContainingEventHandler<ImageData[]> OnImages;

        private void callOnGet(object sender, ContainingEventArgs<DataResult<ProtocolData>> e)
        {
            CSU.Call(this, OnGet, e.Data);
        }

        private void callOnGetSearchResultData(object sender, ContainingEventArgs<DataResult<SearchResultItem>> e)
        {
            CSU.Call(this, OnGetSearchResultData, e.Data);
        }

        public void CallOnFound(object sender, ContainingEventArgs<RecognitionResult> e)
        {
            CSU.Call(this, OnFound, e.Data);
        }

        public void CallOnProgress(object sender, RequestProgressArgs e)
        {
            CSU.Call(this, OnSearchProgress, e);
        }

        public void CallOnModified(object sender, ContainingEventArgs<ProtocolData> e)
        {
            // OnModified uses the job's sender as source, while OnSearchComplete uses this
            // manager.
            CSU.Call(sender, OnModified, e.Data.Id);
            CSU.Call(this, OnSearchComplete, e.Data.Id);
        }

        /// <summary>
        /// Only failures are handled here; successful results arrive through each job's own
        /// onComplete callback.
        /// </summary>
        protected void OnJobComplete(object sender, JobResultArgs e)
        {
            if(e.IsError)
            {
                CSU.Call(this, OnError, e.Error);
            }
        }

        /// <summary>
        /// Same wiring as StartJob, but it hands the job to its StartAndWait rather than Start.
        /// </summary>
        protected void StartAndWait<TInput, TOutput>(AbstractJob<TInput, TOutput> job, TInput input, ContainingEventHandler<TOutput> onComplete = null)
        {
            job.OnJobComplete += OnJobComplete;
            job.StartAndWait(Server, input, onComplete);
        }

        private void callOnImages(object sender, ContainingEventArgs<ImageData[]> e)
        {
            CSU.Call(this, OnImages, e.Data);
        }

        protected void StartJob<TInput, TResult>(AbstractJob<TInput, TResult> job, TInput param, ContainingEventHandler<TResult> onComplete)
        {
            // Subscribing before Start means a job that finishes at once still has its error
            // delivered to OnError.
            job.OnJobComplete += OnJobComplete;
            job.Start(Server, param, onComplete);
        }
    }
}
