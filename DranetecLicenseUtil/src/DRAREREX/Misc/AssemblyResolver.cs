/*
 * Lets the runtime find managed assemblies in extra folders. The first AddAssemblyPath call
 * creates the folder list and hooks AppDomain.AssemblyResolve once; when a load fails, folders are
 * tried in the order added for "<simple name>.dll" and the first file that loads is returned,
 * otherwise null, leaving the original failure in place.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Reflection;
using System.Collections.Generic;

namespace DRAREREX.Misc
{
    internal static class AssemblyResolver
    {
        public static void AddAssemblyPath(string path)
        {
            // A null folder is rejected; duplicates are kept and searched again.
            if (path == null)
            {
                throw new ArgumentNullException();
            }

            pathes.Add(path);
        }

        private static List<string> pathes
        {
            get
            {
                if(_pathes == null)
                {
                    _pathes = new List<string>();
                    AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(onAssemblyResolve);
                }
                return _pathes;
            }
        }
        private static List<string> _pathes = null;

        private static Assembly onAssemblyResolve(object sender, ResolveEventArgs e)
        {
            AssemblyName name = new AssemblyName(e.Name);
            string fileName = name.Name + ".dll";

            // Add all possible folders if any
            foreach(string path in pathes)
            {
                name.CodeBase = Path.Combine(path, fileName);
                Assembly pathAssembly = tryResolve(name);
                if (pathAssembly != null) return pathAssembly;
            }

            // Not found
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

            if (result == null)
            {
                // Also traced when a folder just lacks the file, so a successful resolve can still
                // leave errors for earlier folders.
                Trace.TraceError("Failed to load assembly " + name.FullName);
            }
            return result;
        }
    }
}
