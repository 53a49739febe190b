using System;
using System.Diagnostics;
using System.IO;
using System.ServiceModel;
using System.Threading;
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

        public static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", ".."));
        public static readonly string ServerExe = Path.Combine(Root, "out", "Modules", "FaceRecognition", "WCFRecognitionServer.exe");

        public ServerFixture()
        {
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

        /// <summary>
        /// Runs the call on a new channel, retrying while the host is still opening its endpoint.
        /// </summary>
        public T Call<T>(Func<IRecognitionService, T> call)
        {
            for (var attempt = 0; ; attempt++)
            {
                var factory = new ChannelFactory<IRecognitionService>(new NetTcpBinding(SecurityMode.None), CONTROL_ADDRESS);
                try
                {
                    return call(factory.CreateChannel());
                }
                catch (EndpointNotFoundException) when (attempt < 50)
                {
                    Thread.Sleep(200);
                }
                finally
                {
                    factory.Abort();
                }
            }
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
            }
        }
    }
}
