/*
 * Finds the product directory by walking up from the executing assembly's path until a folder
 * containing product.config appears, then caches it. It registers that folder's Modules subfolder
 * for managed assembly resolution and adds it to the process PATH for native libraries. Root,
 * ConfigFile and Modules all run the search lazily, so any of them can be read first.
 */
using System.Reflection;
using System.IO;
using System;

namespace DRAREREX.AppSetting
{
	static class IntellectRoot
	{
		const string MODULES_FOLDER = "Modules";
		const string CONFIG_FILE_NAME = "product.config";

		public static string Root
		{
			get
			{
				if (string.IsNullOrEmpty(_root))
				{
					InitRoot();
				}
				return _root;
			}
		}

		public static string ConfigFile
		{
			get { return Path.Combine(Root, CONFIG_FILE_NAME); }
		}

		public static string Modules
		{
			get { return Path.Combine(Root, MODULES_FOLDER); }
		}

		public static void InitRoot()
		{
			if (string.IsNullOrEmpty(_root))
			{
				// If the search fails, _root stays empty and the next call searches again.
				_root = findConfigDir(Assembly.GetExecutingAssembly().Location);
				if (!string.IsNullOrEmpty(_root))
				{
					DRAREREX.Misc.AssemblyResolver.AddAssemblyPath(Modules);
					addUnmanagedPath(Modules);
				}
			}
		}

		static string findConfigDir(string startPath)
		{
			if (string.IsNullOrEmpty(startPath)) return string.Empty;

			// The first probe joins the assembly file path itself with the config name, so the
			// real search effectively begins in the assembly's own folder.
			if (File.Exists(Path.Combine(startPath, CONFIG_FILE_NAME))) return startPath;

			return findConfigDir(Path.GetDirectoryName(startPath));
		}

		static void addUnmanagedPath(string path)
		{
			string envPath = Environment.GetEnvironmentVariable("PATH") ?? string.Empty;
			envPath += ";" + path;
			Environment.SetEnvironmentVariable("PATH", envPath);
		}

		static string _root = string.Empty;
	}
}
