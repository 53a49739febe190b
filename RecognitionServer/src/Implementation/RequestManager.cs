/*
 * Runs request protocols in two phases. Add only creates the FIR with CreateOnCompletion.
 * CompleteAdd needs a RequestDetails entry, completes the FIR, then starts an AddProtocolJob bound
 * to this manager. When that job ends, onRequestComplete writes the duration, outcome and item
 * counts into the request details and saves the protocol through DbRecognition. It raises the
 * modified notification only on success.
 */
using System;

using DRAREREX.Misc;

using RecognitionServer.Helpers;
using RecognitionServer.Job;

using Drarerex.FaceRecognition.Common.Facade;

namespace RecognitionServer.Implementation
{
	class RequestManager : AbstractProtocolManager
	{
		#region implementation

		AddProtocolJob _job;

		public override void Add(ProtocolData entity)
		{
			StartAndWait<ProtocolData, AddProtocolInput>(new CreateFirJob() { CreateOnCompletion = true }, entity);
		}

		public override void CompleteAdd(ProtocolData entity)
		{
			if (entity.GetFirstDetail<RequestDetails>() == null)
				throw new ArgumentException();

			StartAndWait<ProtocolData, AddProtocolInput>(new CompleteFirJob(true), entity, onFirComplete);
		}

		#endregion

		#region implementation

		void onFirComplete(object sender, ContainingEventArgs<AddProtocolInput> e)
		{
			// _job holds the job started last; onRequestComplete reads the job that completed from
			// its sender, so overlapping completions on one manager each update their own request.
			_job = new AddProtocolJob(this);
			_job.OnJobComplete += onRequestComplete;
			_job.OnJobComplete += OnJobComplete;
			_job.Start(Server, e.Data);
		}

		void onRequestComplete(object sender, JobResultArgs e)
		{
			AddProtocolJob job = (AddProtocolJob)sender;
			RequestDetails d = job.Param.Protocol.GetFirstDetail<RequestDetails>();
			d.Status.Duration = job.SearchState.Duration;

			if (e.IsError == false)
			{
				// Checked and total counts are both set to the number of FIRs checked, so a
				// finished request reads as fully checked.
				d.Status.CheckedItems = d.Status.TotalItems = job.TotalCheckedFirs;
				d.State = ESearchState.Completed;
			}
			else
			{
				// A CancelledException wrapped as the inner exception marks a cancelled request;
				// any other error marks it as failed.
				d.State = (e.Error.InnerException is CancelledException) ? ESearchState.Canceled : ESearchState.Error;
			}

			// The request is saved whatever the outcome, so a cancelled or failed state is stored
			// as well.
			StartAndWait<AddProtocolInput, ProtocolData>(new AddProtocolJob(DbRecognition), job.Param);

			if (e.IsError == false)
				this.Call(CallOnModified, job.Param.Protocol);
		}
		#endregion
	}
}
