/*
 * Finds the application root by walking up the directory tree from the executing assembly until a
 * directory holding product.config is found. The result is cached in _root, and ConfigFile and
 * Modules are built on top of it. The first successful lookup also registers the Modules folder
 * with AssemblyResolver and appends it to the process PATH, so both managed and native libraries
 * there can be found.
 */
using System;
using System.IO;
using System.Reflection;
namespace DRAREREX.AppSetting
{
    internal static class IntellectRoot
    {
        private const string MODULES_FOLDER = "Modules";
        private const string CONFIG_FILE_NAME = "product.config";

        public static string Root {
            get {
                // An empty result is not cached as a failure, so each access retries the search
                // until it succeeds.
                if (string.IsNullOrEmpty(_root)) {
                    InitRoot();
                }
                return _root;
            }
        }

        public static string ConfigFile {
            get {
                return Path.Combine(Root, CONFIG_FILE_NAME);
            }
        }

        public static string Modules {
            get {
                return Path.Combine(Root, MODULES_FOLDER);
            }
        }

        public static void InitRoot()
        {
            if (string.IsNullOrEmpty(_root)) {
                // The search starts at the assembly file path itself, so the first check looks
                // beside a file name and fails, and then the search moves to the assembly's
                // directory.
                _root = findConfigDir(Assembly.GetExecutingAssembly().Location);
                if (!string.IsNullOrEmpty(_root)) {
                    DRAREREX.Misc.AssemblyResolver.AddAssemblyPath(Modules);
                    addUnmanagedPath(Modules);
                }
            }
        }

        private static string findConfigDir(string startPath)
        {
            if (string.IsNullOrEmpty(startPath)) {
                return string.Empty;
            }

            // It returns the first directory upward that contains the file; GetDirectoryName
            // yields null past the drive root, which ends the recursion with an empty string.
            if (File.Exists(Path.Combine(startPath, CONFIG_FILE_NAME)))
                return startPath;
            return findConfigDir(Path.GetDirectoryName(startPath));
        }

        private static void addUnmanagedPath(string path)
        {
            string variable = Environment.GetEnvironmentVariable("PATH") ?? string.Empty;
            // A semicolon separator is appended even when PATH was empty, giving ";Modules-path".
            variable = variable + ";" + path;
            Environment.SetEnvironmentVariable("PATH", variable);
        }

        private static string _root = string.Empty;
    }
}
