/*
 * Resolves assemblies the runtime cannot find by probing each registered folder for "<simple
 * name>.dll", in the order the folders were added. The AssemblyResolve handler is attached once,
 * the first time the path list is accessed.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Diagnostics;
using System.IO;

namespace DRAREREX.Misc
{
	internal static class AssemblyResolver
	{
		public static void AddAssemblyPath(string path)
		{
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
				if (_pathes == null)
				{
					_pathes = new List<string>();
					AppDomain.CurrentDomain.AssemblyResolve += onAssemblyResolve;
				}
				return _pathes;
			}
		}

		private static List<string> _pathes;

		static Assembly onAssemblyResolve(object sender, ResolveEventArgs e)
		{
			AssemblyName name = new AssemblyName(e.Name);
			string fileName = name.Name + ".dll";
			foreach (string path in pathes)
			{
				name.CodeBase = Path.Combine(path, fileName);
				Assembly assembly = tryResolve(name);
				if (assembly != null)
				{
					return assembly;
				}
			}
			return null;
		}

		static Assembly tryResolve(AssemblyName name)
		{
			Assembly result = null;
			try
			{
				if (File.Exists(name.CodeBase))
				{
					result = Assembly.LoadFrom(name.CodeBase);
				}
			}
			catch (Exception ex)
			{
				Trace.TraceError(ex.Message);
			}
			if (result == null)
			{
				Trace.TraceError("Failed to load assembly " + name.FullName);
			}
			return result;
		}
	}
}
