// Stand-in for the maker's SIP2 library (Talratix.SIP2), which cannot be had: the log of one-time
// update processes, kept in the table UpdateLog (Id, ProcessName, Version, Started, Completed).
using System;
using System.Data;
using Talratix.Data.Core;

namespace Talratix.SIP2
{
	/// <summary>
	/// Records when a named process started and completed, with the version it ran under.
	/// </summary>
	public class UpdateLog
	{
		private LogTable table;
		private decimal version;
		private long currentId;

		#region constructors
		public UpdateLog(string connectString, decimal version)
		{
			this.table = new LogTable();
			this.table.ConnectionString = connectString;
			this.version = version;
			this.currentId = 0;
		}
		#endregion

		#region public members
		/// <summary>
		/// True once a run of the process has completed, under any version.
		/// </summary>
		public bool CheckProcess(string processName)
		{
			DataTable rows = table.Select("SELECT Id FROM UpdateLog WHERE ProcessName = @p0 AND Completed IS NOT NULL", processName);
			return rows.Rows.Count > 0;
		}

		/// <summary>
		/// Starts a new, not yet completed run of the process; UpdateCompleted completes it.
		/// </summary>
		public void CreateNew(string processName)
		{
			table.Execute("INSERT INTO UpdateLog (ProcessName, Version, Started) VALUES (@p0, @p1, @p2)", processName, version, DateTime.Now);
			currentId = Convert.ToInt64(table.Select("SELECT last_insert_rowid()").Rows[0][0]);
		}

		/// <summary>
		/// Marks the run started by the last CreateNew as completed. Does nothing without one.
		/// </summary>
		public void UpdateCompleted()
		{
			table.Execute("UPDATE UpdateLog SET Completed = @p0 WHERE Id = @p1", DateTime.Now, currentId);
		}
		#endregion

		#region private members
		/// <summary>
		/// Gives the log the data layer's parameterised queries on its connection.
		/// </summary>
		private class LogTable : BusinessEntity
		{
			public LogTable() : base("UpdateLog", "Id") { }

			public DataTable Select(string sql, params object[] args)
			{
				return ExecuteQuery(sql, args);
			}

			public int Execute(string sql, params object[] args)
			{
				return ExecuteNonQuery(sql, args);
			}
		}
		#endregion
	}
}
