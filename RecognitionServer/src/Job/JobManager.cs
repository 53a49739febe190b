/*
 * Tracks running jobs by id, running top-level jobs on the thread pool and child jobs inline on
 * the caller's thread. Run registers a job before starting it and hooks completion for both the
 * server and this manager. The manager's handler unhooks both and removes the entry. Dispose marks
 * the manager closed, cancels the remaining jobs and blocks until the last completion empties the
 * table.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using DRAREREX.Misc;
using DRAREREX.Misc.Enumerable;

namespace RecognitionServer.Job
{
	/// <summary>
	/// менеджер джобов.
	/// </summary>
	internal class JobManager : IDisposable
	{
		private Dictionary<Guid, AbstractJob> _jobs = new Dictionary<Guid, AbstractJob>();
		/// <summary>
		/// Non-null once Dispose has begun, so it is both the disposed flag and the signal that the
		/// last job has left.
		/// </summary>
		private ManualResetEvent _jobsEmptyEvent;

		public bool TryGetJob(Guid id, out AbstractJob job)
		{
			lock (_jobs) {
				return _jobs.TryGetValue(id, out job);
			}
		}

		#region Задания от пользователя

		public void Run(AbstractJob job)
		{
			if (job != null) {
				try {
					lock (_jobs) {
						if (disposed) {
							job.Fail(new ObjectDisposedException(GetType().Name));
							return;
						}
						_jobs.Add(job.Id, job);
					}
				}
				catch (ArgumentException) {
					job.Fail(new NonUniqueJobGuidException());
					return;
				}

				job.OnJobComplete += job.Server.OnJobComplete;
				job.OnJobComplete += onJobComlpete;

				run(job);
			}
		}

		#endregion

		#region TraceRegion

		/// <summary>
		/// Трэйсит количество доступных потоков пула.
		/// </summary>
		[Conditional("DEBUG")]
		private void traceThreads()
		{
			Int32 availableWorkerThreads, availableCompletionThreads;
			ThreadPool.GetAvailableThreads(out availableWorkerThreads, out availableCompletionThreads);
			Trace.TraceInformation("\nAvailable threads: {0}, {1}", availableWorkerThreads, availableCompletionThreads);
		}

		[Conditional("DEBUG")]
		private void traceJobTime(AbstractJob job, JobResultArgs args)
		{
			Trace.TraceInformation(String.Format("{0}{1} waiting time: {2}, execution time: {3}",
				Environment.NewLine,
				job.GetType().FullName,
				job.StartTime - job.CreationTime,
				args.CompletionTime - job.StartTime));
		}

		#endregion

		#region Event handlers

		/// <summary>
		/// Обработка завершения выполнения job. Удаляет джоб из списка менеджера и гасит события.
		/// </summary>
		private void onJobComlpete(object sender, JobResultArgs e)
		{
			try {
				AbstractJob job = (AbstractJob)sender;
				job.OnJobComplete -= job.Server.OnJobComplete;
				job.OnJobComplete -= onJobComlpete;

				lock (_jobs) {
					_jobs.Remove(job.Id);
					if (disposed && _jobs.Count == 0)
						_jobsEmptyEvent.Set();
				}
			} catch (Exception exception) {
				exception.Trace();
			}
		}

		#endregion

		#region Implementation members

		private bool disposed {
			get { return _jobsEmptyEvent != null; }
		}


		private void run(AbstractJob job)
		{
			if (job.Parent == null)
				ThreadPool.QueueUserWorkItem(doRun, job);
			else
				doRun(job);
		}

		private void doRun(Object state)
		{
			AbstractJob job = state as AbstractJob;
			job.StartTime = DateTime.UtcNow;
			try {
				job.Run();
			} catch (Exception e) {
				// An exception from Run becomes the job's failure. If Fail itself throws, that
				// exception is only traced, so it does not escape the worker.
				try {
					job.Fail(e);
				} catch (Exception exception) {
					exception.Trace();
					Trace.TraceError("Invalid job termination");
				}
			}
		}

		#endregion

		public void Dispose()
		{
			lock (_jobs) {
				if (disposed) 
					return;

				_jobsEmptyEvent = new ManualResetEvent(false);
				// With no jobs left, nothing would ever set the event, so returning here avoids an
				// endless wait.
				if (_jobs.Count == 0)
					return;

				_jobs.Values.ForEach(j => j.Cancel());
			}

			// The wait runs outside the lock, because onJobComlpete needs the lock to remove each
			// job and set the event.
			_jobsEmptyEvent.WaitOne();
		}
	}
}
