using System;
using Drarerex.FaceRecognition.Common.Facade;
using DRAREREX.Misc;
using RecognitionServer.Facade;
using RecognitionServer.Helpers;
using RecognitionServer.Implementation;
using Recognition.Setting;
using Recognition.DataBase.Interface;

namespace RecognitionServer.Job
{
	/// <summary>
	/// Грузит данные в базу и проверяет поступление
	/// </summary>
	internal class AddProtocolJob : AbstractJob<AddProtocolInput, ProtocolData>
	{
		#region Properties

		public int TotalCheckedFirs { get; set; }

		public override AddProtocolInput Param {
			get { return base.Param; }
			protected set {
				base.Param = value;
				// Id follows the protocol only when a manager is set.
				if (_manager != null) Id = Param.Protocol.Id;
			}
		}

		public SearchState SearchState {
			get {
				// With no search running, a fresh state is returned, so callers still get a
				// duration.
				var searchState = _recognizeJob != null ? _recognizeJob.SearchState : new SearchState();
				searchState.Duration = DateTime.UtcNow - Param.Protocol.Timestamp;
				return searchState;
			}
		}


		#endregion

		#region Constructors

		/// <summary>
		/// Фабрика не нужна, т.к. этот джоб добавляется сразу, нет нужды в вычислении параметров
		/// </summary>
		public AddProtocolJob(Action<ProtocolData> add)
		{
			_add = ParameterHelper.CheckNull(add);
		}

		/// <summary>
		/// Saves through the manager's table; the job takes the protocol's id, and a table with a
		/// comparison table searches the protocol in it after saving.
		/// </summary>
		public AddProtocolJob(AbstractProtocolManager manager) : this(manager.CheckNull().DbRecognition)
		{
			_manager = manager;
		}

		public AddProtocolJob(IMatchListTable table) : this(table.CheckNull().Update)
		{
		}
		#endregion


		public override void Run()
		{
			// The record is saved first, so the search below starts only after it is stored.
			Server.SafeDBOperation(()=>_add(Param.GetProtocolData()));
			// With no manager or no comparison table there is nothing to search, and the job
			// completes right after saving.
			if (_manager == null || _manager.DbRecognition.MatchListComparison == null) {
				complete();
				return;
			}
			
			_recognizeJob = new RecognizeFirJob(_manager.DbRecognition, _manager.CallOnFound, _manager.CallOnProgress);
			//start after saving
            StartInternal(_recognizeJob, new FirRecognizeParams
                { Fir = Param.Fir, Similarity = _manager.Similarity, Criteria = _manager.Criteria }, onPersonRecognized);
		}

		public override void Cancel()
		{
			base.Cancel();
			if (_recognizeJob != null)
				_recognizeJob.Cancel();
		}

		#region Event handlers
		
		/// <summary>
		/// The end of the search completes this job. The checked count is taken from the final
		/// search state.
		/// </summary>
		private void onPersonRecognized(object sender, ContainingEventArgs<Guid> e)
		{
			TotalCheckedFirs = _recognizeJob.SearchState.TotalItems;
			complete();
		}

		#endregion

		#region Private members

		private AbstractProtocolManager _manager;
		private Action<ProtocolData> _add;
		private RecognizeFirJob _recognizeJob;

		private void complete()
		{
			// Param is disposed before the protocol is handed on as the result.
			Param.Dispose();
			Complete(Param.Protocol);
		}

		#endregion
	}
}
