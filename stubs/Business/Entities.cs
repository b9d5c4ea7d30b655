// Stand-in for the maker's business entities (Talratix.Business), which cannot be had: the entities
// that callers use with no members of their own beyond the generated ones in Talratix.Data.
// LibraryOptions, Sip2Instances, Sip2Parameters, Borrower, Stockitem and Reservationstockitemview
// have their own files.
using Talratix.Data;

namespace Talratix.Business
{
	public class Sip2Listener : _Sip2Listener { }
	public class Sip2ListenerView : _Sip2ListenerView { }
	public class Sip2ParameterSources : _Sip2ParameterSources { }
	public class Sip2ParameterTargets : _Sip2ParameterTargets { }
	public class Sip2InstanceMessages : _Sip2InstanceMessages { }
	public class Sip2InstanceMessageView : _Sip2InstanceMessageView { }
	public class Sip2InstanceFields : _Sip2InstanceFields { }
	public class Sip2InstanceValues : _Sip2InstanceValues { }
	public class Sip2MasterMessages : _Sip2MasterMessages { }
	public class Sip2MasterFields : _Sip2MasterFields { }
	public class User : _User { }
	public class LibraryLocations : _LibraryLocations { }
	public class DiyParameters : _DiyParameters { }
	public class FinancialTransaction : _FinancialTransaction { }
	public class Account : _Account { }
	public class ForeignCurrency : _ForeignCurrency { }
	public class FinancialAllocationCodes : _FinancialAllocationCodes { }
	public class FinancialTypes : _FinancialTypes { }
	public class FinancialYear : _FinancialYear { }
	public class BorrowerTypes : _BorrowerTypes { }
	public class BorrowerStatus : _BorrowerStatus { }
	public class BorrowerClasses : _BorrowerClasses { }
	public class BorrowerGroups : _BorrowerGroups { }
	public class LibraryGroups : _LibraryGroups { }
	public class LibraryFloorLocations : _LibraryFloorLocations { }
	public class StockitemForms : _StockitemForms { }
	public class StockitemOrigins : _StockitemOrigins { }
	public class StockitemLoanTypes : _StockitemLoanTypes { }
	public class StockitemProcessCodes : _StockitemProcessCodes { }
	public class StockitemStatsCodes : _StockitemStatsCodes { }
}
