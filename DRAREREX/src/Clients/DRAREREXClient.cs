/*
 * Holds the type, id and name that identify the client of one host object, with a Dispose that
 * subclasses can override.
 */
using DRAREREX.Clients.Interface;

namespace DRAREREX.Clients.Implementation
{
    public class DRAREREXClient : IITVClient
    {
        public DRAREREXClient()
        {
        }

        public DRAREREXClient(string type, string id, string name)
        {
            Create(type, id, name);
        }

        public string Type { get; private set; }
        public string Id { get; private set; }
        public string Name { get; private set; }

        /// <summary>
        /// Can be called after either constructor; a later call replaces all three values.
        /// </summary>
        public void Create(string type, string id, string name)
        {
            Type = type;
            Id = id;
            Name = name;
        }

        public virtual void Dispose()
        {
        }
    }
}
