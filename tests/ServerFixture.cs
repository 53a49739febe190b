using System;
using System.Diagnostics;
using System.IO;
using System.ServiceModel;
using System.Threading;
using System.Transactions;
using Drarerex.FaceRecognition.DataBase;
using DRAREREX.Misc;
using WCFRecognitionServer.Interfaces;
using WCFRecognitionServer.WCF;

namespace FaceRecognition.Tests
{
    /// <summary>
    /// Starts out/Modules/FaceRecognition/WCFRecognitionServer.exe under Mono, as the README does,
    /// and gives a channel to its control endpoint.
    /// </summary>
    public class ServerFixture : IDisposable
    {
        public const string CONTROL_ADDRESS = "net.tcp://127.0.0.1:8001/Face/RecognitionControl";
        public const string FACES_ADDRESS = "http://127.0.0.1:8000/Face/RecognitionService";

        public static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", ".."));
        public static readonly string ServerExe = Path.Combine(Root, "out", "Modules", "FaceRecognition", "WCFRecognitionServer.exe");

        public ServerFixture()
        {
            Singleton<FaceRecognitionConnectionString>.Instance.ConnectionString = Environment.GetEnvironmentVariable("FACE_RECOGNITION_DB");
            Server = StartServer();
            var deadline = DateTime.UtcNow.AddSeconds(30);
            while (!Output.ToString().Contains("WCF host started") && DateTime.UtcNow < deadline)
            {
                Thread.Sleep(100);
            }
        }

        public Process Server { get; private set; }

        public System.Text.StringBuilder Output { get; } = new System.Text.StringBuilder();

        public Process StartServer()
        {
            var process = Process.Start(new ProcessStartInfo("mono", "\"" + ServerExe + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            });
            process.OutputDataReceived += (s, e) => { lock (Output) Output.AppendLine(e.Data); };
            process.ErrorDataReceived += (s, e) => { lock (Output) Output.AppendLine(e.Data); };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            return process;
        }

        private IRecognitionService _channel;
        private IFaceService _faces;

        /// <summary>
        /// Calls the face search service, as the reporting web site does.
        /// </summary>
        public T Search<T>(Func<IFaceService, T> call)
        {
            return keepingAmbientTransaction(() =>
            {
                if (_faces == null || ((ICommunicationObject)_faces).State == CommunicationState.Faulted)
                {
                    var binding = new BasicHttpBinding { MaxReceivedMessageSize = 67108864 };
                    binding.ReaderQuotas.MaxArrayLength = 67108864;
                    _faces = new ChannelFactory<IFaceService>(binding, FACES_ADDRESS).CreateChannel();
                }
                return call(_faces);
            });
        }

        /// <summary>
        /// Mono's WCF client leaves a transaction of its own as the thread's ambient one, which the
        /// data layer's transaction scopes would then join and never commit.
        /// </summary>
        private static T keepingAmbientTransaction<T>(Func<T> call)
        {
            var ambient = Transaction.Current;
            try
            {
                return call();
            }
            finally
            {
                Transaction.Current = ambient;
            }
        }

        public void Search(Action<IFaceService> call)
        {
            Search(service => { call(service); return 0; });
        }

        /// <summary>
        /// Runs the call on one kept channel, as the server proxy does: a new one replaces it only
        /// when it faults, or while the host is still opening its endpoint (the server logs
        /// "WCF host started" before it opens).
        /// </summary>
        public T Call<T>(Func<IRecognitionService, T> call, int attempt = 0)
        {
            try
            {
                return keepingAmbientTransaction(() => call(channel()));
            }
            // Mono's net.tcp channel refuses with a SocketException of its own.
            catch (Exception e) when ((e is EndpointNotFoundException || e is System.Net.Sockets.SocketException) && attempt < 50)
            {
                (_channel as ICommunicationObject)?.Abort();
                _channel = null;
                Thread.Sleep(200);
                return Call(call, attempt + 1);
            }
        }

        private IRecognitionService channel()
        {
            if (_channel == null || ((ICommunicationObject)_channel).State == CommunicationState.Faulted)
            {
                _channel = new ChannelFactory<IRecognitionService>(new NetTcpBinding(SecurityMode.None), CONTROL_ADDRESS).CreateChannel();
            }
            return _channel;
        }

        public void Call(Action<IRecognitionService> call)
        {
            Call(service => { call(service); return 0; });
        }

        public void Dispose()
        {
            if (!Server.HasExited)
            {
                Server.Kill();
                // Its ports are free only once it has ended.
                Server.WaitForExit(10000);
            }
        }
    }
}
