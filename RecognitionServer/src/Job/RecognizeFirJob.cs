/*
 * Compares one fir against the comparison table page by page. Each page of up to 1000 firs is read
 * by a child GetFirsJob, loaded into the shared plugin and searched. Matches are saved and
 * reported through the found and progress delegates. TotalItems, updated as each page arrives,
 * drives the paging loop in Run. Cancellation is checked between pages, and a failed save ends the
 * loop and fails the job.
 */
using System;
using System.Collections.Generic;
using Drarerex.FaceRecognition.Common.Facade;
using DRAREREX.Misc;
using DRAREREX.Misc.Array;
using Recognition.DataBase.Interface;
using Recognition.Setting;
using RecognitionContracts;
using RecognitionServer.Facade;
using RecognitionServer.Helpers;
using RecognitionServer.Implementation;
using RecognitionServer.Interfaces;

namespace RecognitionServer.Job
{
	/// <summary>
	/// Ищет fir по базе.
	/// </summary>
	internal class RecognizeFirJob : AbstractJob<FirRecognizeParams, Guid>
	{
		private const int PAGE_SIZE = 1000;
		private const int PERCENTS = 100;

		#region Properties

		public SearchState SearchState { get; private set; }

		#endregion

		#region Constructors

		public RecognizeFirJob(IRecognitionDataBase protocolsDB,
			ContainingEventHandler<RecognitionResult> foundDelegate,
			EventHandler<RequestProgressArgs> progressDelegate)
		{
			_protocolsDB = protocolsDB.CheckNull();
			_foundDelegate = foundDelegate;
			_progressDelegate = progressDelegate;
			SearchState = new SearchState();
		}
		#endregion
		
		#region Disposition

		public override void Cancel()
		{
			base.Cancel();
			_cancelTime = DateTime.UtcNow;
		}

		#endregion

		public override void Run()
		{
			do {
				if (CancellationPending) {
					// The time since Cancel is traced to show how long the cancel took to take
					// effect.
					var delta = DateTime.UtcNow - _cancelTime;
					System.Diagnostics.Trace.TraceInformation("RecognitionServer.dll. Waiting for cancel: {0}", delta);
					Fail(new CancelledException());
					return;
				}
				nextPage();
			} while ((_currentPage + 1)*PAGE_SIZE < SearchState.TotalItems);
			if (_saveError != null) {
				Fail(_saveError);
				return;
			}
			Complete(Param.Fir.Id);
		}
		#region Private members
		
		private IRecognitionDataBase _protocolsDB;
		private ContainingEventHandler<RecognitionResult> _foundDelegate;
		private EventHandler<RequestProgressArgs> _progressDelegate;

		private int _currentPage = -1;
		private int _currentProgress;
		private int _currentCount;
		private FirData[] _firs;
		private DateTime _cancelTime;
		private List<RecognitionResult> _results = new List<RecognitionResult>(); 
		private Exception _saveError;
		private void nextPage()
		{
			var criteria = Param.Criteria.GetCriteria();
			criteria.PageInfo = new PageInfo {Size = PAGE_SIZE};
			// Sorting by date time makes the last fir of each page the boundary from which the
			// next page starts.
			criteria.Filters = criteria.Filters.Add(Server.Plugin.GetEngineCriterion());
			criteria.Sorts = criteria.Sorts.Add(new DateTimeSort());
			addPageFilters(criteria);
			_currentPage++;
			StartInternal(new GetFirsJob(_protocolsDB.MatchListComparison), criteria, onFirsPrepared);
		}

		/// <summary>
		/// Добавляет фильтр, что начиная с конца "вчерашней" отсеянной части таблицы там где останавливались в  прошлый момент "отсеять" все данные за тот же таймштамп
		/// </summary>
		private void addPageFilters(Criteria criteria)
		{
			// Example: if the last three firs of the previous page share timestamp T, the next
			// page ends at T and excludes those three ids, so other rows at T can still be read.
			if (_firs != null) {
				int count = _firs.Length - 1;
				var endTime = _firs[count].ProtocolTimestamp;
				criteria.Filters = criteria.Filters.Add(new TimeRangeCriterion {End = endTime});
				
				var ids = new List<Guid>();
				for (var i = count; i >= 0; i--) {
					if (_firs[i].ProtocolTimestamp != endTime) break;
					ids.Add(_firs[i].Id);
				}
				criteria.Filters = criteria.Filters.Add(new NotIdCriterion{Ids = ids.ToArray()});
			}
		}

		private void onFirsPrepared(object sender, ContainingEventArgs<DataResult<FirData>> e)
		{
			// TotalCount counts only rows left after the boundary filters, so adding the earlier
			// full pages gives the overall total.
			SearchState.TotalItems = _currentPage*PAGE_SIZE + e.Data.TotalCount;
			if (e.Data.TotalCount > 0 && e.Data.Items != null && e.Data.Items.Length > 0) {
				lock (Server.PluginLock) {
					_firs = e.Data.Items;
					Server.Plugin.LoadWorkingSet(e.Data.Items.ConvertAll(StructHelper.GetIFir));
					// After loading, the comparison data is cleared from the items; _firs is still
					// used for the page boundary and for progress timestamps.
					e.Data.Items.ForEach(f => f.Data = null);

					_currentCount = e.Data.Items.Length;
					// The handlers are hooked only around this Search call, inside the plugin
					// lock, so this job hears plugin events only while its own search runs.
					Server.Plugin.OnFirFound += onFirFound;
					Server.Plugin.OnSearchProgress += onProgress;
					try {
						Server.WatchOperation(() =>
						{
							Server.Plugin.Search(Param.Fir, Param.Similarity);
							return new Tuple<string, int>("    Plugin.Search", _firs.Length);
						});
					} finally {
						Server.Plugin.OnFirFound -= onFirFound;
						Server.Plugin.OnSearchProgress -= onProgress;
					}
				}
				try {
					Server.WatchOperation(() => { Server.SafeDBOperation(() => _protocolsDB.AddSimilarityResult(Param.Fir.Id, _results.ToArray())); return new Tuple<string, int>("        DB.AddSimilarityResult", _results.Count); });
				} catch (Exception exception) {
					exception.Trace();
					// If saving matches fails, the total is cut to the pages before this one,
					// which ends the loop, and the job fails with the error.
					SearchState.TotalItems = _currentPage*PAGE_SIZE;
					_saveError = exception;
				}
				// Matches are saved per page, so the list starts empty for the next one.
				_results.Clear();
			}
		}

		private void onFirFound(object sender, FirFoundArgs e)
		{
			if (e.Similarity > 0) {
				var match = new RecognitionResult {ComparisonId = e.Id, Similarity = e.Similarity};
				_results.Add(match);
				SearchState.FoundItems++;
				CSU.Call(this, _foundDelegate, match);
			}
		}

		private void onProgress(object sender, ProgressArgs e)
		{
			// Progress is the fraction of the current page that is done. Example: 0.5 of 1000 firs
			// on page 2 gives i=500 and CheckedItems=2500; with 3000 in total that is 83 percent.
			// The delegate fires only when the whole percent changes.
			int i = Convert.ToInt32(e.Progress*_currentCount);
			SearchState.CheckedItems = i + _currentPage*PAGE_SIZE;
			if (i > 0) {
				SearchState.LastCheckedItemTime = _firs[i - 1].ProtocolTimestamp;
				var percent = SearchState.CheckedItems*PERCENTS/SearchState.TotalItems;
				if (percent != _currentProgress) {
					_currentProgress = percent;
					CSU.Call(this, _progressDelegate, new RequestProgressArgs(Param.Fir.Id, SearchState));
				}
			}
		}
		#endregion
	}
}
