/*
 * Runs module setup panels in a separate host program under xvfb-run and checks that each panel
 * saves the parameters it was loaded with. LoadAndSave writes the parameter string to a temporary
 * file, starts the host with the panel DLL and that file, and keeps the host's output lines that
 * begin with "X|" as the saved strings. Each test builds an input string, parses the saved lines
 * with Msg and checks their fields. It then loads a saved line again and checks that the same text
 * comes back.
 */
using System;
using System.IO;
using System.Linq;
using DRAREREX.Misc;
using Xunit;

namespace FaceRecognition.Tests
{
    /// <summary>
    /// The host's setup panels, loaded by the host example under Xvfb: each loads a parameter
    /// string and saves what it shows.
    /// </summary>
    public class PanelTests
    {
        /// <summary>
        /// The saved strings of the DLL's panels, one a line, after loading them with the parameters.
        /// </summary>
        internal static string[] LoadAndSave(string panelDll, string parameters)
        {
            // A new GUID file name per call means repeated or overlapping runs never share a
            // parameter file.
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
            File.WriteAllText(file, parameters);
            // The -a switch lets xvfb-run pick a free display, so the panel can create its window
            // without a real screen. The host gets the panel's path under out/Modules, the
            // parameter file and a trailing 0.
            var host = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("xvfb-run",
                $"-a mono \"{Path.Combine(ServerFixture.Root, "out", "MdlHost.exe")}\" \"{Path.Combine(ServerFixture.Root, "out", "Modules", panelDll)}\" \"{file}\" 0")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            // Standard output is read to its end before WaitForExit, so a full pipe can't stall
            // the host. The 60 s wait then only confirms that it ended.
            var output = host.StandardOutput.ReadToEnd();
            Assert.True(host.WaitForExit(60000));
            // Lines are trimmed and empty ones dropped, and any other host output is ignored. If
            // the panel saved nothing, the result is an empty array.
            return output.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(l => l.Trim()).Where(l => l.StartsWith("X|")).ToArray();
        }

        [Fact]
        public void TheWebViewerPanelsSaveWhatTheyLoaded()
        {
            var window = new Msg("X", "X", "X");
            // The window settings travel as Base64-encoded XML, which is why the test decodes them
            // later to check that the visible flag survived.
            window.SetParam("settings", StringEncoder.EncodeBase64("<WindowSettings><Visible>true</Visible><AllowedMove>true</AllowedMove></WindowSettings>"));
            // Two web entries are offered under the suffixes _0 and _1 with a count of 2, and the
            // unsuffixed id picks w2, the second entry.
            var viewer = "face_recognition_web_count<2>,face_recognition_web_id_0<w1>,face_recognition_web_name_0<Web one>,"
                         + "face_recognition_web_id_1<w2>,face_recognition_web_name_1<Web two>,face_recognition_web_id<w2>";
            var saved = LoadAndSave("WebViewerMdl.dll", window + "," + viewer).Select(s => new Msg(s)).ToArray();

            // The selection and the window settings come back as separate lines, told apart by the
            // parameter each carries. Single fails if either line is missing or repeated.
            var server = saved.Single(m => m.ContainsParam("caption"));
            Assert.Equal("w2", server.GetParam("face_recognition_web_id"));
            // The caption comes from the chosen entry's name, so w2 gives "Web two".
            Assert.Equal("Web two", server.GetParam("caption"));
            Assert.Contains("lang=en-US", server.GetParam("url"));
            var settings = saved.Single(m => m.ContainsParam("settings")).ToString();
            Assert.Contains("<Visible>true</Visible>", StringEncoder.DecodeBase64(new Msg(settings).GetParam("settings")));
            // Loading the saved settings line on its own must save that same line again.
            Assert.Contains(settings, LoadAndSave("WebViewerMdl.dll", settings));
        }
    
        [Fact]
        public void TheWebRecognitionPanelSavesTheChosenServers()
        {
            var available = "X|X|X|face_recognition_count<3>,face_recognition_object_id_0<s1>,face_recognition_name_0<Server one>,"
                            + "face_recognition_object_id_1<s2>,face_recognition_name_1<Server two>,face_recognition_object_id_2<s3>,face_recognition_name_2<Server three>";
            // The selection names s2 out of the three offered servers, so exactly one saved line
            // is expected, with a count of 1.
            var saved = Assert.Single(LoadAndSave("RecognitionWeb.dll", available + ",FACERECOGNITION.facerecognition_id_count<1>,FACERECOGNITION.facerecognition_id_0<s2>"));
            var msg = new Msg(saved);
            Assert.Equal(1, msg.GetCount("FACERECOGNITION.facerecognition_id"));
            Assert.Equal("s2", msg.GetParam("FACERECOGNITION.facerecognition_id_0"));
            // The saved line, without its "X|X|X|" prefix, is joined to the same server list and
            // loaded again, and it must come back unchanged.
            Assert.Equal(saved, Assert.Single(LoadAndSave("RecognitionWeb.dll", available + "," + saved.Substring("X|X|X|".Length))));
        }
    
        [Fact]
        public void TheRecognitionServerPanelSavesTheModuleSettingForTheProxy()
        {
            var setting = ServerTests.EmulatorSetting();
            // These values differ from EmulatorSetting's (0.8 and off), so reading them back shows
            // the panel didn't replace them with defaults.
            setting.MatchListSimilarity = 0.75;
            setting.ServerSettings.WriteProtocolsAfterCompletion = true;
            var serializer = new DRAREREX.Serialization.XmlStringSerializer<Recognition.Setting.ModuleSetting>();
            Assert.True(serializer.Serialize(setting));
            // Two captures, c1 and c2, each get a random guid, and the selection below picks c2.
            var detectors = "X|X|X|cam_facecapture_count<2>,cam_facecapture_id_0<" + Guid.NewGuid() + ">,cam_facecapture_object_id_0<c1>,cam_facecapture_name_0<Capture one>,"
                            + "cam_facecapture_id_1<" + Guid.NewGuid() + ">,cam_facecapture_object_id_1<c2>,cam_facecapture_name_1<Capture two>";
            // The module setting is serialized to XML and passed Base64-encoded in setting<>.
            var saved = Assert.Single(LoadAndSave("Recognition.dll", detectors + ",FACECAPTURE.facecapture_id_count<1>,FACECAPTURE.facecapture_id_0<c2>,setting<"
                                                                  + StringEncoder.EncodeBase64(serializer.XML) + ">"));

            var msg = new Msg(saved);
            // GetList reads the counted FACECAPTURE list, which must hold c2 alone.
            Assert.Equal("c2", Assert.Single(MsgHelper.GetList(msg, "FACECAPTURE.facecapture_id", msg.GetParam)));
            // What the server proxy reads from the host.
            var read = Recognition.Setting.ModuleSetting.FromXml(StringEncoder.DecodeBase64(msg.GetParam("setting")));
            Assert.Equal(0.75, read.MatchListSimilarity);
            Assert.True(read.ServerSettings.WriteProtocolsAfterCompletion);
            Assert.Equal("EmuPlugin.dll", read.ServerSettings.PluginDll);
            // Plugin settings are compared as their serialized string.
            Assert.Equal(setting.ServerSettings.SerializedPluginSettings, read.ServerSettings.SerializedPluginSettings);
            // Loading the saved line again with the same capture list must save the same line.
            Assert.Equal(saved, Assert.Single(LoadAndSave("Recognition.dll", detectors + "," + saved.Substring("X|X|X|".Length))));
        }
    }
}
