using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Talratix.XMLSerializer;
using Talratix.Logging;
using Talratix.Data;
using Talratix.Business;
using Talratix.SIP2;
using Talratix.SIP2.Parameters;

namespace Talratix.DIYParamsToSIP2
{
    [Serializable()]
    [XmlRoot("MasterFieldTypes", Namespace = "", IsNullable = false)]
    public class MasterFieldTypes
    {
        /// <summary>
        /// The three lists start empty in the constructor, but the public setters can replace them
        /// with any list, including null.
        /// </summary>
        private List<MasterFieldTypeP> fieldTypesP;
        private List<MasterFieldTypeI> fieldTypesI;
        private List<MasterFieldTypeS> fieldTypesS;

        public MasterFieldTypes()
        {
            fieldTypesP = new List<MasterFieldTypeP>();
            fieldTypesI = new List<MasterFieldTypeI>();
            fieldTypesS = new List<MasterFieldTypeS>();
        }

        /// <summary>
        /// XmlElement on a list property writes each entry as a direct MasterFieldTypeP child of
        /// the root, with no wrapping element.
        /// </summary>
        [XmlElement(typeof(MasterFieldTypeP), ElementName = "MasterFieldTypeP")]
        public List<MasterFieldTypeP> FieldTypesP
        {
            get { return fieldTypesP; }
            set { fieldTypesP = value; }
        }

        [XmlElement(typeof(MasterFieldTypeI), ElementName = "MasterFieldTypeI")]
        public List<MasterFieldTypeI> FieldTypesI
        {
            get { return fieldTypesI; }
            set { fieldTypesI = value; }
        }

        [XmlElement(typeof(MasterFieldTypeS), ElementName = "MasterFieldTypeS")]
        public List<MasterFieldTypeS> FieldTypesS
        {
            get { return fieldTypesS; }
            set { fieldTypesS = value; }
        }

        /// <summary>
        /// The four static helpers only forward to Serializer&lt;MasterFieldTypes&gt;: FromXml and
        /// ToXml work on strings, while ReadXml and WriteXml work on a file path.
        /// </summary>
        public static MasterFieldTypes FromXml(String Xml)
        {
            return Serializer<MasterFieldTypes>.FromXml(Xml);
        }

        public static void WriteXml(MasterFieldTypes fieldTypes, String Path)
        {
            Serializer<MasterFieldTypes>.Save(fieldTypes, Path);
        }

        public static String ToXml(MasterFieldTypes fieldTypes)
        {
            return Serializer<MasterFieldTypes>.ToXml(fieldTypes);
        }

        public static MasterFieldTypes ReadXml(String Path)
        {
            return Serializer<MasterFieldTypes>.Load(Path);
        }
    }

    public class MasterFieldTypeP
    {
        private List<MasterField> fields;

        public MasterFieldTypeP()
        {
            fields = new List<MasterField>();
        }

        /// <summary>
        /// Serialises as a MasterFields element that contains one MasterField element per entry.
        /// </summary>
        [XmlArrayItem("MasterField", typeof(MasterField))]
        [XmlArray("MasterFields")]
        public List<MasterField> Fields
        {
            get { return fields; }
            set { fields = value; }
        }
    }

    /// <summary>
    /// Same structure as MasterFieldTypeP, stored under MasterFieldTypeI elements.
    /// </summary>
    public class MasterFieldTypeI
    {
        private List<MasterField> fields;

        public MasterFieldTypeI()
        {
            fields = new List<MasterField>();
        }

        [XmlArrayItem("MasterField", typeof(MasterField))]
        [XmlArray("MasterFields")]
        public List<MasterField> Fields
        {
            get { return fields; }
            set { fields = value; }
        }
    }

    /// <summary>
    /// Same structure as MasterFieldTypeP, stored under MasterFieldTypeS elements.
    /// </summary>
    public class MasterFieldTypeS
    {
        private List<MasterField> fields;

        public MasterFieldTypeS()
        {
            fields = new List<MasterField>();
        }

        [XmlArrayItem("MasterField", typeof(MasterField))]
        [XmlArray("MasterFields")]
        public List<MasterField> Fields
        {
            get { return fields; }
            set { fields = value; }
        }
    }

    /// <summary>
    /// A master field carries only a name, written as a Name attribute.
    /// </summary>
    public class MasterField
    {
        private string name;

        public MasterField()
        {
            // A field with no Name attribute keeps this empty default, because the setter is never
            // called.
            name = "";
        }

        [XmlAttribute]
        public string Name
        {
            get { return name; }
            // Trim throws on null; the XML attribute is always a string when present.
            set { name = value.Trim(); }
        }
    }

    /// <summary>
    /// Builds the database rows for a SIP2 instance from a vendor XML file. Every data object it
    /// creates uses LocalConnectString, and every caught error is logged to ErrorPath.
    /// </summary>
    public class Sip2InstanceFactory
    {
        private string errorPath;
        private string localConnectString;

        public Sip2InstanceFactory(string errorPath, string localConnectionString)
        {
            // Both arguments must be non-null, because Trim throws on null.
            this.errorPath = errorPath.Trim();
            this.localConnectString = localConnectionString.Trim();
        }

        public string ErrorPath
        {
            get { return errorPath; }
            // As in the constructor, assigning null throws, because Trim is called on the value.
            set { errorPath = value.Trim(); }
        }

        public string LocalConnectString
        {
            get { return localConnectString; }
            set { localConnectString = value.Trim(); }
        }

        /// <summary>
        /// Returns true only when every message of the named vendor was written without an
        /// exception. A false result can still leave earlier messages' rows committed.
        /// diyConversion decides whether cross-reference keys get a field-name suffix, for example
        /// "S14" becomes "S14MagneticMedia".
        /// </summary>
        public bool BuildFromVendor(int instanceId, string vendorFilePath, string vendorName,
                                    DIYParamXrefs diyParameterXRefs, string locationCode, bool diyConversion)
        {
            bool bRtn = true;
            string fieldName = string.Empty;
            // One object per row kind is reused across the whole build: each AddNew starts a fresh
            // row on the same object.
            Sip2InstanceMessages sip2Message = new Sip2InstanceMessages();
            Sip2InstanceFields sip2Field = new Sip2InstanceFields();
            Sip2InstanceValues sip2Value = new Sip2InstanceValues();

            // The connection string must be set before the first Save, because every row in the
            // loop goes through these three objects.
            sip2Message.ConnectionString = localConnectString;
            sip2Field.ConnectionString = localConnectString;
            sip2Value.ConnectionString = localConnectString;
            try
            {
                // Loads the whole Vendors root. A missing or malformed file throws, which ends in
                // the catch and gives false.
                Vendors vendors = Vendors.ReadXml(vendorFilePath);

                // Find returns null when no vendor has this exact, case-sensitive name; the loop
                // below then throws, and the catch logs it and returns false.
                Vendor vendor = vendors.Vendor.Find(p => p.Name.Equals(vendorName));

                // Messages are written in file order, and each message's rows are committed before
                // the next message starts.
                for (int messageIndex = 0; messageIndex < vendor.Messages.Count; messageIndex++)
                {
                    Message message = vendor.Messages[messageIndex];
                    // Message 1 is kept only when the cross-references contain key "B14";
                    // otherwise every message numbered 1 or lower is skipped.
                    if (!(message.Number.Equals(1) && diyParameterXRefs.DIYxRefs.Exists(p => p.Key.Equals("B14"))))
                    {
                        // Example: with a "B14" key present, message 1 passes and message 0 is
                        // still skipped here. Without it, both 0 and 1 are skipped, and messages 2
                        // and up are always kept.
                        if (message.Number <= 1)
                        {
                            continue;
                        }
                    }

                    // The message row is saved and committed before its fields, so records written
                    // for earlier messages stay committed even if a later step throws.
                    sip2Message.AddNew();
                    sip2Message.InstanceID = instanceId;
                    sip2Message.MessageNumber = message.Number;
                    sip2Message.Save();
                    sip2Message.Commit();

                    // Each field produces one field row and zero or more value rows, in source
                    // order.
                    for (int fieldIndex = 0; fieldIndex < message.Fields.Count; fieldIndex++)
                    {
                        Field field = message.Fields[fieldIndex];

                        // Collects this field's values in memory; its SourceType may be overridden
                        // to Constant below, and CreateField stores that overridden type.
                        SIP2InstanceField sip2InstanceField = new SIP2InstanceField();
                        // Starts from the field's declared one-letter code. An unknown code gives
                        // None.
                        sip2InstanceField.SourceType = GetSourceTypeEnum(field.SourceType);

                        // The position of a source decides its value type, so the order of sources
                        // in the XML matters.
                        for (int sourceIndex = 0; sourceIndex < field.Sources.Count; sourceIndex++)
                        {
                            Source source = field.Sources[sourceIndex];

                            // A new value object is made for each source. It reaches the field
                            // only at the emptiness check further down or at one of the early
                            // breaks.
                            SIP2InstanceValue sip2InstanceValue = new SIP2InstanceValue();

                            // Only "P" sources are translated through the cross-references. Every
                            // other source type copies its value as a string.
                            if (field.SourceType.Equals("P"))
                            {
                                if (diyConversion == true)
                                {
                                    // fieldName is assigned only in a DIY conversion and is never
                                    // reset, so lookup keys below become source value plus field
                                    // name. It stays set for later fields and messages, including
                                    // those that are not "P" sourced.
                                    fieldName = field.Name;
                                }

                                // With neither S14 nor S15 set, MagneticMedia becomes the single
                                // constant "N", and the remaining sources are not read.
                                if (field.Name.Equals("MagneticMedia") &&
                                    sourceIndex.Equals(0) &&
                                    !diyParameterXRefs.CheckForParameterValue("S14") &&
                                    !diyParameterXRefs.CheckForParameterValue("S15"))
                                {
                                    sip2InstanceField.SourceType = GetSourceTypeEnum("C");
                                    sip2InstanceValue.Value = "N";
                                    // The break below ends the source loop, so this constant is
                                    // the field's only value.
                                    sip2InstanceValue.ValueType = (int)Enums.SIP2InstanceValueType.StringValue;
                                    sip2InstanceField.Values.Add(sip2InstanceValue);
                                    break;
                                }

                                if (field.Name.Equals("Desensitize") || field.Name.Equals("Resensitize"))
                                {
                                    // With neither S14 nor S16 set, the field is reduced to one
                                    // value: the "ParametersToCheck" marker kept as a parameter,
                                    // or otherwise the constant "Y".
                                    if (sourceIndex.Equals(0) &&
                                        !diyParameterXRefs.CheckForParameterValue("S14") &&
                                        !diyParameterXRefs.CheckForParameterValue("S16"))
                                    {
                                        if (source.Value.Equals("ParametersToCheck"))
                                        {
                                            sip2InstanceField.SourceType = GetSourceTypeEnum("P");
                                            sip2InstanceValue.Value = source.Value;
                                        }
                                        else
                                        {
                                            sip2InstanceField.SourceType = GetSourceTypeEnum("C");
                                            sip2InstanceValue.Value = "Y";
                                        }
                                        sip2InstanceValue.ValueType = (int)Enums.SIP2InstanceValueType.StringValue;
                                        sip2InstanceField.Values.Add(sip2InstanceValue);
                                        break;
                                    }
                                }

                                // Within a field's value list, the first value (sourceIndex == 0) is stored
                                // as a string and the later ones as parameter references.
                                if (source.Value.Equals("ParametersToCheck"))
                                {
                                    // The marker text itself is stored, not looked up, so its
                                    // later handling treats it as the parameter list placeholder.
                                    sip2InstanceValue.Value = source.Value;
                                    if (sourceIndex.Equals(0))
                                    {
                                        sip2InstanceValue.ValueType = (int)Enums.SIP2InstanceValueType.StringValue;
                                    }
                                    else
                                    {
                                        sip2InstanceValue.ValueType = (int)Enums.SIP2InstanceValueType.Parameter;
                                    }
                                }
                                else
                                {
                                    // The key is source value plus fieldName, for example "S14" +
                                    // "MagneticMedia" in a DIY conversion, and just "S14"
                                    // otherwise.
                                    DIYParamXref diyxref = diyParameterXRefs.DIYxRefs.Find(p => p.Key.Equals(source.Value + fieldName));
                                    // A matching key uses the cross-reference value. A missing key
                                    // turns the whole field into a constant default.
                                    if (diyxref != null)
                                    {
                                        sip2InstanceValue.Value = diyxref.Value.ToString();
                                        // The first source is always a string. Later sources are
                                        // typed by field name first and then by the master value
                                        // type. Example: a second MagneticMedia source with a
                                        // match gets the MagneticMedia type.
                                        if (sourceIndex.Equals(0))
                                        {
                                            sip2InstanceValue.ValueType = (int)Enums.SIP2InstanceValueType.StringValue;
                                        }
                                        else if (field.Name.Equals("MagneticMedia"))
                                        {
                                            sip2InstanceValue.ValueType = (int)Enums.SIP2InstanceValueType.MagneticMedia;
                                        }
                                        else if (field.Name.Equals("Desensitize") || field.Name.Equals("Resensitize"))
                                        {
                                            sip2InstanceValue.ValueType = (int)Enums.SIP2InstanceValueType.Parameter;
                                        }
                                        else if (SIP2Serialiser.GetFieldValueType(message.Number, field.Name).Equals("StringValueType"))
                                        {
                                            // A string-typed field becomes a FextTable value when
                                            // the master message defines it as a String parameter,
                                            // and a Parameter value otherwise.
                                            if (SIP2MasterMessages.GetFieldType(localConnectString,
                                                                                message.Number,
                                                                                field.Name).Equals(SIP2Parameter.ParameterType.String))
                                            {
                                                sip2InstanceValue.ValueType = (int)Enums.SIP2InstanceValueType.FextTable;
                                            }
                                            else
                                            {
                                                sip2InstanceValue.ValueType = (int)Enums.SIP2InstanceValueType.Parameter;
                                            }
                                        }
                                        else
                                        {
                                            // Any value type other than a string one, for example
                                            // a boolean, is stored as a Database value.
                                            sip2InstanceValue.ValueType = (int)Enums.SIP2InstanceValueType.Database;
                                        }
                                    }
                                    else
                                    {
                                        // With no cross-reference, the field falls back to a
                                        // constant default: "N" for ValidPatronPassword and
                                        // boolean fields, and the "????????" placeholder for
                                        // string fields.
                                        sip2InstanceField.SourceType = GetSourceTypeEnum("C");
                                        // ValidPatronPassword is tested first, so it gets "N"
                                        // whatever its value type.
                                        if (field.Name.Equals("ValidPatronPassword"))
                                        {
                                            sip2InstanceValue.Value = "N";
                                        }
                                        else if (SIP2Serialiser.GetFieldValueType(message.Number, field.Name).Equals("BooleanValueType"))
                                        {
                                            sip2InstanceValue.Value = "N";
                                        }
                                        else if (SIP2Serialiser.GetFieldValueType(message.Number, field.Name).Equals("StringValueType"))
                                        {
                                            // Other value types leave Value as it was, and the
                                            // emptiness check below then drops it.
                                            sip2InstanceValue.Value = "????????";
                                        }
                                        // The type is set even when Value was left unchanged,
                                        // because the emptiness check below decides whether the
                                        // value is kept.
                                        sip2InstanceValue.ValueType = (int)Enums.SIP2InstanceValueType.StringValue;
                                    }
                                }
                            }
                            else
                            {
                                // For non-parameter sources, LibraryName is replaced by the name
                                // looked up from locationCode, and every other field copies the
                                // raw source value.
                                if (field.Name.Equals("LibraryName"))
                                {
                                    sip2InstanceValue.Value = GetLocationName(locationCode);
                                }
                                else
                                {
                                    sip2InstanceValue.Value = source.Value;
                                }
                                sip2InstanceValue.ValueType = (int)Enums.SIP2InstanceValueType.StringValue;
                            }
                            // Empty values are not stored, so a field can be created with no value
                            // rows.
                            if (!sip2InstanceValue.Value.Equals(string.Empty))
                            {
                                sip2InstanceField.Values.Add(sip2InstanceValue);
                            }
                        }

                        // The field row is created even when no values survived.
                        CreateField(instanceId, sip2Field, message, field.Name, sip2InstanceField.SourceType);

                        if (sip2InstanceField.Values.Count > 0)
                        {
                            // valueIndex counts only the values that survived. A dropped empty
                            // value therefore shifts later sequences down, and the first survivor
                            // always gets sequence 0.
                            for (int valueIndex = 0; valueIndex < sip2InstanceField.Values.Count; valueIndex++)
                            {
                                // This passes the XML source type rather than the possibly
                                // overridden one, so CreateValue's Database-table parsing follows
                                // the declared type.
                                CreateValue(sip2Value, instanceId, message.Number, sip2InstanceField.Values[valueIndex],
                                            field.Name, GetSourceTypeEnum(field.SourceType), valueIndex);
                            }
                        }
                    }

                    // All matched check parameters are stored under one synthetic
                    // "ParametersToCheck" field.
                    if (message.Parameters.Count > 0)
                    {
                        // Used only to collect values in memory. Its own SourceType is never read,
                        // because the field row is created with Parameter.
                        SIP2InstanceField parametersField = new SIP2InstanceField();

                        if (diyConversion == true)
                        {
                            // In a DIY conversion, parameter "S14" is looked up as
                            // "S14ParametersToCheck". The suffix also stays in fieldName for the
                            // fields of later messages.
                            fieldName = "ParametersToCheck";
                        }

                        for (int parameterIndex = 0; parameterIndex < message.Parameters.Count; parameterIndex++)
                        {
                            // Only parameters with a matching cross-reference get a value. Their
                            // ValueType is assigned later, by position.
                            string parameter = message.Parameters[parameterIndex].Param;

                            DIYParamXref diyxref = diyParameterXRefs.DIYxRefs.Find(p => p.Key.Equals(parameter + fieldName));
                            if (diyxref != null)
                            {
                                SIP2InstanceValue parameterValue = new SIP2InstanceValue();
                                parameterValue.Value = diyxref.Value.ToString();

                                parametersField.Values.Add(parameterValue);
                            }
                        }

                        // Unlike ordinary fields, no field row is written when no parameter
                        // matched.
                        if (parametersField.Values.Count > 0)
                        {
                            // CreateField leaves sip2Field positioned on the new row, so
                            // sip2Field.MessageField below reads "ParametersToCheck".
                            CreateField(instanceId, sip2Field, message, "ParametersToCheck", SIP2InstanceField.FieldSourceType.Parameter);

                            for (int valueIndex = 0; valueIndex < parametersField.Values.Count; valueIndex++)
                            {
                                // Same position rule as ordinary parameter fields: the first value
                                // is a string and the rest are parameter references.
                                if (valueIndex.Equals(0))
                                {
                                    parametersField.Values[valueIndex].ValueType = (int)Enums.SIP2InstanceValueType.StringValue;
                                }
                                else
                                {
                                    parametersField.Values[valueIndex].ValueType = (int)Enums.SIP2InstanceValueType.Parameter;
                                }

                                // Passing Parameter as the source type means CreateValue never
                                // tries to read these values as table names.
                                CreateValue(sip2Value, instanceId, message.Number, parametersField.Values[valueIndex],
                                            sip2Field.MessageField, SIP2InstanceField.FieldSourceType.Parameter, valueIndex);
                            }
                        }
                    }

                    // Built the same way as the check parameters, but under the
                    // ParametersToProcess name.
                    if (message.ProcessParameters.Count > 0)
                    {
                        SIP2InstanceField parametersField = new SIP2InstanceField();

                        if (diyConversion == true)
                        {
                            // In a DIY conversion, lookups become the parameter plus
                            // "ParametersToProcess", and this suffix stays in fieldName for later
                            // messages.
                            fieldName = "ParametersToProcess";
                        }

                        for (int processParameterIndex = 0; processParameterIndex < message.ProcessParameters.Count; processParameterIndex++)
                        {
                            string parameter = message.ProcessParameters[processParameterIndex].Param;

                            DIYParamXref diyxref = diyParameterXRefs.DIYxRefs.Find(p => p.Key.Equals(parameter + fieldName));
                            if (diyxref != null)
                            {
                                SIP2InstanceValue parameterValue = new SIP2InstanceValue();
                                // The stored value is the numeric code of the process-parameter
                                // enum, not the cross-reference value.
                                int value = Convert.ToInt16(parameterValue.GetProcessParameterEnum(parameter));
                                // The enum is converted through Int16, so a code outside the Int16
                                // range would throw an OverflowException and fail the build.
                                parameterValue.Value = value.ToString();
                                parameterValue.ValueType = (int)Enums.SIP2InstanceValueType.StringValue;

                                parametersField.Values.Add(parameterValue);
                            }
                        }

                        if (parametersField.Values.Count > 0)
                        {
                            // After this call sip2Field.MessageField is "ParametersToProcess", and
                            // CreateValue below reads that name from it.
                            CreateField(instanceId, sip2Field, message, "ParametersToProcess", SIP2InstanceField.FieldSourceType.Parameter);

                            for (int valueIndex = 0; valueIndex < parametersField.Values.Count; valueIndex++)
                            {
                                // These values were already typed as strings when they were
                                // created, so no position rule is applied here.
                                CreateValue(sip2Value, instanceId, message.Number, parametersField.Values[valueIndex],
                                            sip2Field.MessageField, SIP2InstanceField.FieldSourceType.Parameter, valueIndex);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed. Callers see only false, and rows
                // committed before the failure are not rolled back.
                Logger.WriteErrorLog(errorPath, ex);
                bRtn = false;
            }

            return bRtn;
        }

        /// <summary>
        /// Adds and commits a single field row at once; each call is its own commit.
        /// </summary>
        private void CreateField(int instanceId, Sip2InstanceFields sip2Fields,
                                 Message message, string fieldName,
                                 SIP2InstanceField.FieldSourceType sourceType)
        {
            // The shared object stays on this new row after Commit. BuildFromVendor relies on that
            // when it reads MessageField back.
            sip2Fields.AddNew();
            sip2Fields.InstanceID = instanceId;
            sip2Fields.MessageNumber = message.Number;
            sip2Fields.MessageField = fieldName;
            // The source type is stored as the integer of its enum value.
            sip2Fields.MessageType = (int)sourceType;
            sip2Fields.Save();
            sip2Fields.Commit();
        }

        /// <summary>
        /// Writes one value row, identified by instance, message number, field name and sequence.
        /// fieldSourceType matters only for the table-name conversion below.
        /// </summary>
        private void CreateValue(Sip2InstanceValues sip2Values, int instanceId, int messageNumber,
                                 SIP2InstanceValue value, string fieldName, SIP2InstanceField.FieldSourceType fieldSourceType, int sequence)
        {
            sip2Values.AddNew();
            sip2Values.InstanceID = instanceId;
            sip2Values.MessageNumber = messageNumber;
            // For a Database-sourced field, the first value is a table name. It is stored as its
            // enum's integer, and Enum.Parse throws on an unknown name, which fails the whole
            // build.
            if (fieldSourceType == SIP2InstanceField.FieldSourceType.Database &&
                sequence.Equals(0))
            {

                // The two-argument Enum.Parse is case-sensitive, so a table name must match an
                // enum member exactly. For example, "ItemsOnLoan" is stored as the integer of
                // DatabaseTable.ItemsOnLoan.
                SIP2LoadClass.DatabaseTable databaseTable = (SIP2LoadClass.DatabaseTable)Enum.Parse(typeof(SIP2LoadClass.DatabaseTable), value.Value);
                sip2Values.Value = Convert.ToInt32(databaseTable).ToString();
            }
            else
            {
                sip2Values.Value = value.Value;
            }
            // The value type decided by the caller is stored unchanged, even when the value was
            // converted to a table number.
            sip2Values.ValueType = value.ValueType;
            sip2Values.FieldName = fieldName;
            // The sequence keeps each value's position within its field, which makes position 0
            // distinguishable.
            sip2Values.FieldNameValueSequence = sequence;
            sip2Values.Save();
            sip2Values.Commit();
        }

        /// <summary>
        /// Maps the vendor XML's one-letter source codes; an unknown or null code gives None rather
        /// than throwing.
        /// </summary>
        private SIP2InstanceField.FieldSourceType GetSourceTypeEnum(string sourceType)
        {
            // None is the starting value, so the default branch only restates it.
            SIP2InstanceField.FieldSourceType fsType = SIP2InstanceField.FieldSourceType.None;

            switch (sourceType)
            {
                case "A":
                    {
                        fsType = SIP2InstanceField.FieldSourceType.Auto;
                        break;
                    }
                case "C":
                    {
                        fsType = SIP2InstanceField.FieldSourceType.Constant;
                        break;
                    }
                case "D":
                    {
                        fsType = SIP2InstanceField.FieldSourceType.Database;
                        break;
                    }
                case "I":
                    {
                        fsType = SIP2InstanceField.FieldSourceType.Index;
                        break;
                    }
                case "P":
                    {
                        fsType = SIP2InstanceField.FieldSourceType.Parameter;
                        break;
                    }
                default:
                    {
                        fsType = SIP2InstanceField.FieldSourceType.None;
                        break;
                    }
            }

            return (fsType);
        }

        /// <summary>
        /// Maps a table name to its enum without throwing, unlike the Enum.Parse path in
        /// CreateValue.
        /// </summary>
        private SIP2LoadClass.DatabaseTable GetDatabaseTableEnum(string tableName)
        {
            // An unrecognised table name falls back to Borrower.
            SIP2LoadClass.DatabaseTable dbTable = SIP2LoadClass.DatabaseTable.Borrower;

            switch (tableName)
            {
                case "Borrower":
                    {
                        dbTable = SIP2LoadClass.DatabaseTable.Borrower;
                        break;
                    }
                case "ItemsOnLoan":
                    {
                        dbTable = SIP2LoadClass.DatabaseTable.ItemsOnLoan;
                        break;
                    }
                case "Stockitem":
                    {
                        dbTable = SIP2LoadClass.DatabaseTable.Stockitem;
                        break;
                    }
                case "Reservation":
                    {
                        dbTable = SIP2LoadClass.DatabaseTable.Reservation;
                        break;
                    }
                case "FinancialTransactions":
                    {
                        dbTable = SIP2LoadClass.DatabaseTable.FinancialTransactions;
                        break;
                    }
            }

            return (dbTable);
        }

        /// <summary>
        /// Falls back to the code itself when no location row matches, so LibraryName is never left
        /// empty by a failed lookup.
        /// </summary>
        private string GetLocationName(string locationCode)
        {
            // A new query object is used for each call, bound to the same local connection string
            // as the instance rows.
            LibraryLocations locations = new LibraryLocations();
            locations.ConnectionString = localConnectString;

            // Filters locations by code equal to locationCode.
            locations.Where.Code.Value = locationCode;
            // When Load succeeds, the loaded row's Name is returned. Otherwise the code falls
            // through to the fallback below.
            if (locations.Query.Load())
            {
                return locations.Name;
            }

            return locationCode;
        }
    }
}
