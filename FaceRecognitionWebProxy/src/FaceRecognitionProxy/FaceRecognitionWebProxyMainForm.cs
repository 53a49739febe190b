/*
 * Tray form that keeps, for each recognition client, the face servers announced by messages and
 * pushes that set to the configuration endpoints. A client is created with an OnError handler,
 * then SetupClient gives it an empty set. UPDATE messages add servers, and SETUP_COMPLETE sends
 * the whole set through client.Setup. DELETE removes a server and pushes the reduced set at once.
 */
using FaceRecognitionProxy.Client;
using FaceRecognitionProxy.DomainObject;
using FaceRecognitionProxy.GlobalSetting;
using DRAREREX.Clients.Interface;
using DRAREREX.GUI;
using DRAREREX.Logger;
using DRAREREX.Misc;
using RecognitionServer.DomainObject.Mappers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace FaceRecognitionProxy
{
 public class FaceRecognitionWebProxyMainForm : BaseMainForm
 {
  private IContainer components;
  private readonly FaceServerMsgMapper _faceServerDrarerexBaseObjectMapper = new FaceServerMsgMapper();
  /// <summary>
  /// Each set uses FaceServer equality by Id, so a repeated update for the same Id adds no second
  /// entry.
  /// </summary>
  private readonly Dictionary<DRAREREXRecognitionClient, HashSet<FaceServer>> _servers = new Dictionary<DRAREREXRecognitionClient, HashSet<FaceServer>>();

  public FaceRecognitionWebProxyMainForm()
  {
   InitializeComponent();
  }

  protected override void RegisterMessageHandlers()
  {
   base.RegisterMessageHandlers();
   RegisterMessage<DRAREREXRecognitionClient>(RecognitionServerConst.UPDATE_FACE_RECOGNITION, updateFaceRecognitionAction);
   RegisterMessage<DRAREREXRecognitionClient>(RecognitionServerConst.DELETE_FACE_RECOGNITION, deleteFaceRecognitionAction);
   RegisterMessage<DRAREREXRecognitionClient>(RecognitionServerConst.SETUP_COMPLETE, setupCompleteAction);
  }

  protected override int CoreObjectPort
  {
   get { return CoreConst.CORE_PORT; }
  }

  protected override IITVClient CreateClient(Msg msg)
  {
   try
   {
    var client = new DRAREREXRecognitionClient();
    client.Create(msg.SourceType, msg.SourceId, msg.GetParam("name"));
    // Routes endpoint failures that Setup reports into the trace and the form's logger.
    client.OnError += client_OnError;
    return client;
   }
   catch (Exception e)
   {
    ExceptionHelper.Trace(e);
   }
   // Creation failures are traced and yield null instead of a client.
   return null;
  }

  private void client_OnError(object sender, ContainingEventArgs<Exception> e)
  {
   ExceptionHelper.Trace(e.Data);
   Logger.Instance.WriteLine(ExceptionHelper.ToString(e.Data));
  }

  protected override void SetupClient(IITVClient client, Msg msg)
  {
   var reportFaceClient = client as DRAREREXRecognitionClient;
   if (reportFaceClient != null)
   {
    // Replaces any earlier set, so setting a client up again starts it from no servers.
    _servers[reportFaceClient] = new HashSet<FaceServer>();
   }
  }

  protected override void ActivateClient(IITVClient client, bool activate)
  {
  }

  protected override void OnDeleteClient(IITVClient client)
  {
  }

  private void updateFaceRecognitionAction(DRAREREXRecognitionClient client, Msg msg)
  {
   var server = _faceServerDrarerexBaseObjectMapper.Load(msg);
   // The indexer needs SetupClient to have registered this client first, or it throws
   // KeyNotFoundException.
   _servers[client].Add(server);
  }
  private void deleteFaceRecognitionAction(DRAREREXRecognitionClient client, Msg msg)
  {
   var server = _faceServerDrarerexBaseObjectMapper.Load(msg);
   _servers[client].Remove(server);
   // Matching is by Id; removing an absent server changes nothing, but the set is still pushed.
   setupCompleteAction(client, msg);
  }

  private void setupCompleteAction(DRAREREXRecognitionClient client, Msg msg)
  {
   HashSet<FaceServer> servers;
   if (_servers.TryGetValue(client, out servers))
   {
    // Sends a snapshot array and runs synchronously, including every retry delay for every
    // endpoint.
    client.Setup(servers.ToArray());
   }
  }

  protected override void Dispose(bool disposing)
  {
   if (disposing && (components != null))
   {
    components.Dispose();
   }
   base.Dispose(disposing);
  }

  private void InitializeComponent()
  {
   var resources = new ComponentResourceManager(typeof(FaceRecognitionWebProxyMainForm));
   SuspendLayout();
   // 
   // notifyIcon
   // 
   notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon.Icon")));
   notifyIcon.Text = "Face recognition web server proxy";
   // 
   // FaceRecognitionWebProxyMainForm
   // 
   AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
   ClientSize = new System.Drawing.Size(910, 462);
   Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
   Location = new System.Drawing.Point(0, 0);
   Name = "FaceRecognitionWebProxyMainForm";
   Text = "Face recognition web server proxy";
   ResumeLayout(false);
   PerformLayout();
  }
 }
}
