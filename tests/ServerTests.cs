/*
 * Tests the recognition server's control service through the shared ServerFixture: setup and stop,
 * the daily clean, channels that turn captured faces into protocols, matching against persons, the
 * in-process client example, licence faults and a second instance. EmulatorSetting builds a module
 * setting for the emulator plugin on the test database, Channel builds a face channel for one
 * capture, and Protocols polls a server's protocols until enough rows are stored. All classes in
 * the "server" collection run one at a time and share the running server. ServerStartTests builds
 * its own fixture with the control port already taken.
 */
using System;
using System.Linq;
using System.ServiceModel;
using Drarerex.FaceRecognition.Common.Facade;
using Drarerex.FaceRecognition.DataBase.EF;
using Drarerex.FaceService.Contract.FaceExceptions;
using Recognition.Setting;
using Xunit;

namespace FaceRecognition.Tests
{
    [Collection("server")]
    public partial class ServerTests : IClassFixture<ServerFixture>
    {
        /// <summary>
        /// One fixture serves the whole class, including the search tests in the same partial
        /// class.
        /// </summary>
        private readonly ServerFixture _server;

        public ServerTests(ServerFixture server)
        {
            _server = server;
        }

        [Fact]
        public void GetServerInfoBeforeSetupAnswersServiceIsNotReady()
        {
            // With no module set up, the server answers with a typed ServiceIsNotReadyFault.
            Assert.Throws<FaultException<ServiceIsNotReadyFault>>(() => _server.Call(service => service.GetServerInfo()));
        }

        /// <summary>
        /// A module of the emulator engine on the test database; each test leaves it stopped.
        /// </summary>
        internal static ModuleSetting EmulatorSetting(string pluginDll = "EmuPlugin.dll", RecognitionContracts.IPluginSettings pluginSettings = null)
        {
            // Each call draws a new server id, so data written by different tests never shares
            // one.
            var setting = new ModuleSetting { MatchListSimilarity = 0.8 };
            setting.ServerSettings.Id = Guid.NewGuid();
            setting.ServerSettings.PluginDll = pluginDll;
            setting.ServerSettings.DBConnectionString = Environment.GetEnvironmentVariable("FACE_RECOGNITION_DB");
            // The daily clean defaults to 03:00, and tests that need it sooner override it.
            setting.ServerSettings.DBCleanTime = TimeSpan.FromHours(3);
            // Without explicit plugin settings, the emulator's are used with MaxFirPerPerson set
            // to 3.
            setting.ServerSettings.SetPluginSettings(pluginSettings ?? new EmuPlugin.PluginSettings { MaxFirPerPerson = 3 });
            return setting;
        }

        [Fact]
        public void SetupRunsTheEmulatorModuleUntilStop()
        {
            var setting = EmulatorSetting();
            _server.Call(service => service.Setup(setting));

            var info = _server.Call(service => service.GetServerInfo());
            Assert.Equal("FaceRecognitionEmulator", info.Vendor);
            Assert.Equal("1.0", info.Version);
            // The emulator reports unlimited templates as -1 and unlimited validity as
            // DateTime.MaxValue.
            Assert.Equal(-1, info.MaxFir);
            Assert.Equal(DateTime.MaxValue, info.ValidThru);
            var all = new Criteria { PageInfo = new PageInfo { Index = 0, Size = 1000 } };
            // Setup records the server in the database together with the engine's vendor.
            var row = EFRecognitionFactory.CreateDataBaseSetup().Servers.Get(all).Items.Single(s => s.Id == setting.ServerSettings.Id);
            Assert.Equal("FaceRecognitionEmulator", row.Vendor);

            _server.Call(service => service.Stop());
            Assert.Throws<FaultException<ServiceIsNotReadyFault>>(() => _server.Call(service => service.GetServerInfo()));

            // Setup after Stop with the same setting starts the module again.
            _server.Call(service => service.Setup(setting));
            Assert.Equal("FaceRecognitionEmulator", _server.Call(service => service.GetServerInfo()).Vendor);
            _server.Call(service => service.Stop());
        }

        [Fact]
        public void TheDailyCleanRunsAtTheCleanTime()
        {
            var setting = EmulatorSetting();
            var id = setting.ServerSettings.Id;
            // The server row is stored first, so protocols can be kept under its id.
            EFRecognitionFactory.CreateDataBaseSetup().Servers.Update(new Server { Id = id, Name = "server", Vendor = "vendor", Version = new Version(1, 0) });
            var protocols = EFRecognitionFactory.CreateProtocols(id, null);
            // The 1 January 2000 protocol is older than the 5 days to keep and is the one checked
            // for removal.
            var old = new ProtocolData { Id = Guid.NewGuid(), Timestamp = new DateTime(2000, 1, 1) };
            protocols.Update(old);
            protocols.Update(new ProtocolData { Id = Guid.NewGuid(), Timestamp = new DateTime(2000, 1, 10) });
            setting.ServerSettings.ProtocolsDaysToKeep = 5;
            // The first Setup of a process loads the data model, which takes seconds.
            _server.Call(service => service.Setup(setting));
            // The clean time is set 8 s after the current UTC time of day, so the clean fires
            // within the 30 s wait below. The second Setup applies it.
            setting.ServerSettings.DBCleanTime = DateTime.UtcNow.AddSeconds(8).TimeOfDay;
            _server.Call(service => service.Setup(setting));

            var byId = new Criteria { Filters = new FilterCriterion[] { new IdCriterion { Ids = new[] { old.Id } } }, PageInfo = new PageInfo { Index = 0, Size = 10 } };
            var deadline = DateTime.UtcNow.AddSeconds(30);
            // Polls every 500 ms for up to 30 s, until the old protocol is gone.
            while (protocols.Get(byId).TotalCount > 0 && DateTime.UtcNow < deadline)
            {
                System.Threading.Thread.Sleep(500);
            }
            _server.Call(service => service.Stop());
            Assert.Equal(0, protocols.Get(byId).TotalCount);
        }

        private static FaceChannel Channel(string capture)
        {
            return new FaceChannel
            {
                Id = Guid.NewGuid(), Name = "capture " + capture, TargetId = capture,
                CameraId = Guid.NewGuid(), CameraName = "camera 2", CameraTargetId = "2",
                Plugin = "VideoConnectorIntellect.dll", PluginSettigns = "127.0.0.1:" + capture + ":2",
            };
        }

        /// <summary>
        /// Reads the first page of 10 every 300 ms until count rows are read or the time runs out.
        /// With seconds 0 it reads just once, and it returns whatever it last read.
        /// </summary>
        private static ProtocolData[] Protocols(Guid serverId, int count, int seconds = 20)
        {
            var protocols = EFRecognitionFactory.CreateProtocols(serverId, null);
            var all = new Criteria { PageInfo = new PageInfo { Index = 0, Size = 10 } };
            var deadline = DateTime.UtcNow.AddSeconds(seconds);
            var read = protocols.Get(all).Items;
            while (read.Length < count && DateTime.UtcNow < deadline)
            {
                System.Threading.Thread.Sleep(300);
                read = protocols.Get(all).Items;
            }
            return read;
        }

        [Fact]
        public void FacesOnAChannelBecomeProtocols()
        {
            // Each run gets its own temporary folder for pictures and the script.
            var folder = System.IO.Directory.CreateDirectory(System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            var faces = new[] { Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid() };
            var script = new System.Text.StringBuilder("listen 900\n");
            for (var i = 0; i < faces.Length; i++)
            {
                // The core writes face i's picture to i.jpg before the script refers to it.
                var core = IntellectCore.Run("--image", System.IO.Path.Combine(folder, i + ".jpg"), "face " + i);
                Assert.True(core.WaitForExit(20000));
                // The third face comes on a second capture, seen by a module that writes on completion.
                var capture = i < 2 ? "CAM_FACECAPTURE:2.1" : "CAM_FACECAPTURE:2.2";
                // Each capture's script waits for its connection first.
                script.AppendLine(i == 1 ? string.Empty : "wait " + capture);
                // Substring(16) removes "CAM_FACECAPTURE:", which is 16 characters, leaving the
                // capture id such as "2.1".
                script.AppendLine($"msg {capture} CAM_FACECAPTURE|{capture.Substring(16)}|FACE_DETECTED|guid<{faces[i]}>");
                script.AppendLine($"frame {capture} {i}.jpg {faces[i]}|{capture.Substring(16)}|FRAME|");
                script.AppendLine($"frame {capture} {i}.jpg {faces[i]}|{capture.Substring(16)}|FRAME|");
                // The third face stays 4 s before FACE_LEAVE, so the write-on-completion module
                // has no protocol while the face is present.
                script.AppendLine(i == 2 ? "sleep 4000" : "sleep 500");
                script.AppendLine($"msg {capture} CAM_FACECAPTURE|{capture.Substring(16)}|FACE_LEAVE|guid<{faces[i]}>");
            }
            System.IO.File.WriteAllText(System.IO.Path.Combine(folder, "script.txt"), script.ToString());
            // One core process runs the whole script and serves both captures on port 900.
            var host = IntellectCore.Run(System.IO.Path.Combine(folder, "script.txt"));
            try
            {
                var setting = EmulatorSetting();
                _server.Call(service => service.Setup(setting));
                var first = Channel("2.1");
                _server.Call(service => service.AddFaceChannel(first));
                var all = new Criteria { PageInfo = new PageInfo { Index = 0, Size = 1000 } };
                // AddFaceChannel stores the capture as a detector whose parent is the channel's
                // camera.
                Assert.Equal(first.CameraId, EFRecognitionFactory.CreateDataBaseSetup().Detectors.Get(all).Items.Single(d => d.Id == first.Id).Parent.Id);

                // The first two faces come on 2.1 to the first module, which stores them as
                // protocols.
                var stored = Protocols(setting.ServerSettings.Id, 2);
                Assert.Equal(faces.Take(2).OrderBy(f => f), stored.Select(p => p.Id).OrderBy(f => f));
                foreach (var protocol in stored)
                {
                    Assert.NotEmpty(protocol.Details.OfType<ImageData>());
                    Assert.Equal("FaceRecognitionEmulator", protocol.Details.OfType<FirData>().First().Vendor);
                    Assert.Equal(first.Id, protocol.Details.OfType<ProtocolDetails>().Single().FaceCaptureId);
                }
                // Removing the channels must disconnect capture 2.1 before the next module's
                // setup.
                _server.Call(service => service.RemoveAllFaceChannels());
                IntellectCore.WaitForLine(host, "CAM_FACECAPTURE:2.1 disconnected");

                var onCompletion = EmulatorSetting();
                // This module writes a protocol only once the face leaves.
                onCompletion.ServerSettings.WriteProtocolsAfterCompletion = true;
                _server.Call(service => service.Setup(onCompletion));
                // A plug-in DLL without a video connector leaves its channel unconnected.
                var unconnected = Channel("2.3");
                unconnected.Plugin = "log4net.dll";
                _server.Call(service => service.AddFaceChannel(unconnected));
                _server.Call(service => service.RemoveFaceChannel(unconnected.Id));
                var second = Channel("2.2");
                _server.Call(service => service.AddFaceChannel(second));
                // Waits until capture 2.2 connects.
                IntellectCore.WaitForLine(host, "CAM_FACECAPTURE:2.2: HELLO");
                System.Threading.Thread.Sleep(2000);
                // Two seconds after the connection, the face is still present (it leaves after 4
                // s), so a single immediate read must find no protocol yet.
                Assert.Empty(Protocols(onCompletion.ServerSettings.Id, 1, 0));
                // After FACE_LEAVE, exactly one protocol appears, and it is the third face's.
                Assert.Equal(faces[2], Assert.Single(Protocols(onCompletion.ServerSettings.Id, 1)).Id);

                _server.Call(service => service.RemoveFaceChannel(second.Id));
                IntellectCore.WaitForLine(host, "CAM_FACECAPTURE:2.2 disconnected");
            }
            finally
            {
                // The script host is killed before the module stops, even when an assert failed.
                host.Kill();
                _server.Call(service => service.Stop());
            }
        }

        [Fact]
        public void ACapturedFaceIsMatchedAgainstThePersons()
        {
            var setting = EmulatorSetting();
            // The emulator scores 0.50 to 0.94, so every person matches.
            setting.MatchListSimilarity = 0.5;
            _server.Call(service => service.Setup(setting));
            // Persons are stored in the users repository under the module's server id.
            var users = EFRecognitionFactory.CreateUsers(setting.ServerSettings.Id, null);
            var persons = new[] { "Ivanov", "Petrov" }.Select(surname =>
            {
                var id = Guid.NewGuid();
                // Each person gets an image, an emulator template and person details, so the
                // engine can match against it.
                users.Update(new ProtocolData
                {
                    Id = id,
                    Timestamp = DateTime.UtcNow,
                    Details = new Details[]
                    {
                        new ImageData { Id = Guid.NewGuid(), Image = new byte[] { 1 } },
                        // A person's template takes the person's id, as the engine gives it.
                        new FirData { Id = id, Data = new byte[] { 1 }, Vendor = "FaceRecognitionEmulator", Version = new Version(1, 0) },
                        new PersonDetails { Id = id, Surname = surname },
                    }
                });
                return id;
            }).ToArray();

            // The first picture only supplies the temporary folder; the second is the one framed.
            var folder = System.IO.Path.GetDirectoryName(FacePicture());
            var picture = FacePicture();
            var face = Guid.NewGuid();
            System.IO.File.WriteAllText(System.IO.Path.Combine(folder, face + ".txt"), string.Join("\n",
                "listen 900", "wait CAM_FACECAPTURE:3.1",
                $"msg CAM_FACECAPTURE:3.1 CAM_FACECAPTURE|3.1|FACE_DETECTED|guid<{face}>",
                $"frame CAM_FACECAPTURE:3.1 {System.IO.Path.GetFileName(picture)} {face}|3.1|FRAME|",
                $"msg CAM_FACECAPTURE:3.1 CAM_FACECAPTURE|3.1|FACE_LEAVE|guid<{face}>"));
            var host = IntellectCore.Run(System.IO.Path.Combine(folder, face + ".txt"));
            try
            {
                // Adding channel 3.1 lets the waiting script send its face.
                _server.Call(service => service.AddFaceChannel(Channel("3.1")));
                Assert.Equal(face, Assert.Single(Protocols(setting.ServerSettings.Id, 1)).Id);

                var protocols = EFRecognitionFactory.CreateProtocols(setting.ServerSettings.Id, null);
                var byFace = new Criteria { Filters = new FilterCriterion[] { new IdCriterion { Ids = new[] { face } } }, PageInfo = new PageInfo { Index = 0, Size = 10 } };
                // Matching runs after the protocol is stored, so the similarity results are read
                // until both persons appear.
                var matches = ReadUntil(() => protocols.GetSimilarityResult(byFace), result => result.TotalCount >= 2);
                Assert.Equal(persons.OrderBy(p => p), matches.Items.Select(m => m.Protocol.Id).OrderBy(p => p));
                Assert.All(matches.Items, m => Assert.InRange(m.Similarity, 0.5, 0.95));
                // Each match carries the person's details, so the second person's surname is found
                // among them.
                Assert.Contains(matches.Items, m => m.Protocol.Details.OfType<PersonDetails>().Single().Surname == "Petrov");
            }
            finally
            {
                host.Kill();
                _server.Call(service => service.Stop());
            }
        }

        [Fact]
        public void TheInProcessClientServesPersonsSearchesAndProtocols()
        {
            var example = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("mono",
                "\"" + System.IO.Path.Combine(ServerFixture.Root, "out", "Modules", "FaceRecognition", "InProcessClientExample.exe") + "\" \"" + FacePicture() + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            // Standard output is read to its end before the wait, so a full pipe can't stall the
            // example.
            var output = example.StandardOutput.ReadToEnd();
            Assert.True(example.WaitForExit(60000));
            // The example must exit with code 0, and its output must show each step's marker with
            // no "error".
            Assert.Equal(0, example.ExitCode);
            Assert.Contains("Petrov", output);
            Assert.Contains("search complete", output);
            Assert.Contains("requests: 1", output);
            Assert.Contains("request removed", output);
            Assert.Contains("person removed", output);
            Assert.DoesNotContain("error", output);
        }

        [Fact]
        public void SetupWithAMissingPluginAnswersInvalidLicence()
        {
            // A missing plugin DLL is answered with InvalidLicenceFault and leaves the server not
            // ready.
            Assert.Throws<FaultException<InvalidLicenceFault>>(() => _server.Call(service => service.Setup(EmulatorSetting("NoSuchPlugin.dll"))));
            Assert.Throws<FaultException<ServiceIsNotReadyFault>>(() => _server.Call(service => service.GetServerInfo()));
        }

        [Fact]
        public void SecondCopyExitsAtOnce()
        {
            // Start makes sure the fixture's server is running. A second copy of the same
            // executable must then exit within 10 s while the first keeps running.
            _server.Call(service => service.Start());
            var second = _server.StartServer();
            Assert.True(second.WaitForExit(10000));
            Assert.False(_server.Server.HasExited);
        }
    }

    [Collection("server")]
    public class ServerStartTests
    {
        [Fact]
        public void TheServerEndsWhenItsPortIsTaken()
        {
            // Port 8001 is the control port, and it is bound before the server starts.
            var taken = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 8001);
            // The port may still hold connections of an ended server.
            taken.Server.SetSocketOption(System.Net.Sockets.SocketOptionLevel.Socket, System.Net.Sockets.SocketOptionName.ReuseAddress, true);
            taken.Start();
            try
            {
                // The fixture's constructor waits up to 30 s for "WCF host started", which never
                // comes. The server must then exit on its own, and Dispose kills it only if it is
                // still running.
                using (var fixture = new ServerFixture())
                {
                    Assert.True(fixture.Server.WaitForExit(30000));
                }
            }
            finally
            {
                // In finally, so the port is freed for the later server tests even if the assert
                // fails.
                taken.Stop();
            }
        }
    }
}
