// Stand-in for the reporting web site: a console program that uses the recognition server's face
// search service as the site's search-by-photo page does.
//   ReportingSite <photo.jpg> [author]
// creates a photo search, polls its status until it ends, lists the requests, reads the found
// faces and the first face's photo, and bookmarks the search.
//   ReportingSite --configuration
// hosts the site's configuration service (address in ReportingSite.exe.config) and prints the
// plug-in configurations that the web proxy applies, until ended.
using System;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using Drarerex.FaceService.Contract;
using Drarerex.FaceService.Contract.FaceMetadata;
using Drarerex.FaceService.Contract.Options;
using Drarerex.FaceService.Contract.RequestCriteria;
using Drarerex.FaceService.Contract.Requests;
using WCFRecognitionServer.Interfaces;

namespace ReportingStandIn
{
    internal static class ReportingSite
    {
        private static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: ReportingSite <photo.jpg> [author] | ReportingSite --configuration");
                return 2;
            }
            if (args[0] == "--configuration")
            {
                using (var host = new ServiceHost(typeof(ConfigurationService)))
                {
                    host.Open();
                    Console.WriteLine("configuration service open");
                    Thread.Sleep(Timeout.Infinite);
                }
            }
            var service = new ChannelFactory<IFaceService>("faces").CreateChannel();
            var request = new ProtocolSearch
            {
                Uid = Guid.NewGuid(),
                Author = args.Length > 1 ? args[1] : Environment.UserName,
                Criteria = new Criterion[] { new PhotoPattern { Value = new FacePhoto { Image = File.ReadAllBytes(args[0]) } } },
            };
            service.Create(request);
            Console.WriteLine("search " + request.Uid);

            var status = service.GetStatus(request.Uid);
            while (status.State == RequestState.Executing)
            {
                Console.WriteLine("checked {0} of {1}, found {2}", status.CheckedFaces, status.TotalFaces, status.TotalFoundFaces);
                Thread.Sleep(500);
                status = service.GetStatus(request.Uid);
            }
            Console.WriteLine("{0}: {1} faces found in {2}", status.State, status.TotalFoundFaces, status.Duration);

            var requests = service.GetRequests(0, 10, new RequestSortOptions { Criteria = RequestSortCriteria.DateTime, Order = SortOrder.Descending }, null);
            Console.WriteLine("{0} requests", requests.TotalCount);
            foreach (var listed in requests.Requests)
            {
                Console.WriteLine("  {0} {1} by {2}: {3}", listed.Uid, listed.StartTime, listed.Author, listed.Status.State);
            }

            var metadata = new[] { MetadataTypes.Similarity, MetadataTypes.Protocol, MetadataTypes.Cropping };
            var faces = service.GetFaces(request.Uid, metadata, 0, 20, new FaceSortOptions { Criteria = FaceSortCriteria.Similarity, FaceOrder = SortOrder.Descending }, null);
            Console.WriteLine("{0} faces", faces.TotalFilteredFaceCount);
            foreach (var face in faces.Faces)
            {
                var protocol = face.Metadata.OfType<Protocol>().Single();
                Console.WriteLine("  {0} similarity {1:F2} at {2} on channel {3}", face.Uid, face.Metadata.OfType<Similarity>().Single().Value, protocol.Time, protocol.Camera);
            }
            var photo = faces.Faces.SelectMany(f => f.Metadata.OfType<FacePhoto>()).FirstOrDefault();
            if (photo != null)
            {
                Console.WriteLine("photo {0}: {1} bytes", photo.Uid, service.GetPhotos(new[] { photo.Uid }).Single().Image.Length);
            }

            service.SetBookmark(request.Uid, new[] { "stand-in" }, "searched by the reporting site stand-in");
            Console.WriteLine("bookmarked");
            return 0;
        }
    }

    /// <summary>
    /// Prints what the web proxy applies.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class ConfigurationService : IConfigurationService
    {
        public void Apply(string pluginName, DRAREREX.Reporting.Plugin.Settings.PluginConfiguration configuration)
        {
            var servers = (configuration as DRAREREX.Reporting.FacePlugin.Settings.FaceConfiguration)?.Servers ?? new DRAREREX.Reporting.FacePlugin.Models.Api.Server[0];
            Console.WriteLine("Apply({0}): {1}", pluginName, string.Join(", ", servers.Select(server => server.Address + " " + server.Id)));
        }
    }
}
