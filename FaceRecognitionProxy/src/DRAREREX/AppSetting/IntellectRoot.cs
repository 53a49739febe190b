using System;
using System.IO; 
using System.Reflection; 
using AssemblyResolver = DRAREREX.Misc.AssemblyResolver;

namespace DRAREREX.AppSetting
{
    /// <summary>
    /// Defines Intellect installation root.
    /// </summary>
    static class IntellectRoot
    {
        /// <summary>
        /// Returns the Intellect install path.
        /// </summary>
        public static string Root
        {
            // The search runs again on every access while no config file has been found, so a
            // failed lookup is retried rather than cached.
            get
            {
                if (string.IsNullOrEmpty(_root))
                    InitRoot();
                return _root;
            }
        }

        /// <summary>
        /// Returns path to configuration file.
        /// </summary>
        public static string ConfigFile { get { return Path.Combine(Root, CONFIG_FILE_NAME); } }

        /// <summary>
        /// Returns path to modules.
        /// </summary>
        public static string Modules { get { return Path.Combine(Root, MODULES_FOLDER); } }

        /// <summary>
        /// Initializes installation root and resolves assemblies search path.
        /// </summary>
        public static void InitRoot()
        {
            if (string.IsNullOrEmpty(_root))
            {
                // Location is the assembly's file path, so the first check looks beside the file
                // name and always misses; the walk then climbs one directory at a time.
                _root = findConfigDir(Assembly.GetExecutingAssembly().Location);
                if (!string.IsNullOrEmpty(_root))
                {
                    // Module paths are registered only once a root is found, and only once per
                    // process, because _root is non-empty afterwards.
                    AssemblyResolver.AddAssemblyPath(Modules);
                    addUnmanagedPath(Modules);
                }

            }
        }

        //Looks for the directory containing config file in the specified directory and all it's parents.
        private static string findConfigDir(string startPath)
        {
            if (string.IsNullOrEmpty(startPath)) return string.Empty;
            if (File.Exists(Path.Combine(startPath, CONFIG_FILE_NAME))) return startPath;
            // Recursion stops at the drive root, where GetDirectoryName returns null and an empty
            // root results.
            return findConfigDir(Path.GetDirectoryName(startPath));
        }

        //Adds path to the environment settings which is responsible for the unmanaged search path.
        private static void addUnmanagedPath(string path)
        {
            var oldPath = Environment.GetEnvironmentVariable("PATH") ?? string.Empty;
            // Appends to this process's PATH only, so native DLLs in Modules can be found; an
            // empty PATH yields a leading ";".
            oldPath = oldPath + ";" + path;
            Environment.SetEnvironmentVariable("PATH", oldPath);
        }

        private static string _root = string.Empty;

        private const string MODULES_FOLDER = "Modules";
        private const string CONFIG_FILE_NAME = "product.config";
    }
}
