/*
 * Keeps folders to search and, when the first one is added, hooks the app domain's AssemblyResolve
 * event. An assembly the runtime cannot find is then looked up as its simple name plus ".dll" in
 * each folder, in the order added. The first file that exists and loads wins. Returning null lets
 * the runtime report the load failure.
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
		private static List<string> _pathes;

		public static void AddAssemblyPath (string path)
		{
			if (path == null)
			{
				throw new System.ArgumentNullException ();
			}
			
			pathes.Add (path);
		}

		private static List<string> pathes
		{
			get
			{
				if (_pathes == null)
				{
					_pathes = new List<string> ();
					// Subscribing inside the lazy getter attaches the handler once, together with
					// creating the list.
					AppDomain.CurrentDomain.AssemblyResolve += onAssemblyResolve;
				}

				return _pathes;
			}
		}

		private static Assembly onAssemblyResolve (object sender, ResolveEventArgs e)
		{
			AssemblyName tName = new AssemblyName (e.Name);
			string tFileName = tName.Name + ".dll";
			
			foreach (var tPath in pathes)
			{
				tName.CodeBase = Path.Combine (tPath, tFileName);
				Assembly tAssembly = tryResolve (tName);
				if (tAssembly != null)
				{
					return tAssembly;
				}
			}

			return null;
		}

		private static Assembly tryResolve (AssemblyName name)
		{
			Assembly result = null;
			try
			{
				if (File.Exists (name.CodeBase))
				{
					result = Assembly.LoadFrom (name.CodeBase);
				}
			}
			catch(Exception ex)
			{   
				Trace.TraceError (ex.Message);
			}

			// This is also reached when the file is simply absent, so each folder that misses logs
			// an error.
			if (result == null)
			{
				Trace.TraceError ("Failed to load assembly " + name.FullName);
			}

			return result;
		}
	}
}
