using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using Xunit;

namespace FaceRecognition.Tests
{
    /// <summary>
    /// Runs out/IntellectCore.exe, the host core stand-in, and the other programs, and collects
    /// what they print.
    /// </summary>
    internal static class IntellectCore
    {
        public static Process Run(params string[] args)
        {
            return Start(Path.Combine(ServerFixture.Root, "out", "IntellectCore.exe"), args);
        }

        /// <summary>
        /// Runs a program of the build under Mono, collecting what it prints.
        /// </summary>
        public static Process Start(string exe, params string[] args)
        {
            var process = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" \"" + string.Join("\" \"", args) + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            var output = new StringBuilder();
            Outputs[process] = output;
            process.OutputDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
            process.BeginOutputReadLine();
            return process;
        }

        /// <summary>
        /// Ends the mono program that a test's xvfb-run runs, with the program's children, and waits
        /// until they have ended (a server's port is free only then); xvfb-run then exits and stops
        /// its own X server.
        /// </summary>
        public static void EndUnderXvfb(Process wrapper)
        {
            Process.Start("bash", $"-c \"p=$(pgrep -P {wrapper.Id} -x mono; pgrep -P $(pgrep -P {wrapper.Id} -x mono)); kill $p; for i in $p; do while kill -0 $i 2>/dev/null; do sleep 0.1; done; done\"").WaitForExit(20000);
            wrapper.WaitForExit(10000);
        }

        private static readonly System.Collections.Concurrent.ConcurrentDictionary<Process, StringBuilder> Outputs = new System.Collections.Concurrent.ConcurrentDictionary<Process, StringBuilder>();

        public static string Output(Process process)
        {
            lock (Outputs[process])
            {
                return Outputs[process].ToString();
            }
        }

        public static void WaitForLine(Process process, string line, int seconds = 20)
        {
            var output = Outputs[process];
            var deadline = DateTime.UtcNow.AddSeconds(seconds);
            while (DateTime.UtcNow < deadline)
            {
                lock (output)
                {
                    if (output.ToString().Contains(line))
                    {
                        return;
                    }
                }
                Thread.Sleep(100);
            }
            lock (output)
            {
                Assert.Fail("The core stand-in did not print '" + line + "':\n" + output);
            }
        }
    }
}
