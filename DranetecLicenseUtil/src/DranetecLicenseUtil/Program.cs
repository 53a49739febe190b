/*
 * Applies license information for each engine in ENGINE_LIST, printing each outcome and also
 * logging it when the logger could be created. Main first adds the parent of the executable's
 * folder to the assembly search path, then updateLicenses creates the logger, writes the
 * environment banner and runs Corrector once per engine.
 */
using System;
using DRAREREX.Logger;
using DranetecLicenseUtil.Config;
using System.Reflection;
using System.IO;
using DRAREREX.Misc;
using DRAREREX.Framework.Utility.Logging;

namespace DranetecLicenseUtil
{
    class Program
    {
        static readonly string[] ENGINE_LIST = {"Dranetec5", "Dranetec8"};

        private const string SUCCESS_MESSAGE_FORMAT = "{0}: license information has been successfully added";
        private const string FAULT_MESSAGE_FORMAT = "{0}: configuration files not found";
        private const string LOGGER_EXCEPTION = "Exception in logger";
        private const long LOG_SIZE = 1048576;

        static void updateLicenses()
        {
            Log4NetRollingFile logger = null;
            try
            {
                // The repository and file are named after the executable's full path, so the log
                // is that path plus ".LOG", beside the executable.
                logger = new Log4NetRollingFile(Assembly.GetEntryAssembly().Location);
                logger.MaxFileSize = LOG_SIZE;
                logger.WriteInfo();
            }
            catch
            {
                Logger.Instance.WriteLine(LOGGER_EXCEPTION);
            }

            foreach (string name in ENGINE_LIST)
            {
                bool isSuccess = new Corrector(name).Correct();
                // The fault text is used for any false result from Correct, including a failed
                // liccopy run or an exception.
                string message = String.Format(isSuccess ? SUCCESS_MESSAGE_FORMAT : FAULT_MESSAGE_FORMAT, name);
                Console.WriteLine(message);
                if (logger != null)
                {
                    logger.Info(message);
                }
            }
        }

        static void Main(String[] args)
        {
            AssemblyResolver.AddAssemblyPath(Path.GetDirectoryName(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location)));
            updateLicenses();
        }
    }
}
