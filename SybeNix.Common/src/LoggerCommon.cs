using System;
using System.IO;

namespace SybeNix.Common
{
	/// <summary>
	/// The add-in's log: one file a day in AppConfig.LogsFolder, one line an entry.
	/// </summary>
	public class LoggerCommon
	{
		private static readonly object _lock = new object();

		public static LoggerCommon Instance { get; } = new LoggerCommon();

		public static string FileName => Path.Combine(AppConfig.LogsFolder, "SybeNix.Addin." + DateTime.Now.ToString("yyyyMMdd") + ".log");

		public void Info(string message)
		{
			Write("INFO", message);
		}

		public void Error(Exception exception, string message)
		{
			Write("ERROR", message + (exception == null ? "" : Environment.NewLine + exception));
		}

		private void Write(string level, string message)
		{
			try
			{
				lock (_lock)
					File.AppendAllText(FileName, $"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} [{level}] {message}{Environment.NewLine}");
			}
			catch (Exception)
			{
				// The log must never stop the add-in.
			}
		}
	}
}
