/*
 * Finds the product root by walking up from the running assembly's location to the first folder
 * that holds product.config, and caches it. The config file and Modules paths are built from that
 * root. On a successful lookup, Modules is registered with the assembly resolver and appended to
 * PATH.
 */
using System;
using System.IO;
using System.Reflection;

namespace DRAREREX.AppSetting
{
	internal static class IntellectRoot
	{
		private const string MODULES_FOLDER = "Modules";
		private const string CONFIG_FILE_NAME = "product.config";
		private static string _root = string.Empty;

		public static string Root {
			get {
				// An empty result is never cached, so each access retries the search until a root
				// is found.
				if (string.IsNullOrEmpty (_root)) {
					InitRoot ();
				}

				return _root;
			}
		}

		public static string ConfigFile {
			get {
				return Path.Combine (Root, CONFIG_FILE_NAME);
			}
		}

		public static string Modules {
			get {
				return Path.Combine (Root, MODULES_FOLDER);
			}
		}

		public static void InitRoot ()
		{
			if (string.IsNullOrEmpty (_root)) {
				_root = findConfigDir (Assembly.GetExecutingAssembly ().Location);
				if (!string.IsNullOrEmpty (_root)) {
					DRAREREX.Misc.AssemblyResolver.AddAssemblyPath (Modules);
					addUnmanagedPath (Modules);
				}
			}
		}

		private static string findConfigDir (string startPath)
		{
			if (string.IsNullOrEmpty (startPath)) {
				return string.Empty;
			}

			if (File.Exists (Path.Combine (startPath, CONFIG_FILE_NAME))) {
				return startPath;
			}

			// The first call passes the assembly file path itself, so that probe misses and the
			// search climbs. At the filesystem root GetDirectoryName yields null, which ends the
			// recursion with an empty string.
			return findConfigDir (Path.GetDirectoryName (startPath));
		}

		private static void addUnmanagedPath (string path)
		{
			string pathes = Environment.GetEnvironmentVariable ("PATH") ?? string.Empty;
			pathes = pathes + ";" + path;
			Environment.SetEnvironmentVariable ("PATH", pathes);
		}
	}
}
