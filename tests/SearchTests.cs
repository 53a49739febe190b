/*
 * Tests the started server's face search service against protocols stored for an emulator module.
 * StoredProtocols sets up the module, keeps its setting in _setting, registers a camera and a
 * detector, and writes three protocols, each with an emulator template. Search creates a photo
 * search request, and Completed polls the request's status through ReadUntil until it reads
 * Completed. The tests then read faces, requests, bookmarks, categories and photos back through
 * the fixture's Search channel. Each test stops the module in finally, so the next Setup starts
 * from a stopped server.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using Drarerex.FaceRecognition.Common.Facade;
using Drarerex.FaceRecognition.DataBase.EF;
using Drarerex.FaceService.Contract;
using Drarerex.FaceService.Contract.FaceExceptions;
using Drarerex.FaceService.Contract.FaceMetadata;
using Drarerex.FaceService.Contract.Options;
using Drarerex.FaceService.Contract.RequestCriteria;
using Drarerex.FaceService.Contract.RequestFilters;
using Drarerex.FaceService.Contract.Requests;
using Xunit;
using Category = Drarerex.FaceService.Contract.FaceMetadata.Category;
using Request = Drarerex.FaceService.Contract.Request;
using RequestState = Drarerex.FaceService.Contract.RequestState;

namespace FaceRecognition.Tests
{
    /// <summary>
    /// The face search service of the started server, over protocols of an emulator module.
    /// </summary>
    public partial class ServerTests
    {
        /// <summary>
        /// All four metadata kinds are requested, so each face carries its similarity, protocol
        /// time, photo and category for the assertions.
        /// </summary>
        private static readonly MetadataTypes[] ALL_METADATA = { MetadataTypes.Similarity, MetadataTypes.Protocol, MetadataTypes.FullImage, MetadataTypes.Category };

        /// <summary>
        /// Set by StoredProtocols; a later test uses its server id to store a request directly.
        /// </summary>
        private Recognition.Setting.ModuleSetting _setting;

        /// <summary>
        /// Sets up an emulator module and stores three protocols with emulator templates for it.
        /// </summary>
        private Guid[] StoredProtocols()
        {
            var setting = _setting = EmulatorSetting();
            // The module is set up before any data is written for its server id.
            _server.Call(service => service.Setup(setting));
            var protocols = EFRecognitionFactory.CreateProtocols(setting.ServerSettings.Id, null);
            var camera = new Camera { Id = Guid.NewGuid(), Name = "camera", ExtId = "2" };
            var detector = new FaceDetector { Id = Guid.NewGuid(), Name = "capture", ExtId = "2.1", Parent = camera };
            // The camera is stored before the detector that names it as parent.
            EFRecognitionFactory.CreateDataBaseSetup().Cams.Update(camera);
            EFRecognitionFactory.CreateDataBaseSetup().Detectors.Update(detector);
            // Times start at 2021-03-01 00:00 and step one minute per protocol (00:00, 00:01,
            // 00:02), so every time is distinct for the time sort.
            return Enumerable.Range(0, 3).Select(i =>
            {
                var protocol = DataBaseTests.Protocol(new DateTime(2021, 3, 1).AddMinutes(i), detector.Id, (byte)i);
                // Drops whatever FirData the helper built and adds a single emulator template,
                // keeping all other details.
                protocol.Details = protocol.Details.Where(d => !(d is FirData)).Concat(new Details[]
                {
                    // A protocol's template takes the protocol's id, as the engine gives it.
                    new FirData { Id = protocol.Id, Data = new byte[] { 1 }, Vendor = "FaceRecognitionEmulator", Version = new Version(1, 0) }
                }).ToArray();
                protocols.Update(protocol);
                return protocol.Id;
            }).ToArray();
        }

        /// <summary>
        /// A threshold of 0 keeps every face, whatever its similarity.
        /// </summary>
        private Request Search(string author, byte[] photo, double threshold = 0)
        {
            var request = new ProtocolSearch
            {
                Uid = Guid.NewGuid(),
                Author = author,
                Criteria = new Criterion[] { new PhotoPattern { Value = new FacePhoto { Image = photo } }, new SimilarityThreshold { Value = threshold } },
            };
            // Create only starts the search, so callers wait with Completed before reading
            // results.
            _server.Search(service => service.Create(request));
            return request;
        }

        /// <summary>
        /// Reads a value every 200 ms, for up to 10 s, until it is done.
        /// </summary>
        internal static T ReadUntil<T>(Func<T> read, Func<T, bool> done)
        {
            // The first read has no delay, and at most 50 more follow, 200 ms apart. The last
            // value is returned even if it never satisfies done, which leaves the failure to the
            // caller's asserts.
            var value = read();
            for (var i = 0; i < 50 && !done(value); i++)
            {
                Thread.Sleep(200);
                value = read();
            }
            return value;
        }

        private RequestStatus Completed(Guid requestId)
        {
            // On timeout the returned status isn't Completed, and the caller's assert reports it.
            return ReadUntil(() => _server.Search(service => service.GetStatus(requestId)), status => status.State == RequestState.Completed);
        }

        [Fact]
        public void APhotoSearchFindsTheProtocolsWithTheirPhotos()
        {
            var protocols = StoredProtocols();
            try
            {
                var request = Search("author", System.IO.File.ReadAllBytes(FacePicture()));
                var status = Completed(request.Uid);
                Assert.Equal(RequestState.Completed, status.State);
                // With a threshold of 0, all three stored protocols count as found.
                Assert.Equal(3, status.TotalFoundFaces);

                var found = _server.Search(service => service.GetFaces(request.Uid, ALL_METADATA, 0, 10, null, null));
                Assert.False(found.IsIncomplete);
                // The ids are compared sorted because the result order follows similarity, not
                // storage.
                Assert.Equal(protocols.OrderBy(p => p), found.Faces.Select(f => f.Uid).OrderBy(p => p));
                var similarities = found.Faces.Select(f => f.Metadata.OfType<Similarity>().Single().Value).ToList();
                Assert.All(similarities, s => Assert.InRange(s, 0.5, 0.95));
                // Without sort options the faces come by descending similarity.
                Assert.Equal(similarities.OrderByDescending(s => s), similarities);
                var photo = found.Faces[0].Metadata.OfType<FacePhoto>().Single();
                // The first face's photo uid, fetched through GetPhotos, must return the same
                // image bytes.
                Assert.Equal(photo.Image, Assert.Single(_server.Search(service => service.GetPhotos(new[] { photo.Uid }))).Image);
            }
            finally
            {
                _server.Call(service => service.Stop());
            }
        }

        [Fact]
        public void FacesAndRequestsArePagedSortedAndFiltered()
        {
            StoredProtocols();
            try
            {
                var photo = System.IO.File.ReadAllBytes(FacePicture());
                // Authors are created as "beta" then "alpha", the reverse of alphabetical order,
                // so sorting by author visibly reorders them.
                var first = Search("beta", photo);
                var second = Search("alpha", photo);
                Completed(first.Uid);
                Completed(second.Uid);

                // The emulator's similarities may tie, so the paging is checked on the protocols' distinct times.
                var all = _server.Search(service => service.GetFaces(first.Uid, ALL_METADATA, 0, 10, new FaceSortOptions { Criteria = FaceSortCriteria.Similarity, FaceOrder = SortOrder.Ascending }, null));
                var similarities = all.Faces.Select(f => f.Metadata.OfType<Similarity>().Single().Value).ToList();
                Assert.Equal(similarities.OrderBy(s => s), similarities);
                var byTimeOrder = new FaceSortOptions { Criteria = FaceSortCriteria.Time, FaceOrder = SortOrder.Descending };
                var byTime = _server.Search(service => service.GetFaces(first.Uid, ALL_METADATA, 0, 10, byTimeOrder, null));
                var times = byTime.Faces.Select(f => f.Metadata.OfType<Drarerex.FaceService.Contract.FaceMetadata.Protocol>().Single().Time).ToList();
                Assert.Equal(times.OrderByDescending(t => t), times);
                // Page index 1 with size 2 over three faces holds only the third face, while the
                // filtered count still reports all 3.
                var page = _server.Search(service => service.GetFaces(first.Uid, ALL_METADATA, 1, 2, byTimeOrder, null));
                Assert.Equal(3, page.TotalFilteredFaceCount);
                Assert.Equal(byTime.Faces[2].Uid, Assert.Single(page.Faces).Uid);

                // Min sits just above the lowest similarity, so only strictly higher ones pass:
                // with 0.6, 0.7 and 0.7, the two faces at 0.7 remain.
                var range = new FaceFilterOptions { Filters = new FaceFilter[] { new SimilarityRange { Min = similarities[0] + 0.0001 } } };
                Assert.Equal(all.Faces.Where((f, i) => similarities[i] > similarities[0]).Select(f => f.Uid).OrderBy(u => u),
                             _server.Search(service => service.GetFaces(first.Uid, ALL_METADATA, 0, 10, null, range)).Faces.Select(f => f.Uid).OrderBy(u => u));

                // A ten-minute window around now covers both fresh requests, and a page of 2
                // sorted by author ascending puts "alpha" (second) first.
                var byAuthor = _server.Search(service => service.GetRequests(0, 2, new RequestSortOptions { Criteria = RequestSortCriteria.Author, Order = SortOrder.Ascending },
                    new RequestFilterOptions { Filters = new RequestFilter[] { new PeriodRequestFilter { From = DateTime.UtcNow.AddMinutes(-5), To = DateTime.UtcNow.AddMinutes(5) } } }));
                Assert.Equal(new[] { second.Uid, first.Uid }, byAuthor.Requests.Select(r => r.Uid));
                Assert.Equal(new[] { "alpha", "beta" }, byAuthor.Requests.Select(r => r.Author));
                Assert.Equal(RequestState.Completed, byAuthor.Requests[0].Status.State);
                // A request's criteria come back with the photo pattern first, as Search sent
                // them.
                Assert.IsType<PhotoPattern>(byAuthor.Requests[0].Criteria[0]);

                // A stored request without details, whose search isn't running, has no status.
                var undetailed = DataBaseTests.Protocol(new DateTime(2021, 3, 2), Guid.Empty, 0);
                // Keeping only the first detail leaves a request without the rest of its details.
                undetailed.Details = undetailed.Details.Take(1).ToArray();
                // Written through the requests repository directly, so no search ever runs for it.
                EFRecognitionFactory.CreateRequests(_setting.ServerSettings.Id, EFRecognitionFactory.CreateProtocols(_setting.ServerSettings.Id, null)).Update(undetailed);
                // The March 2021 window matches only this stored request, not the ones created
                // now, hence Single.
                var period = new RequestFilterOptions { Filters = new RequestFilter[] { new PeriodRequestFilter { From = new DateTime(2021, 3, 1), To = new DateTime(2021, 3, 3) } } };
                Assert.Null(Assert.Single(_server.Search(service => service.GetRequests(0, 10, null, period)).Requests).Status);
            }
            finally
            {
                _server.Call(service => service.Stop());
            }
        }

        [Fact]
        public void BookmarksAndCategoriesStickAndDeleteRemovesARequest()
        {
            StoredProtocols();
            try
            {
                var request = Search("author", System.IO.File.ReadAllBytes(FacePicture()));
                Completed(request.Uid);
                // The filter selects requests whose bookmark text matches "lobby".
                var bookmarked = new RequestFilterOptions { Filters = new RequestFilter[] { new BookmarkRequestFilter { SearchText = "lobby" } } };

                _server.Search(service => service.SetBookmark(request.Uid, new[] { "lobby", "night" }, "a suspect"));
                var marked = Assert.Single(_server.Search(service => service.GetRequests(0, 10, null, bookmarked)).Requests);
                Assert.Equal("a suspect", marked.Bookmark.Comment);
                _server.Search(service => service.DeleteBookmark(request.Uid));
                Assert.Empty(_server.Search(service => service.GetRequests(0, 10, null, bookmarked)).Requests);

                // The second face is picked for the category round trip.
                var face = _server.Search(service => service.GetFaces(request.Uid, ALL_METADATA, 0, 10, null, null)).Faces[1];
                var category = Guid.NewGuid();
                _server.Search(service => service.SetMetadata(face.Uid, new Category { Uid = category }));
                // Waits until exactly one face is reported in a category.
                var categorized = Assert.Single(FacesInCategories(request.Uid, 1));
                Assert.Equal(category, categorized.Metadata.OfType<Category>().Single().Uid);
                _server.Search(service => service.RemoveMetadata(face.Uid, category));
                // After removal, waits until no face is left in a category.
                Assert.Empty(FacesInCategories(request.Uid, 0));

                _server.Search(service => service.Delete(new[] { request.Uid }));
                // The deleted request must be missing from the first 100 requests.
                Assert.DoesNotContain(_server.Search(service => service.GetRequests(0, 100, null, null)).Requests, r => r.Uid == request.Uid);
            }
            finally
            {
                _server.Call(service => service.Stop());
            }
        }

        /// <summary>
        /// SetMetadata and RemoveMetadata queue the protocol's update without waiting for it, so the
        /// category filter is read until it gives the expected count.
        /// </summary>
        private Face[] FacesInCategories(Guid requestId, int count)
        {
            var inCategories = new FaceFilterOptions { Filters = new FaceFilter[] { new FromCategories() } };
            // Returns the last read even if the count is never reached, so the caller's assert
            // reports the mismatch.
            return ReadUntil(() => _server.Search(service => service.GetFaces(requestId, ALL_METADATA, 0, 10, null, inCategories)).Faces, faces => faces.Length == count);
        }

        [Fact]
        public void ASearchWithABadPhotoAnswersRequestFault()
        {
            StoredProtocols();
            try
            {
                // Three bytes aren't an image, so Create answers with a typed RequestFault.
                Assert.Throws<FaultException<RequestFault>>(() => Search("author", new byte[] { 1, 2, 3 }));
            }
            finally
            {
                _server.Call(service => service.Stop());
            }
        }

        [Fact]
        public void SourceDescriptorsListTheChannels()
        {
            // Only Setup is needed here, without stored protocols, since the test checks channels
            // alone.
            _server.Call(service => service.Setup(EmulatorSetting()));
            try
            {
                var channel = Channel("2.9");
                _server.Call(service => service.AddFaceChannel(channel));
                var source = Assert.Single(_server.Search(service => service.GetSourceDescriptors()));
                // A source descriptor's uid is the channel's id.
                Assert.Equal(channel.Id, source.Uid);
                Assert.Equal("camera 2", source.Name);
                // The camera's target id takes the capture's place, for the web site to show the camera.
                Assert.EndsWith(":2:2", source.ConnectionString);
            }
            finally
            {
                _server.Call(service => service.Stop());
            }
        }

        internal static string FacePicture()
        {
            var file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid() + ".jpg");
            Assert.True(IntellectCore.Run("--image", file, "searched").WaitForExit(20000));
            return file;
        }
    }
}
