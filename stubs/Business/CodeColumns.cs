// Stand-in for the maker's business entities Talratix.Business.Borrower, Stockitem and
// Reservationstockitemview, which cannot be had: the tables whose code columns (TypeCode, LoanType,
// CollectLocation, ...) take their values from a code table or a fixed list.
using System.Collections.Generic;
using Talratix.Data;
using Talratix.Data.Core;

namespace Talratix.Business
{
	public class Borrower : _Borrower
	{
		#region public members
		/// <summary>
		/// Where the column's codes come from (see CodeColumns), or an empty dictionary when the
		/// column is not a code column.
		/// </summary>
		public Dictionary<string, string> GetCodeColumn(string columnName)
		{
			switch (columnName)
			{
				case "BorrowerGroupCode":
					return CodeColumns.Table("BorrowerGroups", "Name");
				case "ClassCode":
					return CodeColumns.Table("BorrowerClasses", "Name");
				case "LibraryGroupCode":
					return CodeColumns.Table("LibraryGroups", "Name");
				case "LocationCode":
				case "StartLocationCode":
					return CodeColumns.Table("LibraryLocations", "Name");
				case "StatusCode":
					return CodeColumns.Table("BorrowerStatus", "Name");
				case "TypeCode":
					return CodeColumns.Table("BorrowerTypes", "Name");
			}
			return new Dictionary<string, string>();
		}

		/// <summary>
		/// The codes and descriptions that GetCodeColumn's result describes; see CodeColumns.Load.
		/// </summary>
		public CodeValues GetCodeColumnData(string columnName, Dictionary<string, string> codeColumn, string filter, string libConnectString, string localConnectString, string option)
		{
			return CodeColumns.Load(codeColumn, localConnectString);
		}
		#endregion
	}

	public class Stockitem : _Stockitem
	{
		#region public members
		/// <summary>
		/// Where the column's codes come from (see CodeColumns), or an empty dictionary when the
		/// column is not a code column.
		/// </summary>
		public Dictionary<string, string> GetCodeColumn(string columnName)
		{
			switch (columnName)
			{
				case "FloorLocationCode":
					return CodeColumns.Table("LibraryFloorLocations", "Name");
				case "FormCode":
					return CodeColumns.Table("StockitemForms", "Name");
				case "IssueLocationCode":
				case "PermanentLocationCode":
				case "TemporaryLocationCode":
					return CodeColumns.Table("LibraryLocations", "Name");
				case "IssueType":
				case "ItemType":
					return CodeColumns.List(columnName);
				case "ItemOrigin":
					return CodeColumns.Table("StockitemOrigins", "Name");
				case "LibraryGroupCode":
					return CodeColumns.Table("LibraryGroups", "Name");
				case "LoanType":
					return CodeColumns.Table("StockitemLoanTypes", "Name");
				case "ProcessCode":
					return CodeColumns.Table("StockitemProcessCodes", "Name");
				case "StatsCode":
					return CodeColumns.Table("StockitemStatsCodes", "Name");
			}
			return new Dictionary<string, string>();
		}

		/// <summary>
		/// The codes and descriptions that GetCodeColumn's result describes; see CodeColumns.Load.
		/// </summary>
		public CodeValues GetCodeColumnData(string columnName, Dictionary<string, string> codeColumn, string filter, string libConnectString, string localConnectString, string option)
		{
			return CodeColumns.Load(codeColumn, localConnectString);
		}
		#endregion
	}

	public class Reservationstockitemview : _Reservationstockitemview
	{
		#region public members
		/// <summary>
		/// Where the column's codes come from (see CodeColumns), or an empty dictionary when the
		/// column is not a code column.
		/// </summary>
		public Dictionary<string, string> GetCodeColumn(string columnName)
		{
			switch (columnName)
			{
				case "CollectLocation":
				case "ReservationPlacedLocation":
					return CodeColumns.Table("LibraryLocations", "Name");
				case "ReservationStatus":
					return CodeColumns.List(columnName);
			}
			return new Dictionary<string, string>();
		}

		/// <summary>
		/// The codes and descriptions that GetCodeColumn's result describes; see CodeColumns.Load.
		/// </summary>
		public CodeValues GetCodeColumnData(string columnName, Dictionary<string, string> codeColumn, string filter, string libConnectString, string localConnectString, string option)
		{
			return CodeColumns.Load(codeColumn, localConnectString);
		}
		#endregion
	}

	/// <summary>
	/// Describes a code column as a dictionary, either a code table of the local database
	/// ({"Table": "BorrowerTypes", "Code": "Code", "Description": "Name"}) or a fixed list of the
	/// library system ({"List": "IssueType"}), and loads the codes it describes.
	/// </summary>
	internal static class CodeColumns
	{
		private const string TABLE = "Table";
		private const string CODE = "Code";
		private const string DESCRIPTION = "Description";
		private const string LIST = "List";

		/// <summary>
		/// Code and description pairs of the columns whose codes are not kept in a table.
		/// </summary>
		private static readonly Dictionary<string, string[]> LISTS = new Dictionary<string, string[]>
		{
			{ "IssueType", new string[] { "H", "Hourly", "O", "Overnight", "D", "Daily", "T", "Term", "S", "Semester", "Y", "Year" } },
			{ "ItemType", new string[] { "N", "Normal", "M", "Master", "S", "Subsidiary" } },
			{ "ReservationStatus", new string[] { "ILLS", "ILLS", "ISSUE", "ISSUE", "ON LOAN", "ON LOAN", "ORDER", "ORDER", "PRINTED", "PRINTED",
				"READY", "READY", "RETURN", "RETURN", "SHELF", "SHELF", "TRANSFER", "TRANSFER" } },
		};

		internal static Dictionary<string, string> Table(string table, string descriptionColumn)
		{
			return new Dictionary<string, string> { { TABLE, table }, { CODE, "Code" }, { DESCRIPTION, descriptionColumn } };
		}

		internal static Dictionary<string, string> List(string name)
		{
			return new Dictionary<string, string> { { LIST, name } };
		}

		/// <summary>
		/// A code table is read from connectString, ordered by code; a fixed list is given as it
		/// stands. A description that is not a code column gives no codes.
		/// </summary>
		internal static CodeValues Load(Dictionary<string, string> codeColumn, string connectString)
		{
			CodeValues codeValues = new CodeValues();
			if (codeColumn.ContainsKey(TABLE))
			{
				codeValues.Load(connectString, codeColumn[TABLE], codeColumn[CODE], codeColumn[DESCRIPTION]);
			}
			else if (codeColumn.ContainsKey(LIST))
			{
				string[] pairs = LISTS[codeColumn[LIST]];
				for (int x = 0; x < pairs.Length; x += 2)
				{
					codeValues.Codes.Add(pairs[x], pairs[x + 1]);
				}
			}
			return codeValues;
		}
	}
}
