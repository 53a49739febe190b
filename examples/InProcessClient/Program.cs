// Example: the in-process recognition client over a recognition module with the emulator engine.
//   mono out/Modules/FaceRecognition/InProcessClientExample.exe <photo.jpg>
// with FACE_RECOGNITION_DB naming the database. Each call answers through an event, printed here.
using System;
using System.IO;
using System.Linq;
using Drarerex.FaceRecognition.Common.Facade;
using DRAREREX.Misc;
using Recognition.Setting;
using RecognitionServer.DrarerexClient;
using RecognitionServer.Helpers;
using RecognitionServer.Implementation;

internal static class Program
{
    /// <summary>
    /// The name registered with RegisterClient and passed as the first argument of every request
    /// below.
    /// </summary>
    private const string CLIENT = "example";

    private static void Main(string[] args)
    {
        var setting = new ModuleSetting { MatchListSimilarity = 0.5 };
        setting.ServerSettings.Id = Guid.NewGuid();
        setting.ServerSettings.PluginDll = "EmuPlugin.dll";
        // If FACE_RECOGNITION_DB is unset, this is null.
        setting.ServerSettings.DBConnectionString = Environment.GetEnvironmentVariable("FACE_RECOGNITION_DB");
        // The engine's default settings, from its settings DLL beside the plug-in.
        var plugins = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FacePlugins");
        // Indexing with [0] takes the first settings instance found and fails if the DLL yields
        // none.
        setting.ServerSettings.SetPluginSettings(new PluginLoader(plugins, true).GetPluginInstances<RecognitionContracts.IPluginSettings>("EmuPluginSettings.dll")[0]);
        var module = new RecognitionModule(new DummyLog()) { Settings = setting };
        var client = new RecognitionServerDRAREREXClient("FACE_SERVER", "1", "example", module);
        client.OnError += (s, e) => Console.WriteLine("error: " + e.Data.Error.Message);
        client.Activated = true;
        client.RegisterClient(CLIENT);
        // The photo path is required; with no argument, args[0] throws IndexOutOfRangeException.
        var photo = File.ReadAllBytes(args[0]);
        // The same first page, of at most ten items, is asked for by every listing below.
        var page = new DataRequest { Page = new PageInfo { Index = 0, Size = 10 } };

        // The person's Guid is made here, so it can be given to RemovePerson at the end.
        var person = new ProtocolData { Id = Guid.NewGuid(), Timestamp = DateTime.UtcNow };
        person.AddDetail(new ImageData { Image = photo });
        person.AddDetail(new PersonDetails { Name = "Ivan", Surname = "Petrov" });
        var modified = wait<GuidInfo>(h => client.OnPersonModified += h, () => client.UpdatePerson(CLIENT, person));
        Console.WriteLine("person modified: " + modified.Id);
        var persons = wait<GetResultInfo>(h => client.OnPersons += h, () => client.GetPersons(CLIENT, page));
        // Single() throws if a listed person has no PersonDetails or more than one.
        Console.WriteLine("persons: " + string.Join(", ", persons.Result.Items.Select(p => p.Id + " " + p.Details.OfType<PersonDetails>().Single().Surname)));

        // The caller picks the request id, so the same id can fetch the search's results, cancel
        // it and remove it.
        var requestId = Guid.NewGuid();
        var complete = wait<GuidInfo>(h => client.OnSearchComplete += h, () => client.RequestSearch(CLIENT, requestId, photo, 0, page));
        Console.WriteLine("search complete: " + complete.Id);
        var requests = wait<GetResultInfo>(h => client.OnRequests += h, () => client.GetRequests(CLIENT, page));
        Console.WriteLine("requests: " + requests.Result.TotalCount);
        var found = wait<SearchResultInfo>(h => client.OnRequestResult += h, () => client.GetRequestResult(CLIENT, requestId, page));
        Console.WriteLine("request result: " + found.Result.TotalCount + " protocols");
        var protocols = wait<GetResultInfo>(h => client.OnProtocols += h, () => client.GetProtocols(CLIENT, page));
        Console.WriteLine("protocols: " + protocols.Result.TotalCount);
        // Items[0] would throw on an empty page, so the protocol result is only asked for when one
        // exists.
        if (protocols.Result.Items.Length > 0)
        {
            var matches = wait<SearchResultInfo>(h => client.OnProtocolResult += h, () => client.GetProtocolResult(CLIENT, protocols.Result.Items[0].Id, page));
            Console.WriteLine("protocol result: " + matches.Result.TotalCount + " persons");
        }

        // CancelSearch is the one call here that is not routed through wait, so nothing waits for
        // an answer to it.
        client.CancelSearch(requestId);
        var removed = wait<GuidInfo>(h => client.OnRequestRemoved += h, () => client.RemoveRequest(CLIENT, requestId));
        Console.WriteLine("request removed: " + removed.Id);
        var gone = wait<GuidInfo>(h => client.OnPersonRemoved += h, () => client.RemovePerson(CLIENT, person.Id));
        Console.WriteLine("person removed: " + gone.Id);
        client.Dispose();
    }

    /// <summary>
    /// Subscribes to the event, runs the call and waits for the event's data.
    /// </summary>
    private static T wait<T>(Action<ContainingEventHandler<T>> subscribe, Action call)
    {
        // A new SyncCall per call keeps the answers of different calls apart.
        var sync = new SyncCall<T>();
        // The handler is subscribed before the call runs, so an answer raised during the call
        // itself is not missed.
        subscribe(sync.OnCallComplete);
        return sync.Call(call);
    }
}
