// Stand-in for the maker's logging library (Talratix.Logging), which cannot be had.
// Callers pass the path of the configuration file; the log is the file of the same name with the
// extension .log beside it, so the configuration file itself is never written.
using System;
using System.IO;

namespace Talratix.Logging
{
	/// <summary>
	/// Appends time-stamped error and debug entries to the log beside the given path.
	/// </summary>
	public static class Logger
	{
		private const string DEFAULTLOGNAME = "Talratix.log";

		private static readonly object logLock = new object();

		#region public methods
		public static void WriteErrorLog(string path, Exception ex)
		{
			Write(path, "ERROR", ex == null ? string.Empty : ex.ToString());
		}

		public static void WriteErrorLog(string path, string message)
		{
			Write(path, "ERROR", message);
		}

		public static void WriteDebugLog(string path, string message)
		{
			Write(path, "DEBUG", message);
		}
		#endregion

		#region private methods
		/// <summary>
		/// The log file for a path: its .log sibling, or Talratix.log in the program's folder when
		/// no path is known yet (a failure before the configuration was read).
		/// </summary>
		private static string LogPath(string path)
		{
			if (string.IsNullOrEmpty(path))
			{
				return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DEFAULTLOGNAME);
			}
			return Path.ChangeExtension(path, ".log");
		}

		/// <summary>
		/// Logging is called from catch blocks, so a log that cannot be written is given up rather
		/// than throwing over the error being reported.
		/// </summary>
		private static void Write(string path, string level, string message)
		{
			string entry = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + level + " " + message + Environment.NewLine;
			lock (logLock)
			{
				try
				{
					File.AppendAllText(LogPath(path), entry);
				}
				catch (IOException)
				{
				}
				catch (UnauthorizedAccessException)
				{
				}
			}
		}
		#endregion
	}
}
