/*
 * Holds the running Server instances keyed by settings Id, keeping at most one per Id. Starting
 * with an Id already in use stops and replaces the old server. Start, stop and failure are each
 * reported through events.
 */
using System;
using System.Collections.Generic;
using DRAREREX.Misc;
using RecognitionServer.Facade;
using RecognitionServer.Interfaces;

namespace RecognitionServer.Implementation
{
    public class Face : IFace, IErrorReporter
    {
        public void StartServer(RecognitionServerSettings settings, ILog log)
        {
            // Null settings are ignored without an error or event.
            if(settings != null)
            {
                lock(_servers)
                {
                    // The nested lock in stopServer re-enters the same monitor, so this call does
                    // not deadlock.
                    stopServer(settings.Id);
                    var server = new Server(settings, log);
                    _servers[settings.Id] = server;
                    // Raised while _servers is still locked, so handlers that start or stop
                    // servers on another thread will wait.
                    CSU.Call<IRecognitionServer>(this, OnServerStarted, server);
                }
            }
        }

        public void StopServer(IRecognitionServer server)
        {
            if(server != null && server.Settings != null)
            {
                stopServer(server.Settings.Id);
            }
        }

        public event ContainingEventHandler<IRecognitionServer> OnServerStarted;

        public event ContainingEventHandler<IRecognitionServer> OnServerStopped;

        public event ContainingEventHandler<Exception> OnError;

        private readonly Dictionary<Guid, Server> _servers = new Dictionary<Guid, Server>();

        private void stopServer(Guid id)
        {
            try
            {
                lock(_servers)
                {
                    Server server;
                    if(_servers.TryGetValue(id, out server))
                    {
                        // Removing the entry before Stop means a server whose Stop throws is still
                        // dropped from the registry. The exception then reaches error.
                        _servers.Remove(id);
                        server.Stop();
                        CSU.Call<IRecognitionServer>(this, OnServerStopped, server);
                    }
                }
            }
            catch(Exception ex)
            {
                error(ex);
            }
        }

        private void error(Exception ex)
        {
            ExceptionHelper.Trace(ex);
            CSU.Call(this, OnError, ex);
        }
    }
}
