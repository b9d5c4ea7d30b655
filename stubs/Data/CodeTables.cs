// Stand-in for the maker's generated entities (Talratix.Data), which cannot be had: the code tables.
// Each _Xxx class gives its table's column names, a Where parameter per column and typed column
// properties over Talratix.Data.Core.BusinessEntity. Talratix.Business derives from these.
using Talratix.Data.Core;

namespace Talratix.Data
{
	public abstract class _Account : BusinessEntity
	{
		private WhereClause where;

		public _Account() : base("Account", null) { }

		public class ColumnNames
		{
			public static string Code { get { return "Code"; } }
			public static string Name { get { return "Name"; } }
		}

		public class WhereClause : Talratix.Data.Core.WhereClause
		{
			public WhereClause(BusinessEntity entity, bool tearOff) : base(entity, tearOff) { }
			public WhereClause TearOff { get { return new WhereClause(Entity, true); } }
			public WhereParameter Code { get { return Param(ColumnNames.Code); } }
			public WhereParameter Name { get { return Param(ColumnNames.Name); } }
		}

		public WhereClause Where { get { return where ?? (where = new WhereClause(this, false)); } }
		public string Code { get { return GetString(ColumnNames.Code); } set { SetColumn(ColumnNames.Code, value); } }
		public string Name { get { return GetString(ColumnNames.Name); } set { SetColumn(ColumnNames.Name, value); } }
	}

	public abstract class _ForeignCurrency : BusinessEntity
	{
		private WhereClause where;

		public _ForeignCurrency() : base("ForeignCurrency", null) { }

		public class ColumnNames
		{
			public static string Code { get { return "Code"; } }
		}

		public class WhereClause : Talratix.Data.Core.WhereClause
		{
			public WhereClause(BusinessEntity entity, bool tearOff) : base(entity, tearOff) { }
			public WhereClause TearOff { get { return new WhereClause(Entity, true); } }
			public WhereParameter Code { get { return Param(ColumnNames.Code); } }
		}

		public WhereClause Where { get { return where ?? (where = new WhereClause(this, false)); } }
		public string Code { get { return GetString(ColumnNames.Code); } set { SetColumn(ColumnNames.Code, value); } }
	}

	public abstract class _FinancialAllocationCodes : BusinessEntity
	{
		private WhereClause where;

		public _FinancialAllocationCodes() : base("FinancialAllocationCodes", null) { }

		public class ColumnNames
		{
			public static string Code { get { return "Code"; } }
			public static string Name { get { return "Name"; } }
		}

		public class WhereClause : Talratix.Data.Core.WhereClause
		{
			public WhereClause(BusinessEntity entity, bool tearOff) : base(entity, tearOff) { }
			public WhereClause TearOff { get { return new WhereClause(Entity, true); } }
			public WhereParameter Code { get { return Param(ColumnNames.Code); } }
			public WhereParameter Name { get { return Param(ColumnNames.Name); } }
		}

		public WhereClause Where { get { return where ?? (where = new WhereClause(this, false)); } }
		public string Code { get { return GetString(ColumnNames.Code); } set { SetColumn(ColumnNames.Code, value); } }
		public string Name { get { return GetString(ColumnNames.Name); } set { SetColumn(ColumnNames.Name, value); } }
	}

	public abstract class _FinancialTypes : BusinessEntity
	{
		private WhereClause where;

		public _FinancialTypes() : base("FinancialTypes", null) { }

		public class ColumnNames
		{
			public static string Code { get { return "Code"; } }
			public static string Name { get { return "Name"; } }
		}

		public class WhereClause : Talratix.Data.Core.WhereClause
		{
			public WhereClause(BusinessEntity entity, bool tearOff) : base(entity, tearOff) { }
			public WhereClause TearOff { get { return new WhereClause(Entity, true); } }
			public WhereParameter Code { get { return Param(ColumnNames.Code); } }
			public WhereParameter Name { get { return Param(ColumnNames.Name); } }
		}

		public WhereClause Where { get { return where ?? (where = new WhereClause(this, false)); } }
		public string Code { get { return GetString(ColumnNames.Code); } set { SetColumn(ColumnNames.Code, value); } }
		public string Name { get { return GetString(ColumnNames.Name); } set { SetColumn(ColumnNames.Name, value); } }
	}

	public abstract class _FinancialYear : BusinessEntity
	{
		private WhereClause where;

		public _FinancialYear() : base("FinancialYear", null) { }

		public class ColumnNames
		{
			public static string Year { get { return "Year"; } }
		}

		public class WhereClause : Talratix.Data.Core.WhereClause
		{
			public WhereClause(BusinessEntity entity, bool tearOff) : base(entity, tearOff) { }
			public WhereClause TearOff { get { return new WhereClause(Entity, true); } }
			public WhereParameter Year { get { return Param(ColumnNames.Year); } }
		}

		public WhereClause Where { get { return where ?? (where = new WhereClause(this, false)); } }
		public int? Year { get { return GetInt(ColumnNames.Year); } set { SetColumn(ColumnNames.Year, value); } }
	}

	public abstract class _BorrowerTypes : BusinessEntity
	{
		private WhereClause where;

		public _BorrowerTypes() : base("BorrowerTypes", null) { }

		public class ColumnNames
		{
			public static string Code { get { return "Code"; } }
			public static string Name { get { return "Name"; } }
		}

		public class WhereClause : Talratix.Data.Core.WhereClause
		{
			public WhereClause(BusinessEntity entity, bool tearOff) : base(entity, tearOff) { }
			public WhereClause TearOff { get { return new WhereClause(Entity, true); } }
			public WhereParameter Code { get { return Param(ColumnNames.Code); } }
			public WhereParameter Name { get { return Param(ColumnNames.Name); } }
		}

		public WhereClause Where { get { return where ?? (where = new WhereClause(this, false)); } }
		public string Code { get { return GetString(ColumnNames.Code); } set { SetColumn(ColumnNames.Code, value); } }
		public string Name { get { return GetString(ColumnNames.Name); } set { SetColumn(ColumnNames.Name, value); } }
	}

	public abstract class _BorrowerStatus : BusinessEntity
	{
		private WhereClause where;

		public _BorrowerStatus() : base("BorrowerStatus", null) { }

		public class ColumnNames
		{
			public static string Code { get { return "Code"; } }
			public static string Name { get { return "Name"; } }
		}

		public class WhereClause : Talratix.Data.Core.WhereClause
		{
			public WhereClause(BusinessEntity entity, bool tearOff) : base(entity, tearOff) { }
			public WhereClause TearOff { get { return new WhereClause(Entity, true); } }
			public WhereParameter Code { get { return Param(ColumnNames.Code); } }
			public WhereParameter Name { get { return Param(ColumnNames.Name); } }
		}

		public WhereClause Where { get { return where ?? (where = new WhereClause(this, false)); } }
		public string Code { get { return GetString(ColumnNames.Code); } set { SetColumn(ColumnNames.Code, value); } }
		public string Name { get { return GetString(ColumnNames.Name); } set { SetColumn(ColumnNames.Name, value); } }
	}

	public abstract class _BorrowerClasses : BusinessEntity
	{
		private WhereClause where;

		public _BorrowerClasses() : base("BorrowerClasses", null) { }

		public class ColumnNames
		{
			public static string Code { get { return "Code"; } }
			public static string Name { get { return "Name"; } }
		}

		public class WhereClause : Talratix.Data.Core.WhereClause
		{
			public WhereClause(BusinessEntity entity, bool tearOff) : base(entity, tearOff) { }
			public WhereClause TearOff { get { return new WhereClause(Entity, true); } }
			public WhereParameter Code { get { return Param(ColumnNames.Code); } }
			public WhereParameter Name { get { return Param(ColumnNames.Name); } }
		}

		public WhereClause Where { get { return where ?? (where = new WhereClause(this, false)); } }
		public string Code { get { return GetString(ColumnNames.Code); } set { SetColumn(ColumnNames.Code, value); } }
		public string Name { get { return GetString(ColumnNames.Name); } set { SetColumn(ColumnNames.Name, value); } }
	}

	public abstract class _BorrowerGroups : BusinessEntity
	{
		private WhereClause where;

		public _BorrowerGroups() : base("BorrowerGroups", null) { }

		public class ColumnNames
		{
			public static string Code { get { return "Code"; } }
			public static string Name { get { return "Name"; } }
		}

		public class WhereClause : Talratix.Data.Core.WhereClause
		{
			public WhereClause(BusinessEntity entity, bool tearOff) : base(entity, tearOff) { }
			public WhereClause TearOff { get { return new WhereClause(Entity, true); } }
			public WhereParameter Code { get { return Param(ColumnNames.Code); } }
			public WhereParameter Name { get { return Param(ColumnNames.Name); } }
		}

		public WhereClause Where { get { return where ?? (where = new WhereClause(this, false)); } }
		public string Code { get { return GetString(ColumnNames.Code); } set { SetColumn(ColumnNames.Code, value); } }
		public string Name { get { return GetString(ColumnNames.Name); } set { SetColumn(ColumnNames.Name, value); } }
	}

	public abstract class _LibraryGroups : BusinessEntity
	{
		private WhereClause where;

		public _LibraryGroups() : base("LibraryGroups", null) { }

		public class ColumnNames
		{
			public static string Code { get { return "Code"; } }
			public static string Name { get { return "Name"; } }
		}

		public class WhereClause : Talratix.Data.Core.WhereClause
		{
			public WhereClause(BusinessEntity entity, bool tearOff) : base(entity, tearOff) { }
			public WhereClause TearOff { get { return new WhereClause(Entity, true); } }
			public WhereParameter Code { get { return Param(ColumnNames.Code); } }
			public WhereParameter Name { get { return Param(ColumnNames.Name); } }
		}

		public WhereClause Where { get { return where ?? (where = new WhereClause(this, false)); } }
		public string Code { get { return GetString(ColumnNames.Code); } set { SetColumn(ColumnNames.Code, value); } }
		public string Name { get { return GetString(ColumnNames.Name); } set { SetColumn(ColumnNames.Name, value); } }
	}

	public abstract class _LibraryFloorLocations : BusinessEntity
	{
		private WhereClause where;

		public _LibraryFloorLocations() : base("LibraryFloorLocations", null) { }

		public class ColumnNames
		{
			public static string Code { get { return "Code"; } }
			public static string Name { get { return "Name"; } }
		}

		public class WhereClause : Talratix.Data.Core.WhereClause
		{
			public WhereClause(BusinessEntity entity, bool tearOff) : base(entity, tearOff) { }
			public WhereClause TearOff { get { return new WhereClause(Entity, true); } }
			public WhereParameter Code { get { return Param(ColumnNames.Code); } }
			public WhereParameter Name { get { return Param(ColumnNames.Name); } }
		}

		public WhereClause Where { get { return where ?? (where = new WhereClause(this, false)); } }
		public string Code { get { return GetString(ColumnNames.Code); } set { SetColumn(ColumnNames.Code, value); } }
		public string Name { get { return GetString(ColumnNames.Name); } set { SetColumn(ColumnNames.Name, value); } }
	}

	public abstract class _StockitemForms : BusinessEntity
	{
		private WhereClause where;

		public _StockitemForms() : base("StockitemForms", null) { }

		public class ColumnNames
		{
			public static string Code { get { return "Code"; } }
			public static string Name { get { return "Name"; } }
		}

		public class WhereClause : Talratix.Data.Core.WhereClause
		{
			public WhereClause(BusinessEntity entity, bool tearOff) : base(entity, tearOff) { }
			public WhereClause TearOff { get { return new WhereClause(Entity, true); } }
			public WhereParameter Code { get { return Param(ColumnNames.Code); } }
			public WhereParameter Name { get { return Param(ColumnNames.Name); } }
		}

		public WhereClause Where { get { return where ?? (where = new WhereClause(this, false)); } }
		public string Code { get { return GetString(ColumnNames.Code); } set { SetColumn(ColumnNames.Code, value); } }
		public string Name { get { return GetString(ColumnNames.Name); } set { SetColumn(ColumnNames.Name, value); } }
	}

	public abstract class _StockitemOrigins : BusinessEntity
	{
		private WhereClause where;

		public _StockitemOrigins() : base("StockitemOrigins", null) { }

		public class ColumnNames
		{
			public static string Code { get { return "Code"; } }
			public static string Name { get { return "Name"; } }
		}

		public class WhereClause : Talratix.Data.Core.WhereClause
		{
			public WhereClause(BusinessEntity entity, bool tearOff) : base(entity, tearOff) { }
			public WhereClause TearOff { get { return new WhereClause(Entity, true); } }
			public WhereParameter Code { get { return Param(ColumnNames.Code); } }
			public WhereParameter Name { get { return Param(ColumnNames.Name); } }
		}

		public WhereClause Where { get { return where ?? (where = new WhereClause(this, false)); } }
		public string Code { get { return GetString(ColumnNames.Code); } set { SetColumn(ColumnNames.Code, value); } }
		public string Name { get { return GetString(ColumnNames.Name); } set { SetColumn(ColumnNames.Name, value); } }
	}

	public abstract class _StockitemLoanTypes : BusinessEntity
	{
		private WhereClause where;

		public _StockitemLoanTypes() : base("StockitemLoanTypes", null) { }

		public class ColumnNames
		{
			public static string Code { get { return "Code"; } }
			public static string Name { get { return "Name"; } }
		}

		public class WhereClause : Talratix.Data.Core.WhereClause
		{
			public WhereClause(BusinessEntity entity, bool tearOff) : base(entity, tearOff) { }
			public WhereClause TearOff { get { return new WhereClause(Entity, true); } }
			public WhereParameter Code { get { return Param(ColumnNames.Code); } }
			public WhereParameter Name { get { return Param(ColumnNames.Name); } }
		}

		public WhereClause Where { get { return where ?? (where = new WhereClause(this, false)); } }
		public string Code { get { return GetString(ColumnNames.Code); } set { SetColumn(ColumnNames.Code, value); } }
		public string Name { get { return GetString(ColumnNames.Name); } set { SetColumn(ColumnNames.Name, value); } }
	}

	public abstract class _StockitemProcessCodes : BusinessEntity
	{
		private WhereClause where;

		public _StockitemProcessCodes() : base("StockitemProcessCodes", null) { }

		public class ColumnNames
		{
			public static string Code { get { return "Code"; } }
			public static string Name { get { return "Name"; } }
		}

		public class WhereClause : Talratix.Data.Core.WhereClause
		{
			public WhereClause(BusinessEntity entity, bool tearOff) : base(entity, tearOff) { }
			public WhereClause TearOff { get { return new WhereClause(Entity, true); } }
			public WhereParameter Code { get { return Param(ColumnNames.Code); } }
			public WhereParameter Name { get { return Param(ColumnNames.Name); } }
		}

		public WhereClause Where { get { return where ?? (where = new WhereClause(this, false)); } }
		public string Code { get { return GetString(ColumnNames.Code); } set { SetColumn(ColumnNames.Code, value); } }
		public string Name { get { return GetString(ColumnNames.Name); } set { SetColumn(ColumnNames.Name, value); } }
	}

	public abstract class _StockitemStatsCodes : BusinessEntity
	{
		private WhereClause where;

		public _StockitemStatsCodes() : base("StockitemStatsCodes", null) { }

		public class ColumnNames
		{
			public static string Code { get { return "Code"; } }
			public static string Name { get { return "Name"; } }
		}

		public class WhereClause : Talratix.Data.Core.WhereClause
		{
			public WhereClause(BusinessEntity entity, bool tearOff) : base(entity, tearOff) { }
			public WhereClause TearOff { get { return new WhereClause(Entity, true); } }
			public WhereParameter Code { get { return Param(ColumnNames.Code); } }
			public WhereParameter Name { get { return Param(ColumnNames.Name); } }
		}

		public WhereClause Where { get { return where ?? (where = new WhereClause(this, false)); } }
		public string Code { get { return GetString(ColumnNames.Code); } set { SetColumn(ColumnNames.Code, value); } }
		public string Name { get { return GetString(ColumnNames.Name); } set { SetColumn(ColumnNames.Name, value); } }
	}
}
