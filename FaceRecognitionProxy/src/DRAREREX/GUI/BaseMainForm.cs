using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DRAREREX.Clients.Interface;
using DRAREREX.IIDK;
using DRAREREX.Logger;
using DRAREREX.Misc;

namespace DRAREREX.GUI
{
    /// <summary>
    /// Main window of a proxy program that serves host objects: it connects to the host core on
    /// CoreObjectPort, keeps one client per object (source type and id) through the core's CREATE,
    /// SETUP, ACTIVATE, DEACTIVATE and DELETE messages, hands the registered actions to their
    /// object's client, and shows a log pane and a tray icon.
    /// </summary>
    public abstract class BaseMainForm : Form, ILoggerEvents
    {
        private const string CORE_ADDRESS = "127.0.0.1";
        private const string CREATE = "CREATE";
        private const string SETUP = "SETUP";
        private const string ACTIVATE = "ACTIVATE";
        private const string DEACTIVATE = "DEACTIVATE";
        private const string DELETE = "DELETE";

        protected NotifyIcon notifyIcon;
        private readonly TextBox _log = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false };
        private readonly Dictionary<string, IITVClient> _clients = new Dictionary<string, IITVClient>();
        private readonly Dictionary<string, Action<IITVClient, Msg>> _handlers = new Dictionary<string, Action<IITVClient, Msg>>();
        private IIntellectConnector _core;

        protected BaseMainForm()
        {
            notifyIcon = new NotifyIcon { Visible = true };
            notifyIcon.DoubleClick += (s, e) => { Show(); Activate(); };
            Controls.Add(_log);
            // The window exists before anything can log from another thread, so WriteLine hands
            // every such line to this thread, also while the window is first shown.
            CreateHandle();
            Logger.Logger.Instance.Add(this);
        }

        protected abstract int CoreObjectPort { get; }

        protected abstract IITVClient CreateClient(Msg msg);

        protected abstract void SetupClient(IITVClient client, Msg msg);

        protected abstract void ActivateClient(IITVClient client, bool activate);

        protected abstract void OnDeleteClient(IITVClient client);

        /// <summary>
        /// Registers the object lifecycle; subclasses add their actions.
        /// </summary>
        protected virtual void RegisterMessageHandlers()
        {
            _handlers[SETUP] = SetupClient;
            _handlers[ACTIVATE] = (client, msg) => ActivateClient(client, true);
            _handlers[DEACTIVATE] = (client, msg) => ActivateClient(client, false);
        }

        /// <summary>
        /// The handler gets the messages with this action for objects whose client is a TClient.
        /// </summary>
        protected void RegisterMessage<TClient>(string action, Action<TClient, Msg> handler) where TClient : class, IITVClient
        {
            _handlers[action] = (client, msg) =>
            {
                var typed = client as TClient;
                if (typed != null)
                {
                    handler(typed, msg);
                }
            };
        }

        protected void SendMsgToCore(Msg msg)
        {
            WriteLine("sent: " + msg);
            _core.Send(msg.ToString());
        }

        /// <summary>
        /// Adds a line to the log pane, from any thread.
        /// </summary>
        public void WriteLine(string message)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<string>(WriteLine), message);
                return;
            }
            _log.AppendText(DateTime.Now.ToString("HH:mm:ss ") + message + Environment.NewLine);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            RegisterMessageHandlers();
            _core = IntellectConnectorLoader.Create();
            _core.OnConnected += (s, args) => WriteLine("connected to the core on port " + CoreObjectPort);
            _core.OnDisconnected += (s, args) => WriteLine("disconnected from the core");
            _core.OnMessage += onMessage;
            _core.AsyncConnectUnique(CORE_ADDRESS, CoreObjectPort);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (_core != null)
            {
                _core.Disconnect();
            }
            notifyIcon.Visible = false;
            Logger.Logger.Instance.Remove(this);
            base.OnFormClosed(e);
        }

        private void onMessage(object sender, DrarerexMessageEventArgs e)
        {
            WriteLine("received: " + e.Message);
            var msg = new Msg(e.Message);
            var key = msg.SourceType + "|" + msg.SourceId;
            try
            {
                IITVClient client;
                _clients.TryGetValue(key, out client);
                if (msg.Action == CREATE)
                {
                    client = CreateClient(msg);
                    if (client != null)
                    {
                        _clients[key] = client;
                    }
                }
                else if (msg.Action == DELETE && client != null)
                {
                    _clients.Remove(key);
                    OnDeleteClient(client);
                    client.Dispose();
                }
                else
                {
                    Action<IITVClient, Msg> handler;
                    if (client != null && _handlers.TryGetValue(msg.Action, out handler))
                    {
                        handler(client, msg);
                    }
                }
            }
            catch (Exception ex)
            {
                ex.Trace();
                WriteLine("error: " + ExceptionHelper.ToString(ex));
            }
        }
    }
}
