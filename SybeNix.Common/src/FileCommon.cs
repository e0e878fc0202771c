using System;
using System.Diagnostics;
using System.IO;

namespace SybeNix.Common
{
	/// <summary>
	/// File and folder chores of the add-in; failures are logged, never thrown.
	/// </summary>
	public static class FileCommon
	{
		/// <summary>
		/// Creates the folder if it is missing; false when it cannot be made.
		/// </summary>
		public static bool CreateDir(string path)
		{
			try
			{
				Directory.CreateDirectory(path);
				return true;
			}
			catch (Exception e)
			{
				LoggerCommon.Instance.Error(e, "CreateDir " + path);
				return false;
			}
		}

		public static void DelFile(string path)
		{
			try
			{
				if (File.Exists(path))
					File.Delete(path);
			}
			catch (Exception e)
			{
				LoggerCommon.Instance.Error(e, "DelFile " + path);
			}
		}

		/// <summary>
		/// Opens a file or a folder with the program the shell gives it.
		/// </summary>
		public static void OpenFile(string path)
		{
			try
			{
				Process.Start(new ProcessStartInfo(path) { UseShellExecute = true });
			}
			catch (Exception e)
			{
				LoggerCommon.Instance.Error(e, "OpenFile " + path);
			}
		}
	}
}
