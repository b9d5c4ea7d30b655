// Stand-in for the maker's business entity Talratix.Business.Sip2Parameters, which cannot be had:
// the SIP2 parameters, with the parameter ids handed out by the system table SIP2_SYSTAB.
using System;
using Talratix.Data;

namespace Talratix.Business
{
	public class Sip2Parameters : _Sip2Parameters
	{
		#region public members
		/// <summary>
		/// Takes the next number from a counter column of a system table, for example
		/// ("SIP2_SYSTAB", "PARAMETERID"), and stores it back. The number is also kept above every
		/// ParameterID already saved, so it never meets one the identity column gave. It joins the
		/// connection's open transaction, if any.
		/// </summary>
		public int GetUniqueId(string table, string column)
		{
			int id = Convert.ToInt32(ExecuteQuery("SELECT MAX(IFNULL((SELECT MAX(" + column + ") FROM " + table + "), 0), "
				+ "IFNULL((SELECT MAX(ParameterID) FROM Sip2Parameters), 0)) + 1").Rows[0][0]);
			ExecuteNonQuery("UPDATE " + table + " SET " + column + " = @p0", id);
			return id;
		}
		#endregion
	}
}
