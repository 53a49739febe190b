using System;
using System.IO;
using System.ComponentModel;
using DRAREREX.AppSetting;
using System.Diagnostics;
using DRAREREX.Misc;
using System.Reflection;

namespace DranetecLicenseUtil.Config
{
    /// <summary>
    /// Merges one engine's license file into its configuration with the engine's liccopy tool, then
    /// fills in the engine folder.
    /// </summary>
    internal class Corrector
    {
        const string CONFIG_FORMAT = "{0}.cfg";
        const string LICENSE_FORMAT = "{0}License.cfg";
        const string BIN_FOLDER = "bin";
        const string LICCOPY = "liccopy.exe";
        const string ENGINE_FOLDER_PATTERN = "MAINDIR";
        const string LICENSE_COMMAND_FORMAT = "-f {0} -l {1}";

        string _engineName;
        string _baseFolder;

        /// <summary>
        /// The engine folder is taken from the entry executable's folder, not the current
        /// directory: for "Dranetec5" that is &lt;exe dir&gt;\Dranetec5\Bin.
        /// </summary>
        public Corrector(string engineName)
        {
            _engineName = ParameterHelper.CheckString(engineName);
            _baseFolder = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
        }

        /// <summary>
        /// Returns true only when all three files exist, liccopy exits with 0 and the steps ran
        /// without throwing; a missing file, a failed liccopy and an exception all give false.
        /// </summary>
        public bool Correct()
        {
            try
            {
                if (File.Exists(configFileWithPath) && File.Exists(licenseFileWithPath) && File.Exists(licCopyUtil))
                {
                    // Bare file names are passed, so they resolve through the working directory
                    // set to the Bin folder; e.g. "-f Dranetec5.cfg -l Dranetec5License.cfg".
                    string arguments = String.Format(LICENSE_COMMAND_FORMAT, configFile, licenseFile);
                    using (Process proc = new Process() { 
                        StartInfo = new System.Diagnostics.ProcessStartInfo(licCopyUtil, arguments)
                            {
                                WorkingDirectory = binFolder,
                                UseShellExecute = false,
                                WindowStyle = ProcessWindowStyle.Hidden,
                                CreateNoWindow = true
                            }                           
                    })
                    {
                        // Hidden, with no shell and no window, so the tool cannot block on a console
                        // or UI of its own.
                        proc.Start();
                        // The placeholder must be replaced only after liccopy has finished writing the
                        // config, otherwise the two writers would clash.
                        proc.WaitForExit();
                        // A liccopy failure leaves the config as it is and is reported as a failure.
                        if (proc.ExitCode != 0)
                            return false;
                        FileProcessor.Replace(configFileWithPath, ENGINE_FOLDER_PATTERN, engineFolder);
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                ExceptionHelper.Trace(e);   
            }
            return false;
        }

        private string configFile
        {
            get
            {
                return String.Format(CONFIG_FORMAT, _engineName);
            }
        }

        private string configFileWithPath
        {
            get
            {
                return Path.Combine(binFolder, configFile);
            }
        }

        private string licenseFile
        {
            get
            {
                return String.Format(LICENSE_FORMAT, _engineName);
            }
        }

        private string licenseFileWithPath
        {
            get
            {
                return Path.Combine(binFolder, licenseFile);
            }
        }

        private string engineFolder
        {
            get
            {
                return Path.Combine(_baseFolder, _engineName);
            }
        }

        private string binFolder
        {
            get
            {
                return Path.Combine(engineFolder, BIN_FOLDER);
            }
        }

        private string licCopyUtil
        {
            get
            {
                return Path.Combine(binFolder, LICCOPY);
            }
        }

    }
}
