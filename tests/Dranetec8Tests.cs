/*
 * Runs a module with the Dranetec8 plug-in against the core program, which shows three faces on
 * capture 6.1: the first face from a shiny copy of Alice, Alice, then the shiny copy again; the
 * second from Alice alone; the third from Bob. With MaxImagesPerProtocol at 1, each protocol keeps
 * a single sample. The test checks the licence values reported, then that the first face kept the
 * same sample as the second. It then searches with Alice's photo, with populations off and on,
 * expecting both Alice faces among the first two found. The finally block kills the core program
 * and stops the server even when an assertion fails.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using Drarerex.FaceRecognition.Common.Facade;
using Xunit;

namespace FaceRecognition.Tests
{
    /// <summary>
    /// A module of the Dranetec 8 engine plug-in over the FRsdk wrapper and its engine stand-in.
    /// </summary>
    public partial class ServerTests
    {
        [Fact]
        public void Dranetec8KeepsTheBestSamplesAndFindsTheSamePerson()
        {
            var folder = Pictures("Alice", "Bob");
            // A light patch on the cheek fails the hot spot check.
            using (var shiny = new Bitmap(Path.Combine(folder, "Alice.jpg")))
            {
                using (var graphics = Graphics.FromImage(shiny))
                {
                    // A white ellipse 30 by 20 pixels at (40, 110) on a copy of Alice's picture.
                    // It is saved beside Alice.jpg so ShowFaces can show it as the frame "Shiny".
                    graphics.FillEllipse(Brushes.White, 40, 110, 30, 20);
                }
                shiny.Save(Path.Combine(folder, "Shiny.jpg"), System.Drawing.Imaging.ImageFormat.Jpeg);
            }
            var faces = new[] { Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid() };
            // Frame names omit ".jpg" because ShowFaces appends it. The i-th list belongs to
            // faces[i].
            var frames = new[] { new[] { "Shiny", "Alice", "Shiny" }, new[] { "Alice" }, new[] { "Bob" } };
            // Capture "6.1" must match the channel that is added once the server is set up.
            var host = ShowFaces(folder, "6.1", faces, frames);
            var setting = EmulatorSetting("Dranetec8Plugin.dll", new Dranetec8Plugin.PluginSettings { MaxImagesPerProtocol = 1 });
            setting.ServerSettings.WriteProtocolsAfterCompletion = true;
            try
            {
                _server.Call(service => service.Setup(setting));
                // No licence values ship, so the plug-in reports its defaults.
                var info = _server.Call(service => service.GetServerInfo());
                // MaxFir 2 and ValidThru DateTime.MinValue are the expected defaults.
                Assert.Equal(2, info.MaxFir);
                Assert.Equal(DateTime.MinValue, info.ValidThru);
                _server.Call(service => service.AddFaceChannel(Channel("6.1")));
                var stored = Protocols(setting.ServerSettings.Id, 3).ToDictionary(p => p.Id);
                Assert.Equal(faces.OrderBy(f => f), stored.Keys.OrderBy(f => f));

                // Of Alice's first three frames the one that passes more checks is kept, as in her second capture.
                Func<Guid, FirData> template = face => stored[face].Details.OfType<FirData>().Single();
                Assert.Equal("Dranetec", template(faces[0]).Vendor);
                Assert.InRange(template(faces[0]).Confidence, 0.5, 1);
                // Equal confidence and an equal image for faces 0 and 1 show that the first face
                // kept the plain Alice frame, not either shiny one.
                Assert.Equal(template(faces[1]).Confidence, template(faces[0]).Confidence);
                Assert.Equal(stored[faces[1]].Details.OfType<ImageData>().Single().Image, stored[faces[0]].Details.OfType<ImageData>().Single().Image);

                foreach (var usePopulations in new[] { false, true })
                {
                    // Each pass replaces the plug-in settings with a new instance in which only
                    // UsePopulations differs, then sends the whole setting again through Setup.
                    setting.ServerSettings.SetPluginSettings(new Dranetec8Plugin.PluginSettings { UsePopulations = usePopulations });
                    _server.Call(service => service.Setup(setting));
                    var request = Search("dranetec", File.ReadAllBytes(Path.Combine(folder, "Alice.jpg")));
                    Assert.Equal(Drarerex.FaceService.Contract.RequestState.Completed, Completed(request.Uid).State);
                    var found = _server.Search(service => service.GetFaces(request.Uid, ALL_METADATA, 0, 10, null, null)).Faces;
                    // Both sides take two faces and are sorted, so the order of Alice's two faces
                    // does not matter and Bob may come after them.
                    Assert.Equal(faces.Take(2).OrderBy(f => f), found.Take(2).Select(f => f.Uid).OrderBy(f => f));
                }
            }
            finally
            {
                host.Kill();
                _server.Call(service => service.Stop());
            }
        }
    }
}
