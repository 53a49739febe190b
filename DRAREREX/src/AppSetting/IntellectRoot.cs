/*
 * Locates the product's root directory by walking up from the running assembly's location to the
 * first folder that holds product.config, and derives the config file and Modules paths from it.
 * The first successful lookup also registers Modules with AssemblyResolver for managed assemblies
 * and appends it to the process PATH for native libraries. Root is lazy: while no config is found
 * it stays empty, and every access searches again.
 */
using System;
using System.IO;
using System.Reflection;
using DRAREREX.Misc;

namespace DRAREREX.AppSetting
{
    internal static class IntellectRoot
    {
        private const string MODULES_FOLDER = "Modules";
        private const string CONFIG_FILE_NAME = "product.config";

        private static string _root = string.Empty;
        public static string Root 
        {
            get
            {
                if (string.IsNullOrEmpty(_root))
                {
                    InitRoot();
                }
                return _root;
            }
        }
        
        public static string ConfigFile        
        {
            get { return Path.Combine(Root, CONFIG_FILE_NAME); }
        }

        public static string Modules
        {
            get { return Path.Combine(Root, MODULES_FOLDER); }
        }

        public static void InitRoot()
        {
            if (string.IsNullOrEmpty(_root))
            {
                // Location is the assembly file path, so for a\b\app.dll the walk checks
                // a\b\app.dll\product.config, then a\b\product.config, then a\product.config, and
                // so on up the tree.
                _root = findConfigDir(Assembly.GetExecutingAssembly().Location);
                if (!string.IsNullOrEmpty(_root))
                {
                    // Runs only when a root was found; later calls see a non-empty _root and skip
                    // this, so the paths are not added twice.
                    AssemblyResolver.AddAssemblyPath(Modules);
                    addUnmanagedPath(Modules);
                }
            }
        }

        private static string findConfigDir(string startPath)
        {
            if (string.IsNullOrEmpty(startPath)) 
            {
                return string.Empty;
            }

            var configPath = Path.Combine(startPath, CONFIG_FILE_NAME);
            if (File.Exists(configPath))
            {
                return startPath;
            }

            var parent = Path.GetDirectoryName(startPath);
            // GetDirectoryName returns null at a drive root, which ends the walk with an empty
            // result.
            if (parent == null) 
            {
                return string.Empty;
            }

            return findConfigDir(parent);
        }

        private static void addUnmanagedPath(string path)
        {
            var envPath = Environment.GetEnvironmentVariable("PATH") ?? string.Empty;
            // Modules is appended last, so directories already on PATH are searched before it;
            // only this process's environment changes.
            envPath += ";" + path;

            Environment.SetEnvironmentVariable("PATH", envPath);
        }	

    }
}
