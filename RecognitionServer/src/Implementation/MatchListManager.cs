/*
 * Manages entries of the match list table that the server's pass-protocol store compares protocols
 * with. Every public operation starts a job and routes the job's result to one of this manager's
 * events. The constructor subscribes the manager to the shared ManagerEvents, so its OnModified
 * and OnRemoved also reach every listener of that shared relay.
 */
using System;

using Drarerex.FaceRecognition.Common.Facade;

using DRAREREX.Misc;

using RecognitionServer.Facade;
using RecognitionServer.Job;

using Recognition.DataBase.Interface;

namespace RecognitionServer.Implementation
{
	class MatchListManager : IManager, IManagerEvents
	{
		public MatchListManager(Server server, ManagerEvents globalEvents)
		{
			_server = server.CheckNull();
			_globalEvents = globalEvents.CheckNull();

			_globalEvents.Subscribe(this);
		}

		public void Add(ProtocolData entity)
		{
			update(entity, matchList.Update);
		}

		public void Remove(Guid id)
		{
			// OnRemoved is passed as the delegate value it holds at this moment. Handlers
			// subscribed after Remove is called are not included in that callback.
			new RemoveProtocolJob(matchList).Start(_server, id, OnRemoved);
		}

		public void Get(IGetCriteria criteria)
		{
			new DBSearchJob(matchList).Start(_server, criteria, callOnGet);
		}

		public void GetImages(Guid[] ids)
		{
			new GetImagesJob(matchList).Start(_server, ids, callOnImages);
		}

		public Object State { get; set; }

		public IManagerEvents GlobalEvents { get { return _globalEvents; } }

		#region events

		public event ContainingEventHandler<DataResult<ProtocolData>> OnGet;
		public event ContainingEventHandler<Guid> OnModified;
		public event ContainingEventHandler<Guid> OnRemoved;
		public event ContainingEventHandler<ImageData[]> OnImages;

		#endregion

		Server _server;
		ManagerEvents _globalEvents;

		/// <summary>
		/// Two chains are built and linked. The first creates the FIR and adds through updDelegate,
		/// and the second completes the FIR and adds through a no-op. The last stage's output
		/// raises OnModified with the protocol's Id.
		/// </summary>
		void update(ProtocolData entity, Action<ProtocolData> updDelegate)
		{
			AbstractJob<ProtocolData, ProtocolData> fir = new CreateFirJob().Link<ProtocolData>(new AddProtocolJob(updDelegate));
			AbstractJob<ProtocolData, ProtocolData> protNoFir = new CompleteFirJob(false).Link<ProtocolData>(new AddProtocolJob(emptyAction));

			fir.Link<ProtocolData>(protNoFir).Start(_server, entity, callOnModified);
		}

		void emptyAction(ProtocolData data) { }

		/// <summary>
		/// The table is re-read from the server on each access rather than cached.
		/// </summary>
		IMatchListTable matchList { get { return _server.PassProtocol.MatchListComparison; } }

		void callOnModified(object sender, ContainingEventArgs<ProtocolData> e)
		{
			this.Call(OnModified, e.Data.Id);
		}
		
		void callOnGet(object sender, ContainingEventArgs<DataResult<ProtocolData>> e)
		{
			this.Call(OnGet, e.Data);
		}

		void callOnImages(object sender, ContainingEventArgs<ImageData[]> e)
		{
			this.Call(OnImages, e.Data);
		}
	}
}
