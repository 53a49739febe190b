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
        private static readonly MetadataTypes[] ALL_METADATA = { MetadataTypes.Similarity, MetadataTypes.Protocol, MetadataTypes.FullImage, MetadataTypes.Category };

        /// <summary>
        /// Sets up an emulator module and stores three protocols with emulator templates for it.
        /// </summary>
        private Guid[] StoredProtocols()
        {
            var setting = EmulatorSetting();
            _server.Call(service => service.Setup(setting));
            var protocols = EFRecognitionFactory.CreateProtocols(setting.ServerSettings.Id, null);
            var camera = new Camera { Id = Guid.NewGuid(), Name = "camera", ExtId = "2" };
            var detector = new FaceDetector { Id = Guid.NewGuid(), Name = "capture", ExtId = "2.1", Parent = camera };
            EFRecognitionFactory.CreateDataBaseSetup().Cams.Update(camera);
            EFRecognitionFactory.CreateDataBaseSetup().Detectors.Update(detector);
            return Enumerable.Range(0, 3).Select(i =>
            {
                var protocol = DataBaseTests.Protocol(new DateTime(2021, 3, 1).AddMinutes(i), detector.Id, (byte)i);
                protocol.Details = protocol.Details.Where(d => !(d is FirData)).Concat(new Details[]
                {
                    // A protocol's template takes the protocol's id, as the engine gives it.
                    new FirData { Id = protocol.Id, Data = new byte[] { 1 }, Vendor = "FaceRecognitionEmulator", Version = new Version(1, 0) }
                }).ToArray();
                protocols.Update(protocol);
                return protocol.Id;
            }).ToArray();
        }

        private Request Search(string author, byte[] photo, double threshold = 0)
        {
            var request = new ProtocolSearch
            {
                Uid = Guid.NewGuid(),
                Author = author,
                Criteria = new Criterion[] { new PhotoPattern { Value = new FacePhoto { Image = photo } }, new SimilarityThreshold { Value = threshold } },
            };
            _server.Search(service => service.Create(request));
            return request;
        }

        private RequestStatus Completed(Guid requestId)
        {
            var status = _server.Search(service => service.GetStatus(requestId));
            for (var i = 0; i < 50 && status.State != RequestState.Completed; i++)
            {
                Thread.Sleep(200);
                status = _server.Search(service => service.GetStatus(requestId));
            }
            return status;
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
                Assert.Equal(3, status.TotalFoundFaces);

                var found = _server.Search(service => service.GetFaces(request.Uid, ALL_METADATA, 0, 10, null, null));
                Assert.False(found.IsIncomplete);
                Assert.Equal(protocols.OrderBy(p => p), found.Faces.Select(f => f.Uid).OrderBy(p => p));
                var similarities = found.Faces.Select(f => f.Metadata.OfType<Similarity>().Single().Value).ToList();
                Assert.All(similarities, s => Assert.InRange(s, 0.5, 0.95));
                Assert.Equal(similarities.OrderByDescending(s => s), similarities);
                var photo = found.Faces[0].Metadata.OfType<FacePhoto>().Single();
                Assert.Equal(photo.Image, Assert.Single(_server.Search(service => service.GetPhotos(new[] { photo.Uid }))).Image);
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
