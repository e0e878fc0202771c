/*
 * Holds process-wide folder locations and environment helpers for a PowerPoint add-in. A static
 * constructor finds and creates the temp, data and log folders once, before any member is first
 * used, so callers can write to them at once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using Microsoft.Office.Interop.PowerPoint;

namespace SybeNix.Common
{
	public static class AppConfig
	{
		public static string AppPath => Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

		/// <summary>
		/// Adds the given entries after the existing PATH for this process only. If PATH is unset,
		/// the result starts with a separator, so ["C:\x"] gives ";C:\x".
		/// </summary>
		public static void AddEnvironmentPaths(IEnumerable<string> pathList)
		{
			var paths = new[] { Environment.GetEnvironmentVariable("PATH") ?? string.Empty };
			var newPath = string.Join(Path.PathSeparator.ToString(), paths.Concat(pathList));
			Environment.SetEnvironmentVariable("PATH", newPath);
		}

		public static string GetDocName(this Application application)
		{
			return application.Caption;
		}

		/// <summary>
		/// A failure while creating these folders throws TypeInitializationException, which leaves
		/// every member of the class unusable.
		/// </summary>
		static AppConfig()
		{
			DesktopFolder = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
			var appPath = Path.GetTempPath();
			TempFolder = Path.Combine(appPath, nameof(SybeNix) + "." + "Addin");
			CreatePath(TempFolder);
			DataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\" + nameof(SybeNix).ToLower(), "Data");
			CreatePath(DataFolder);
			LogsFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\" + nameof(SybeNix).ToLower(), "Log");
			CreatePath(LogsFolder);
		}
		
		public static string TempFolder { get; }
		public static string DataFolder { get; }
		public static string DesktopFolder { get; }
		public static string LogsFolder { get;  }

		public static void CreatePath(string paths)
		{
			if (Directory.Exists(paths) == false)
				Directory.CreateDirectory(paths);
		}

		/// <summary>
		/// Built from the CodeBase URI rather than Location, and unescaping turns %20 back into a
		/// space.
		/// </summary>
		public static string AssemblyDirectory
		{
			get
			{
				var codeBase = Assembly.GetExecutingAssembly().CodeBase;
				UriBuilder uri = new UriBuilder(codeBase);
				string path = Uri.UnescapeDataString(uri.Path);
				return Path.GetDirectoryName(path);
			}
		}

		/// <summary>
		/// Checks the current token, so a non-elevated process returns false even for an
		/// administrator account.
		/// </summary>
		public static bool IsAdministrator()
		{
			var identity = WindowsIdentity.GetCurrent();
			var principal = new WindowsPrincipal(identity);
			return principal.IsInRole(WindowsBuiltInRole.Administrator);
		}
	}

}
