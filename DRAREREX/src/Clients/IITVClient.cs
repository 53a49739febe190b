using System;

namespace DRAREREX.Clients.Interface
{
    /// <summary>
    /// The client that serves one host object, known by its type, id and name.
    /// </summary>
    public interface IITVClient : IDisposable
    {
        string Type { get; }
        string Id { get; }
        string Name { get; }
    }
}
