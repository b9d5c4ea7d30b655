-- Stand-in database script for the maker's library system database, which cannot be had.
-- The data layer (stubs/Data/Core.cs) runs it on a database file that does not exist yet, for both
-- the Amsys and the CIRC database, so every table is made in each file. SQLite syntax.

-- Tables of the entities (stubs/Data), one per entity, and the tables behind the views.
CREATE TABLE Sip2Listener (
	ListenerId INTEGER PRIMARY KEY AUTOINCREMENT,
	InstanceID INTEGER,
	ClientAddress TEXT,
	UserName TEXT,
	StatsLocCode TEXT
);

CREATE TABLE Sip2Instances (
	InstanceID INTEGER PRIMARY KEY AUTOINCREMENT,
	Description TEXT
);

CREATE TABLE Sip2Parameters (
	ParameterID INTEGER PRIMARY KEY AUTOINCREMENT,
	InstanceID INTEGER,
	Description TEXT,
	MessageText TEXT,
	Type INTEGER,
	SourceType INTEGER,
	SourceValueFlag INTEGER,
	TargetType INTEGER,
	OperatorType INTEGER
);

CREATE TABLE Sip2ParameterSources (
	InstanceID INTEGER,
	ParameterID INTEGER,
	Sequence INTEGER,
	Value TEXT
);

CREATE TABLE Sip2ParameterTargets (
	InstanceID INTEGER,
	ParameterID INTEGER,
	Sequence INTEGER,
	Value TEXT
);

CREATE TABLE Sip2InstanceMessages (
	InstanceID INTEGER,
	MessageNumber INTEGER
);

CREATE TABLE Sip2InstanceFields (
	InstanceID INTEGER,
	MessageNumber INTEGER,
	MessageField TEXT,
	MessageType INTEGER
);

CREATE TABLE Sip2InstanceValues (
	InstanceID INTEGER,
	MessageNumber INTEGER,
	FieldName TEXT,
	FieldNameValueSequence INTEGER,
	Value TEXT,
	ValueType INTEGER
);

CREATE TABLE Sip2MasterMessages (
	MessageNumber INTEGER PRIMARY KEY,
	Description TEXT,
	Type INTEGER NOT NULL DEFAULT 0,
	MessagePartner INTEGER NOT NULL DEFAULT 0
);

CREATE TABLE Sip2MasterFields (
	MessageNumber INTEGER,
	Name TEXT,
	Description TEXT,
	Type INTEGER NOT NULL DEFAULT 0
);

CREATE TABLE User (
	Name TEXT NOT NULL
);

CREATE TABLE LibraryLocations (
	Code TEXT NOT NULL,
	Name TEXT
);

CREATE TABLE LibraryOptions (
	Code TEXT NOT NULL,
	LocationCode TEXT,
	Value TEXT
);

CREATE TABLE DiyParameters (
	DIY_PARAM_NUMBER INTEGER,
	Type TEXT,
	Id INTEGER,
	Proceed TEXT,
	Message TEXT
);

CREATE TABLE Borrower (
	BorrowerId INTEGER PRIMARY KEY AUTOINCREMENT,
	BorrowerNumber TEXT,
	Surname TEXT,
	FirstName TEXT,
	EmailAddress TEXT,
	DateOfBirth DATETIME,
	ExpiryDate DATETIME,
	CreditLimit NUMERIC,
	LoanLimit INTEGER,
	BorrowerGroupCode TEXT,
	ClassCode TEXT,
	LibraryGroupCode TEXT,
	LocationCode TEXT,
	StartLocationCode TEXT,
	StatusCode TEXT,
	TypeCode TEXT
);

CREATE TABLE Stockitem (
	StockitemId INTEGER PRIMARY KEY AUTOINCREMENT,
	Barcode TEXT,
	Title TEXT,
	Author TEXT,
	CallNumber TEXT,
	DueDate DATETIME,
	DateLastIssued DATETIME,
	Price NUMERIC,
	IssueCount INTEGER,
	FloorLocationCode TEXT,
	FormCode TEXT,
	IssueLocationCode TEXT,
	IssueType TEXT,
	ItemOrigin TEXT,
	ItemType TEXT,
	LibraryGroupCode TEXT,
	LoanType TEXT,
	PermanentLocationCode TEXT,
	ProcessCode TEXT,
	StatsCode TEXT,
	TemporaryLocationCode TEXT
);

CREATE TABLE FinancialTransaction (
	TransactionId INTEGER PRIMARY KEY AUTOINCREMENT,
	BorrowerId INTEGER,
	Account TEXT,
	AccountingYear TEXT,
	AllocationCode TEXT,
	CurrencyCode TEXT,
	Type TEXT,
	Amount NUMERIC,
	TransactionDate DATETIME,
	Description TEXT
);

CREATE TABLE Account (
	Code TEXT NOT NULL,
	Name TEXT
);

CREATE TABLE ForeignCurrency (
	Code TEXT NOT NULL
);

CREATE TABLE FinancialAllocationCodes (
	Code TEXT NOT NULL,
	Name TEXT
);

CREATE TABLE FinancialTypes (
	Code TEXT NOT NULL,
	Name TEXT
);

CREATE TABLE FinancialYear (
	Year INTEGER NOT NULL
);

CREATE TABLE BorrowerTypes (
	Code TEXT NOT NULL,
	Name TEXT
);

CREATE TABLE BorrowerStatus (
	Code TEXT NOT NULL,
	Name TEXT
);

CREATE TABLE BorrowerClasses (
	Code TEXT NOT NULL,
	Name TEXT
);

CREATE TABLE BorrowerGroups (
	Code TEXT NOT NULL,
	Name TEXT
);

CREATE TABLE LibraryGroups (
	Code TEXT NOT NULL,
	Name TEXT
);

CREATE TABLE LibraryFloorLocations (
	Code TEXT NOT NULL,
	Name TEXT
);

CREATE TABLE StockitemForms (
	Code TEXT NOT NULL,
	Name TEXT
);

CREATE TABLE StockitemOrigins (
	Code TEXT NOT NULL,
	Name TEXT
);

CREATE TABLE StockitemLoanTypes (
	Code TEXT NOT NULL,
	Name TEXT
);

CREATE TABLE StockitemProcessCodes (
	Code TEXT NOT NULL,
	Name TEXT
);

CREATE TABLE StockitemStatsCodes (
	Code TEXT NOT NULL,
	Name TEXT
);

CREATE TABLE Reservation (
	ReservationId INTEGER PRIMARY KEY AUTOINCREMENT,
	BorrowerId INTEGER,
	StockitemId INTEGER,
	CollectLocation TEXT,
	ReservationPlacedLocation TEXT,
	ReservationStatus TEXT,
	DatePlaced DATETIME,
	ExpiryDate DATETIME,
	Charge NUMERIC
);

-- The system counters that Sip2Parameters.GetUniqueId hands out.
CREATE TABLE SIP2_SYSTAB (
	PARAMETERID INTEGER NOT NULL
);

-- Processes that run once (master messages, each DIY conversion), kept by Talratix.SIP2.UpdateLog.
CREATE TABLE UpdateLog (
	Id INTEGER PRIMARY KEY AUTOINCREMENT,
	ProcessName TEXT NOT NULL,
	Version NUMERIC,
	Started DATETIME,
	Completed DATETIME
);

-- Listeners with their instance's description.
CREATE VIEW Sip2ListenerView AS
	SELECT l.ListenerId, l.InstanceID, i.Description, l.ClientAddress, l.UserName, l.StatsLocCode
	FROM Sip2Listener l LEFT JOIN Sip2Instances i ON i.InstanceID = l.InstanceID;

-- Instance messages with the master message's description and direction: 1 (response) where a
-- master message names it as its partner, else 0 (request).
CREATE VIEW Sip2InstanceMessageView AS
	SELECT im.InstanceID AS InstanceId, im.MessageNumber, IFNULL(mm.Description, '') AS Description,
		CASE WHEN EXISTS (SELECT 1 FROM Sip2MasterMessages r WHERE r.MessagePartner = im.MessageNumber) THEN 1 ELSE 0 END AS MessageType
	FROM Sip2InstanceMessages im LEFT JOIN Sip2MasterMessages mm ON mm.MessageNumber = im.MessageNumber;

-- Reservations with the reserved item's barcode and title.
CREATE VIEW Reservationstockitemview AS
	SELECT r.ReservationId, r.BorrowerId, r.StockitemId, s.Barcode, s.Title, r.CollectLocation, r.ReservationPlacedLocation,
		r.ReservationStatus, r.DatePlaced, r.ExpiryDate, r.Charge
	FROM Reservation r LEFT JOIN Stockitem s ON s.StockitemId = r.StockitemId;

-- Sample rows. No licence key: the program asks for one at its first start.
INSERT INTO SIP2_SYSTAB (PARAMETERID) VALUES (0);
INSERT INTO User (Name) VALUES ('ADMIN'), ('SELFSERVICE');
INSERT INTO LibraryLocations (Code, Name) VALUES ('MAIN', 'Main Library'), ('BRANCH', 'Branch Library');
INSERT INTO LibraryOptions (Code, LocationCode, Value) VALUES ('SchemaVer', 'DEFAULT', '5.4'), ('TalratixVersion', 'DEFAULT', '5.4');
INSERT INTO Account (Code, Name) VALUES ('FINES', 'Fines'), ('CHARGES', 'Charges');
INSERT INTO ForeignCurrency (Code) VALUES ('EUR'), ('USD');
INSERT INTO FinancialAllocationCodes (Code, Name) VALUES ('OVD', 'Overdue charges'), ('LOST', 'Lost items');
INSERT INTO FinancialTypes (Code, Name) VALUES ('FINE', 'Fine'), ('PAY', 'Payment');
INSERT INTO FinancialYear (Year) VALUES (2024), (2025);
INSERT INTO BorrowerTypes (Code, Name) VALUES ('A', 'Adult'), ('J', 'Junior');
INSERT INTO BorrowerStatus (Code, Name) VALUES ('OK', 'Active'), ('BAR', 'Barred');
INSERT INTO BorrowerClasses (Code, Name) VALUES ('STD', 'Standard'), ('STAFF', 'Staff');
INSERT INTO BorrowerGroups (Code, Name) VALUES ('GEN', 'General'), ('SCH', 'Schools');
INSERT INTO LibraryGroups (Code, Name) VALUES ('CITY', 'City libraries'), ('COUNTY', 'County libraries');
INSERT INTO LibraryFloorLocations (Code, Name) VALUES ('GROUND', 'Ground floor'), ('FIRST', 'First floor');
INSERT INTO StockitemForms (Code, Name) VALUES ('BK', 'Book'), ('DVD', 'DVD');
INSERT INTO StockitemOrigins (Code, Name) VALUES ('PUR', 'Purchased'), ('DON', 'Donated');
INSERT INTO StockitemLoanTypes (Code, Name) VALUES ('NORM', 'Normal loan'), ('REF', 'Reference only');
INSERT INTO StockitemProcessCodes (Code, Name) VALUES ('CAT', 'Cataloguing'), ('REPAIR', 'Being repaired');
INSERT INTO StockitemStatsCodes (Code, Name) VALUES ('AF', 'Adult fiction'), ('JF', 'Junior fiction');

-- DIY parameter set 1: one flag row per DIY type (Type letter + Id) that the conversion reads.
-- Proceed Y/N and a Message that starts with "-" carry the values (FormDIY.CheckDIYProceed).
INSERT INTO DiyParameters (DIY_PARAM_NUMBER, Type, Id, Proceed, Message) VALUES
	(1, 'B', 7, 'Y', 'Charge limit exceeded'),
	(1, 'B', 10, 'N', '-SCH Member of a prohibited Borrower Group'),
	(1, 'B', 14, 'Y', 'Please see staff'),
	(1, 'B', 17, 'N', 'Welcome to the library'),
	(1, 'B', 20, 'N', 'Thank you'),
	(1, 'B', 21, 'N', 'Please see staff'),
	(1, 'B', 30, 'N', '1250 Fines owed'),
	(1, 'B', 33, 'N', '-2.5 Item is over the weight limit'),
	(1, 'B', 34, 'N', '-J Not a permitted Borrower Type'),
	(1, 'S', 1, 'Y', 'Item cannot be issued here'),
	(1, 'S', 4, 'Y', 'Item is reserved for another borrower'),
	(1, 'S', 5, 'Y', 'Item is already on loan'),
	(1, 'S', 11, 'Y', 'Item cannot be returned here'),
	(1, 'S', 14, 'N', '-REF Item is for reference only'),
	(1, 'S', 15, 'N', '-DVD Item must be issued at the desk'),
	(1, 'S', 16, 'N', '-REPAIR Item is being repaired');
