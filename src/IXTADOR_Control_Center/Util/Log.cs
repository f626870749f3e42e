/*
 * Each public method only picks a level and, for exceptions, appends the exception's ToString
 * text. Write rebuilds the path, creates the folder if it is absent and appends one line holding
 * the time to milliseconds, the level and the message.
 */
using System;
using System.IO;

namespace ElriRo.Util
{
	/// <summary>
	/// Appends timestamped lines to the log file in the user's IXTADOR Control Center folder.
	/// </summary>
	public static class Log
	{
		private static readonly object Sync = new object();

		public static void Info(string message)
		{
			Write(LogLevel.Info, message);
		}

		public static void Warning(string message)
		{
			Write(LogLevel.Warning, message);
		}

		public static void Error(string message)
		{
			Write(LogLevel.Error, message);
		}

		public static void Debug(string message)
		{
			Write(LogLevel.Debug, message);
		}

		public static void Exception(Exception exception, string message)
		{
			Write(LogLevel.Exception, message + Environment.NewLine + exception);
		}

		public static void UnhandledException(Exception exception)
		{
			Write(LogLevel.Exception, "Unhandled exception: " + exception);
		}

		private static void Write(LogLevel level, string message)
		{
			var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "IXTADOR Control Center", "ControlCenter.log");
			// The lock keeps concurrent calls in this process from interleaving lines; the file is
			// opened and closed on every call.
			lock (Sync)
			{
				Directory.CreateDirectory(Path.GetDirectoryName(path));
				File.AppendAllText(path, $"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} [{level}] {message}{Environment.NewLine}");
			}
		}
	}
}
