/*
 * Loads assemblies the runtime cannot find by probing registered directories for "<simple
 * name>.dll". The first AddAssemblyPath call creates the list and hooks AppDomain.AssemblyResolve,
 * so there is no handler until a path is registered. Directories are tried in insertion order, and
 * the first file that loads wins.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO; 
using System.Reflection;

namespace DRAREREX.Misc
{
    /// <summary>
    /// AppDomain.AssemblyResolve handler.
    /// </summary>
    static class AssemblyResolver
    {
        /// <summary>
        /// Adds new search path for AppDomain.AssemblyResolve handler.
        /// </summary>
        /// <param name="path">Directory to look in for assemblies.</param>
        public static void AddAssemblyPath(string path)
        {
            if (path == null) throw new ArgumentNullException();
            // Duplicate paths are not filtered and are probed again.
            pathes.Add(path);
        }

        private static List<string> pathes
        {
            get
            {
                if (_pathes == null)
                {
                    _pathes = new List<string>();
                    AppDomain.CurrentDomain.AssemblyResolve += onAssemblyResolve;
                }
                return _pathes;
            }
        }

        private static Assembly onAssemblyResolve(object sender, ResolveEventArgs e)
        {
            var assemblyToResolve = new AssemblyName(e.Name);
            var assemblyName = assemblyToResolve.Name + ".dll";

            foreach (var path in pathes)
            {
                assemblyToResolve.CodeBase = Path.Combine(path, assemblyName);
                var result = tryResolve(assemblyToResolve);
                if (result != null) return result;
            }
            return null;
        }

        private static Assembly tryResolve(AssemblyName name)
        {
            Assembly result = null;
            try
            {
                if (File.Exists(name.CodeBase))
                {
                    result = Assembly.LoadFrom(name.CodeBase);
                }
            }
            catch (Exception e)
            {
                Trace.TraceError(e.Message);
            }
            // A missing file is traced as a failure too. Returning null lets the caller try the
            // next directory.
            if (result == null)
                Trace.TraceError("Failed to load assembly " + name.FullName);
            return result;
        }

        private static List<string> _pathes;
    }
}
