/*
 * Finds the installation root by walking up from the running assembly's file location to the first
 * directory that holds product.config. It caches that directory in _root. It then adds the Modules
 * subfolder to AssemblyResolver's probe list for managed assemblies and to the process PATH for
 * native ones. Root runs InitRoot lazily, and ConfigFile and Modules are built from Root. If no
 * directory matches, _root stays empty, nothing is registered, and the search runs again on the
 * next access.
 */
using System;
using System.IO;
using System.Reflection;
using DRAREREX.Misc;

namespace DRAREREX.AppSetting
{
	internal static class IntellectRoot
	{
		#region methods
		/// <summary>
		/// Recursion stops when Path.GetDirectoryName returns null or empty above the drive root.
		/// For example, C:\App\bin\x.dll is checked as a folder, then C:\App\bin, C:\App and C:\,
		/// and the result is empty if none holds the file.
		/// </summary>
		private static string findConfigDir(string startPath)
		{
			if (string.IsNullOrEmpty(startPath)) return string.Empty;
			if (File.Exists(Path.Combine(startPath, CONFIG_FILE_NAME))) return startPath;

			return findConfigDir(Path.GetDirectoryName(startPath));
		}

		private static void addUnmanagedPath(string path)
		{
			string pathString = Environment.GetEnvironmentVariable("PATH") ?? string.Empty;
			// The ';' separator is added even when PATH was empty. The change affects only the
			// current process environment.
			pathString = pathString + ";" + path;
			Environment.SetEnvironmentVariable("PATH", pathString);
		}

		#endregion
		#region properties
		const string MODULES_FOLDER = "Modules";
		const string CONFIG_FILE_NAME = "product.config";

		public static string Root
		{
			get
			{
				if (string.IsNullOrEmpty(_root)) InitRoot();
				return _root;
			}
		}

		public static void InitRoot()
		{
			if (string.IsNullOrEmpty(_root))
			{
				string startPath = Assembly.GetExecutingAssembly().Location;
				_root = findConfigDir(startPath);
				if (!string.IsNullOrEmpty(_root))
				{
					// By this point _root is set, so Modules reads Root without calling InitRoot
					// again.
					AssemblyResolver.AddAssemblyPath(Modules);
					addUnmanagedPath(Modules);
				}
			}
		}

		static string _root = string.Empty;

		/// <summary>
		/// product.config filename
		/// </summary>
		public static string ConfigFile
		{
			get { return Path.Combine(Root, CONFIG_FILE_NAME); }
		}

		public static string Modules
		{
			get { return Path.Combine(Root, MODULES_FOLDER); }
		}
		#endregion
	}
}
