// Stand-in for the maker's business entity Talratix.Business.Sip2Instances, which cannot be had:
// the SIP2 instances, with a free description for a new one and the delete of a whole instance.
using Talratix.Data;

namespace Talratix.Business
{
	public class Sip2Instances : _Sip2Instances
	{
		/// <summary>
		/// The tables whose rows belong to an instance through their InstanceID column.
		/// </summary>
		private static readonly string[] INSTANCETABLES = { "Sip2InstanceValues", "Sip2InstanceFields", "Sip2InstanceMessages",
			"Sip2ParameterTargets", "Sip2ParameterSources", "Sip2Parameters" };

		#region public members
		/// <summary>
		/// A description no instance has yet: text itself when it is free, otherwise text followed
		/// by the first free number, for example "3M-DIY Parameter Set=1 2".
		/// </summary>
		public string GetDescription(string text)
		{
			string description = text;
			for (int number = 1; ExecuteQuery("SELECT 1 FROM Sip2Instances WHERE Description = @p0", description).Rows.Count > 0; number++)
			{
				description = text + " " + number;
			}
			return description;
		}

		/// <summary>
		/// Deletes the instance with its parameters, sources, targets, messages, fields and values
		/// in one transaction, and commits it. On failure everything is rolled back and the error
		/// is passed on. Rows loaded in this object before are dropped.
		/// </summary>
		public void Delete(int instanceId)
		{
			try
			{
				Clear();
				Where.InstanceID.Value = instanceId;
				Query.Load();
				DeleteAll();
				// Save opens the connection's transaction, which the deletes below join.
				Save();
				foreach (string table in INSTANCETABLES)
				{
					ExecuteNonQuery("DELETE FROM " + table + " WHERE InstanceID = @p0", instanceId);
				}
				Commit();
			}
			catch
			{
				Rollback();
				throw;
			}
		}
		#endregion
	}
}
