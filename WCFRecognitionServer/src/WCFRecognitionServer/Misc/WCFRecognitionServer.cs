/*
 * Runs a console process that registers extra assembly folders, starts a WCF ServiceHost for
 * RecognitionService on a separate thread, and blocks the main thread until the host reports it
 * has stopped. Logging goes through ComplexLog, which fans each message out to the console and the
 * Trace listeners. RecognitionHost keeps a single static instance, and HostExtension is attached
 * to its ServiceHost to log start and stop. HostExtension also owns the recognition module's
 * lifetime through Start and Stop. The static OnStopped event is the only signal that releases
 * Main, whether opening fails or the host is later stopped.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Reflection;

namespace WCFRecognitionServer.Misc
{
    class ComplexLog : RecognitionServer.Interfaces.ILog
	{
		public ComplexLog(params RecognitionServer.Interfaces.ILog[] logs)
		{

			_logs = DRAREREX.Misc.ParameterHelper.CheckNull(logs);
            // Each element, as well as the array, is passed to ParameterHelper.CheckNull.
            Array.ForEach(logs, (log) => DRAREREX.Misc.ParameterHelper.CheckNull(log));
		}

		public void TraceInfo(string info)
		{
            // Messages go to the logs in the order they were given to the constructor.
            Array.ForEach(_logs, (log) => log.TraceInfo(info));
		}

		RecognitionServer.Interfaces.ILog[] _logs;
	}

	class ConsoleLog : RecognitionServer.Interfaces.ILog
	{
		public void TraceInfo(string info)
		{
            Console.WriteLine(INFO_FORMAT, DateTime.Now, info);
		}

		const string INFO_FORMAT = "[{0}]: {1}";
	}

	class TraceLog : RecognitionServer.Interfaces.ILog
	{
		public void TraceInfo(string info)
		{
			// Each line is prefixed with the process's main module file name, e.g. "server.exe:
			// WCF host started".
			Trace.WriteLine(string.Format(INFO_FORMAT, Process.GetCurrentProcess().MainModule.ModuleName, info));
		}

        const string INFO_FORMAT = "{0}: {1}";
	}
}

namespace WCFRecognitionServer
{
	using DRAREREX.AppSetting;
    using DRAREREX.Misc;
    using Misc;
    using System;
    using System.IO;
    using System.Reflection;
    using System.Threading;
    using WCFRecognitionServer.WCF;
    using RecognitionServer.Interfaces;

	class Program
	{
		static void Main(string[] args)
		{
			// Resolver folders are registered before the host is started so that assemblies in
			// them can be resolved when the server loads them.
			addPathes();
            startServer();
		}

		static void onStopped(Object sender, EventArgs e)
		{
			_stopEvent.Set();
		}

		static void startServer()
		{
			// When another instance exists, Main returns without waiting and the process ends.
			if (SingleAppInstance.AlreadyExists)
                return;

			// The handler is attached before Assure so that a failure raised on the host thread is
			// never missed.
			RecognitionHost.OnStopped += onStopped;

			RecognitionHost.Assure(
				new WCFRecognitionServer.Misc.ComplexLog(
					new WCFRecognitionServer.Misc.ConsoleLog(), 
					new WCFRecognitionServer.Misc.TraceLog()));

			// The main thread stays blocked until OnStopped sets the event.
			_stopEvent.WaitOne();
		}

        static void addPathes()
        {
            // For an entry assembly at X\bin\server.exe, assemblyDir is X\bin and appDir is X,
            // giving X, X\bin\FacePlugins and X\VideoConnectors.
            var assemblyDir = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            var appDir = Path.GetDirectoryName(assemblyDir);
            AssemblyResolver.AddAssemblyPath(appDir);
            AssemblyResolver.AddAssemblyPath(Path.Combine(assemblyDir, "FacePlugins"));
            AssemblyResolver.AddAssemblyPath(Path.Combine(appDir, "VideoConnectors"));
        }

		static ManualResetEvent _stopEvent = new ManualResetEvent(false);
	}
}

namespace WCFRecognitionServer.WCF
{
    using System.ServiceModel;
    using DRAREREX.Misc;

	class RecognitionHost : IDisposable
	{
		#region Events and Fields
		public static event EventHandler OnStopped;

		private static RecognitionHost _service;
		private static System.Threading.Thread _hostThread;
		#endregion

		private RecognitionHost(RecognitionServer.Interfaces.ILog log)
		{
			try
			{
                // The extension is added before Open so that Attach logs the start; on failure the
                // host is aborted and set to null, which makes a later stop a no-op, and OnStopped
                // releases the wait in Program.
                _host.Extensions.Add(new HostExtension(log));
                _host.Open();
			}
			catch (Exception exc)
			{
				ExceptionHelper.Trace(exc);
				_host.Abort();
				_host = null;
				CSU.Call(this, OnStopped);
			}
		}

		static public void Assure(RecognitionServer.Interfaces.ILog log)
		{
			// Only the first call starts a thread; later calls are ignored even if that host
			// failed to open.
			if (_hostThread == null)
			{
				// _service is assigned only after the constructor returns, so Stop called before
				// then does nothing.
				_hostThread = new System.Threading.Thread(() => { _service = new RecognitionHost(log); });
				_hostThread.Start();
			}
		}

		static public void Stop()
		{
			if (_service != null) { 
				_service.stop();
			}
		}

		private void stop()
		{
			if (_host != null)
			{
				try
				{
					// The recognition module is deactivated before the host is closed.
					_host.Extensions.Find<HostExtension>().Stop();
					_host.Close();
				}
				catch (Exception exc)
				{
					ExceptionHelper.Trace(exc);
					_host.Abort();
				}
				// Clearing _host makes a second stop, for example from Dispose, a no-op.
				_host = null;
				// OnStopped is raised when an open host stops, which releases the wait in Program.
				CSU.Call(this, OnStopped);
			}
		}

        public void Dispose()
		{
			stop();
		}

		private ServiceHost _host = new ServiceHost(typeof(RecognitionService));
	}

	class HostExtension : System.ServiceModel.IExtension<ServiceHostBase>
	{
		public HostExtension(RecognitionServer.Interfaces.ILog log)
		{
            // A null log is replaced so that _log can be used without null checks.
            _log = log ?? new RecognitionServer.Implementation.DummyLog();
		}

		public void Start(Recognition.Setting.ModuleSetting settings) 
		{
			// While a module is active, further Start calls are ignored and keep the old settings.
			if (Server == null) {
				var module = new RecognitionServer.Implementation.RecognitionModule(_log);
				module.Settings = settings;
				// Settings are assigned before activation so that the module starts with them.
				module.Activated = true;
				Server = module;
			}
		}

		public void Stop() 
		{
			if (Server != null)
			{
				Server.Activated = false;
				// Clearing Server lets a later Start build a fresh module.
				Server = null;
			}
		}

		public void Trace()
		{
			if (_traceLog != null)
			{
				// Skipping two frames drops Trace and its direct caller, and the loop logs the
				// first public method found further up.
				StackTrace st = new StackTrace(2);
				for (int i = 0; i < st.FrameCount; i++)
				{
					MethodBase mb = st.GetFrame(i).GetMethod();
					if (mb.IsPublic)
					{
						_traceLog.TraceInfo(mb.Name);
						break;
					}
				}
			}
		}

		public RecognitionServer.Interfaces.IRecognitionModule Server 
		{ 
			get; private set; 
		}

		#region IExtension<ServiceHostBase> Members

		public void Attach(ServiceHostBase owner)
		{
			// WCF calls Attach when the extension is added to the host's Extensions collection.
			_log.TraceInfo("WCF host started");
		}

		public void Detach(ServiceHostBase owner)
		{
			_log.TraceInfo("WCF host stopped");
		}

		#endregion

		private RecognitionServer.Interfaces.ILog _log;
		private RecognitionServer.Interfaces.ILog _traceLog = new WCFRecognitionServer.Misc.TraceLog();
	}
}
