using System;
using System.Windows.Forms;

namespace FaceRecognitionProxy
{
    /// <summary>
    /// The start of both proxy programs; the web proxy builds it with WEB_PROXY.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
#if WEB_PROXY
            Application.Run(new FaceRecognitionWebProxyMainForm());
#else
            Application.Run(new FaceRecognitionProxyMainForm());
#endif
        }
    }
}
