using System;
using System.Linq;
using System.Reflection;

namespace DRAREREX.IIDK
{
    /// <summary>
    /// Creates the connector of the host's IIDK connector library, found beside the modules.
    /// </summary>
    public static class IntellectConnectorLoader
    {
        private const string CONNECTOR_ASSEMBLY = "IntellectConnector";

        public static IIntellectConnector Create()
        {
            var type = Assembly.Load(CONNECTOR_ASSEMBLY).GetExportedTypes().First(t => !t.IsAbstract && typeof(IIntellectConnector).IsAssignableFrom(t));
            return (IIntellectConnector)Activator.CreateInstance(type);
        }
    }
}
