// Stand-in for the maker's data-access layer (Talratix.Data.Core), which cannot be had.
// A small entity layer over SQLite (Mono.Data.Sqlite): each entity loads rows of one table or
// view into memory, walks them with a cursor and writes its changes back with parameters.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Text;
using Mono.Data.Sqlite;

namespace Talratix.Data.Core
{
	/// <summary>
	/// Base of every generated entity. The rows of the last Load are held in a DataTable with the
	/// table's rowid beside them, so Save can update and delete the rows it loaded.
	/// </summary>
	public abstract class BusinessEntity
	{
		private const string ROWID = "__rowid";
		private const string SCRIPT = "talratix.sql";

		private static Dictionary<string, SqliteConnection> connections = new Dictionary<string, SqliteConnection>();
		private static Dictionary<string, SqliteTransaction> transactions = new Dictionary<string, SqliteTransaction>();

		private string tableName;
		private string identityColumn;
		private DataTable data;
		private int position;
		private Query query;

		#region constructors
		protected BusinessEntity(string tableName, string identityColumn)
		{
			this.tableName = tableName;
			this.identityColumn = identityColumn;
			this.query = new Query(this);
			this.position = 0;
		}
		#endregion

		#region public members
		public string ConnectionString { get; set; }

		public Query Query
		{
			get { return query; }
		}

		/// <summary>
		/// The rows loaded or added and not marked as deleted.
		/// </summary>
		public int RowCount
		{
			get { return data == null ? 0 : LiveRows().Count; }
		}

		public bool MoveNext()
		{
			if (position + 1 < RowCount)
			{
				position++;
				return true;
			}
			return false;
		}

		public void Rewind()
		{
			position = 0;
		}

		/// <summary>
		/// Searches the loaded rows from the first for a row whose column holds the value, compared
		/// as text. The cursor moves to the row found and stays put when none is.
		/// </summary>
		public bool FindRow(string column, object value)
		{
			List<DataRow> rows = LiveRows();
			string text = Convert.ToString(value);
			for (int x = 0; x < rows.Count; x++)
			{
				if (Convert.ToString(rows[x][column]).Equals(text))
				{
					position = x;
					return true;
				}
			}
			return false;
		}

		public void FlushData()
		{
			data = null;
			position = 0;
		}

		public void Clear()
		{
			FlushData();
			query.Reset();
		}

		public void AddNew()
		{
			if (data == null)
			{
				data = Select("SELECT " + RowIdSelect() + "* FROM " + tableName + " WHERE 0", new List<object>());
			}
			data.Rows.Add(data.NewRow());
			position = RowCount - 1;
		}

		public void DeleteAll()
		{
			foreach (DataRow row in LiveRows())
			{
				row.Delete();
			}
			position = 0;
		}

		/// <summary>
		/// Writes the added, changed and deleted rows inside the transaction of this connection,
		/// which Commit or Rollback ends. An added row gets its identity value back.
		/// </summary>
		public void Save()
		{
			if (data == null)
			{
				return;
			}
			SqliteConnection conn = Connection(ConnectionString);
			if (!transactions.ContainsKey(ConnectionString))
			{
				transactions[ConnectionString] = conn.BeginTransaction();
			}
			foreach (DataRow row in data.Rows)
			{
				switch (row.RowState)
				{
					case DataRowState.Added:
						Insert(row);
						break;
					case DataRowState.Modified:
						Update(row);
						break;
					case DataRowState.Deleted:
						Execute("DELETE FROM " + tableName + " WHERE rowid = @p0", row[ROWID, DataRowVersion.Original]);
						break;
				}
			}
			data.AcceptChanges();
		}

		public void Commit()
		{
			SqliteTransaction transaction;
			if (ConnectionString != null && transactions.TryGetValue(ConnectionString, out transaction))
			{
				transactions.Remove(ConnectionString);
				transaction.Commit();
			}
		}

		public void Rollback()
		{
			SqliteTransaction transaction;
			if (ConnectionString != null && transactions.TryGetValue(ConnectionString, out transaction))
			{
				transactions.Remove(ConnectionString);
				transaction.Rollback();
			}
		}

		/// <summary>
		/// Column metadata, taken from the entity's typed column properties.
		/// </summary>
		public Table GetTable()
		{
			Table table = new Table();
			foreach (PropertyInfo pi in GetType().GetProperties())
			{
				table.Columns.Add(new Column(pi.Name, pi.PropertyType.ToString()));
			}
			return table;
		}
		#endregion

		#region protected members
		protected string GetString(string column)
		{
			object value = GetColumn(column);
			return value == null ? null : Convert.ToString(value);
		}

		protected int? GetInt(string column)
		{
			object value = GetColumn(column);
			return value == null ? (int?)null : Convert.ToInt32(value);
		}

		protected decimal? GetDecimal(string column)
		{
			object value = GetColumn(column);
			return value == null ? (decimal?)null : Convert.ToDecimal(value);
		}

		protected DateTime? GetDateTime(string column)
		{
			object value = GetColumn(column);
			return value == null ? (DateTime?)null : Convert.ToDateTime(value);
		}

		protected void SetColumn(string column, object value)
		{
			CurrentRow()[column] = value ?? DBNull.Value;
		}

		protected DataTable ExecuteQuery(string sql, params object[] args)
		{
			return Select(sql, new List<object>(args));
		}

		protected int ExecuteNonQuery(string sql, params object[] args)
		{
			return Execute(sql, args);
		}
		#endregion

		#region internal members
		/// <summary>
		/// Runs the query built from the Query and Where settings and keeps its rows.
		/// </summary>
		internal bool Load()
		{
			List<object> args = new List<object>();
			StringBuilder sql = new StringBuilder("SELECT ");
			if (query.Distinct)
			{
				sql.Append("DISTINCT ");
			}
			if (query.SelectColumns.Count > 0)
			{
				sql.Append(string.Join(", ", query.SelectColumns.ToArray()));
			}
			else
			{
				sql.Append(RowIdSelect() + "*");
			}
			sql.Append(" FROM " + tableName);
			string where = query.BuildWhere(args);
			if (where.Length > 0)
			{
				sql.Append(" WHERE " + where);
			}
			if (query.OrderBy.Count > 0)
			{
				sql.Append(" ORDER BY " + string.Join(", ", query.OrderBy.ToArray()));
			}
			data = Select(sql.ToString(), args);
			position = 0;
			return data.Rows.Count > 0;
		}
		#endregion

		#region private members
		private List<DataRow> LiveRows()
		{
			List<DataRow> rows = new List<DataRow>();
			foreach (DataRow row in data.Rows)
			{
				if (row.RowState != DataRowState.Deleted)
				{
					rows.Add(row);
				}
			}
			return rows;
		}

		private DataRow CurrentRow()
		{
			if (data == null || position >= RowCount)
			{
				throw new InvalidOperationException("There is no current row in " + tableName);
			}
			return LiveRows()[position];
		}

		/// <summary>
		/// Null while no row is current (an empty load), as for a null column.
		/// </summary>
		private object GetColumn(string column)
		{
			if (data == null || position >= RowCount)
			{
				return null;
			}
			object value = CurrentRow()[column];
			return value == DBNull.Value ? null : value;
		}

		/// <summary>
		/// Views have no rowid, so their rows are read only.
		/// </summary>
		private string RowIdSelect()
		{
			return IsView() ? string.Empty : "rowid AS " + ROWID + ", ";
		}

		private bool IsView()
		{
			DataTable type = Select("SELECT type FROM sqlite_master WHERE name = @p0", new List<object> { tableName });
			return type.Rows.Count > 0 && "view".Equals(type.Rows[0][0]);
		}

		private void Insert(DataRow row)
		{
			List<string> names = new List<string>();
			List<object> args = new List<object>();
			foreach (DataColumn column in data.Columns)
			{
				if (column.ColumnName != ROWID && row[column] != DBNull.Value)
				{
					names.Add(column.ColumnName);
					args.Add(row[column]);
				}
			}
			string[] marks = new string[names.Count];
			for (int x = 0; x < marks.Length; x++)
			{
				marks[x] = "@p" + x;
			}
			string sql = names.Count == 0 ? "INSERT INTO " + tableName + " DEFAULT VALUES"
				: "INSERT INTO " + tableName + " (" + string.Join(", ", names.ToArray()) + ") VALUES (" + string.Join(", ", marks) + ")";
			Execute(sql, args.ToArray());
			object rowId = Select("SELECT last_insert_rowid()", new List<object>()).Rows[0][0];
			row[ROWID] = rowId;
			if (identityColumn != null)
			{
				row[identityColumn] = rowId;
			}
		}

		private void Update(DataRow row)
		{
			List<string> sets = new List<string>();
			List<object> args = new List<object>();
			foreach (DataColumn column in data.Columns)
			{
				if (column.ColumnName != ROWID)
				{
					sets.Add(column.ColumnName + " = @p" + args.Count);
					args.Add(row[column]);
				}
			}
			args.Add(row[ROWID]);
			Execute("UPDATE " + tableName + " SET " + string.Join(", ", sets.ToArray()) + " WHERE rowid = @p" + (args.Count - 1), args.ToArray());
		}

		private DataTable Select(string sql, List<object> args)
		{
			DataTable table = new DataTable(tableName);
			using (SqliteCommand command = Command(sql, args.ToArray()))
			using (SqliteDataReader reader = command.ExecuteReader())
			{
				for (int x = 0; x < reader.FieldCount; x++)
				{
					table.Columns.Add(reader.GetName(x), typeof(object));
				}
				while (reader.Read())
				{
					object[] values = new object[reader.FieldCount];
					reader.GetValues(values);
					table.Rows.Add(values);
				}
			}
			table.AcceptChanges();
			return table;
		}

		private int Execute(string sql, params object[] args)
		{
			using (SqliteCommand command = Command(sql, args))
			{
				return command.ExecuteNonQuery();
			}
		}

		private SqliteCommand Command(string sql, object[] args)
		{
			SqliteConnection conn = Connection(ConnectionString);
			SqliteCommand command = conn.CreateCommand();
			command.CommandText = sql;
			SqliteTransaction transaction;
			if (transactions.TryGetValue(ConnectionString, out transaction))
			{
				command.Transaction = transaction;
			}
			for (int x = 0; x < args.Length; x++)
			{
				command.Parameters.Add(new SqliteParameter("@p" + x, args[x] ?? DBNull.Value));
			}
			return command;
		}

		/// <summary>
		/// One open connection a connection string, so every entity on a database shares one
		/// transaction. A database file that does not exist yet is built from talratix.sql.
		/// </summary>
		private static SqliteConnection Connection(string connectString)
		{
			SqliteConnection conn;
			if (connectString == null)
			{
				throw new InvalidOperationException("No ConnectionString set");
			}
			if (!connections.TryGetValue(connectString, out conn))
			{
				SqliteConnectionStringBuilder builder = new SqliteConnectionStringBuilder(connectString);
				bool create = !File.Exists(builder.DataSource);
				conn = new SqliteConnection(connectString);
				conn.Open();
				if (create)
				{
					string script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, SCRIPT);
					using (SqliteCommand command = conn.CreateCommand())
					{
						command.CommandText = File.ReadAllText(script);
						command.ExecuteNonQuery();
					}
				}
				connections[connectString] = conn;
			}
			return conn;
		}
		#endregion
	}

	/// <summary>
	/// What an entity's Load asks for: where parameters, order, custom columns and DISTINCT.
	/// </summary>
	public class Query
	{
		private BusinessEntity entity;
		internal List<WhereParameter> Parameters = new List<WhereParameter>();
		internal List<string> OrderBy = new List<string>();
		internal List<string> SelectColumns = new List<string>();

		internal Query(BusinessEntity entity)
		{
			this.entity = entity;
		}

		public bool Distinct { get; set; }

		public bool Load()
		{
			return entity.Load();
		}

		public void AddOrderBy(string column, WhereParameter.DirectionType direction)
		{
			OrderBy.Add(column + (direction == WhereParameter.DirectionType.Descending ? " DESC" : " ASC"));
		}

		public void AddCustomSelectColumn(string column)
		{
			SelectColumns.Add(column);
		}

		public void ClearCustomSelectColumns()
		{
			SelectColumns.Clear();
		}

		public void FlushWhereParameters()
		{
			Parameters.Clear();
		}

		internal void Reset()
		{
			Parameters.Clear();
			OrderBy.Clear();
			SelectColumns.Clear();
			Distinct = false;
		}

		internal string BuildWhere(List<object> args)
		{
			StringBuilder where = new StringBuilder();
			foreach (WhereParameter parameter in Parameters)
			{
				if (!parameter.IsSet)
				{
					continue;
				}
				if (where.Length > 0)
				{
					where.Append(parameter.Conjunction == WhereParameter.ConjunctionType.Or ? " OR " : " AND ");
				}
				where.Append(parameter.ToSql(args));
			}
			return where.ToString();
		}
	}

	/// <summary>
	/// Base of each entity's nested Where class. Through TearOff every access gives a further
	/// parameter on the same column.
	/// </summary>
	public class WhereClause
	{
		private BusinessEntity entity;
		private bool tearOff;
		private Dictionary<string, WhereParameter> parameters = new Dictionary<string, WhereParameter>();

		public WhereClause(BusinessEntity entity, bool tearOff)
		{
			this.entity = entity;
			this.tearOff = tearOff;
		}

		protected BusinessEntity Entity
		{
			get { return entity; }
		}

		protected WhereParameter Param(string column)
		{
			WhereParameter parameter;
			if (tearOff || !parameters.TryGetValue(column, out parameter) || !entity.Query.Parameters.Contains(parameter))
			{
				parameter = new WhereParameter(column);
				entity.Query.Parameters.Add(parameter);
				if (!tearOff)
				{
					parameters[column] = parameter;
				}
			}
			return parameter;
		}
	}

	public class WhereParameter
	{
		public enum OperatorType { Equal, NotEqual, In, IN = In, NotIn }
		public enum ConjunctionType { And, Or }
		public enum DirectionType { Asc, ASC = Asc, Ascending = Asc, Descending }

		private string column;
		private object value;

		public WhereParameter(string column)
		{
			this.column = column;
			Operator = OperatorType.Equal;
			Conjunction = ConjunctionType.And;
		}

		public object Value
		{
			get { return value; }
			set { this.value = value; IsSet = true; }
		}

		public OperatorType Operator { get; set; }

		public ConjunctionType Conjunction { get; set; }

		internal bool IsSet { get; private set; }

		internal string ToSql(List<object> args)
		{
			switch (Operator)
			{
				case OperatorType.In:
				case OperatorType.NotIn:
					List<string> marks = new List<string>();
					foreach (string item in Convert.ToString(value).Split(','))
					{
						marks.Add("@p" + args.Count);
						args.Add(item.Trim().Trim('\''));
					}
					return column + (Operator == OperatorType.NotIn ? " NOT IN (" : " IN (") + string.Join(", ", marks.ToArray()) + ")";
			}
			string op = Operator == OperatorType.NotEqual ? " <> " : " = ";
			args.Add(value);
			return column + op + "@p" + (args.Count - 1);
		}
	}

	/// <summary>
	/// Column metadata of an entity, for GetTable.
	/// </summary>
	public class Table
	{
		public List<Column> Columns = new List<Column>();

		/// <summary>
		/// An unknown name gives a column with an empty data type.
		/// </summary>
		public Column FindFriendlyColumn(string name)
		{
			return Columns.Find(c => c.Name.Equals(name)) ?? new Column(name, string.Empty);
		}
	}

	public class Column
	{
		public Column(string name, string dataType)
		{
			Name = name;
			DataType = dataType;
		}

		public string Name { get; private set; }

		public string DataType { get; private set; }
	}

	/// <summary>
	/// A code table read into code → description, ordered by code.
	/// </summary>
	public class CodeValues : BusinessEntity
	{
		private Dictionary<string, string> codes = new Dictionary<string, string>();

		public CodeValues() : base(null, null)
		{
		}

		public Dictionary<string, string> Codes
		{
			get { return codes; }
		}

		public void Load(string connectString, string table, string codeColumn, string descriptionColumn)
		{
			ConnectionString = connectString;
			codes.Clear();
			foreach (DataRow row in ExecuteQuery("SELECT " + codeColumn + " AS Code, " + descriptionColumn + " AS Description FROM " + table + " ORDER BY " + codeColumn).Rows)
			{
				codes[Convert.ToString(row[0])] = Convert.ToString(row[1]);
			}
		}
	}
}
