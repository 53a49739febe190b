/*
 * Lets the runtime find assemblies outside its normal probing locations by searching a list of
 * extra directories whenever AssemblyResolve fires. Directories come in through AddAssemblyPath;
 * the first addition creates the list and subscribes the handler, and each failed load attempt is
 * reported through Trace.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;

namespace DRAREREX.Misc
{
    /// <summary>    
    /// Разрешение сборок    
    /// </summary>
    internal static class AssemblyResolver
    {
        private static List<string> _pathes;

        /// <summary>
        /// Добавить путь поиска
        /// </summary>
        public static void AddAssemblyPath(string path)
        {
            if (path == null)
            {
                throw new ArgumentNullException();
            }
            
            // Duplicates are kept, and directories are probed in the order they were added.
            pathes.Add(path);
        }

        private static List<string> pathes
        {
            get
            {
                // Subscribing here ties the handler to list creation, so it is attached when the
                // list is first built and not on later calls.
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
            var asmName = new AssemblyName(e.Name);
            var file = asmName.Name + ".dll";

            foreach (var path in pathes)
            {
                asmName.CodeBase = Path.Combine(path, file);
                var asm = tryResolve(asmName);
                if (asm != null)
                {
                    return asm;
                }
            }

            // Returning null lets the runtime report the load failure.
            return null;
        }

        private static Assembly tryResolve(AssemblyName name)
        {
            Assembly asm = null;
            try
            {
                if (File.Exists(name.CodeBase))
                {
                    asm = Assembly.LoadFrom(name.CodeBase);
                }
            }
            catch (Exception e)
            {
                Trace.TraceError(e.Message);
            }

            if (asm == null)
            {
                Trace.TraceError("Failed to load assembly " + name.FullName);
            }

            return asm;
        }
    }
}
