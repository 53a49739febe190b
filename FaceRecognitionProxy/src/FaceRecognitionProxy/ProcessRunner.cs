/*
 * Runs one executable as a hidden, windowless child process and republishes each line of its
 * standard output through its own event. Start first calls Stop, so the runner holds at most one
 * process; Stop and Dispose kill it, release it and clear the reference.
 */
using System;
using System.Diagnostics;
using DRAREREX.Misc;

namespace FaceRecognitionProxy {
    class ProcessRunner : IDisposable {
        private readonly string _filename;
        private Process _process;


        public event EventHandler<ContainingEventArgs<string>> OutputDataReceived;

        public ProcessRunner(string filename) {
            _filename = filename;
        }

        public void Start() {
            Stop();
            _process = new Process {
                StartInfo = new ProcessStartInfo {
                    FileName = _filename,
                    UseShellExecute = false,
                    WindowStyle = ProcessWindowStyle.Hidden,
                    CreateNoWindow = true,
                    RedirectStandardOutput = true
                }
            };
            // The handler is attached before Start and BeginOutputReadLine; lines then arrive
            // asynchronously on a thread other than the caller's.
            _process.OutputDataReceived += process_OutputDataReceived;
            _process.Start();
            _process.BeginOutputReadLine();
        }

        private void process_OutputDataReceived(object sender, DataReceivedEventArgs e) {
            // With no subscriber the line is dropped.
            if (OutputDataReceived != null) {
                OutputDataReceived(this, new ContainingEventArgs<string>(e.Data));
            }
        }

        public void Stop() {
            if (_process != null) {
                // Kill throws when the process has already exited; the empty catch lets Stop
                // continue to Dispose.
                try {
                    //Remove callbacks
                    _process.OutputDataReceived -= process_OutputDataReceived;
                    //Kill process
                    _process.Kill();
                } catch {
                    //No need handle situation if process was killed
                }
                // The process is released and the reference cleared even if Kill threw, so a later
                // Stop does nothing.
                _process.Dispose();
                _process = null;
            }
        }

        #region IDisposable Members

        public void Dispose() {
            Stop();
        }

        #endregion
    }
}
