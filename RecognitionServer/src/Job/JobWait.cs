/*
 * Blocks a caller until a fixed set of jobs has completed, using one event per job that the job's
 * completion handler sets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using DRAREREX.Misc;
using RecognitionServer.Interfaces;

namespace RecognitionServer.Job
{
	/// <summary>
	/// жесткое ожидание выполнения заданий.
	/// </summary>
	internal class JobWait : IDisposable
	{
		private Dictionary<IJob, ManualResetEvent> _waits = new Dictionary<IJob, ManualResetEvent>();

		#region Constructors
		
		public JobWait(params IJob[] jobs)
		{
			if (jobs != null)
				new List<IJob>(jobs).ForEach(addJob);
		}
		#endregion
		
		public void Wait()
		{
			try {
				// WaitHandle.WaitAll rejects an empty array, so with no jobs Wait returns at once.
				// Any exception is traced and swallowed.
				if (_waits.Count > 0)
					WaitHandle.WaitAll(_waits.Values.ToArray());
			}
			catch (Exception e) {
				e.Trace();
			}
		}

		private void addJob(IJob job)
		{
			if (job != null) {
				try {
					job.OnJobComplete += onComplete;
					// If the same job is passed twice, Add throws after the handler is hooked; the
					// error is traced and the first event stays.
					_waits.Add(job, new ManualResetEvent(false));
				}
				catch (Exception e) {
					e.Trace();
				}
			}
		}

		private void onComplete(object sender, JobResultArgs e)
		{
			try {
				_waits[sender as IJob].Set();
			}
			catch (Exception exception) {
				exception.Trace();
			}
		}

		#region IDisposable

		public void Dispose()
		{
			// Disposing blocks until every job has completed, then closes the events.
			Wait();
			_waits.Values.ToList().ForEach(w => w.Close());
		}

		#endregion
	}
}
