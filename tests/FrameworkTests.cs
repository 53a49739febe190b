/*
 * Checks framework helpers without a running server: the plug-in loader on the built plug-in
 * folder, a round trip of a ModuleSetting through the XML string serializer, and how the array
 * extension helpers treat null arrays and null items. The loader and the serializer report
 * failures through their OnError events rather than by throwing, so both tests capture the
 * exception from the event's Data.
 */
using System;
using System.IO;
using DRAREREX.Misc;
using DRAREREX.Misc.Array;
using DRAREREX.Serialization;
using Recognition.Setting;
using RecognitionContracts;
using Xunit;

namespace FaceRecognition.Tests
{
    public class FrameworkTests
    {
        /// <summary>
        /// The plug-in folder of the build output. The loader tests need EmuPlugin.dll to be built
        /// there.
        /// </summary>
        private static readonly string PluginsPath = Path.Combine(ServerFixture.Root, "out", "Modules", "FaceRecognition", "FacePlugins");

        [Fact]
        public void PluginLoaderCreatesThePluginTypesOfADll()
        {
            var plugins = new PluginLoader(PluginsPath, true).GetPluginInstances<IRecognitionPlugin>("EmuPlugin.dll");

            Assert.Equal("EmuPlugin.EmuPlugin", Assert.Single(plugins).GetType().FullName);
        }

        [Fact]
        public void PluginLoaderReportsAMissingDllThroughOnError()
        {
            var loader = new PluginLoader(PluginsPath, false);
            Exception error = null;
            loader.OnError += (s, e) => error = e.Data;

            // A missing DLL gives an empty list. The FileNotFoundException arrives wrapped, as the
            // inner exception of the reported error.
            Assert.Empty(loader.GetPluginInstances<IRecognitionPlugin>("NoSuchPlugin.dll"));
            Assert.IsType<FileNotFoundException>(error.InnerException);
        }

        [Fact]
        public void XmlStringSerializerRoundTripsAndReportsBadXml()
        {
            var setting = new ModuleSetting { MatchListSimilarity = 0.7 };
            setting.ServerSettings.Id = Guid.NewGuid();
            setting.ServerSettings.PluginDll = "EmuPlugin.dll";
            var serializer = new XmlStringSerializer<ModuleSetting>();
            // Serialize returns whether it succeeded and leaves the text in XML.
            Assert.True(serializer.Serialize(setting));

            var copy = ModuleSetting.FromXml(serializer.XML);
            Assert.Equal(0.7, copy.MatchListSimilarity);
            Assert.Equal(setting.ServerSettings.Id, copy.ServerSettings.Id);
            Assert.Equal("EmuPlugin.dll", copy.ServerSettings.PluginDll);

            // Truncated XML: Deserialize is expected to return null and report the error through
            // OnError.
            var bad = new XmlStringSerializer<ModuleSetting>("<ModuleSetting");
            Exception error = null;
            bad.OnError += (s, e) => error = e.Data;
            Assert.Null(bad.Deserialize());
            Assert.NotNull(error);
        }

        [Fact]
        public void ArrayHelpersTakeNull()
        {
            string[] none = null;
            // Add on a null array gives a one-item array, and adding a null array leaves the items
            // unchanged.
            Assert.Equal(new[] { "a" }, none.Add("a"));
            Assert.Equal(new[] { "a" }, new[] { "a" }.Add((string[])null));
            // Remove with null removes the null items.
            Assert.Equal(new[] { "a" }, new[] { "a", null }.Remove((string)null));
            Assert.Equal(new[] { "b" }, new[] { "a", "b" }.Remove(s => s == "a"));
            // ConvertAll and Find on a null array give null.
            Assert.Null(none.ConvertAll(s => s.Length));
            Assert.Null(none.Find(s => true));
            // ForEach on a null array runs nothing, so the throwing delegate is never called.
            none.ForEach(s => throw new Exception());
        }
    }
}
