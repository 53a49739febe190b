/*
 * Holds a list of folders and, the first time the list is used, hooks the AppDomain's
 * AssemblyResolve event. When the runtime cannot find an assembly, the handler probes "<simple
 * name>.dll" in each folder in insertion order and loads the first file that exists.
 */
using System;
using System.IO;
using System.Reflection;
using System.Diagnostics;
using System.Collections.Generic;
namespace DRAREREX.Misc
{
    internal static class AssemblyResolver
	{
        public static void AddAssemblyPath(string path)
		{
			if (path == null) {
                throw new ArgumentNullException();
			}
			pathes.Add(path);
		}

        static List<String> pathes
		{
			get 
			{
				if (_pathes == null)
				{
					_pathes = new List<string>();
					// Subscribing inside the lazy getter ties the handler to the first use of the
					// list and happens only once.
					AppDomain.CurrentDomain.AssemblyResolve += onAssemblyResolve;
				}
				return _pathes;
			}
		}

		static Assembly onAssemblyResolve(Object sender, ResolveEventArgs e)
		{
			AssemblyName name = new AssemblyName(e.Name);
			// Version, culture and key are ignored; only the simple name picks the file.
			string unifiedName = name.Name + ".dll";

			foreach (string path in pathes)
			{
                // CodeBase carries the candidate file path into tryResolve.
                name.CodeBase = Path.Combine(path, unifiedName);
                var resolved = tryResolve(name);
                if (resolved != (Assembly)null) {
                    return resolved;
                }
			}
			// Null tells the runtime this handler could not supply the assembly.
			return null;
		}

		static Assembly tryResolve(AssemblyName name)
		{
			Assembly ret = null;
			try 
			{
				if (File.Exists(name.CodeBase))
				{
                    ret = Assembly.LoadFrom(name.CodeBase);
				}
			}
			catch (Exception exc) 
			{
				// Load errors are traced and swallowed, so the next folder is still tried.
				Trace.TraceError(exc.Message);
			}

			if (ret == (Assembly)null)
			{
				Trace.TraceError("Failed to load assembly " + name.FullName);
            }
            return ret;
        }

        static List<String> _pathes;
    }
}
