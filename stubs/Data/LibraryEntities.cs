// Stand-in for the maker's generated entities (Talratix.Data), which cannot be had: the library system tables.
// Each _Xxx class gives its table's column names, a Where parameter per column and typed column
// properties over Talratix.Data.Core.BusinessEntity. Talratix.Business derives from these.
using System;
using Talratix.Data.Core;

namespace Talratix.Data
{
	public abstract class _User : BusinessEntity
	{
		private WhereClause where;

		public _User() : base("User", null) { }

		public class ColumnNames
		{
			public static string Name { get { return "Name"; } }
		}

		public class WhereClause : Talratix.Data.Core.WhereClause
		{
			public WhereClause(BusinessEntity entity, bool tearOff) : base(entity, tearOff) { }
			public WhereClause TearOff { get { return new WhereClause(Entity, true); } }
			public WhereParameter Name { get { return Param(ColumnNames.Name); } }
		}

		public WhereClause Where { get { return where ?? (where = new WhereClause(this, false)); } }
		public string Name { get { return GetString(ColumnNames.Name); } set { SetColumn(ColumnNames.Name, value); } }
	}

	public abstract class _LibraryLocations : BusinessEntity
	{
		private WhereClause where;

		public _LibraryLocations() : base("LibraryLocations", null) { }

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

	public abstract class _LibraryOptions : BusinessEntity
	{
		private WhereClause where;

		public _LibraryOptions() : base("LibraryOptions", null) { }

		public class ColumnNames
		{
			public static string Code { get { return "Code"; } }
			public static string LocationCode { get { return "LocationCode"; } }
			public static string Value { get { return "Value"; } }
		}

		public class WhereClause : Talratix.Data.Core.WhereClause
		{
			public WhereClause(BusinessEntity entity, bool tearOff) : base(entity, tearOff) { }
			public WhereClause TearOff { get { return new WhereClause(Entity, true); } }
			public WhereParameter Code { get { return Param(ColumnNames.Code); } }
			public WhereParameter LocationCode { get { return Param(ColumnNames.LocationCode); } }
			public WhereParameter Value { get { return Param(ColumnNames.Value); } }
		}

		public WhereClause Where { get { return where ?? (where = new WhereClause(this, false)); } }
		public string Code { get { return GetString(ColumnNames.Code); } set { SetColumn(ColumnNames.Code, value); } }
		public string LocationCode { get { return GetString(ColumnNames.LocationCode); } set { SetColumn(ColumnNames.LocationCode, value); } }
		public string Value { get { return GetString(ColumnNames.Value); } set { SetColumn(ColumnNames.Value, value); } }
	}

	public abstract class _DiyParameters : BusinessEntity
	{
		private WhereClause where;

		public _DiyParameters() : base("DiyParameters", null) { }

		public class ColumnNames
		{
			public static string ParameterSet { get { return "DIY_PARAM_NUMBER"; } }
			public static string Type { get { return "Type"; } }
			public static string Id { get { return "Id"; } }
			public static string Proceed { get { return "Proceed"; } }
			public static string Message { get { return "Message"; } }
		}

		public class WhereClause : Talratix.Data.Core.WhereClause
		{
			public WhereClause(BusinessEntity entity, bool tearOff) : base(entity, tearOff) { }
			public WhereClause TearOff { get { return new WhereClause(Entity, true); } }
			public WhereParameter ParameterSet { get { return Param(ColumnNames.ParameterSet); } }
			public WhereParameter Type { get { return Param(ColumnNames.Type); } }
			public WhereParameter Id { get { return Param(ColumnNames.Id); } }
			public WhereParameter Proceed { get { return Param(ColumnNames.Proceed); } }
			public WhereParameter Message { get { return Param(ColumnNames.Message); } }
		}

		public WhereClause Where { get { return where ?? (where = new WhereClause(this, false)); } }
		public int? ParameterSet { get { return GetInt(ColumnNames.ParameterSet); } set { SetColumn(ColumnNames.ParameterSet, value); } }
		public string Type { get { return GetString(ColumnNames.Type); } set { SetColumn(ColumnNames.Type, value); } }
		public int? Id { get { return GetInt(ColumnNames.Id); } set { SetColumn(ColumnNames.Id, value); } }
		public string Proceed { get { return GetString(ColumnNames.Proceed); } set { SetColumn(ColumnNames.Proceed, value); } }
		public string Message { get { return GetString(ColumnNames.Message); } set { SetColumn(ColumnNames.Message, value); } }
	}

	public abstract class _Borrower : BusinessEntity
	{
		private WhereClause where;

		public _Borrower() : base("Borrower", "BorrowerId") { }

		public class ColumnNames
		{
			public static string BorrowerId { get { return "BorrowerId"; } }
			public static string BorrowerNumber { get { return "BorrowerNumber"; } }
			public static string Surname { get { return "Surname"; } }
			public static string FirstName { get { return "FirstName"; } }
			public static string EmailAddress { get { return "EmailAddress"; } }
			public static string DateOfBirth { get { return "DateOfBirth"; } }
			public static string ExpiryDate { get { return "ExpiryDate"; } }
			public static string CreditLimit { get { return "CreditLimit"; } }
			public static string LoanLimit { get { return "LoanLimit"; } }
			public static string BorrowerGroupCode { get { return "BorrowerGroupCode"; } }
			public static string ClassCode { get { return "ClassCode"; } }
			public static string LibraryGroupCode { get { return "LibraryGroupCode"; } }
			public static string LocationCode { get { return "LocationCode"; } }
			public static string StartLocationCode { get { return "StartLocationCode"; } }
			public static string StatusCode { get { return "StatusCode"; } }
			public static string TypeCode { get { return "TypeCode"; } }
		}

		public class WhereClause : Talratix.Data.Core.WhereClause
		{
			public WhereClause(BusinessEntity entity, bool tearOff) : base(entity, tearOff) { }
			public WhereClause TearOff { get { return new WhereClause(Entity, true); } }
			public WhereParameter BorrowerId { get { return Param(ColumnNames.BorrowerId); } }
			public WhereParameter BorrowerNumber { get { return Param(ColumnNames.BorrowerNumber); } }
			public WhereParameter Surname { get { return Param(ColumnNames.Surname); } }
			public WhereParameter FirstName { get { return Param(ColumnNames.FirstName); } }
			public WhereParameter EmailAddress { get { return Param(ColumnNames.EmailAddress); } }
			public WhereParameter DateOfBirth { get { return Param(ColumnNames.DateOfBirth); } }
			public WhereParameter ExpiryDate { get { return Param(ColumnNames.ExpiryDate); } }
			public WhereParameter CreditLimit { get { return Param(ColumnNames.CreditLimit); } }
			public WhereParameter LoanLimit { get { return Param(ColumnNames.LoanLimit); } }
			public WhereParameter BorrowerGroupCode { get { return Param(ColumnNames.BorrowerGroupCode); } }
			public WhereParameter ClassCode { get { return Param(ColumnNames.ClassCode); } }
			public WhereParameter LibraryGroupCode { get { return Param(ColumnNames.LibraryGroupCode); } }
			public WhereParameter LocationCode { get { return Param(ColumnNames.LocationCode); } }
			public WhereParameter StartLocationCode { get { return Param(ColumnNames.StartLocationCode); } }
			public WhereParameter StatusCode { get { return Param(ColumnNames.StatusCode); } }
			public WhereParameter TypeCode { get { return Param(ColumnNames.TypeCode); } }
		}

		public WhereClause Where { get { return where ?? (where = new WhereClause(this, false)); } }
		public int? BorrowerId { get { return GetInt(ColumnNames.BorrowerId); } set { SetColumn(ColumnNames.BorrowerId, value); } }
		public string BorrowerNumber { get { return GetString(ColumnNames.BorrowerNumber); } set { SetColumn(ColumnNames.BorrowerNumber, value); } }
		public string Surname { get { return GetString(ColumnNames.Surname); } set { SetColumn(ColumnNames.Surname, value); } }
		public string FirstName { get { return GetString(ColumnNames.FirstName); } set { SetColumn(ColumnNames.FirstName, value); } }
		public string EmailAddress { get { return GetString(ColumnNames.EmailAddress); } set { SetColumn(ColumnNames.EmailAddress, value); } }
		public DateTime? DateOfBirth { get { return GetDateTime(ColumnNames.DateOfBirth); } set { SetColumn(ColumnNames.DateOfBirth, value); } }
		public DateTime? ExpiryDate { get { return GetDateTime(ColumnNames.ExpiryDate); } set { SetColumn(ColumnNames.ExpiryDate, value); } }
		public decimal? CreditLimit { get { return GetDecimal(ColumnNames.CreditLimit); } set { SetColumn(ColumnNames.CreditLimit, value); } }
		public int? LoanLimit { get { return GetInt(ColumnNames.LoanLimit); } set { SetColumn(ColumnNames.LoanLimit, value); } }
		public string BorrowerGroupCode { get { return GetString(ColumnNames.BorrowerGroupCode); } set { SetColumn(ColumnNames.BorrowerGroupCode, value); } }
		public string ClassCode { get { return GetString(ColumnNames.ClassCode); } set { SetColumn(ColumnNames.ClassCode, value); } }
		public string LibraryGroupCode { get { return GetString(ColumnNames.LibraryGroupCode); } set { SetColumn(ColumnNames.LibraryGroupCode, value); } }
		public string LocationCode { get { return GetString(ColumnNames.LocationCode); } set { SetColumn(ColumnNames.LocationCode, value); } }
		public string StartLocationCode { get { return GetString(ColumnNames.StartLocationCode); } set { SetColumn(ColumnNames.StartLocationCode, value); } }
		public string StatusCode { get { return GetString(ColumnNames.StatusCode); } set { SetColumn(ColumnNames.StatusCode, value); } }
		public string TypeCode { get { return GetString(ColumnNames.TypeCode); } set { SetColumn(ColumnNames.TypeCode, value); } }
	}

	public abstract class _Stockitem : BusinessEntity
	{
		private WhereClause where;

		public _Stockitem() : base("Stockitem", "StockitemId") { }

		public class ColumnNames
		{
			public static string StockitemId { get { return "StockitemId"; } }
			public static string Barcode { get { return "Barcode"; } }
			public static string Title { get { return "Title"; } }
			public static string Author { get { return "Author"; } }
			public static string CallNumber { get { return "CallNumber"; } }
			public static string DueDate { get { return "DueDate"; } }
			public static string DateLastIssued { get { return "DateLastIssued"; } }
			public static string Price { get { return "Price"; } }
			public static string IssueCount { get { return "IssueCount"; } }
			public static string FloorLocationCode { get { return "FloorLocationCode"; } }
			public static string FormCode { get { return "FormCode"; } }
			public static string IssueLocationCode { get { return "IssueLocationCode"; } }
			public static string IssueType { get { return "IssueType"; } }
			public static string ItemOrigin { get { return "ItemOrigin"; } }
			public static string ItemType { get { return "ItemType"; } }
			public static string LibraryGroupCode { get { return "LibraryGroupCode"; } }
			public static string LoanType { get { return "LoanType"; } }
			public static string PermanentLocationCode { get { return "PermanentLocationCode"; } }
			public static string ProcessCode { get { return "ProcessCode"; } }
			public static string StatsCode { get { return "StatsCode"; } }
			public static string TemporaryLocationCode { get { return "TemporaryLocationCode"; } }
		}

		public class WhereClause : Talratix.Data.Core.WhereClause
		{
			public WhereClause(BusinessEntity entity, bool tearOff) : base(entity, tearOff) { }
			public WhereClause TearOff { get { return new WhereClause(Entity, true); } }
			public WhereParameter StockitemId { get { return Param(ColumnNames.StockitemId); } }
			public WhereParameter Barcode { get { return Param(ColumnNames.Barcode); } }
			public WhereParameter Title { get { return Param(ColumnNames.Title); } }
			public WhereParameter Author { get { return Param(ColumnNames.Author); } }
			public WhereParameter CallNumber { get { return Param(ColumnNames.CallNumber); } }
			public WhereParameter DueDate { get { return Param(ColumnNames.DueDate); } }
			public WhereParameter DateLastIssued { get { return Param(ColumnNames.DateLastIssued); } }
			public WhereParameter Price { get { return Param(ColumnNames.Price); } }
			public WhereParameter IssueCount { get { return Param(ColumnNames.IssueCount); } }
			public WhereParameter FloorLocationCode { get { return Param(ColumnNames.FloorLocationCode); } }
			public WhereParameter FormCode { get { return Param(ColumnNames.FormCode); } }
			public WhereParameter IssueLocationCode { get { return Param(ColumnNames.IssueLocationCode); } }
			public WhereParameter IssueType { get { return Param(ColumnNames.IssueType); } }
			public WhereParameter ItemOrigin { get { return Param(ColumnNames.ItemOrigin); } }
			public WhereParameter ItemType { get { return Param(ColumnNames.ItemType); } }
			public WhereParameter LibraryGroupCode { get { return Param(ColumnNames.LibraryGroupCode); } }
			public WhereParameter LoanType { get { return Param(ColumnNames.LoanType); } }
			public WhereParameter PermanentLocationCode { get { return Param(ColumnNames.PermanentLocationCode); } }
			public WhereParameter ProcessCode { get { return Param(ColumnNames.ProcessCode); } }
			public WhereParameter StatsCode { get { return Param(ColumnNames.StatsCode); } }
			public WhereParameter TemporaryLocationCode { get { return Param(ColumnNames.TemporaryLocationCode); } }
		}

		public WhereClause Where { get { return where ?? (where = new WhereClause(this, false)); } }
		public int? StockitemId { get { return GetInt(ColumnNames.StockitemId); } set { SetColumn(ColumnNames.StockitemId, value); } }
		public string Barcode { get { return GetString(ColumnNames.Barcode); } set { SetColumn(ColumnNames.Barcode, value); } }
		public string Title { get { return GetString(ColumnNames.Title); } set { SetColumn(ColumnNames.Title, value); } }
		public string Author { get { return GetString(ColumnNames.Author); } set { SetColumn(ColumnNames.Author, value); } }
		public string CallNumber { get { return GetString(ColumnNames.CallNumber); } set { SetColumn(ColumnNames.CallNumber, value); } }
		public DateTime? DueDate { get { return GetDateTime(ColumnNames.DueDate); } set { SetColumn(ColumnNames.DueDate, value); } }
		public DateTime? DateLastIssued { get { return GetDateTime(ColumnNames.DateLastIssued); } set { SetColumn(ColumnNames.DateLastIssued, value); } }
		public decimal? Price { get { return GetDecimal(ColumnNames.Price); } set { SetColumn(ColumnNames.Price, value); } }
		public int? IssueCount { get { return GetInt(ColumnNames.IssueCount); } set { SetColumn(ColumnNames.IssueCount, value); } }
		public string FloorLocationCode { get { return GetString(ColumnNames.FloorLocationCode); } set { SetColumn(ColumnNames.FloorLocationCode, value); } }
		public string FormCode { get { return GetString(ColumnNames.FormCode); } set { SetColumn(ColumnNames.FormCode, value); } }
		public string IssueLocationCode { get { return GetString(ColumnNames.IssueLocationCode); } set { SetColumn(ColumnNames.IssueLocationCode, value); } }
		public string IssueType { get { return GetString(ColumnNames.IssueType); } set { SetColumn(ColumnNames.IssueType, value); } }
		public string ItemOrigin { get { return GetString(ColumnNames.ItemOrigin); } set { SetColumn(ColumnNames.ItemOrigin, value); } }
		public string ItemType { get { return GetString(ColumnNames.ItemType); } set { SetColumn(ColumnNames.ItemType, value); } }
		public string LibraryGroupCode { get { return GetString(ColumnNames.LibraryGroupCode); } set { SetColumn(ColumnNames.LibraryGroupCode, value); } }
		public string LoanType { get { return GetString(ColumnNames.LoanType); } set { SetColumn(ColumnNames.LoanType, value); } }
		public string PermanentLocationCode { get { return GetString(ColumnNames.PermanentLocationCode); } set { SetColumn(ColumnNames.PermanentLocationCode, value); } }
		public string ProcessCode { get { return GetString(ColumnNames.ProcessCode); } set { SetColumn(ColumnNames.ProcessCode, value); } }
		public string StatsCode { get { return GetString(ColumnNames.StatsCode); } set { SetColumn(ColumnNames.StatsCode, value); } }
		public string TemporaryLocationCode { get { return GetString(ColumnNames.TemporaryLocationCode); } set { SetColumn(ColumnNames.TemporaryLocationCode, value); } }
	}

	public abstract class _Reservationstockitemview : BusinessEntity
	{
		private WhereClause where;

		public _Reservationstockitemview() : base("Reservationstockitemview", null) { }

		public class ColumnNames
		{
			public static string ReservationId { get { return "ReservationId"; } }
			public static string BorrowerId { get { return "BorrowerId"; } }
			public static string StockitemId { get { return "StockitemId"; } }
			public static string Barcode { get { return "Barcode"; } }
			public static string Title { get { return "Title"; } }
			public static string CollectLocation { get { return "CollectLocation"; } }
			public static string ReservationPlacedLocation { get { return "ReservationPlacedLocation"; } }
			public static string ReservationStatus { get { return "ReservationStatus"; } }
			public static string DatePlaced { get { return "DatePlaced"; } }
			public static string ExpiryDate { get { return "ExpiryDate"; } }
			public static string Charge { get { return "Charge"; } }
		}

		public class WhereClause : Talratix.Data.Core.WhereClause
		{
			public WhereClause(BusinessEntity entity, bool tearOff) : base(entity, tearOff) { }
			public WhereClause TearOff { get { return new WhereClause(Entity, true); } }
			public WhereParameter ReservationId { get { return Param(ColumnNames.ReservationId); } }
			public WhereParameter BorrowerId { get { return Param(ColumnNames.BorrowerId); } }
			public WhereParameter StockitemId { get { return Param(ColumnNames.StockitemId); } }
			public WhereParameter Barcode { get { return Param(ColumnNames.Barcode); } }
			public WhereParameter Title { get { return Param(ColumnNames.Title); } }
			public WhereParameter CollectLocation { get { return Param(ColumnNames.CollectLocation); } }
			public WhereParameter ReservationPlacedLocation { get { return Param(ColumnNames.ReservationPlacedLocation); } }
			public WhereParameter ReservationStatus { get { return Param(ColumnNames.ReservationStatus); } }
			public WhereParameter DatePlaced { get { return Param(ColumnNames.DatePlaced); } }
			public WhereParameter ExpiryDate { get { return Param(ColumnNames.ExpiryDate); } }
			public WhereParameter Charge { get { return Param(ColumnNames.Charge); } }
		}

		public WhereClause Where { get { return where ?? (where = new WhereClause(this, false)); } }
		public int? ReservationId { get { return GetInt(ColumnNames.ReservationId); } set { SetColumn(ColumnNames.ReservationId, value); } }
		public int? BorrowerId { get { return GetInt(ColumnNames.BorrowerId); } set { SetColumn(ColumnNames.BorrowerId, value); } }
		public int? StockitemId { get { return GetInt(ColumnNames.StockitemId); } set { SetColumn(ColumnNames.StockitemId, value); } }
		public string Barcode { get { return GetString(ColumnNames.Barcode); } set { SetColumn(ColumnNames.Barcode, value); } }
		public string Title { get { return GetString(ColumnNames.Title); } set { SetColumn(ColumnNames.Title, value); } }
		public string CollectLocation { get { return GetString(ColumnNames.CollectLocation); } set { SetColumn(ColumnNames.CollectLocation, value); } }
		public string ReservationPlacedLocation { get { return GetString(ColumnNames.ReservationPlacedLocation); } set { SetColumn(ColumnNames.ReservationPlacedLocation, value); } }
		public string ReservationStatus { get { return GetString(ColumnNames.ReservationStatus); } set { SetColumn(ColumnNames.ReservationStatus, value); } }
		public DateTime? DatePlaced { get { return GetDateTime(ColumnNames.DatePlaced); } set { SetColumn(ColumnNames.DatePlaced, value); } }
		public DateTime? ExpiryDate { get { return GetDateTime(ColumnNames.ExpiryDate); } set { SetColumn(ColumnNames.ExpiryDate, value); } }
		public decimal? Charge { get { return GetDecimal(ColumnNames.Charge); } set { SetColumn(ColumnNames.Charge, value); } }
	}

	public abstract class _FinancialTransaction : BusinessEntity
	{
		private WhereClause where;

		public _FinancialTransaction() : base("FinancialTransaction", "TransactionId") { }

		public class ColumnNames
		{
			public static string TransactionId { get { return "TransactionId"; } }
			public static string BorrowerId { get { return "BorrowerId"; } }
			public static string Account { get { return "Account"; } }
			public static string AccountingYear { get { return "AccountingYear"; } }
			public static string AllocationCode { get { return "AllocationCode"; } }
			public static string CurrencyCode { get { return "CurrencyCode"; } }
			public static string Type { get { return "Type"; } }
			public static string Amount { get { return "Amount"; } }
			public static string TransactionDate { get { return "TransactionDate"; } }
			public static string Description { get { return "Description"; } }
		}

		public class WhereClause : Talratix.Data.Core.WhereClause
		{
			public WhereClause(BusinessEntity entity, bool tearOff) : base(entity, tearOff) { }
			public WhereClause TearOff { get { return new WhereClause(Entity, true); } }
			public WhereParameter TransactionId { get { return Param(ColumnNames.TransactionId); } }
			public WhereParameter BorrowerId { get { return Param(ColumnNames.BorrowerId); } }
			public WhereParameter Account { get { return Param(ColumnNames.Account); } }
			public WhereParameter AccountingYear { get { return Param(ColumnNames.AccountingYear); } }
			public WhereParameter AllocationCode { get { return Param(ColumnNames.AllocationCode); } }
			public WhereParameter CurrencyCode { get { return Param(ColumnNames.CurrencyCode); } }
			public WhereParameter Type { get { return Param(ColumnNames.Type); } }
			public WhereParameter Amount { get { return Param(ColumnNames.Amount); } }
			public WhereParameter TransactionDate { get { return Param(ColumnNames.TransactionDate); } }
			public WhereParameter Description { get { return Param(ColumnNames.Description); } }
		}

		public WhereClause Where { get { return where ?? (where = new WhereClause(this, false)); } }
		public int? TransactionId { get { return GetInt(ColumnNames.TransactionId); } set { SetColumn(ColumnNames.TransactionId, value); } }
		public int? BorrowerId { get { return GetInt(ColumnNames.BorrowerId); } set { SetColumn(ColumnNames.BorrowerId, value); } }
		public string Account { get { return GetString(ColumnNames.Account); } set { SetColumn(ColumnNames.Account, value); } }
		public string AccountingYear { get { return GetString(ColumnNames.AccountingYear); } set { SetColumn(ColumnNames.AccountingYear, value); } }
		public string AllocationCode { get { return GetString(ColumnNames.AllocationCode); } set { SetColumn(ColumnNames.AllocationCode, value); } }
		public string CurrencyCode { get { return GetString(ColumnNames.CurrencyCode); } set { SetColumn(ColumnNames.CurrencyCode, value); } }
		public string Type { get { return GetString(ColumnNames.Type); } set { SetColumn(ColumnNames.Type, value); } }
		public decimal? Amount { get { return GetDecimal(ColumnNames.Amount); } set { SetColumn(ColumnNames.Amount, value); } }
		public DateTime? TransactionDate { get { return GetDateTime(ColumnNames.TransactionDate); } set { SetColumn(ColumnNames.TransactionDate, value); } }
		public string Description { get { return GetString(ColumnNames.Description); } set { SetColumn(ColumnNames.Description, value); } }
	}
}
