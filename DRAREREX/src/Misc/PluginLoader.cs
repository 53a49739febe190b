using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace DRAREREX.Misc
{
    /// <summary>
    /// Creates the plug-ins of a folder: every public, concrete type with a public parameterless
    /// constructor that implements the asked type. Load errors are reported through OnError,
    /// wrapping the original exception, and leave the list without that DLL's plug-ins.
    /// </summary>
    public class PluginLoader : IErrorReporter
    {
        private readonly string _directory;

        /// <summary>
        /// With registerPath the folder also joins the assembly search path, so the plug-ins' own
        /// dependencies load from it.
        /// </summary>
        public PluginLoader(string directory, bool registerPath)
        {
            _directory = directory.CheckNull("directory");
            SearchMask = "*.dll";
            if (registerPath)
            {
                AssemblyResolver.AddAssemblyPath(directory);
            }
        }

        public string SearchMask { get; set; }

        public event ContainingEventHandler<Exception> OnError;

        /// <summary>
        /// The plug-ins of every DLL in the folder that matches SearchMask.
        /// </summary>
        public List<T> GetPluginInstances<T>()
        {
            var plugins = new List<T>();
            if (Directory.Exists(_directory))
            {
                foreach (var file in Directory.GetFiles(_directory, SearchMask))
                {
                    plugins.AddRange(GetPluginInstances<T>(Path.GetFileName(file)));
                }
            }
            return plugins;
        }

        public List<T> GetPluginInstances<T>(string dll)
        {
            var plugins = new List<T>();
            try
            {
                var assembly = Assembly.LoadFrom(Path.Combine(_directory, dll));
                foreach (var type in assembly.GetExportedTypes())
                {
                    if (!type.IsAbstract && typeof(T).IsAssignableFrom(type) && type.GetConstructor(Type.EmptyTypes) != null)
                    {
                        plugins.Add((T)Activator.CreateInstance(type));
                    }
                }
            }
            catch (Exception e)
            {
                this.Call(OnError, new Exception("Failed to load plug-ins of " + dll, e));
            }
            return plugins;
        }
    }
}
