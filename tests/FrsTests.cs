/*
 * Adds to ServerTests two helpers that the Dranetec8 test also uses: Pictures has the core program
 * draw one picture per person, and ShowFaces writes a script for the core program and starts it.
 * The FRS test sets up a module with FrsPlugin and shows Alice twice and Bob once on capture 5.1.
 * It then checks that each face becomes a protocol, that each template file in the server's FRS
 * store matches an FrsLink row for this server, and that a search with Alice's photo ranks both
 * Alice faces first.
 */
using System;
using System.IO;
using System.Linq;
using Drarerex.FaceRecognition.DataBase;
using Drarerex.FaceService.Contract.FaceMetadata;
using DRAREREX.Misc;
using Xunit;

namespace FaceRecognition.Tests
{
    /// <summary>
    /// A module of the FRS engine plug-in over the FRS client stand-in.
    /// </summary>
    public partial class ServerTests
    {
        /// <summary>
        /// A new folder with a picture of each person, named after the person.
        /// </summary>
        private static string Pictures(params string[] persons)
        {
            // The folder name is a new Guid, so no two runs share pictures or a script.
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            foreach (var person in persons)
            {
                // The core program writes the person's picture to the path. WaitForExit returns
                // false after 20 seconds, which fails the test.
                Assert.True(IntellectCore.Run("--image", Path.Combine(folder, person + ".jpg"), person).WaitForExit(20000));
            }
            return folder;
        }

        /// <summary>
        /// Starts the core stand-in on a script that shows each face on the capture with its frames,
        /// pictures of the folder by name, one face after another.
        /// </summary>
        private static System.Diagnostics.Process ShowFaces(string folder, string capture, Guid[] faces, string[][] frames)
        {
            // The script starts with "listen 900" and a wait on the capture, before any face. Each
            // face then adds a FACE_DETECTED message, one frame line per picture carrying the
            // face's guid, and a FACE_LEAVE message. For example, a face with frames {"Alice"}
            // adds three lines.
            var script = new System.Text.StringBuilder($"listen 900\nwait CAM_FACECAPTURE:{capture}\n");
            for (var i = 0; i < faces.Length; i++)
            {
                script.AppendLine($"msg CAM_FACECAPTURE:{capture} CAM_FACECAPTURE|{capture}|FACE_DETECTED|guid<{faces[i]}>");
                foreach (var frame in frames[i])
                {
                    script.AppendLine($"frame CAM_FACECAPTURE:{capture} {frame}.jpg {faces[i]}|{capture}|FRAME|");
                }
                script.AppendLine($"msg CAM_FACECAPTURE:{capture} CAM_FACECAPTURE|{capture}|FACE_LEAVE|guid<{faces[i]}>");
            }
            File.WriteAllText(Path.Combine(folder, "script.txt"), script.ToString());
            return IntellectCore.Run(Path.Combine(folder, "script.txt"));
        }

        [Fact]
        public void FrsTemplatesOfCapturedFacesFindTheSamePerson()
        {
            var folder = Pictures("Alice", "Bob");
            var faces = new[] { Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid() };
            // Faces 0 and 1 are Alice and face 2 is Bob, all on capture 5.1.
            var host = ShowFaces(folder, "5.1", faces, new[] { new[] { "Alice" }, new[] { "Alice" }, new[] { "Bob" } });
            var setting = EmulatorSetting("FrsPlugin.dll", new FrsPlugin.FrsPluginSettings());
            try
            {
                _server.Call(service => service.Setup(setting));
                _server.Call(service => service.AddFaceChannel(Channel("5.1")));
                // Each protocol's id is the guid of the face shown, compared in sorted order.
                Assert.Equal(faces.OrderBy(f => f), Protocols(setting.ServerSettings.Id, 3).Select(p => p.Id).OrderBy(f => f));

                // Each template is in the server's FRS store under the key that FrsLink maps to its protocol.
                var store = Path.Combine(Environment.GetEnvironmentVariable("FRS_DATABASE_PATH"), "FrsDatabase_" + setting.ServerSettings.Id);
                // A connection to the same database that carries the FaceModel entity metadata,
                // which FaceModelEntities needs.
                var connection = Singleton<FaceRecognitionConnectionString>.Instance.GetCustomConnectionString(Environment.GetEnvironmentVariable("FACE_RECOGNITION_DB"), "res://*/FaceModel.csdl|res://*/FaceModel.ssdl|res://*/FaceModel.msl");
                using (var links = new FrsPlugin.FaceModelEntities(connection))
                {
                    var keys = links.FrsLink.Where(l => l.server_id == setting.ServerSettings.Id).ToList();
                    // Each face guid appears as the internal_id of one link row of this server.
                    Assert.Equal(faces.OrderBy(f => f), keys.Select(l => l.internal_id.Value).OrderBy(f => f));
                    // The store holds exactly one file per link, named after the link's
                    // external_id with ".tpl" added.
                    Assert.Equal(keys.Select(l => l.external_id + ".tpl").OrderBy(f => f), Directory.GetFiles(store).Select(Path.GetFileName).OrderBy(f => f));
                }

                var request = Search("frs", File.ReadAllBytes(Path.Combine(folder, "Alice.jpg")));
                Assert.Equal(Drarerex.FaceService.Contract.RequestState.Completed, Completed(request.Uid).State);
                var found = _server.Search(service => service.GetFaces(request.Uid, ALL_METADATA, 0, 10, null, null)).Faces;
                Assert.Equal(faces.Take(2).OrderBy(f => f), found.Take(2).Select(f => f.Uid).OrderBy(f => f));
                var similarities = found.Select(f => f.Metadata.OfType<Similarity>().Single().Value).ToList();
                // Bob, third, must score below the second Alice face unless fewer than three faces
                // were found. On failure the message lists the scores.
                Assert.True(similarities.Count < 3 || similarities[2] < similarities[1], string.Join(", ", similarities));
            }
            finally
            {
                host.Kill();
                _server.Call(service => service.Stop());
            }
        }
    }
}
