using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace FaceRecognition.Tests
{
    /// <summary>
    /// The web proxy program under Xvfb between the host core stand-in and the reporting web site
    /// stand-in.
    /// </summary>
    public class WebProxyTests
    {
        [Fact]
        public void TheWebSiteGetsTheFaceServersLeft()
        {
            var kept = Guid.NewGuid();
            var deleted = Guid.NewGuid();
            var script = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
            // The core script listens on port 2214 and waits there before sending any messages.
            File.WriteAllLines(script, new[]
            {
                "listen 2214", "wait :2214",
                "msg :2214 FACE_RECOGNITION_WEB|1|CREATE|name<web 1>",
                "msg :2214 FACE_RECOGNITION_WEB|1|SETUP|",
                $"msg :2214 FACE_RECOGNITION_WEB|1|UPDATE_FACE_RECOGNITION|guid<{deleted}>,name<server A>,id<1>,ip_address<10.1.1.1>",
                $"msg :2214 FACE_RECOGNITION_WEB|1|UPDATE_FACE_RECOGNITION|guid<{kept}>,name<server B>,id<2>,ip_address<10.2.2.2>",
                $"msg :2214 FACE_RECOGNITION_WEB|1|DELETE_FACE_RECOGNITION|guid<{deleted}>,name<server A>,id<1>,ip_address<10.1.1.1>",
                "msg :2214 FACE_RECOGNITION_WEB|1|SETUP_COMPLETE|",
            });
            var site = IntellectCore.Start(Path.Combine(ServerFixture.Root, "out", "ReportingSite.exe"), "--configuration");
            var core = IntellectCore.Run(script);
            var proxy = Process.Start(new ProcessStartInfo("xvfb-run", "-a mono \"" + Path.Combine(ServerFixture.Root, "out", "Modules", "FaceRecognitionWebProxy.exe") + "\"") { UseShellExecute = false });
            try
            {
                // Server B's service URL is built from its ip_address with port 8000 and the
                // /Face/RecognitionService path.
                IntellectCore.WaitForLine(site, "Apply(face): http://10.2.2.2:8000/Face/RecognitionService server B" + Environment.NewLine, 60);
                // The delete and SETUP_COMPLETE push the list each.
                for (var i = 0; i < 50 && IntellectCore.Output(site).Split(new[] { "Apply(face)" }, StringSplitOptions.None).Length < 3; i++)
                {
                    System.Threading.Thread.Sleep(200);
                }
                // Splitting on the marker gives one piece more than there are matches, so 3 means
                // exactly two Apply(face) outputs.
                Assert.Equal(3, IntellectCore.Output(site).Split(new[] { "Apply(face)" }, StringSplitOptions.None).Length);
                Assert.DoesNotContain("10.1.1.1", IntellectCore.Output(site));
            }
            finally
            {
                // The proxy was launched through xvfb-run, so it is ended through the Xvfb helper
                // rather than a plain Kill.
                IntellectCore.EndUnderXvfb(proxy);
                core.Kill();
                site.Kill();
            }
        }
    }
}
