/*
 * Runs DranetecLicenseUtil.exe from a temporary folder that also holds Dranetec8/bin with an
 * engine cfg, an expired licence file and a liccopy tool that each test supplies. The first test
 * uses the built liccopy from out/stubs and expects the licence merged into the cfg, with MAINDIR
 * replaced by the engine folder. The second uses a script that exits 1 and expects the failure to
 * be reported with the cfg left as written. No Dranetec5 folder exists, so the utility reports
 * that engine's files as not found.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace FaceRecognition.Tests
{
    /// <summary>
    /// The licence utility run from a copy beside an engine folder, with an expired licence file.
    /// </summary>
    public class LicenseUtilTests
    {
        /// <summary>
        /// The cfg as written, with the MAINDIR placeholder and a LicenseValidity that the licence
        /// file overrides.
        /// </summary>
        private static readonly string[] Config = { "FRSDK.Path = MAINDIR/bin", "FRSDK.LicenseValidity = none" };

        /// <summary>
        /// A copy of the utility with the Dranetec8 cfg, licence file and licence tool in its
        /// engine folder; the utility's output.
        /// </summary>
        private static string RunUtil(string folder, Action<string> placeTool)
        {
            var built = Path.Combine(ServerFixture.Root, "out", "Modules", "FaceRecognition");
            // The utility and the two libraries beside it come from the build output into the
            // test's folder.
            foreach (var file in new[] { "DranetecLicenseUtil.exe", "DRAREREX.dll", "log4net.dll" })
            {
                File.Copy(Path.Combine(built, file), Path.Combine(folder, file));
            }
            var bin = Directory.CreateDirectory(Path.Combine(folder, "Dranetec8", "bin")).FullName;
            // The caller puts the licence tool at this path.
            placeTool(Path.Combine(bin, "liccopy.exe"));
            File.WriteAllLines(Path.Combine(bin, "Dranetec8.cfg"), Config);
            File.WriteAllLines(Path.Combine(bin, "Dranetec8License.cfg"), new[] { "FRSDK.LicenseValidity = 2001-01-01", "FRSDK.MaxFIRInstances = 5" });

            var util = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(folder, "DranetecLicenseUtil.exe") + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            // Reading all output before waiting stops the utility from blocking on a full output
            // pipe.
            var output = util.StandardOutput.ReadToEnd();
            Assert.True(util.WaitForExit(60000));
            return output;
        }

        private static string NewFolder()
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
        }

        [Fact]
        public void TheLicenceIsMergedWhereTheEngineFilesAre()
        {
            var folder = NewFolder();
            var output = RunUtil(folder, tool => File.Copy(Path.Combine(ServerFixture.Root, "out", "stubs", "liccopy.exe"), tool));

            Assert.Contains("Dranetec8: license information has been successfully added", output);
            Assert.Contains("Dranetec5: configuration files not found", output);
            // MAINDIR/bin becomes the test folder's Dranetec8/bin, the validity takes the
            // licence's 2001-01-01, and MaxFIRInstances, which has no line in the cfg, is added at
            // the end.
            Assert.Equal(new[] { "FRSDK.Path = " + Path.Combine(folder, "Dranetec8") + "/bin", "FRSDK.LicenseValidity = 2001-01-01", "FRSDK.MaxFIRInstances = 5" },
                         File.ReadAllLines(Path.Combine(folder, "Dranetec8", "bin", "Dranetec8.cfg")));
            // The utility writes its log beside its executable.
            Assert.True(File.Exists(Path.Combine(folder, "DranetecLicenseUtil.exe.LOG")));
        }

        [Fact]
        public void AFailedLicenceToolIsReportedAndLeavesTheConfig()
        {
            var folder = NewFolder();
            var output = RunUtil(folder, tool =>
            {
                // A tool that exits with status 1 without touching the cfg, made executable so it
                // can run.
                File.WriteAllText(tool, "#!/bin/sh\nexit 1\n");
                Process.Start("chmod", "+x \"" + tool + "\"").WaitForExit();
            });

            // A failing tool is reported the same way as missing configuration files.
            Assert.Contains("Dranetec8: configuration files not found", output);
            Assert.Equal(Config, File.ReadAllLines(Path.Combine(folder, "Dranetec8", "bin", "Dranetec8.cfg")));
        }
    }
}
