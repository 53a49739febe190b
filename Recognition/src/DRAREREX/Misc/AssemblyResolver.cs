/*
 * Keeps a list of extra folders and hooks AppDomain.AssemblyResolve when the list is first
 * created. A failed load is then retried as "<simple name>.dll" in each folder, in the order the
 * folders were added. The first file that exists and loads is returned. Load exceptions are
 * traced, and returning null lets the runtime report its usual failure.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace DRAREREX.Misc
{
	internal static class AssemblyResolver
	{
		static List<string> _pathes;

		/// <summary>
		/// The handler is subscribed only when the list is created, so adding further paths never
		/// subscribes it twice.
		/// </summary>
		static List<string> pathes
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

		public static void AddAssemblyPath(string path)
		{
			if (path == null) throw new ArgumentNullException();

			pathes.Add(path);
		}

		static Assembly onAssemblyResolve(object sender, ResolveEventArgs e)
		{
			AssemblyName assemblyName = new AssemblyName(e.Name);
			string assemblyFilename = assemblyName.Name + ".dll";
			foreach (var path in pathes)
			{
				assemblyName.CodeBase = Path.Combine(path, assemblyFilename);
				Assembly result = tryResolve(assemblyName);
				if (result != null) return result;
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
			
			// This is traced for every folder that does not yield the assembly, including folders
			// where the file is simply absent.
			if (result == null) Trace.TraceError("Failed to load assembly " + name.FullName);
			return result;
		}
	}
}
