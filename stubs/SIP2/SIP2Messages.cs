// Stand-in for the maker's SIP2 library, which cannot be had: one class per SIP2 message that the
// master build (FormDIY.MESSAGESTODO) stores. Each public property is a field of the message, named
// after the SIP2 protocol field (fixed fields first, then the variable fields with their two-letter
// codes); its type gives SIP2Serialiser.GetFieldValueType: bool for Y/N and 0/1 fields, int for
// counts and numbers, DateTime for the 18-character dates, string for the rest. The class name,
// split at its capitals, becomes the master message's description.
using System;
using Talratix.SIP2;

namespace Talratix.SIP2.Messages
{
	[SIP2Message(1)]
	public class BlockPatron
	{
		public bool CardRetained { get; set; }
		public DateTime TransactionDate { get; set; }
		public string InstitutionId { get; set; }		// AO
		public string BlockedCardMsg { get; set; }		// AL
		public string PatronIdentifier { get; set; }	// AA
		public string TerminalPassword { get; set; }	// AC
	}

	[SIP2Message(9)]
	public class Checkin
	{
		public bool NoBlock { get; set; }
		public DateTime TransactionDate { get; set; }
		public DateTime ReturnDate { get; set; }
		public string CurrentLocation { get; set; }		// AP
		public string InstitutionId { get; set; }		// AO
		public string ItemIdentifier { get; set; }		// AB
		public string TerminalPassword { get; set; }	// AC
		public string ItemProperties { get; set; }		// CH
		public bool Cancel { get; set; }				// BI
	}

	[SIP2Message(10)]
	public class CheckinResponse
	{
		public bool Ok { get; set; }
		public bool Resensitize { get; set; }
		public bool MagneticMedia { get; set; }
		public bool Alert { get; set; }
		public DateTime TransactionDate { get; set; }
		public string InstitutionId { get; set; }		// AO
		public string ItemIdentifier { get; set; }		// AB
		public string PermanentLocation { get; set; }	// AQ
		public string TitleIdentifier { get; set; }		// AJ
		public string SortBin { get; set; }				// CL
		public string PatronIdentifier { get; set; }	// AA
		public string MediaType { get; set; }			// CK
		public string ItemProperties { get; set; }		// CH
		public string ScreenMessage { get; set; }		// AF
		public string PrintLine { get; set; }			// AG
	}

	[SIP2Message(11)]
	public class Checkout
	{
		public bool ScRenewalPolicy { get; set; }
		public bool NoBlock { get; set; }
		public DateTime TransactionDate { get; set; }
		public DateTime NbDueDate { get; set; }
		public string InstitutionId { get; set; }		// AO
		public string PatronIdentifier { get; set; }	// AA
		public string ItemIdentifier { get; set; }		// AB
		public string TerminalPassword { get; set; }	// AC
		public string ItemProperties { get; set; }		// CH
		public string PatronPassword { get; set; }		// AD
		public bool FeeAcknowledged { get; set; }		// BO
		public bool Cancel { get; set; }				// BI
	}

	[SIP2Message(12)]
	public class CheckoutResponse
	{
		public bool Ok { get; set; }
		public bool RenewalOk { get; set; }
		public bool MagneticMedia { get; set; }
		public bool Desensitize { get; set; }
		public DateTime TransactionDate { get; set; }
		public string InstitutionId { get; set; }		// AO
		public string PatronIdentifier { get; set; }	// AA
		public string ItemIdentifier { get; set; }		// AB
		public string TitleIdentifier { get; set; }		// AJ
		public DateTime DueDate { get; set; }			// AH
		public string FeeType { get; set; }				// BT
		public bool SecurityInhibit { get; set; }		// CI
		public string CurrencyType { get; set; }		// BH
		public string FeeAmount { get; set; }			// BV
		public string MediaType { get; set; }			// CK
		public string ItemProperties { get; set; }		// CH
		public string TransactionId { get; set; }		// BK
		public string ScreenMessage { get; set; }		// AF
		public string PrintLine { get; set; }			// AG
	}

	[SIP2Message(15)]
	public class Hold
	{
		public string HoldMode { get; set; }
		public DateTime TransactionDate { get; set; }
		public DateTime ExpirationDate { get; set; }	// BW
		public string PickupLocation { get; set; }		// BS
		public string HoldType { get; set; }			// BY
		public string InstitutionId { get; set; }		// AO
		public string PatronIdentifier { get; set; }	// AA
		public string PatronPassword { get; set; }		// AD
		public string ItemIdentifier { get; set; }		// AB
		public string TitleIdentifier { get; set; }		// AJ
		public string TerminalPassword { get; set; }	// AC
		public bool FeeAcknowledged { get; set; }		// BO
	}

	[SIP2Message(16)]
	public class HoldResponse
	{
		public bool Ok { get; set; }
		public bool Available { get; set; }
		public DateTime TransactionDate { get; set; }
		public DateTime ExpirationDate { get; set; }	// BW
		public int QueuePosition { get; set; }			// BR
		public string PickupLocation { get; set; }		// BS
		public string InstitutionId { get; set; }		// AO
		public string PatronIdentifier { get; set; }	// AA
		public string ItemIdentifier { get; set; }		// AB
		public string TitleIdentifier { get; set; }		// AJ
		public string ScreenMessage { get; set; }		// AF
		public string PrintLine { get; set; }			// AG
	}

	[SIP2Message(17)]
	public class ItemInformation
	{
		public DateTime TransactionDate { get; set; }
		public string InstitutionId { get; set; }		// AO
		public string ItemIdentifier { get; set; }		// AB
		public string TerminalPassword { get; set; }	// AC
	}

	[SIP2Message(18)]
	public class ItemInformationResponse
	{
		public string CirculationStatus { get; set; }
		public string SecurityMarker { get; set; }
		public string FeeType { get; set; }
		public DateTime TransactionDate { get; set; }
		public int HoldQueueLength { get; set; }		// CF
		public DateTime DueDate { get; set; }			// AH
		public DateTime RecallDate { get; set; }		// CJ
		public DateTime HoldPickupDate { get; set; }	// CM
		public string ItemIdentifier { get; set; }		// AB
		public string TitleIdentifier { get; set; }		// AJ
		public string Owner { get; set; }				// BG
		public string CurrencyType { get; set; }		// BH
		public string FeeAmount { get; set; }			// BV
		public string MediaType { get; set; }			// CK
		public string PermanentLocation { get; set; }	// AQ
		public string CurrentLocation { get; set; }		// AP
		public string ItemProperties { get; set; }		// CH
		public string ScreenMessage { get; set; }		// AF
		public string PrintLine { get; set; }			// AG
	}

	[SIP2Message(23)]
	public class PatronStatusRequest
	{
		public string Language { get; set; }
		public DateTime TransactionDate { get; set; }
		public string InstitutionId { get; set; }		// AO
		public string PatronIdentifier { get; set; }	// AA
		public string TerminalPassword { get; set; }	// AC
		public string PatronPassword { get; set; }		// AD
	}

	[SIP2Message(24)]
	public class PatronStatusResponse
	{
		public string PatronStatus { get; set; }
		public string Language { get; set; }
		public DateTime TransactionDate { get; set; }
		public string InstitutionId { get; set; }		// AO
		public string PatronIdentifier { get; set; }	// AA
		public string PersonalName { get; set; }		// AE
		public bool ValidPatron { get; set; }			// BL
		public bool ValidPatronPassword { get; set; }	// CQ
		public string CurrencyType { get; set; }		// BH
		public string FeeAmount { get; set; }			// BV
		public string ScreenMessage { get; set; }		// AF
		public string PrintLine { get; set; }			// AG
	}

	[SIP2Message(29)]
	public class Renew
	{
		public bool ThirdPartyAllowed { get; set; }
		public bool NoBlock { get; set; }
		public DateTime TransactionDate { get; set; }
		public DateTime NbDueDate { get; set; }
		public string InstitutionId { get; set; }		// AO
		public string PatronIdentifier { get; set; }	// AA
		public string PatronPassword { get; set; }		// AD
		public string ItemIdentifier { get; set; }		// AB
		public string TitleIdentifier { get; set; }		// AJ
		public string TerminalPassword { get; set; }	// AC
		public string ItemProperties { get; set; }		// CH
		public bool FeeAcknowledged { get; set; }		// BO
	}

	[SIP2Message(30)]
	public class RenewResponse
	{
		public bool Ok { get; set; }
		public bool RenewalOk { get; set; }
		public bool MagneticMedia { get; set; }
		public bool Desensitize { get; set; }
		public DateTime TransactionDate { get; set; }
		public string InstitutionId { get; set; }		// AO
		public string PatronIdentifier { get; set; }	// AA
		public string ItemIdentifier { get; set; }		// AB
		public string TitleIdentifier { get; set; }		// AJ
		public DateTime DueDate { get; set; }			// AH
		public string FeeType { get; set; }				// BT
		public bool SecurityInhibit { get; set; }		// CI
		public string CurrencyType { get; set; }		// BH
		public string FeeAmount { get; set; }			// BV
		public string MediaType { get; set; }			// CK
		public string ItemProperties { get; set; }		// CH
		public string TransactionId { get; set; }		// BK
		public string ScreenMessage { get; set; }		// AF
		public string PrintLine { get; set; }			// AG
	}

	[SIP2Message(35)]
	public class EndPatronSession
	{
		public DateTime TransactionDate { get; set; }
		public string InstitutionId { get; set; }		// AO
		public string PatronIdentifier { get; set; }	// AA
		public string TerminalPassword { get; set; }	// AC
		public string PatronPassword { get; set; }		// AD
	}

	[SIP2Message(36)]
	public class EndSessionResponse
	{
		public bool EndSession { get; set; }
		public DateTime TransactionDate { get; set; }
		public string InstitutionId { get; set; }		// AO
		public string PatronIdentifier { get; set; }	// AA
		public string ScreenMessage { get; set; }		// AF
		public string PrintLine { get; set; }			// AG
	}

	[SIP2Message(37)]
	public class FeePaid
	{
		public DateTime TransactionDate { get; set; }
		public string FeeType { get; set; }
		public string PaymentType { get; set; }
		public string CurrencyType { get; set; }
		public string FeeAmount { get; set; }			// BV
		public string InstitutionId { get; set; }		// AO
		public string PatronIdentifier { get; set; }	// AA
		public string TerminalPassword { get; set; }	// AC
		public string PatronPassword { get; set; }		// AD
		public string FeeIdentifier { get; set; }		// CG
		public string TransactionId { get; set; }		// BK
	}

	[SIP2Message(38)]
	public class FeePaidResponse
	{
		public bool PaymentAccepted { get; set; }
		public DateTime TransactionDate { get; set; }
		public string InstitutionId { get; set; }		// AO
		public string PatronIdentifier { get; set; }	// AA
		public string TransactionId { get; set; }		// BK
		public string ScreenMessage { get; set; }		// AF
		public string PrintLine { get; set; }			// AG
	}

	[SIP2Message(63)]
	public class PatronInformation
	{
		public string Language { get; set; }
		public DateTime TransactionDate { get; set; }
		public string Summary { get; set; }
		public string InstitutionId { get; set; }		// AO
		public string PatronIdentifier { get; set; }	// AA
		public string TerminalPassword { get; set; }	// AC
		public string PatronPassword { get; set; }		// AD
		public int StartItem { get; set; }				// BP
		public int EndItem { get; set; }				// BQ
	}

	[SIP2Message(64)]
	public class PatronInformationResponse
	{
		public string PatronStatus { get; set; }
		public string Language { get; set; }
		public DateTime TransactionDate { get; set; }
		public int HoldItemsCount { get; set; }
		public int OverdueItemsCount { get; set; }
		public int ChargedItemsCount { get; set; }
		public int FineItemsCount { get; set; }
		public int RecallItemsCount { get; set; }
		public int UnavailableHoldsCount { get; set; }
		public string InstitutionId { get; set; }		// AO
		public string PatronIdentifier { get; set; }	// AA
		public string PersonalName { get; set; }		// AE
		public int HoldItemsLimit { get; set; }			// BZ
		public int OverdueItemsLimit { get; set; }		// CA
		public int ChargedItemsLimit { get; set; }		// CB
		public bool ValidPatron { get; set; }			// BL
		public bool ValidPatronPassword { get; set; }	// CQ
		public string CurrencyType { get; set; }		// BH
		public string FeeAmount { get; set; }			// BV
		public string FeeLimit { get; set; }			// CC
		public string HoldItems { get; set; }			// AS
		public string OverdueItems { get; set; }		// AT
		public string ChargedItems { get; set; }		// AU
		public string FineItems { get; set; }			// AV
		public string RecallItems { get; set; }			// BU
		public string UnavailableHoldItems { get; set; }	// CD
		public string HomeAddress { get; set; }			// BD
		public string EmailAddress { get; set; }		// BE
		public string HomePhoneNumber { get; set; }		// BF
		public string ScreenMessage { get; set; }		// AF
		public string PrintLine { get; set; }			// AG
	}

	[SIP2Message(65)]
	public class RenewAll
	{
		public DateTime TransactionDate { get; set; }
		public string InstitutionId { get; set; }		// AO
		public string PatronIdentifier { get; set; }	// AA
		public string PatronPassword { get; set; }		// AD
		public string TerminalPassword { get; set; }	// AC
		public bool FeeAcknowledged { get; set; }		// BO
	}

	[SIP2Message(66)]
	public class RenewAllResponse
	{
		public bool Ok { get; set; }
		public int RenewedCount { get; set; }
		public int UnrenewedCount { get; set; }
		public DateTime TransactionDate { get; set; }
		public string InstitutionId { get; set; }		// AO
		public string RenewedItems { get; set; }		// BM
		public string UnrenewedItems { get; set; }		// BN
		public string ScreenMessage { get; set; }		// AF
		public string PrintLine { get; set; }			// AG
	}

	[SIP2Message(93)]
	public class Login
	{
		public string UidAlgorithm { get; set; }
		public string PwdAlgorithm { get; set; }
		public string LoginUserId { get; set; }			// CN
		public string LoginPassword { get; set; }		// CO
		public string LocationCode { get; set; }		// CP
	}

	[SIP2Message(94)]
	public class LoginResponse
	{
		public bool Ok { get; set; }
	}

	[SIP2Message(98)]
	public class AcsStatus
	{
		public bool OnlineStatus { get; set; }
		public bool CheckinOk { get; set; }
		public bool CheckoutOk { get; set; }
		public bool AcsRenewalPolicy { get; set; }
		public bool StatusUpdateOk { get; set; }
		public bool OfflineOk { get; set; }
		public int TimeoutPeriod { get; set; }
		public int RetriesAllowed { get; set; }
		public DateTime DateTimeSync { get; set; }
		public string ProtocolVersion { get; set; }
		public string InstitutionId { get; set; }		// AO
		public string LibraryName { get; set; }			// AM
		public string SupportedMessages { get; set; }	// BX
		public string TerminalLocation { get; set; }	// AN
		public string ScreenMessage { get; set; }		// AF
		public string PrintLine { get; set; }			// AG
	}

	[SIP2Message(99)]
	public class ScStatus
	{
		public string StatusCode { get; set; }
		public int MaxPrintWidth { get; set; }
		public string ProtocolVersion { get; set; }
	}
}
