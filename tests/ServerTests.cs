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
    public class ServerTests : IClassFixture<ServerFixture>
    {
        private readonly ServerFixture _server;

        public ServerTests(ServerFixture server)
        {
            _server = server;
        }

        [Fact]
        public void GetServerInfoBeforeSetupAnswersServiceIsNotReady()
        {
            Assert.Throws<FaultException<ServiceIsNotReadyFault>>(() => _server.Call(service => service.GetServerInfo()));
        }

        /// <summary>
        /// A module of the emulator engine on the test database; each test leaves it stopped.
        /// </summary>
        internal static ModuleSetting EmulatorSetting(string pluginDll = "EmuPlugin.dll")
        {
            var setting = new ModuleSetting { MatchListSimilarity = 0.8 };
            setting.ServerSettings.Id = Guid.NewGuid();
            setting.ServerSettings.PluginDll = pluginDll;
            setting.ServerSettings.DBConnectionString = Environment.GetEnvironmentVariable("FACE_RECOGNITION_DB");
            setting.ServerSettings.DBCleanTime = TimeSpan.FromHours(3);
            setting.ServerSettings.SetPluginSettings(new EmuPlugin.PluginSettings { MaxFirPerPerson = 3 });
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
            Assert.Equal(-1, info.MaxFir);
            Assert.Equal(DateTime.MaxValue, info.ValidThru);
            var all = new Criteria { PageInfo = new PageInfo { Index = 0, Size = 1000 } };
            var row = EFRecognitionFactory.CreateDataBaseSetup().Servers.Get(all).Items.Single(s => s.Id == setting.ServerSettings.Id);
            Assert.Equal("FaceRecognitionEmulator", row.Vendor);

            _server.Call(service => service.Stop());
            Assert.Throws<FaultException<ServiceIsNotReadyFault>>(() => _server.Call(service => service.GetServerInfo()));

            _server.Call(service => service.Setup(setting));
            Assert.Equal("FaceRecognitionEmulator", _server.Call(service => service.GetServerInfo()).Vendor);
            _server.Call(service => service.Stop());
        }

        [Fact]
        public void TheDailyCleanRunsAtTheCleanTime()
        {
            var setting = EmulatorSetting();
            var id = setting.ServerSettings.Id;
            EFRecognitionFactory.CreateDataBaseSetup().Servers.Update(new Server { Id = id, Name = "server", Vendor = "vendor", Version = new Version(1, 0) });
            var protocols = EFRecognitionFactory.CreateProtocols(id, null);
            var old = new ProtocolData { Id = Guid.NewGuid(), Timestamp = new DateTime(2000, 1, 1) };
            protocols.Update(old);
            protocols.Update(new ProtocolData { Id = Guid.NewGuid(), Timestamp = new DateTime(2000, 1, 10) });
            setting.ServerSettings.ProtocolsDaysToKeep = 5;
            // The first Setup of a process loads the data model, which takes seconds.
            _server.Call(service => service.Setup(setting));
            setting.ServerSettings.DBCleanTime = DateTime.UtcNow.AddSeconds(8).TimeOfDay;
            _server.Call(service => service.Setup(setting));

            var byId = new Criteria { Filters = new FilterCriterion[] { new IdCriterion { Ids = new[] { old.Id } } }, PageInfo = new PageInfo { Index = 0, Size = 10 } };
            var deadline = DateTime.UtcNow.AddSeconds(30);
            while (protocols.Get(byId).TotalCount > 0 && DateTime.UtcNow < deadline)
            {
                System.Threading.Thread.Sleep(500);
            }
            _server.Call(service => service.Stop());
            Assert.Equal(0, protocols.Get(byId).TotalCount);
        }

        [Fact]
        public void SetupWithAMissingPluginAnswersInvalidLicence()
        {
            Assert.Throws<FaultException<InvalidLicenceFault>>(() => _server.Call(service => service.Setup(EmulatorSetting("NoSuchPlugin.dll"))));
            Assert.Throws<FaultException<ServiceIsNotReadyFault>>(() => _server.Call(service => service.GetServerInfo()));
        }

        [Fact]
        public void SecondCopyExitsAtOnce()
        {
            _server.Call(service => service.Start());
            var second = _server.StartServer();
            Assert.True(second.WaitForExit(10000));
            Assert.False(_server.Server.HasExited);
        }
    }
}
