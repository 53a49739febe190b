/*
 * Pushes a list of face servers to every endpoint in the system.serviceModel/client config
 * section. Setup walks the endpoints in order; for each one, safeAction retries setup, which maps
 * the servers into a FaceConfiguration and applies it under the "face" key. A failure that
 * outlasts the retries is raised through OnError, and the next endpoint is still tried.
 */
using DRAREREX.Misc;
using System;
using System.Configuration;
using System.Diagnostics;
using System.Linq;
using System.ServiceModel.Configuration;
using System.Threading;

namespace FaceRecognitionProxy.Client
{
 class DRAREREXRecognitionClient : DRAREREX.Clients.Implementation.DRAREREXClient
 {
  private const int TRY_COUNT = 10;
  /// <summary>
  /// With 10 tries and 500 ms between failures, an endpoint that keeps failing blocks the caller
  /// for about 4.5 seconds (nine sleeps) before its error is raised.
  /// </summary>
  private const int DELAY_MILLISECONDS = 500;
  private const string SERVICE_KEY = "face";
  private const string SECTION_NAME = "system.serviceModel/client";
  public void Setup(DomainObject.FaceServer[] faceServers)
  {
   var clientSection = ConfigurationManager.GetSection(SECTION_NAME) as ClientSection;
   foreach (var endPoint in clientSection.Endpoints.Cast<ChannelEndpointElement>())
   {
    try
    {
     safeAction(() => setup(faceServers, endPoint.Name));
    }
    catch (Exception e)
    {
     CSU.Call(this, OnError, e);
    }
   }
  }

  private void setup(DomainObject.FaceServer[] faceServers, string endPointName)
  {
   Trace.TraceInformation("Connect via endpoint: {0} ...", endPointName);
   var client = new ConfigurationServiceClient(endPointName);
   var configuration = new DRAREREX.Reporting.FacePlugin.Settings.FaceConfiguration();
   // Url becomes Address and Name becomes Id; Name on the API server is left unset.
   configuration.Servers = faceServers.Select(server => new DRAREREX.Reporting.FacePlugin.Models.Api.Server
                                                         {
                                                          Address = server.Url,
                                                          Id = server.Name
                                                         }
                                              ).ToArray();
   // The channel is closed after the push, or aborted when the push fails.
   try
   {
    client.Apply(SERVICE_KEY, configuration);
    client.Close();
   }
   catch
   {
    client.Abort();
    throw;
   }
   Trace.TraceInformation("Setup apply ok via endpoint :{0} !", endPointName);
  }

  private void safeAction(Action action)
  {
   for(var i = 0; i < TRY_COUNT; i ++)
   {
    try
    {
     action();
    }
    catch(Exception)
    {
     // The last failure is rethrown for Setup to report; earlier ones sleep and retry, and a
     // success breaks out of the loop.
     if(i == TRY_COUNT - 1) throw;
     Thread.Sleep(DELAY_MILLISECONDS);
     continue;
    }
    break;
   }
  }

  #region Events OnError

  public event ContainingEventHandler<Exception> OnError;

  #endregion
 }
}
