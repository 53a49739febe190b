/*
 * Locates the folder holding product.config by walking up from the executing assembly's path,
 * keeps it in memory, and builds the config-file and Modules paths from it. The first successful
 * search also registers Modules with AssemblyResolver and appends it to this process's PATH, so
 * managed and native libraries there can load.
 */
using System;
using System.IO;
using System.Reflection;

namespace DRAREREX.AppSetting
{
    internal static class IntellectRoot
    {
        const string MODULES_FOLDER = "Modules";
        const string CONFIG_FILE_NAME = "product.config";

        // Корневая папка иэ конфига. Данные хранятся только в памяти
        static string _root = String.Empty;

        public static string Root
        {
            get
            {
                // An empty value means no config has been found yet, so every access repeats the
                // search until one succeeds.
                if (String.IsNullOrEmpty(_root))
                {
                    InitRoot();
                }

                return _root;
            }
        }

        public static string ConfigFile
        {
            get
            {
                return Path.Combine(Root, CONFIG_FILE_NAME);
            }
        }

        public static string Modules
        {
            get
            {
                return Path.Combine(Root, MODULES_FOLDER);
            }
        }

        public static void InitRoot()
        {
            if (String.IsNullOrEmpty(_root))
            {
                _root = findConfigDir(Assembly.GetExecutingAssembly().Location);
                if (!String.IsNullOrEmpty(_root))
                {
                    Misc.AssemblyResolver.AddAssemblyPath(Modules);
                    addUnmanagedPath(Modules);
                }
            }
        }

        private static string findConfigDir(string startPath)
        {
            if (String.IsNullOrEmpty(startPath))
            {
                return String.Empty;
            }
            if (File.Exists(Path.Combine(startPath, CONFIG_FILE_NAME)))
            {
                return startPath;
            }
            // The first step tests the assembly file path itself, then each parent in turn; at the
            // drive root GetDirectoryName returns null, which ends the walk with an empty result.
            return findConfigDir(Path.GetDirectoryName(startPath));
        }

        private static void addUnmanagedPath(string path)
        {
            string environmentPath = Environment.GetEnvironmentVariable("PATH") ?? String.Empty;
            environmentPath += ";" + path;
            Environment.SetEnvironmentVariable("PATH", environmentPath);
        }

    }
}
