/*
 * Builds and caches a WCF channel for contract T on the first client endpoint in the
 * system.serviceModel/client section. GetServer returns the cached channel while it is not
 * faulted; otherwise it closes or aborts the factory and builds a new one. Callers should
 * therefore fetch the channel on each use rather than hold it. A Faulted event on the factory
 * clears the cached channel, which forces a rebuild on the next call.
 */
using System;
using System.Configuration;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Configuration;

namespace Drarerex.Wcf.Helpers
{
    /// <summary>
    /// WCF service client.
    /// </summary>
    /// <typeparam name="T">Service contact.</typeparam>
    public class WCFProxyClient<T>
    {
        public WCFProxyClient()
        {
            //receives name of service endpoint
            var section = ConfigurationManager.GetSection(SECTION_NAME) as ClientSection;
            // The first endpoint is used whatever its contract. A missing section or an empty
            // endpoint list throws NullReferenceException here.
            _endPointName = section.Endpoints.Cast<ChannelEndpointElement>().FirstOrDefault().Name;
        }

        private void createproxy()
        {
            _proxy = new ChannelFactory<T>(_endPointName);
            _proxy.Faulted += new EventHandler(_proxy_Faulted);
            _proxy.Open();
            _server = _proxy.CreateChannel();
        }

        private void _proxy_Faulted(object sender, EventArgs e)
        {
            _server = default(T);
        }

        private void destroyProxy()
        {
            try
            {

                if (_proxy != null)
                {
                    if (_proxy.State != CommunicationState.Faulted)
                        _proxy.Close();
                    else
                        _proxy.Abort();
                }
            }
            catch (Exception)
            {
                // A Close that throws is followed by Abort. The finally block clears both fields,
                // so createproxy always starts from nothing.
                _proxy.Abort();
            }
            finally
            {
                _proxy = null;
                _server = default(T);
            }
        }

        private bool isProxyValid()
        {
            // When the channel is a communication object, its own state decides. Otherwise the
            // factory must be Opened.
            var communicationObject = _server as ICommunicationObject;
            if (communicationObject != null)
                return communicationObject.State != CommunicationState.Faulted;

            return _proxy != null && _proxy.State == CommunicationState.Opened;
        }

        public T GetServer()
        {
            //проверяем корректность прокси-объекта
            if (_server != null && isProxyValid())
                return _server;

            destroyProxy();
            createproxy();

            return _server;
        }
        
        private const string SECTION_NAME = "system.serviceModel/client";
        private ChannelFactory<T> _proxy = null;
        private T _server = default(T);
        private readonly string _endPointName;
    }
}
