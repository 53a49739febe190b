using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

namespace DRAREREX.Misc
{
    /// <summary>
    /// Tells whether another process of the same program is running, through an exclusive lock on
    /// a file named after the program in the temp folder; the lock lives as long as the process.
    /// </summary>
    public static class SingleAppInstance
    {
        private const int LOCK_EX = 2;
        private const int LOCK_NB = 4;

        private static FileStream _lock;

        public static bool AlreadyExists
        {
            get
            {
                if (_lock != null)
                {
                    return false;
                }
                var path = Path.Combine(Path.GetTempPath(), Path.GetFileName(Assembly.GetEntryAssembly().Location) + ".lock");
                try
                {
                    var stream = new FileStream(path, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
                    // FileShare is not seen by other processes on Unix, so the lock is taken there
                    // with flock.
                    if (Environment.OSVersion.Platform == PlatformID.Unix &&
                        flock(stream.SafeFileHandle.DangerousGetHandle().ToInt32(), LOCK_EX | LOCK_NB) != 0)
                    {
                        stream.Dispose();
                        return true;
                    }
                    _lock = stream;
                    return false;
                }
                catch (IOException)
                {
                    return true;
                }
            }
        }

        [DllImport("libc", SetLastError = true)]
        private static extern int flock(int fd, int operation);
    }
}
