using System.ServiceModel;
using Drarerex.FaceService.Contract.FaceExceptions;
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
