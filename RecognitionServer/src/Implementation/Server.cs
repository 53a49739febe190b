/*
 * Hosts the recognition plugin and the database stores that managers work on. The constructor sets
 * the connection string, then loads and configures the first plugin found. It then creates the
 * stores: users as the match list, pass protocols compared against it, and requests built on pass
 * protocols. It also records this server in the database and starts a timer that cleans old
 * protocols at the configured UTC time of day. Managers handed out share one ManagerEvents per
 * kind. Job errors reported to OnJobComplete are traced and re-raised through OnError, and Stop
 * disposes the timer, the job manager and the plugin.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics; // Trace
using System.Linq;

using Drarerex.FaceRecognition.Common.Facade;

using DRAREREX.Misc;

using RecognitionServer.Facade;
using RecognitionServer.Job;
using RecognitionServer.Interfaces;

using Recognition.DataBase.Interface;

using RecognitionContracts;

namespace RecognitionServer.Implementation
{
	class Server : IRecognitionServer, IErrorReporter
	{
		#region implementation

		/// <summary>
		/// Number of records freed by each out-of-space retry in SafeDBOperation.
		/// </summary>
		const int RECORDS_TO_DELETE = 1000;
		const int MAX_CLEAN_TRIES = 25;

		/// <summary>
		/// Floor in milliseconds for rate logging, so the divisor is never zero. For example, 500
		/// elements done in 0.2 ms count as 1 ms, giving 500000 elements/sec.
		/// </summary>
		public const double MIN_ELAPSED = 1d;

		System.Threading.Timer _dbTimer;

		protected ILog Log { get; set; }

		public void TraceInfo(string value)
		{
			Log.TraceInfo(value);
		}

		readonly JobManager _jobManager = new JobManager();

		readonly ManagerEvents _matchListEvents = new ManagerEvents();
		readonly ManagerEvents _protocolEvents = new ManagerEvents();
		readonly ManagerEvents _requestEvents = new ManagerEvents();

		public Server(RecognitionServerSettings settings, ILog log)
		{
			settings.CheckNull();
			log.CheckNull();

			Settings = settings;
			Log = log;

			// Must be set before setupDB creates the EF stores.
			Singleton<Drarerex.FaceRecognition.DataBase.FaceRecognitionConnectionString>.Instance.ConnectionString = Settings.DBConnectionString;

			PluginLoader l = new PluginLoader(settings.PluginsPath, true);
			l.OnError += pluginLoader_OnError;

			List<IRecognitionPlugin> pluginInstances = l.GetPluginInstances<IRecognitionPlugin>(settings.PluginDll);

			// Only the first plugin instance is used; finding none aborts construction.
			if (pluginInstances.Count > 0)
				Plugin = pluginInstances[0];
			else
				throw new Exception("Can't load plugin");

			Plugin.Id = Settings.Id.ToString();
			Plugin.Settings = settings.GetPluginSettings();

			if (Plugin.Settings == null)
				throw new Exception("No plugin settings found");

			setupDB();
		}

		void pluginLoader_OnError(object sender, ContainingEventArgs<Exception> e)
		{
			throw e.Data.InnerException;
		}

		void setupDB()
		{
			// The persons (users store) are the match list that live protocols are compared with.
			IMatchListTable matchList = Drarerex.FaceRecognition.DataBase.EF.EFRecognitionFactory.CreateUsers(Settings.Id, null);
			PassProtocol = Drarerex.FaceRecognition.DataBase.EF.EFRecognitionFactory.CreateProtocols(Settings.Id, matchList);
			RequestProtocol = Drarerex.FaceRecognition.DataBase.EF.EFRecognitionFactory.CreateRequests(Settings.Id, PassProtocol);

			Drarerex.FaceRecognition.DataBase.EF.Interface.IDataBaseSetup dataBase = Drarerex.FaceRecognition.DataBase.EF.EFRecognitionFactory.CreateDataBaseSetup();

			string version = Plugin.VendorName + " " + Plugin.Version;
			// Registers or updates this server's record using the plugin's vendor and version;
			// this happens before the clean time is validated.
			dataBase.Servers.Update
			(
				new Drarerex.FaceRecognition.Common.Facade.Server() { Id = Settings.Id, Name = "Server " + version, Info = "NoInfo", Vendor = Plugin.VendorName, Version = Plugin.Version }
			);

			// DBCleanTime is compared with a time of day, so it must lie in the range from zero up
			// to, but not including, one day.
			if (Settings.DBCleanTime.TotalDays >= 1d || Settings.DBCleanTime.TotalDays < 0d)
				throw new Exception("Bad DB clean time");

			TimeSpan ts = new TimeSpan(0, 0, 1); // check DB for clean every second
			// The first tick comes one second after construction, then one every second.
			_dbTimer = new System.Threading.Timer(onDbClean, null, ts, ts);
		}

		#endregion

		#region IRecognitionServer Members

		public RecognitionServerInfo ServerInfo
		{
			get
			{
				return new RecognitionServerInfo()
				{
					MaxFirs = Plugin.GetMaxFirs(),
					Vendor = Plugin.VendorName,
					Version = Plugin.Version,
					ValidThru = Plugin.ValidThrough
				};
			}
		}

		public RecognitionServerSettings Settings { get; protected set; }

		/// <summary>
		/// Each call returns a new manager, but all match list managers share _matchListEvents.
		/// Protocol managers likewise share _protocolEvents, and request managers share
		/// _requestEvents.
		/// </summary>
		public IManager GetMatchListManager()
		{
			return new MatchListManager(this, _matchListEvents);
		}

		public IProtocolManager GetProtocolManager(double similarity)
		{
			return new ProtocolManager().Setup(this, PassProtocol, similarity, null, _protocolEvents);
		}

		public IProtocolManager GetRequestManager(double similarity, IGetCriteria criteria)
		{
			return new RequestManager().Setup(this, RequestProtocol, similarity, criteria, _requestEvents);
		}

		#endregion

		#region IErrorReporter Members

		public event ContainingEventHandler<Exception> OnError;

		#endregion

		public void Stop()
		{
			_dbTimer.Dispose();
			_jobManager.Dispose();
			Plugin.Dispose();
		}

		public IRecognitionDataBase PassProtocol { get; private set; }
		public IRecognitionDataBase RequestProtocol { get; private set; }

		public IRecognitionPlugin Plugin { get; protected set; }

		public JobManager JobManager { get { return _jobManager; } }

		// from jobs
		public void OnJobComplete(object sender, JobResultArgs e)
		{
			// Successful completions are ignored.
			if (e.IsError)
			{
				Trace.TraceError(objectToString(sender) + ": job error!");
				error(e.Error);

				this.Call(OnError, e.Error);
			}
		}

		/// <summary>
		/// The plugin instance itself serves as the lock object.
		/// </summary>
		public Object PluginLock { get { return Plugin; } }

		public void WatchOperation(Func<Tuple<string, int>> func)
		{
			Stopwatch sw = new Stopwatch();
			sw.Start();

			Tuple<string, int> res = func.Invoke();

			sw.Stop();

			double ms = Math.Max(sw.Elapsed.TotalMilliseconds, MIN_ELAPSED);
			TraceInfo(string.Format("{0}: {1} elements, {2:F2} ms, {3:F2} elements/sec", res.Item1, res.Item2, ms, res.Item2 / ms * 1000d));
		}

		/// <summary>
		/// Retries the action up to MAX_CLEAN_TRIES times, freeing records after each out-of-space
		/// error; the error of the last try is thrown.
		/// </summary>
		public void SafeDBOperation(Action action)
		{
			// An AllocateSpaceException frees 1000 protocol records and retries. For example, an
			// action failing twice and then succeeding runs three times with two cleans. The 25th
			// failure is rethrown, and any other exception propagates at once.
			for (int i = 0; i < MAX_CLEAN_TRIES; i++)
			{
				try
				{
					action();
					break;
				}
				catch (Drarerex.FaceRecognition.Common.DataBase.AllocateSpaceException e)
				{
					e.Trace();
					if (i == MAX_CLEAN_TRIES - 1)
						throw;
					PassProtocol.Clean(RECORDS_TO_DELETE, EDeepFlag.Count);
				}
			}
		}

		public void onDbClean(object state)
		{
			// Both times are rounded to whole seconds by Convert.ToInt32, which rounds halves to
			// even. With DBCleanTime 03:00:00 (10800 s), a tick at 03:00:00.3 gives 10800 and
			// triggers a clean of protocols older than ProtocolsDaysToKeep.
			if (totalSeconds(DateTime.UtcNow.TimeOfDay) == totalSeconds(Settings.DBCleanTime))
				PassProtocol.Clean(Settings.ProtocolsDaysToKeep, EDeepFlag.Day);
		}

		int totalSeconds(TimeSpan time)
		{
			return Convert.ToInt32(time.TotalSeconds);
		}

		string objectToString(Object obj)
		{
			// A null sender is traced with an empty name.
			if (obj == null)
				return String.Empty;

			return obj.GetType().FullName;
		}

		void error(Exception e)
		{
			e.Trace();
		}
	}
}
