/*
 * Holds what every job shares: a sequential Id, the UTC creation time, the server set by Init and
 * a cancel flag. OnJobComplete fires on each Success or Fail; Fail also fails the parent with a
 * ChildFailedException wrapping this job, so an error climbs the whole parent chain.
 */
using DRAREREX.Misc;
using Recognition.Process.Interface;
using RecognitionServer.Implementation;
using RecognitionServer.Interfaces;
using System;

namespace RecognitionServer.Job
{
    abstract class AbstractJob : IJob, IGuidable
    {
        public abstract AbstractJob Parent { get; }

        public abstract void Run();

        public Guid Id { get; protected set; }

        public DateTime CreationTime { get; private set; }

        public DateTime StartTime { get; set; }

        public Server Server { get; private set; }

        protected bool CancellationPending { get; private set; }

        public event EventHandler<JobResultArgs> OnJobComplete;

        public AbstractJob()
        {
            Id = GuidHelper.CreateSequentialGUID();
            CreationTime = DateTime.UtcNow;
        }

        protected void Init(Server server) => Server = server.CheckNull();

        public void Fail(Exception error)
        {
            CSU.Call(this, OnJobComplete, new JobResultArgs(error));
            if (Parent != null) Parent.Fail(new ChildFailedException(this, error));
        }

        /// <summary>
        /// Only raises the flag; a running job ends early only if its Run checks
        /// CancellationPending.
        /// </summary>
        public virtual void Cancel() => CancellationPending = true;

        protected void Success() => CSU.Call(this, OnJobComplete, new JobResultArgs());
    }
}
