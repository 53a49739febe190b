/*
 * Adapts a recognition module to the client interface by forwarding calls to its match list,
 * protocol and request managers and turning their events into per-client events. Before each
 * manager call, a RequestState holding the client id, the data request and the event to raise is
 * put on the manager's State. The shared handlers below read that state back from the sender to
 * address the answer. When the module starts, handlers join the managers' global events and relay
 * each notification to every registered client; when it stops, they are detached. The registered
 * client set is guarded by a lock on itself.
 */
using System;
using System.Collections.Generic;
using DRAREREX.Clients.Implementation;
using Drarerex.FaceRecognition.Common.Facade;
using RecognitionServer.Interfaces;
using RecognitionServer.Facade;
using RecognitionServer.Helpers;

using CSU = DRAREREX.Misc.CSU;
using DRAREREX.Misc;

namespace RecognitionServer.DrarerexClient
{
	public class RecognitionServerDRAREREXClient : DRAREREXClient, IRecognitionClient
	{
		/// <summary>
		/// Source of every manager used below; it is set once in the constructor and its start and
		/// stop events drive the global subscriptions.
		/// </summary>
		private IRecognitionModule _module;

		#region IRecognitionClient Members

		public event ContainingEventHandler<ClientInfo> OnRegistered;
		public event ContainingEventHandler<ClientInfo> OnUnregistered;

		public event ContainingEventHandler<GuidInfo> OnPersonModified;
		public event ContainingEventHandler<GuidInfo> OnPersonRemoved;
		public event ContainingEventHandler<GetResultInfo> OnPersons;
		public event ContainingEventHandler<ProtocolDataInfo> OnImageProcessed;

		public event ContainingEventHandler<GetResultInfo> OnProtocols;
		public event ContainingEventHandler<SearchResultInfo> OnProtocolResult;

		public event ContainingEventHandler<ProgressInfo> OnSearchProgress;
		public event ContainingEventHandler<GuidInfo> OnSearchComplete;

		public event ContainingEventHandler<GetResultInfo> OnRequests;
		public event ContainingEventHandler<SearchResultInfo> OnRequestResult;
		public event ContainingEventHandler<GuidInfo> OnRequestRemoved;

		public event ContainingEventHandler<ErrorInfo> OnError;

		/// <summary>
		/// Forwards straight to the module, so setting this switches the module itself on or off.
		/// </summary>
		public bool Activated
		{
			get
			{
				return _module.Activated;
			}
			set
			{
				_module.Activated = value;
			}
		}

		/// <summary>
		/// Client ids that receive broadcasts. Because it is a set, registering an id twice raises
		/// OnRegistered only once, and unregistering an unknown id raises nothing.
		/// </summary>
		private HashSet<string> _clients = new HashSet<string>();
		public void RegisterClient(string clientId)
		{
			// The event is raised while the lock is held, so a concurrent sendAll waits until the
			// OnRegistered handlers return.
			lock( _clients )
				if( _clients.Add( clientId ) )
                    CSU.Call( this, OnRegistered, new ClientInfo() { ClientId = clientId } );
		}



		public void UnregisterClient(string clientId)
		{
			lock( _clients )
				if( _clients.Remove( clientId ) )
					CSU.Call( this, OnUnregistered, new ClientInfo() { ClientId = clientId } );
		}

        /// <summary>
        /// Goes through the requestManager property, which asks the module for a manager with 0.0
        /// and null rather than a caller's similarity and request.
        /// </summary>
        public void CancelSearch( Guid requestId )
        {
            requestManager.CancelSearch( requestId );
        }

        public void RequestSearch( string clientId, System.Guid requestId, byte[] image, double similarity, DataRequest dataRequest )
		{
			// The manager is obtained with the caller's similarity and data request; its
			// completion and progress events are tied back to this caller only through the State
			// assigned below.
			IProtocolManager requestSearch = _module.GetRequestManager( similarity, dataRequest );

            requestSearch.OnSearchComplete += onSearchComplete;
			requestSearch.OnSearchProgress += onSearchProgress;


            // Carries the client id and request id, so onSearchComplete, onSearchProgress and
            // onError can address the caller.
            RequestState state = new RequestState( clientId, dataRequest );
            state.RequestId = requestId;
			requestSearch.State = state;

			// The search is fed in two steps under the same id: first a ProtocolData whose single
			// detail is the image, passed to Add, then a second ProtocolData with its own
			// timestamp, passed to CompleteAdd.
			ProtocolData request = new ProtocolData();
			request.Id = requestId;
            request.Timestamp = DateTime.UtcNow;

            request.AddDetail( StructHelper.NewImageData( image ) );

            // The error handler is attached first, so an error raised during Add or CompleteAdd
            // reaches OnError.
            requestSearch.OnError += onError;
            requestSearch.Add( request );

            ProtocolData request2 = new ProtocolData();
            request2.Id = requestId;
            request2.Timestamp = DateTime.UtcNow;
            // A request has no other criteria than its image, stored as none.
            request2.Details = new Details[] { new RequestDetails { Criteria = string.Empty } };
            
			requestSearch.CompleteAdd( request2 );
        }

		/// <summary>
		/// GetRequests, GetPersons and GetProtocols differ only in the manager they query and the
		/// event the result is raised on.
		/// </summary>
		public void GetRequests( string clientId, DataRequest dataRequest )
		{
			get( clientId, requestManager, dataRequest, OnRequests );
        }

        public void GetPersons(string clientId, DataRequest request )
        {
            get( clientId, matchListManager, request, OnPersons );
        }

        public void GetProtocols( string clientId, DataRequest request )
        {
            get( clientId, protocolManager, request, OnProtocols );
        }


        /// <summary>
        /// Only the request id is used; clientId plays no part in the removal.
        /// </summary>
        public void RemoveRequest(string clientId, Guid requestId)
        {
            requestManager.Remove( requestId );
        }

		public void UpdatePerson( string clientId, ProtocolData person )
		{
			matchListManager.Add( person );
		}

		public void RemovePerson( string clientId, System.Guid personId )
		{
			matchListManager.Remove( personId );
		}

		/// <summary>
		/// Fetches one page of stored search results for requestId. OnRequestResult is stored in
		/// the state so the shared onGetSearchResultData raises this event and not
		/// OnProtocolResult.
		/// </summary>
		public void GetRequestResult(string clientId, System.Guid requestId, DataRequest dataRequest )
		{
			IProtocolManager getRequestResult = requestManager;
			getRequestResult.OnGetSearchResultData += onGetSearchResultData;
            RequestState state = new RequestState( clientId, dataRequest );
            state.RequestId = requestId;
            state.OnSearchResult = OnRequestResult;
			getRequestResult.State = state;
	        GetCriteria criteria = new GetCriteria( requestId );
			criteria.Page = dataRequest.Page;
			getRequestResult.GetSearchResultData( criteria );
		}

		/// <summary>
		/// Same steps as GetRequestResult on the protocol manager, answering through
		/// OnProtocolResult.
		/// </summary>
		public void GetProtocolResult( string clientId, System.Guid protocolId, DataRequest dataRequest )
		{
			// The local shadows the property of the same name, so the module is asked for the
			// manager once and the same object gets the handler, the state and the call.
			IProtocolManager protocolManager = this.protocolManager;
            protocolManager.OnGetSearchResultData += onGetSearchResultData;
            RequestState state = new RequestState( clientId, dataRequest );
            state.RequestId = protocolId;
            state.OnSearchResult = OnProtocolResult;
            protocolManager.State = state;
            GetCriteria criteria = new GetCriteria( protocolId );
            criteria.Page = dataRequest.Page;
            protocolManager.GetSearchResultData( criteria );
        }

		#endregion

		/// <summary>
		/// Only start and stop are subscribed here; the per-manager global events are joined in
		/// onServerStarted.
		/// </summary>
		public RecognitionServerDRAREREXClient( string type, string id, string name, IRecognitionModule module )
			: base( type, id, name )
		{
			_module = module.CheckNull();
			_module.OnModuleStarted += onServerStarted;
			_module.OnModuleStopped += onServerStopped;
		}

		public override void Dispose()
		{
            // Disposing the client switches the whole module off, not just this adapter, and
            // leaves the module's events.
            _module.Activated = false;
            _module.OnModuleStarted -= onServerStarted;
            _module.OnModuleStopped -= onServerStopped;
            base.Dispose();
		}

        /// <summary>
        /// Each access asks the module again; nothing is cached in this class.
        /// </summary>
        private IManager matchListManager
        {
            get
            {
                return _module.GetMatchListManager();
            }
        }

        private IProtocolManager protocolManager
        {
            get
            {
                return _module.GetProtocolManager();
            }
        }

		/// <summary>
		/// Passes 0.0 and null where RequestSearch passes the caller's similarity and data request.
		/// </summary>
		private IProtocolManager requestManager
		{
			get
			{
                return _module.GetRequestManager( 0.0, null );
            }
		}

		/// <summary>
		/// The match list reports both modifications and removals, protocols only modifications,
		/// and requests only removals; onServerStopped detaches exactly this set.
		/// </summary>
		private void onServerStarted( object sender, EventArgs e )
		{
			matchListManager.GlobalEvents.OnModified += onPersonModified;
			matchListManager.GlobalEvents.OnRemoved += onPersonRemoved;
		
			protocolManager.GlobalEvents.OnModified += onProtocolModified;

			requestManager.GlobalEvents.OnRemoved += onRequestRemoved;
		}

		private void onServerStopped( object sender, EventArgs e )
		{
			requestManager.GlobalEvents.OnRemoved -= onRequestRemoved;

			protocolManager.GlobalEvents.OnModified -= onProtocolModified;

			matchListManager.GlobalEvents.OnRemoved -= onPersonRemoved;
			matchListManager.GlobalEvents.OnModified -= onPersonModified;
		}

		/// <summary>
		/// A modified protocol arrives as an id only, so it is fetched with Get and onProtocolGet
		/// broadcasts the loaded items.
		/// </summary>
		private void onProtocolModified( object sender, ContainingEventArgs<Guid> e )
		{
			var manager = _module.GetProtocolManager();
			manager.OnGet += onProtocolGet;
			manager.Get( new GetCriteria( e.Data ) );
		}

		private void onProtocolGet( object sender, ContainingEventArgs<DataResult<ProtocolData>> e )
		{
            // Each returned protocol gets its own info object and goes to every registered client
            // as OnImageProcessed.
            Array.ForEach( e.Data.Items, p => 
                sendAll(new ProtocolDataInfo() { Data = p }, OnImageProcessed )
            );
		}

		/// <summary>
		/// One info object is reused for all clients and only ClientId is rewritten before each
		/// call, so a handler must not keep the object for later. The loop walks a copy of _clients
		/// taken under its lock.
		/// </summary>
		private void sendAll<T>( T info, ContainingEventHandler<T> handler ) where T : ClientInfo
		{
			// The lock is held only to copy the set, so handlers run outside the lock and may
			// register or unregister clients without disturbing the loop.
			List<string> clients;
			lock( _clients )
				clients = new List<string>( _clients );
			foreach( string client in clients )
			{
				info.ClientId = client;
				CSU.Call( this, handler, info );
			}
		}

		private void onPersonModified( object sender, ContainingEventArgs<Guid> e )
		{
			sendAll( new GuidInfo() { Id = e.Data }, OnPersonModified );
		}

		private void onPersonRemoved( object sender, ContainingEventArgs<Guid> e )
		{
            sendAll( new GuidInfo() { Id = e.Data }, OnPersonRemoved );
		}

		private void onRequestRemoved(object sender, ContainingEventArgs<Guid> e)
		{
            sendAll( new GuidInfo() { Id = e.Data }, OnRequestRemoved );
		}

		/// <summary>
		/// State is assigned before Get is called, so an onGet raised during Get already finds the
		/// handler to use.
		/// </summary>
		private void get( string clientId, IManager manager, DataRequest dataRequest, ContainingEventHandler<GetResultInfo> handler )
		{
		    manager.OnGet += onGet;
            manager.State = new RequestState( clientId, dataRequest ) { OnGetResult = handler };
            manager.Get( dataRequest );
		}

		#region internal event handlers

		/// <summary>
		/// Rides on a manager's State and is the only link between a public call and the shared
		/// handlers. RequestId and the two event fields are filled in afterwards by the callers
		/// that need them.
		/// </summary>
		private class RequestState
		{
            public DataRequest DataRequest { get; private set; }
            public String ClientId { get; private set; }
            public Guid RequestId;
			public ContainingEventHandler<SearchResultInfo> OnSearchResult;
			public ContainingEventHandler<GetResultInfo> OnGetResult;
            
            /// <summary>
            /// Leaves DataRequest null, unlike the other constructor.
            /// </summary>
            public RequestState( string clientId )
			{
				ClientId = clientId;
			}

            public RequestState( string clientId, DataRequest dataRequest )
            {
                this.DataRequest = dataRequest.CheckNull();
                ClientId = clientId;
            }



        }

		/// <summary>
		/// Returns null when the sender is not a manager or its State is not a RequestState; every
		/// handler then does nothing.
		/// </summary>
		private RequestState getState( object sender )
		{
			IManager manager = sender as IManager;
			if( manager == null )
				return null;
			return manager.State as RequestState;
		}

		/// <summary>
		/// Raised only to the client stored in the state, not broadcast.
		/// </summary>
		private void onSearchComplete( object sender, ContainingEventArgs<Guid> e )
		{
			RequestState state = getState( sender );

			if( state != null )
			{
                CSU.Call( this, OnSearchComplete, new GuidInfo() { ClientId = state.ClientId, Id = e.Data } );
			}
		}
		
        private void onSearchProgress(object sender, RequestProgressArgs e)
		{
			RequestState state = getState( sender );

			if( state != null )
			{
				CSU.Call( this, OnSearchProgress, new ProgressInfo() { ClientId = state.ClientId, Id = e.RequestGuid, Progress = e.Progress } );
			}
		}
		private void onError( object sender, ContainingEventArgs<Exception> e )
		{
			RequestState state = getState( sender );

			if( state != null )
			{
				// The session id comes from the stored data request, and the exception is first
				// passed through ExceptionHelper.InnerException before it is sent.
				ErrorInfo errorInfo = new ErrorInfo()
				{
                    ClientId = state.ClientId,
                    RequestId = state.RequestId,
                    SessionId = state.DataRequest.SessionId,
                    Error = ExceptionHelper.InnerException( e.Data )
				};
                CSU.Call( this, OnError, errorInfo );
			}
		}

		private void onGet( object sender, ContainingEventArgs<DataResult<ProtocolData>> e )
		{
			RequestState state = getState( sender );

			if( state != null )
			{
				// The original data request is echoed back so the client can match the result to
				// what it asked for.
				GetResultInfo info = new GetResultInfo() { ClientId = state.ClientId, Request = state.DataRequest, Result = e.Data };
				CSU.Call( this, state.OnGetResult, info );
			}
		}

		private void onGetSearchResultData( object sender, ContainingEventArgs<DataResult<SearchResultItem>> e )
		{
			RequestState state = getState( sender );

			if( state != null )
			{
                // Raises whichever event GetRequestResult or GetProtocolResult stored, together
                // with the request id and data request that produced the page.
                SearchResultInfo info = new SearchResultInfo(){ RequestId = state.RequestId, ClientId = state.ClientId, Request = state.DataRequest, Result = e.Data };
				CSU.Call( this, state.OnSearchResult, info );
			}
		}

		#endregion
	}
}
