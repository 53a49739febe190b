/*
 * Tests the data layer's stores, which EFRecognitionFactory creates, against the PostgreSQL
 * database that FACE_RECOGNITION_DB names. xUnit builds a new instance for every test, so the
 * constructor runs once per test: it points the shared connection singleton at that database and
 * writes a server, a camera and a face detector under fresh ids. Each test then creates stores for
 * that server id, writes protocols built by Protocol, and reads them back through Criteria that
 * combine filters, a page and sorts. The database keeps rows from earlier runs and other tests, so
 * the expected counts rely on a store created with a server id seeing only that server's rows.
 */
using System;
using System.Linq;
using Drarerex.FaceRecognition.Common.Facade;
using Drarerex.FaceRecognition.DataBase;
using Drarerex.FaceRecognition.DataBase.EF;
using DRAREREX.Misc;
using Recognition.DataBase.Interface;
using Xunit;

namespace FaceRecognition.Tests
{
    /// <summary>
    /// The data layer through EFRecognitionFactory on the PostgreSQL database that
    /// FACE_RECOGNITION_DB names. Each test works under a server id of its own.
    /// </summary>
    public class DataBaseTests
    {
        /// <summary>
        /// A fresh id per instance keeps each test's rows apart from every other test's rows in the
        /// shared database.
        /// </summary>
        private readonly Guid _serverId = Guid.NewGuid();
        private readonly Guid _detectorId = Guid.NewGuid();

        public DataBaseTests()
        {
            // The factory calls below come after this line. If the variable is unset,
            // GetEnvironmentVariable gives null and that becomes the connection string.
            Singleton<FaceRecognitionConnectionString>.Instance.ConnectionString = Environment.GetEnvironmentVariable("FACE_RECOGNITION_DB");
            var setup = EFRecognitionFactory.CreateDataBaseSetup();
            // Version 1.2 and vendor "vendor" match the templates that Protocol builds, and the
            // EngineCriterion in the first test selects on them.
            setup.Servers.Update(new Server { Id = _serverId, Name = "server", Vendor = "vendor", Version = new Version(1, 2) });
            // The camera's name carries the server id, so
            // ServersCamerasAndDetectorsAreWrittenAndRead can tell this instance's camera from the
            // others through the detector's parent.
            var camera = new Camera { Id = Guid.NewGuid(), Name = "camera " + _serverId, ExtId = "1" };
            setup.Cams.Update(camera);
            // Protocols refer to this detector through ProtocolDetails.FaceCaptureId.
            setup.Detectors.Update(new FaceDetector { Id = _detectorId, Name = "detector", ExtId = "2", Parent = camera });
        }

        /// <summary>
        /// Builds a protocol holding an image, a template and protocol details, with the seed
        /// making each one distinct. For example, seed 2 gives image {2, 1, 2}, template {2, 9} and
        /// confidence 0.2.
        /// </summary>
        internal static ProtocolData Protocol(DateTime time, Guid detectorId, byte seed)
        {
            // The protocol details reuse the protocol's own id, while the image and the template
            // get ids of their own.
            var id = Guid.NewGuid();
            return new ProtocolData
            {
                Id = id,
                Timestamp = time,
                Details = new Details[]
                {
                    new ImageData { Id = Guid.NewGuid(), Image = new byte[] { seed, 1, 2 } },
                    new FirData { Id = Guid.NewGuid(), Data = new byte[] { seed, 9 }, Confidence = seed / 10.0, Vendor = "vendor", Version = new Version(1, 2) },
                    new ProtocolDetails { Id = id, FaceCaptureId = detectorId },
                }
            };
        }

        /// <summary>
        /// Index is the zero-based page number and the rows are sorted by time, oldest first. For
        /// example, Page(1, 2) over three protocols skips the first two and returns the third.
        /// </summary>
        private static Criteria Page(int index, int size, params FilterCriterion[] filters)
        {
            return new Criteria { Filters = filters, PageInfo = new PageInfo { Index = index, Size = size }, Sorts = new SortCriterion[] { new DateTimeSort { Ascending = true } } };
        }

        [Fact]
        public void ProtocolsAreStoredAndReadBackPagedSortedAndFiltered()
        {
            var protocols = EFRecognitionFactory.CreateProtocols(_serverId, null);
            var start = new DateTime(2020, 1, 1, 12, 0, 0);
            // Three protocols one minute apart with seeds 0, 1 and 2, so stored[i] is also the
            // i-th oldest.
            var stored = Enumerable.Range(0, 3).Select(i => Protocol(start.AddMinutes(i), _detectorId, (byte)i)).ToArray();
            foreach (var protocol in stored)
            {
                protocols.Update(protocol);
            }

            // TotalCount counts every protocol that matches, here 3, while Items holds only the
            // requested page.
            var page = protocols.Get(Page(1, 2));
            Assert.Equal(3, page.TotalCount);
            Assert.Equal(stored[2].Id, Assert.Single(page.Items).Id);

            // A time range with only a start is open at the end, and its start is inclusive:
            // stored[1], which lies exactly at start + 1 minute, is returned.
            var read = protocols.Get(Page(0, 10, new TimeRangeCriterion { Start = start.AddMinutes(1) })).Items;
            Assert.Equal(new[] { stored[1].Id, stored[2].Id }, read.Select(p => p.Id));
            Assert.Equal(_detectorId, read[0].Details.OfType<ProtocolDetails>().Single().FaceCaptureId);
            // {1, 9} is the template of seed 1, which shows that read[0] is stored[1] with its
            // details loaded.
            Assert.Equal(new byte[] { 1, 9 }, read[0].Details.OfType<FirData>().Single().Data);

            var photoId = stored[0].Details.OfType<ImageData>().Single().Id;
            // Photos are looked up by the image's own id, not by the protocol's id. Seed 0 gives
            // {0, 1, 2}.
            Assert.Equal(new byte[] { 0, 1, 2 }, Assert.Single(protocols.GetPhotos(new IdCriterion { Ids = new[] { photoId } })).Image);

            // The engine filter matches all three templates, and the ids returned are those of the
            // templates in time order.
            var firs = protocols.GetItemsCompare(Page(0, 10, new EngineCriterion { Vendor = "vendor", Versions = new[] { new Version(1, 2) } }));
            Assert.Equal(3, firs.TotalCount);
            Assert.Equal(stored.Select(p => p.Details.OfType<FirData>().Single().Id), firs.Items.Select(f => f.Id));

            protocols.Remove(stored[0].Id);
            // After Remove, only two protocols match the unremoved filter.
            Assert.Equal(2, protocols.Get(Page(0, 10, new UnremovedCriterion())).TotalCount);
        }
    
        [Fact]
        public void RequestsAreStoredWithSimilarityResultsAndReadBack()
        {
            var protocols = EFRecognitionFactory.CreateProtocols(_serverId, null);
            // The requests store is built over the protocols store, so a similarity result can
            // carry the matched protocol (r.Protocol).
            var requests = EFRecognitionFactory.CreateRequests(_serverId, protocols);
            var found = Enumerable.Range(0, 3).Select(i => Protocol(new DateTime(2020, 2, 1).AddMinutes(i), _detectorId, (byte)i)).ToArray();
            foreach (var protocol in found)
            {
                protocols.Update(protocol);
            }
            var request = Protocol(new DateTime(2020, 2, 2), _detectorId, 7);
            // The request keeps the image and the template of Protocol (the first two details) and
            // swaps its protocol details for request details and a bookmark, both under the
            // request's id.
            request.Details = request.Details.Take(2).Concat(new Details[]
            {
                new RequestDetails { Id = request.Id, Author = "author", Criteria = "<criteria />", State = ESearchState.Completed,
                                     Status = new SearchState { CheckedItems = 3, TotalItems = 3, Duration = TimeSpan.FromSeconds(2) } },
                new Bookmark { Id = request.Id, Comment = "a suspect", Tags = new[] { "hall", "night" } },
            }).ToArray();
            requests.Update(request);

            // Scores 0.9, 0.5 and 0.7 against found[0], found[1] and found[2].
            var results = new[] { 0.9, 0.5, 0.7 }.Select((similarity, i) => new RecognitionResult { ComparisonId = found[i].Id, Similarity = similarity }).ToArray();
            // AddSimilarityResult returns how many results it stored.
            Assert.Equal(3, requests.AddSimilarityResult(request.Id, results));

            // Only this request's results are read, and the minimum of 0.6 drops the 0.5 against
            // found[1].
            var best = requests.GetSimilarityResult(new Criteria
            {
                Filters = new FilterCriterion[] { new IdCriterion { Ids = new[] { request.Id } }, new SimilarityCriterion { Min = 0.6 } },
                PageInfo = new PageInfo { Index = 0, Size = 10 },
            });
            Assert.Equal(2, best.TotalCount);
            Assert.Equal(new[] { 0.9, 0.7 }, best.Items.Select(r => r.Similarity));
            Assert.Equal(new[] { found[0].Id, found[2].Id }, best.Items.Select(r => r.Protocol.Id));

            // The bookmark filter matches on a tag, here "night".
            var read = Assert.Single(requests.Get(Page(0, 10, new BookmarkCriterion { Text = "night" })).Items);
            var details = read.Details.OfType<RequestDetails>().Single();
            Assert.Equal(ESearchState.Completed, details.State);
            Assert.Equal("author", details.Author);
            // FoundItems was never set in the SearchState that was written, yet 3 is expected: the
            // number of similarity results added above.
            Assert.Equal(3, details.Status.FoundItems);
            Assert.Equal(TimeSpan.FromSeconds(2), details.Status.Duration);
            // Tags are sorted before the comparison, so the order in which the store returns them
            // does not matter.
            Assert.Equal(new[] { "hall", "night" }, read.Details.OfType<Bookmark>().Single().Tags.OrderBy(t => t));
            Assert.Empty(requests.Get(Page(0, 10, new BookmarkCriterion { Text = "day" })).Items);
        }

        [Fact]
        public void PagesWithoutADateSortAreRead()
        {
            // No sorts at all. Page 1 of size 2 over three rows must return exactly one row.
            var unsorted = new Criteria { PageInfo = new PageInfo { Index = 1, Size = 2 }, Sorts = new SortCriterion[0] };
            var protocols = EFRecognitionFactory.CreateProtocols(_serverId, null);
            // The same kind of protocol goes through the protocols, users and requests stores.
            // Each store must count only its own three, so the users store must not see the three
            // rows written through the protocols store first.
            foreach (var store in new[] { protocols, EFRecognitionFactory.CreateUsers(_serverId, null), EFRecognitionFactory.CreateRequests(_serverId, protocols) })
            {
                for (byte i = 0; i < 3; i++)
                {
                    store.Update(Protocol(new DateTime(2020, 3, 1).AddMinutes(i), _detectorId, i));
                }
                var page = store.GetItemsCompare(unsorted);
                Assert.Equal(3, page.TotalCount);
                Assert.Single(page.Items);
            }
            // A page of 1000 rows with no sort, large enough to reach this server among the others
            // the database holds.
            var servers = EFRecognitionFactory.CreateDataBaseSetup().Servers.Get(new Criteria { PageInfo = new PageInfo { Index = 0, Size = 1000 }, Sorts = new SortCriterion[0] });
            Assert.Contains(servers.Items, s => s.Id == _serverId);
        }

        [Fact]
        public void ServersCamerasAndDetectorsAreWrittenAndRead()
        {
            var setup = EFRecognitionFactory.CreateDataBaseSetup();
            // Sorts are left unset here, unlike the empty array in the test above.
            var all = new Criteria { PageInfo = new PageInfo { Index = 0, Size = 1000 } };
            var server = setup.Servers.Get(all).Items.Single(s => s.Id == _serverId);
            Assert.Equal("vendor", server.Vendor);
            Assert.Equal(new Version(1, 2), server.Version);

            var detector = setup.Detectors.Get(all).Items.Single(d => d.Id == _detectorId);
            Assert.Equal("detector", detector.Name);
            // The detector's parent is loaded with it, including the camera name that carries this
            // server id.
            Assert.Equal("camera " + _serverId, detector.Parent.Name);
            Assert.Contains(setup.Cams.Get(all).Items, c => c.Id == detector.Parent.Id);
        }

        [Fact]
        public void CleanRemovesByDaysAndByCount()
        {
            var protocols = EFRecognitionFactory.CreateProtocols(_serverId, null);
            // Cleaning by days counts back from this server's newest protocol, whatever other
            // servers hold.
            var newest = new DateTime(2100, 1, 10);
            // A second instance adds its own server, camera and detector. Its one protocol is 30
            // days newer than this server's newest; cleaning by days counted from that protocol
            // would remove all of this server's protocols.
            var other = new DataBaseTests();
            EFRecognitionFactory.CreateProtocols(other._serverId, null).Update(Protocol(newest.AddDays(30), other._detectorId, 9));
            // Five protocols at newest, -2, -4, -6 and -8 days, so stored[0] is the newest.
            var stored = Enumerable.Range(0, 5).Select(i => Protocol(newest.AddDays(-2 * i), _detectorId, (byte)i)).ToArray();
            foreach (var protocol in stored)
            {
                protocols.Update(protocol);
            }
            var all = Page(0, 10);

            protocols.Clean(5, EDeepFlag.Day);
            // Five days back from the newest keeps the protocols at 0, -2 and -4 days and removes
            // those at -6 and -8. The ascending read returns stored[2], stored[1], stored[0],
            // hence the Reverse.
            Assert.Equal(stored.Take(3).Select(p => p.Id).Reverse(), protocols.Get(all).Items.Select(p => p.Id));

            protocols.Clean(2, EDeepFlag.Count);
            // Cleaning by count with 2 is expected to leave only stored[0], the newest.
            Assert.Equal(new[] { stored[0].Id }, protocols.Get(all).Items.Select(p => p.Id));
            // Of the five protocols' image ids, at most one image is still returned, so the images
            // of cleaned protocols are gone too.
            Assert.Empty(protocols.GetPhotos(new IdCriterion { Ids = stored.Select(p => p.Details.OfType<ImageData>().Single().Id).ToArray() }).Skip(1));
        }
    }
}
