/*
 * Forwards recognition calls to IRecognitionService through a WCF proxy that rebuilds itself after
 * a fault. Setup sends the settings and then Start, each with retries. Channel add and remove
 * calls and GetServerInfo are not retried. Dispose asks the server to stop, ignores any failure,
 * then disposes the base.
 */
using System;
using System.ServiceModel;
using System.Threading;
using Drarerex.FaceService.Contract.FaceExceptions;
using DRAREREX.Clients.Implementation;
using Drarerex.FaceRecognition.Common.Facade;
using Drarerex.Wcf.Helpers;
using Recognition.Setting;
using WCFRecognitionServer.WCF;

namespace FaceRecognitionProxy.Client
{
    class DRAREREXRecognitionClient : DRAREREXClient
    {
        public void Setup(ModuleSetting settings)
        {
            // If Setup fails on all ten attempts its exception propagates, and Start is never
            // sent.
            safeAction(() => _server.GetServer().Setup(settings));
            safeAction(() => _server.GetServer().Start());
        }

        readonly WCFProxyClient<IRecognitionService> _server = new WCFProxyClient<IRecognitionService>();

        public override void Dispose()
        { try { _server.GetServer().Stop(); }catch { }
            base.Dispose();
        }

        public void RemoveFaceChannel(Guid id)
        {
            _server.GetServer().RemoveFaceChannel(id);
        }

        public void AddFaceChannel(FaceChannel channel)
        {
            _server.GetServer().AddFaceChannel(channel);
        }

        const int TRY_COUNT = 10;

        const int DELAY_MILLISECONDS = 500;

        void safeAction(Action action)
        {
            // Up to 10 attempts, 500 ms apart, so a server that stays down fails after nine sleeps
            // (about 4.5 s) with the last exception. A licence fault is rethrown on the first
            // attempt.
            for (var i = 0; i < TRY_COUNT; i++)
            {
                try
                {
                    action.Invoke();
                }
                catch (FaultException<InvalidLicenceFault>)
                {
                    throw;
                }catch(Exception)
                {
                    if (i == TRY_COUNT-1)
                        throw;
                    Thread.Sleep(DELAY_MILLISECONDS);
                    continue;
                }
                break;
            }
        }

        public RecognitionServerInfo GetServerInfo()
        {
            var info = _server.GetServer().GetServerInfo();
            // new Version throws if the server's version text cannot be parsed, for example "abc".
            return new RecognitionServerInfo
            {
                MaxFirs = info.MaxFir,
                Vendor = info.Vendor,
                Version = new Version(info.Version),
                ValidThru = info.ValidThru
            };
        }
    }
}
