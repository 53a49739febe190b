/*
 * Adds a typed input and result to the job base, along with a completion event that carries the
 * result. Start stores the input, the handler and the optional parent, then hands the job to the
 * server's JobManager. Run ends by calling Complete, which raises OnComplete and then reports
 * success. Jobs started from another job through StartInternal get that job as Parent, so their
 * failures reach it.
 */
using DRAREREX.Misc;
using RecognitionServer.Implementation;
using System;
using System.ComponentModel;

namespace RecognitionServer.Job
{
    abstract class AbstractJob<TInput, TResult> : AbstractJob
    {
        private AbstractJob _parent;

        public virtual TInput Param { get; protected set; }

        public event ContainingEventHandler<TResult> OnComplete;

        public void Start(Server server, TInput param, ContainingEventHandler<TResult> onComplete = null) => Start(server, param, onComplete, null);

        public void StartAndWait(Server server, TInput param, ContainingEventHandler<TResult> onComplete)
        {
            using (JobWait jw = new JobWait(this)) {
                Start(server, param, onComplete);
            }
        }

        public override AbstractJob Parent => _parent;

        protected void Start(Server server, TInput param, ContainingEventHandler<TResult> onComplete, AbstractJob parentJob)
        {
            Init(server);
            Param = param;
            // Handlers add up: starting the same instance again keeps earlier handlers attached.
            OnComplete += onComplete;
            _parent = parentJob;
            server.JobManager.Run(this);
        }

        protected void StartInternal<TInput1, TResult1>(AbstractJob<TInput1, TResult1> job, TInput1 input, ContainingEventHandler<TResult1> onComplete)
        {
            job.Start(Server, input, onComplete, this);
        }

        protected void Complete(TResult result) => Complete(this, new ContainingEventArgs<TResult>(result));

        protected void Complete(object sender, ContainingEventArgs<TResult> e)
        {
            try {
                if (OnComplete != null) {
                    ISynchronizeInvoke invoker = Server.Settings.Invoker;
                    // Only top-level jobs have their handler marshalled through the configured
                    // invoker; a child's result goes straight to its parent on the current thread.
                    if (invoker != null && Parent == null) CSU.DoBeginInvoke(invoker, OnComplete, this, e);
                    else OnComplete(this, e);
                }
            } catch (Exception err) {
                // A throwing handler is traced, and Success is still reported.
                ExceptionHelper.Trace(err);
            }
            Success();
        }

        public LinkJob<TInput, TResult, T> Link<T>(AbstractJob<TResult, T> job) => new LinkJob<TInput, TResult, T>(this, job);
    }
}
