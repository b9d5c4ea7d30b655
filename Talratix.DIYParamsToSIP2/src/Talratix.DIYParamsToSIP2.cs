/*
 * Describes messages read by XmlSerializer and provides the lookups and string-to-enum mappings
 * used when turning configured parameters into SIP2Parameter values. A Message carries its number,
 * description and type as attributes. It also holds Field lists, whose Sources keep attribute
 * values, and lists of Parameter and ProcessParameter, which keep each element's raw inner markup.
 * Common fills code-to-label dictionaries supplied by the caller, either from a business
 * collection loaded through a connection string or from fixed lists. BuildCodeList returns a new
 * code dictionary for one column of a chosen table. The remaining methods turn short strings into
 * SIP2Parameter enums, and input that matches no case falls to a default member.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;

using Talratix.Logging;
using Talratix.SIP2;
using Talratix.Forms;
using Talratix.SIP2.Parameters;
using XmlDocument = System.Xml.XmlDocument;
using XmlNode = System.Xml.XmlNode;





namespace Talratix.DIYParamsToSIP2
{
    #region XSD class

    /// <summary>
    /// Message record that XmlSerializer builds through the public parameterless constructor and
    /// then fills property by property, from attributes or wrapped lists.
    /// </summary>
    public class Message
    {
        int number;
        string description;
        string type;
        List<Field> fields;
        List<Parameter> parameters;
        List<ProcessParameter> processParameters;

        /// <summary>
        /// Starts with zero and empty strings, so attributes missing from the XML leave these
        /// defaults rather than null. Fields and Parameters start as empty lists that the
        /// serializer can add items to.
        /// </summary>
        public Message()
        {
            this.number = 0;
            this.description = "";
            this.type = "";
            this.fields = new List<Field>();
            this.parameters = new List<Parameter>();
        }

        [System.Xml.Serialization.XmlAttribute()]
        public int Number
        {
            get { return this.number; }
            set { this.number = value; }
        }

        [System.Xml.Serialization.XmlAttribute()]
        public string Description
        {
            get { return this.description; }
            // The string attribute setters trim surrounding whitespace, so an attribute written as
            // " Checkout " is stored as "Checkout".
            set { this.description = value.Trim(); }
        }

        [System.Xml.Serialization.XmlAttribute()]
        public string Type
        {
            get { return this.type; }
            set { this.type = value.Trim(); }
        }

        /// <summary>
        /// XmlArray names the wrapping element and XmlArrayItem names the child element, so this
        /// list is read from a &lt;Fields&gt; element containing &lt;Field&gt; children.
        /// </summary>
        [XmlArray("Fields"), XmlArrayItem("Field", typeof(Field))]
        public List<Field> Fields
        {
            get { return this.fields; }
            set { this.fields = value; }
        }

        [XmlArray("Parameters"), XmlArrayItem("Parameter", typeof(Parameter))]
        public List<Parameter> Parameters
        {
            get { return this.parameters; }
            set { this.parameters = value; }
        }

        /// <summary>
        /// Each ProcessParameter item is read through ProcessParameter.ReadXml rather than by
        /// attribute mapping, so every item holds its element's inner markup.
        /// </summary>
        [XmlArray("ProcessParameters"), XmlArrayItem("ProcessParameter", typeof(ProcessParameter))]
        public List<ProcessParameter> ProcessParameters
        {
            get { return this.processParameters; }
            set { this.processParameters = value; }
        }
    }


    /// <summary>
    /// One field of a message: name, description and source type as attributes, plus the list of
    /// Source values read from its &lt;Sources&gt; element.
    /// </summary>
    public class Field
    {
        string name;
        string description;
        string sourceType;
        List<Source> sources;


        public Field()
        {
            this.name = "";
            this.description = "";
            this.sourceType = "";
            this.sources = new List<Source>();
        }


        /// <summary>
        /// Name, Description and SourceType are attributes of &lt;Field&gt; and are trimmed on
        /// assignment, the same as in Message.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        public string Name
        {
            get { return this.name; }
            set { this.name = value.Trim(); }
        }

        [System.Xml.Serialization.XmlAttribute()]
        public string Description
        {
            get { return this.description; }
            set { this.description = value.Trim(); }
        }


        [System.Xml.Serialization.XmlAttribute()]
        public string SourceType
        {
            get { return this.sourceType; }
            set { this.sourceType = value.Trim(); }
        }

        [XmlArray("Sources"), XmlArrayItem("Source", typeof(Source))]
        public List<Source> Sources
        {
            get { return this.sources; }
            set { this.sources = value; }
        }
    }


    /// <summary>
    /// A single source value read from a Value attribute. Unlike the other string setters, this one
    /// stores the text without trimming.
    /// </summary>
    public class Source
    {
        string value;

        public Source()
        {
            this.value = "";
        }

        [System.Xml.Serialization.XmlAttribute()]
        public string Value
        {
            get { return this.value; }
            set { this.value = value; }
        }
    }


    /// <summary>
    /// Reads its own XML instead of relying on attribute mapping, so a &lt;Parameter&gt; element's
    /// content, including any child markup, is kept as one string.
    /// </summary>
    public class Parameter : IXmlSerializable
    {
        string param;

        public Parameter()
        {
            this.param = "";
        }

        /// <summary>
        /// Trims only when a value is assigned through this property; values loaded by ReadXml
        /// bypass it.
        /// </summary>
        public string Param
        {
            get { return this.param; }
            set { this.param = value.Trim(); }
        }

        /// <summary>
        /// Returning null from GetSchema is the usual IXmlSerializable implementation; the
        /// serializer does not use it when reading the element.
        /// </summary>
        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Takes the element's inner markup as the raw value. ReadInnerXml also moves the reader
        /// past the element, which the serializer needs before it can read the next sibling. This
        /// assignment bypasses the Param setter, so the value is not trimmed. An empty element
        /// keeps "", and the reader is moved past it all the same.
        /// </summary>
        public void ReadXml(XmlReader r)
        {
            if (!r.IsEmptyElement)
            {
                param = r.ReadInnerXml();
            }
            else
            {
                r.Read();
            }
        }

        public void WriteXml(XmlWriter w)
        {
        }
    }

    /// <summary>
    /// Same shape and reading rules as Parameter, kept as a separate type so the ProcessParameters
    /// list maps to &lt;ProcessParameter&gt; items.
    /// </summary>
    public class ProcessParameter : IXmlSerializable
    {
        string param;

        public ProcessParameter()
        {
            this.param = "";
        }

        public string Param
        {
            get { return this.param; }
            set { this.param = value.Trim(); }
        }

        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Like Parameter.ReadXml, this keeps the inner markup untrimmed and consumes an empty
        /// element with Read, so the serializer's reader position stays in step.
        /// </summary>
        public void ReadXml(XmlReader r)
        {
            if (!r.IsEmptyElement)
            {
                param = r.ReadInnerXml();
            }
            else
            {
                r.Read();
            }
        }

        public void WriteXml(XmlWriter w)
        {
        }
    }

    #endregion 

    /// <summary>
    /// Holds no state. Each lookup method opens its own business collection and writes into the
    /// dictionary it is given, so the caller decides which dictionary collects the results and
    /// whether several lookups share one.
    /// </summary>
    public static class Common
    {
        /// <summary>
        /// Picks the business object for the table, asks it for the code column definitions of
        /// columnName, then for that column's code data, and returns the codes from the data. The
        /// dictionary from GetCodeColumn is only input to GetCodeColumnData and is replaced before
        /// return. For example, BorrowerTable with "LocationCode" and loginLocation true returns a
        /// new dictionary holding "LOGINLOCATION" → "Login location" plus every code from the data;
        /// with loginLocation false it returns codeValues.Codes itself.
        /// </summary>
        public static Dictionary<string, string> BuildCodeList(SIP2LoadClass.DatabaseTable table, string columnName, string localConnectString, string libConnectString, bool loginLocation)
        {
            Dictionary<string, string> codes = new Dictionary<string, string>();
            // Created up front so that a table value matching no case still leaves an object whose
            // Codes can be returned.
            Talratix.Data.Core.CodeValues codeValues = new Data.Core.CodeValues();

            // Becomes true only when the caller asked for it and the column is one of the location
            // columns listed for that table.
            bool addLoginLocation = false;
            Business.Borrower borrower;
            Business.Reservationstockitemview resview;
            Business.Stockitem item;

            switch (table)
            {
                case SIP2LoadClass.DatabaseTable.BorrowerTable:
                    {
                        borrower = new Talratix.Business.Borrower();
                        codes = borrower.GetCodeColumn(columnName);
                        codeValues = borrower.GetCodeColumnData(columnName, codes, String.Empty, libConnectString, localConnectString, String.Empty);

                        // Only these two location columns turn on the login entry; any other
                        // borrower column returns the data codes unchanged.
                        switch (columnName)
                        {
                            case "LocationCode":
                            case "StartLocationCode":
                                addLoginLocation = loginLocation;
                                break;
                        }
                        break;
                    }

                // Reservation columns come from the reservation stock item view; only the collect
                // and placed locations can get the login entry.
                case SIP2LoadClass.DatabaseTable.ReservationTable:
                    {
                        resview = new Talratix.Business.Reservationstockitemview();
                        codes = resview.GetCodeColumn(columnName);
                        codeValues = resview.GetCodeColumnData(columnName, codes, String.Empty, libConnectString, localConnectString, String.Empty);

                        switch (columnName)
                        {
                            case "CollectLocation":
                            case "ReservationPlacedLocation":
                                addLoginLocation = loginLocation;
                                break;
                        }
                        break;
                    }

                // Check-in and check-out share the stock item columns, so both read their codes
                // from Stockitem.
                case SIP2LoadClass.DatabaseTable.CheckInTable:
                case SIP2LoadClass.DatabaseTable.CheckOutTable:
                    {
                        item = new Talratix.Business.Stockitem();
                        codes = item.GetCodeColumn(columnName);
                        codeValues = item.GetCodeColumnData(columnName, codes, String.Empty, libConnectString, localConnectString, String.Empty);

                        switch (columnName)
                        {

                            // Issue, permanent and temporary locations are the stock item columns
                            // that may carry the login entry.
                            case "IssueLocationCode":
                            case "PermanentLocationCode":
                            case "TemporaryLocationCode":
                                addLoginLocation = loginLocation;
                                break;
                        }
                        break;
                    }
            }

            if (addLoginLocation)
            {
                // Built as a fresh dictionary so the login entry is added before the copied codes.
                // Add throws ArgumentException if the data already holds a "LOGINLOCATION" key.
                codes = new Dictionary<string, string>();

                codes.Add("LOGINLOCATION", "Login location");
                foreach (KeyValuePair<string, string> code in codeValues.Codes)
                {
                    codes.Add(code.Key, code.Value);
                }
            }
            else
            {
                // Without the login entry, the data object's own dictionary is returned rather
                // than a copy.
                codes = codeValues.Codes;
            }

            return codes;
        }

        #region Library Instance Codes

        /// <summary>
        /// Each lookup below follows the same pattern: set the connection string, order the query,
        /// and load it. Only when RowCount is above zero does it walk the rows with a do-while, so
        /// the current first row is read before MoveNext advances. Dictionary.Add throws
        /// ArgumentException on a key already present, including keys the caller added before the
        /// call. Here the group code serves as both key and label.
        /// </summary>
        public static void GetLibraryGroupCodes(string localConnectString, Dictionary<string, string> codes)
        {
            Talratix.Business.LibraryGroups collection = new Talratix.Business.LibraryGroups();
            collection.ConnectionString = localConnectString;

            // Do the query
            collection.Query.AddOrderBy(Business.LibraryGroups.ColumnNames.Code, Data.Core.WhereParameter.DirectionType.ASC);
            collection.Query.Load();

            if (collection.RowCount > 0)
            {
                do
                {
                    codes.Add(collection.Code, collection.Code);
                } while (collection.MoveNext());
            }
        }

        /// <summary>
        /// The login entry is added only when rows were loaded and the caller asked for it, so an
        /// empty table yields no entries at all. Rows are ordered by name but keyed by code.
        /// </summary>
        public static void GetLocationCodes(string localConnectString, Dictionary<string, string> codes, bool loginLocation)
        {
            Talratix.Business.LibraryLocations collection = new Talratix.Business.LibraryLocations();
            collection.ConnectionString = localConnectString;

            // Do the query
            collection.Query.AddOrderBy(Business.LibraryLocations.ColumnNames.Name, Data.Core.WhereParameter.DirectionType.ASC);
            collection.Query.Load();

            if (collection.RowCount > 0)
            {
                if (loginLocation)
                    codes.Add("LOGINLOCATION", "Login location");

                do
                {
                    codes.Add(collection.Code, collection.Name);
                } while (collection.MoveNext());
            }
        }

        #endregion Library Instance Codes

        #region Account Codes

        /// <summary>
        /// Account, currency, allocation and year lookups use libConnectString; the group,
        /// location, type and item lookups use localConnectString.
        /// </summary>
        public static void GetAccountCodes(string libConnectString, Dictionary<string, string> codes)
        {
            Talratix.Business.Account collection = new Talratix.Business.Account();
            collection.ConnectionString = libConnectString;

            // Do the query
            collection.Query.AddOrderBy(Business.Account.ColumnNames.Code, Data.Core.WhereParameter.DirectionType.ASC);
            collection.Query.Load();

            if (collection.RowCount > 0)
            {
                do
                {
                    codes.Add(collection.Code, collection.Name);
                } while (collection.MoveNext());
            }
        }

        /// <summary>
        /// Currencies have no separate label here, so each code is both key and value.
        /// </summary>
        public static void GetCurrencyCodes(string libConnectString, Dictionary<string, string> codes)
        {
            Talratix.Business.ForeignCurrency collection = new Talratix.Business.ForeignCurrency();
            collection.ConnectionString = libConnectString;

            // Do the query
            collection.Query.AddOrderBy(Business.ForeignCurrency.ColumnNames.Code, Data.Core.WhereParameter.DirectionType.ASC);
            collection.Query.Load();

            if (collection.RowCount > 0)
            {
                do
                {
                    codes.Add(collection.Code, collection.Code);
                } while (collection.MoveNext());
            }
        }

        public static void GetFinancialAllocationCodes(string libConnectString, Dictionary<string, string> codes)
        {
            Talratix.Business.FinancialAllocationCodes collection = new Talratix.Business.FinancialAllocationCodes();
            collection.ConnectionString = libConnectString;

            // Do the query
            collection.Query.AddOrderBy(Business.FinancialAllocationCodes.ColumnNames.Code, Data.Core.WhereParameter.DirectionType.ASC);
            collection.Query.Load();

            if (collection.RowCount > 0)
            {
                do
                {
                    codes.Add(collection.Code, collection.Name);
                } while (collection.MoveNext());
            }
        }

        /// <summary>
        /// Ordered by code but keyed and labelled by name, so two types sharing a name would make
        /// Add throw.
        /// </summary>
        public static void GetFinancialTypes(string localConnectString, Dictionary<string, string> codes)
        {
            Talratix.Business.FinancialTypes collection = new Talratix.Business.FinancialTypes();
            collection.ConnectionString = localConnectString;

            // Do the query
            collection.Query.AddOrderBy(Business.FinancialTypes.ColumnNames.Code, Data.Core.WhereParameter.DirectionType.ASC);
            collection.Query.Load();

            if (collection.RowCount > 0)
            {
                do
                {
                    codes.Add(collection.Name, collection.Name);
                } while (collection.MoveNext());
            }
        }

        #endregion Account Codes

        #region Borrower Codes

        /// <summary>
        /// Years are ordered ascending, and each year value is stored in its ToString form as both
        /// key and label.
        /// </summary>
        public static void GetFinancialYear(string libConnectString, Dictionary<string, string> codes)
        {
            Talratix.Business.FinancialYear collection = new Talratix.Business.FinancialYear();
            collection.ConnectionString = libConnectString;

            // Do the query
            collection.Query.AddOrderBy(Business.FinancialYear.ColumnNames.Year, Data.Core.WhereParameter.DirectionType.ASC);
            collection.Query.Load();

            if (collection.RowCount > 0)
            {
                do
                {
                    codes.Add(collection.Year.Value.ToString(), collection.Year.Value.ToString());
                } while (collection.MoveNext());
            }
        }

        /// <summary>
        /// Borrower types, statuses, classes and groups all read from the local connection, ordered
        /// by name and keyed by code.
        /// </summary>
        public static void GetBorrowerTypeCodes(string localConnectString, Dictionary<string, string> codes)
        {
            Talratix.Business.BorrowerTypes collection = new Talratix.Business.BorrowerTypes();
            collection.ConnectionString = localConnectString;

            // Do the query
            collection.Query.AddOrderBy(Business.BorrowerTypes.ColumnNames.Name, Data.Core.WhereParameter.DirectionType.ASC);
            collection.Query.Load();

            if (collection.RowCount > 0)
            {
                do
                {
                    codes.Add(collection.Code, collection.Name);
                } while (collection.MoveNext());
            }
        }

        public static void GetBorrowerStatusCodes(string localConnectString, Dictionary<string, string> codes)
        {
            Talratix.Business.BorrowerStatus collection = new Talratix.Business.BorrowerStatus();
            collection.ConnectionString = localConnectString;

            // Do the query
            collection.Query.AddOrderBy(Business.BorrowerStatus.ColumnNames.Name, Data.Core.WhereParameter.DirectionType.ASC);
            collection.Query.Load();

            if (collection.RowCount > 0)
            {
                do
                {
                    codes.Add(collection.Code, collection.Name);
                } while (collection.MoveNext());
            }
        }

        public static void GetBorrowerClassCodes(string localConnectString, Dictionary<string, string> codes)
        {
            Talratix.Business.BorrowerClasses collection = new Talratix.Business.BorrowerClasses();
            collection.ConnectionString = localConnectString;

            // Do the query
            collection.Query.AddOrderBy(Business.BorrowerClasses.ColumnNames.Name, Data.Core.WhereParameter.DirectionType.ASC);
            collection.Query.Load();

            if (collection.RowCount > 0)
            {
                do
                {
                    codes.Add(collection.Code, collection.Name);
                } while (collection.MoveNext());
            }
        }

        public static void GetBorrowerGroupCodes(string localConnectString, Dictionary<string, string> codes)
        {
            Talratix.Business.BorrowerGroups collection = new Talratix.Business.BorrowerGroups();
            collection.ConnectionString = localConnectString;

            // Do the query
            collection.Query.AddOrderBy(Business.BorrowerGroups.ColumnNames.Name, Data.Core.WhereParameter.DirectionType.ASC);
            collection.Query.Load();

            if (collection.RowCount > 0)
            {
                do
                {
                    codes.Add(collection.Code, collection.Name);
                } while (collection.MoveNext());
            }
        }

        #endregion Borrower Codes

        #region Stockitem Codes

        /// <summary>
        /// Floor locations, like process codes below, use the code as both key and label.
        /// </summary>
        public static void GetFloorLocations(string localConnectString, Dictionary<string, string> codes)
        {
            Talratix.Business.LibraryFloorLocations collection = new Talratix.Business.LibraryFloorLocations();
            collection.ConnectionString = localConnectString;

            // Do the query
            collection.Query.AddOrderBy(Business.LibraryFloorLocations.ColumnNames.Code, Data.Core.WhereParameter.DirectionType.ASC);
            collection.Query.Load();

            if (collection.RowCount > 0)
            {
                do
                {
                    codes.Add(collection.Code, collection.Code);
                } while (collection.MoveNext());
            }
        }

        public static void GetItemForms(string localConnectString, Dictionary<string, string> codes)
        {
            Talratix.Business.StockitemForms collection = new Talratix.Business.StockitemForms();
            collection.ConnectionString = localConnectString;

            // Do the query
            collection.Query.AddOrderBy(Business.StockitemForms.ColumnNames.Name, Data.Core.WhereParameter.DirectionType.ASC);
            collection.Query.Load();

            if (collection.RowCount > 0)
            {
                do
                {
                    codes.Add(collection.Code, collection.Name);
                } while (collection.MoveNext());
            }
        }

        public static void GetItemOriginCodes(string localConnectString, Dictionary<string, string> codes)
        {
            Talratix.Business.StockitemOrigins collection = new Talratix.Business.StockitemOrigins();
            collection.ConnectionString = localConnectString;

            // Do the query
            collection.Query.AddOrderBy(Business.StockitemOrigins.ColumnNames.Name, Data.Core.WhereParameter.DirectionType.ASC);
            collection.Query.Load();

            if (collection.RowCount > 0)
            {
                do
                {
                    codes.Add(collection.Code, collection.Name);
                } while (collection.MoveNext());
            }
        }

        public static void GetItemLoanTypes(string localConnectString, Dictionary<string, string> codes)
        {
            Talratix.Business.StockitemLoanTypes collection = new Talratix.Business.StockitemLoanTypes();
            collection.ConnectionString = localConnectString;

            // Do the query
            collection.Query.AddOrderBy(Business.StockitemLoanTypes.ColumnNames.Name, Data.Core.WhereParameter.DirectionType.ASC);
            collection.Query.Load();

            if (collection.RowCount > 0)
            {
                do
                {
                    codes.Add(collection.Code, collection.Name);
                } while (collection.MoveNext());
            }
        }

        public static void GetItemProcessCodes(string localConnectString, Dictionary<string, string> codes)
        {
            Talratix.Business.StockitemProcessCodes collection = new Talratix.Business.StockitemProcessCodes();
            collection.ConnectionString = localConnectString;

            // Do the query
            collection.Query.AddOrderBy(Business.StockitemProcessCodes.ColumnNames.Code, Data.Core.WhereParameter.DirectionType.ASC);
            collection.Query.Load();

            if (collection.RowCount > 0)
            {
                do
                {
                    codes.Add(collection.Code, collection.Code);
                } while (collection.MoveNext());
            }
        }

        public static void GetItemStatsCodes(string localConnectString, Dictionary<string, string> codes)
        {
            Talratix.Business.StockitemStatsCodes collection = new Talratix.Business.StockitemStatsCodes();
            collection.ConnectionString = localConnectString;

            // Do the query
            collection.Query.AddOrderBy(Business.StockitemStatsCodes.ColumnNames.Name, Data.Core.WhereParameter.DirectionType.ASC);
            collection.Query.Load();

            if (collection.RowCount > 0)
            {
                do
                {
                    codes.Add(collection.Code, collection.Name);
                } while (collection.MoveNext());
            }
        }

        /// <summary>
        /// A fixed list with no database access; calling it twice on one dictionary throws at the
        /// first duplicate key.
        /// </summary>
        public static void GetItemTypes(Dictionary<string, string> codes)
        {
            codes.Add("N", "Normal");
            codes.Add("M", "Master");
            codes.Add("S", "Subsidiary");
        }

        #endregion Stockitem Codes

        #region Reservation Codes

        /// <summary>
        /// Single-letter issue type codes with readable labels, added in this order with no
        /// database access.
        /// </summary>
        public static void GetIssueTypes(Dictionary<string, string> codes)
        {
            codes.Add("H", "Hourly");
            codes.Add("O", "Overnight");
            codes.Add("D", "Daily");
            codes.Add("T", "Term");
            codes.Add("S", "Semester");
            codes.Add("Y", "Year");
        }

        /// <summary>
        /// Each reservation status is its own label. "ON LOAN" contains a space, so callers must
        /// match it exactly.
        /// </summary>
        public static void GetReservationStatus(Dictionary<string, string> codes)
        {
            codes.Add("ILLS", "ILLS");
            codes.Add("ISSUE", "ISSUE");
            codes.Add("ON LOAN", "ON LOAN");
            codes.Add("ORDER", "ORDER");
            codes.Add("PRINTED", "PRINTED");
            codes.Add("READY", "READY");
            codes.Add("RETURN", "RETURN");
            codes.Add("SHELF", "SHELF");
            codes.Add("TRANSFER", "TRANSFER");
        }

        #endregion Reservation Codes

        /// <summary>
        /// Overrides the configured operator, description and message for a "B34" parameter unless
        /// the vendor is "EnvisionWare". For example, vendor "Other" with DIYType "B34" and Oper
        /// "IN" yields NOT_IN with the fixed borrower-type texts, while the same parameter under
        /// "EnvisionWare" yields IN with its own texts. Both comparisons are ordinal and
        /// case-sensitive. The out values are assigned on both paths before the operator text is
        /// mapped.
        /// </summary>
        public static SIP2Parameter.ParamOperatorType SetParamOperTypeEnum(string vendorName, DIYParam param, out string description, out string message)
        {
            string type = String.Empty;

            if (!vendorName.Equals("EnvisionWare") && param.DIYType.Equals("B34"))
            {
                type = "NOT IN";
                description = "Borrower - Type";
                message = "Not a permitted Borrower Type";
            }
            else
            {
                type = param.Oper;
                description = param.Description;
                message = param.Message;
            }

            return GetParamOperTypeEnum(type);
        }

		/// <summary>
		/// Matches the operator text exactly and case-sensitively. Any other text, such as "Equal",
		/// "equal", an empty string or null, falls to EQUAL. The zero value from new
		/// ParamOperatorType() is overwritten on every path.
		/// </summary>
		public static SIP2Parameter.ParamOperatorType GetParamOperTypeEnum(string operType)
		{
			SIP2Parameter.ParamOperatorType param = new SIP2Parameter.ParamOperatorType();

			switch (operType)
			{
				case "Exists":
					param = SIP2Parameter.ParamOperatorType.EXISTS;
					break;
				case "Not Equal":
					param = SIP2Parameter.ParamOperatorType.NOT_EQUAL;
					break;
				case "Greater":
					param = SIP2Parameter.ParamOperatorType.GREATER;
					break;
				case "Greater Than or Equal":
					param = SIP2Parameter.ParamOperatorType.GREATER_EQUAL;
					break;
				case "Less":
					param = SIP2Parameter.ParamOperatorType.LESS;
					break;
				case "Less Than or Equal":
					param = SIP2Parameter.ParamOperatorType.LESS_EQUAL;
					break;
				case "IN":
					param = SIP2Parameter.ParamOperatorType.IN;
					break;
				case "NOT IN":
					param = SIP2Parameter.ParamOperatorType.NOT_IN;
					break;
				default:
					param = SIP2Parameter.ParamOperatorType.EQUAL;
					break;
			}

			return param;
		}

        /// <summary>
        /// Only the exact string "1" yields TRUE; "0", "true", "" and null all give FALSE.
        /// </summary>
        public static SIP2Parameter.ParamSourceValueEmptyOrNull GetParamSourceValueFlagEnum(string flag)
        {
            SIP2Parameter.ParamSourceValueEmptyOrNull param = new SIP2Parameter.ParamSourceValueEmptyOrNull();

            switch (flag)
            {
                case "1":
                    param = SIP2Parameter.ParamSourceValueEmptyOrNull.TRUE;
                    break;

                default:
                    param = SIP2Parameter.ParamSourceValueEmptyOrNull.FALSE;
                    break;
            }

            return param;
        }

		/// <summary>
		/// Single-letter source codes map one to one. Matching is case-sensitive, so "a" gives
		/// UNKNOWN, as do null and any other text.
		/// </summary>
		public static SIP2Parameter.ParamSourceType GetParamSourceTypeEnum(string sourceType)
		{
			SIP2Parameter.ParamSourceType param = new SIP2Parameter.ParamSourceType();

			switch (sourceType)
			{
				case "A":
					param = SIP2Parameter.ParamSourceType.ACCUMULATOR;
					break;
				case "C":
					param = SIP2Parameter.ParamSourceType.CONSTANT;
					break;
				case "D":
					param = SIP2Parameter.ParamSourceType.DATA;
					break;
				case "I":
					param = SIP2Parameter.ParamSourceType.INDIRECT;
					break;
				default:
					param = SIP2Parameter.ParamSourceType.UNKNOWN;
					break;
			}
			return param;
		}

		/// <summary>
		/// Target codes share A, C and D with the source codes and add M and V. "I", which is valid
		/// as a source, gives UNKNOWN here.
		/// </summary>
		public static SIP2Parameter.ParamTargetType GetParamTargetTypeEnum(string targetType)
		{
			SIP2Parameter.ParamTargetType param = new SIP2Parameter.ParamTargetType();

			switch (targetType)
			{
				case "A":
					param = SIP2Parameter.ParamTargetType.ACCUMULATOR;
					break;
				case "C":
					param = SIP2Parameter.ParamTargetType.CONSTANT;
					break;
				case "D":
					param = SIP2Parameter.ParamTargetType.DATA;
					break;
				case "M":
					param = SIP2Parameter.ParamTargetType.METHOD_CALL;
					break;
				case "V":
					param = SIP2Parameter.ParamTargetType.VARIABLE;
					break;
				default:
					param = SIP2Parameter.ParamTargetType.UNKNOWN;
					break;
			}
			return param;
		}

		/// <summary>
		/// "P" gives PARAM_CHECK and "I" gives IMPLEMENTATION; any other text, null included, gives
		/// UNKNOWN.
		/// </summary>
		public static SIP2Parameter.ParameterType GetParamTypeEnum(string type)
		{
            SIP2Parameter.ParameterType param = new SIP2Parameter.ParameterType();

			switch (type)
			{
				case "P":
					param = SIP2Parameter.ParameterType.PARAM_CHECK;
					break;
				case "I":
					param = SIP2Parameter.ParameterType.IMPLEMENTATION;
					break;
				default:
					param = SIP2Parameter.ParameterType.UNKNOWN;
					break;
			}
			return param;
		}
    }
}
