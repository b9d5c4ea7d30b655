// Stand-in for the maker's SIP2 library (Talratix.SIP2.Parameters), which cannot be had: the
// tables and the predefined actions a parameter or a field value can name.
namespace Talratix.SIP2.Parameters
{
	/// <summary>
	/// The lists a SIP2 value is loaded from. Stored as their numbers in text columns.
	/// </summary>
	public static class SIP2LoadClass
	{
		/// <summary>
		/// A Talratix table. One value, several names: FormParameterBase / FormFieldValues /
		/// Common.BuildCodeList / DIY conversion call Borrower Borrower / Borrower /
		/// BorrowerTable / Borrower; the stock item Stockitem / Details / CheckInTable /
		/// StockItem; the items on loan (Stockitem columns too) Item / Content / CheckOutTable /
		/// ItemsOnLoan; the reservations Reservationstockitemview / ReservationContent /
		/// ReservationTable / Reservation; the financial transactions Financialtransaction /
		/// Transaction / - / FinancialTransactions and Fines.
		/// </summary>
		public enum DatabaseTable
		{
			Borrower = 0,
			BorrowerTable = Borrower,
			Stockitem = 1,
			StockItem = Stockitem,
			Details = Stockitem,
			CheckInTable = Stockitem,
			Item = 2,
			ItemsOnLoan = Item,
			Content = Item,
			CheckOutTable = Item,
			Reservationstockitemview = 3,
			Reservation = Reservationstockitemview,
			ReservationContent = Reservationstockitemview,
			ReservationTable = Reservationstockitemview,
			Financialtransaction = 4,
			FinancialTransactions = Financialtransaction,
			Fines = Financialtransaction,
			Transaction = Financialtransaction
		}

		/// <summary>
		/// What the SIP2 server works out itself: the actions a PreDefinedAction field runs, and
		/// the values a Calculated parameter source names, each after the two-letter SIP2 field
		/// code whose value is worked out (AZ1 and AZ2 are further variants of AZ).
		/// </summary>
		public enum PreDefinedActions
		{
			None = 0,
			ConcatSipDateTimeStamp = 1,
			ConcatStampedCode = 2,
			ConcatSystemDateTimeStamp = 3,
			DeniedStampedCode = 4,
			DueDateFromItemType = 5,
			DueDateFromLoanType = 6,
			DueDateFromParameter = 7,
			Format = 8,
			MandatoryStampedCode = 9,
			OverdueBilled = 10,
			OverdueRebilled = 11,
			OverdueSent = 12,
			OverdueTransaction = 13,
			PassThrough = 14,
			AB = 20,
			AF = 21,
			AH = 22,
			AO = 23,
			AS = 24,
			AT = 25,
			AZ = 26,
			AZ1 = 27,
			AZ2 = 28,
			BF = 29,
			BO = 30,
			BV = 31,
			CH = 32,
			CV = 33
		}
	}
}
