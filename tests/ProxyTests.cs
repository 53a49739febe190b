using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Drarerex.FaceRecognition.Common.Facade;
using Drarerex.FaceRecognition.DataBase;
using Drarerex.FaceRecognition.DataBase.EF;
using DRAREREX.Misc;
using DRAREREX.Serialization;
using Recognition.Setting;
using Xunit;

namespace FaceRecognition.Tests
{
    /// <summary>
    /// The server proxy program under Xvfb, driven by the host core stand-in.
    /// </summary>
    [Collection("server")]
    public class ProxyTests
    {
        /// <summary>
        /// Serializes an emulator module setting for the given plugin to XML, then Base64-encodes
        /// it into the form that the SETUP message carries in setting&lt;&gt;.
        /// </summary>
        private static string Setting(string pluginDll)
        {
            var serializer = new XmlStringSerializer<ModuleSetting>();
            Assert.True(serializer.Serialize(ServerTests.EmulatorSetting(pluginDll)));
            return StringEncoder.EncodeBase64(serializer.XML);
        }

        [Fact]
        public void HostMessagesBecomeServerCalls()
        {
            // The test reads protocols straight from the database, so it needs the same connection
            // string from FACE_RECOGNITION_DB.
            Singleton<FaceRecognitionConnectionString>.Instance.ConnectionString = Environment.GetEnvironmentVariable("FACE_RECOGNITION_DB");
            var picture = ServerTests.FacePicture();
            var serverId = Guid.NewGuid();
            var camera = Guid.NewGuid();
            var capture = Guid.NewGuid();
            var face = Guid.NewGuid();
            // The script sits next to the picture, so the frame command can name the picture by
            // file name alone.
            var script = Path.Combine(Path.GetDirectoryName(picture), face + ".txt");
            File.WriteAllLines(script, new[]
            {
                "listen 2207", "listen 900", "wait :2207",
                "msg :2207 FACE_SERVER|1|CREATE|name<server 1>",
                $"msg :2207 FACE_SERVER|1|SETUP|guid<{serverId}>,setting<{Setting("EmuPlugin.dll")}>",
                $"msg :2207 FACE_SERVER|1|UPDATE_CAM|guid<{camera}>,id<4>,name<camera 4>,core_ip_address<127.0.0.1>",
                $"msg :2207 FACE_SERVER|1|UPDATE_CAM_FACECAPTURE|guid<{capture}>,id<4.1>,name<capture 4.1>,parent_guid<{camera}>",
                "wait CAM_FACECAPTURE:4.1",
                $"msg CAM_FACECAPTURE:4.1 CAM_FACECAPTURE|4.1|FACE_DETECTED|guid<{face}>",
                $"frame CAM_FACECAPTURE:4.1 {Path.GetFileName(picture)} {face}|4.1|FRAME|",
                $"msg CAM_FACECAPTURE:4.1 CAM_FACECAPTURE|4.1|FACE_LEAVE|guid<{face}>",
                "sleep 3000",
                $"msg :2207 FACE_SERVER|1|DELETE_CAM|guid<{camera}>,id<4>,name<camera 4>,core_ip_address<127.0.0.1>",
                "msg :2207 FACE_SERVER|2|CREATE|name<server 2>",
                $"msg :2207 FACE_SERVER|2|SETUP|guid<{Guid.NewGuid()}>,setting<{Setting("NoSuchPlugin.dll")}>",
            });
            var core = IntellectCore.Run(script);
            var proxy = Process.Start(new ProcessStartInfo("xvfb-run", "-a mono \"" + Path.Combine(ServerFixture.Root, "out", "Modules", "FaceRecognitionProxy.exe") + "\"") { UseShellExecute = false });
            try
            {
                // The RUNNING line for server 1 shows that the emulator plugin loaded and reported
                // unlimited templates and validity.
                IntellectCore.WaitForLine(core, "SEND FACE_SERVER|1|RUNNING|param0<FaceRecognitionEmulator 1.0, templates: unlimited, valid thru: unlimited>", 60);
                var protocols = EFRecognitionFactory.CreateProtocols(serverId, null);
                var all = new Criteria { PageInfo = new PageInfo { Index = 0, Size = 10 } };
                // Polls every 200 ms, up to 100 times (about 20 s), until the server's first
                // protocol appears.
                for (var i = 0; i < 100 && protocols.Get(all).TotalCount == 0; i++)
                {
                    System.Threading.Thread.Sleep(200);
                }
                var protocol = Assert.Single(protocols.Get(all).Items);
                Assert.Equal(face, protocol.Id);
                // The protocol's details tie it to the capture guid sent in
                // UPDATE_CAM_FACECAPTURE.
                Assert.Equal(capture, protocol.Details.OfType<ProtocolDetails>().Single().FaceCaptureId);
                // The DELETE_CAM message for the capture's parent camera is what ends the
                // capture's connection.
                IntellectCore.WaitForLine(core, "CAM_FACECAPTURE:4.1 disconnected", 60);
                IntellectCore.WaitForLine(core, "SEND FACE_SERVER|2|INVALID_LICENCE|param0<", 60);
            }
            finally
            {
                // In finally, so neither process outlives a failed assert. The proxy is ended
                // before the core it talks to.
                IntellectCore.EndUnderXvfb(proxy);
                core.Kill();
            }
        }
    }
}
