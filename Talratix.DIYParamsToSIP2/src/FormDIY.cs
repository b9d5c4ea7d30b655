/*
 * Converts parameter data held in XML files and a database into SIP2 master and vendor records. On
 * load it reads three XML files from the application folder, opens an update log and lists the
 * distinct DIY parameter set numbers. Run starts a worker thread that builds the master SIP2
 * messages and fields once, guarded by an update-log entry. If DIY conversion is ticked, it then
 * creates an instance row for the chosen vendor and set and creates parameter rows, with their
 * source and target rows, for each DIY parameter the flags allow. The IDs go into diyParamXrefs,
 * which is handed to Sip2InstanceFactory. All of this shares the diyFlags query object,
 * diyParamXrefs, paramSetNo and vendor, so each flag lookup has to come before the reads of
 * diyFlags that depend on it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Threading;

using Talratix.Forms;
using Talratix.Data.Core;
using Talratix.Business;
using Talratix.Logging;
using Talratix.SIP2;

using Talratix.SIP2.Parameters;
using DatabaseTable = Talratix.SIP2.Parameters.SIP2LoadClass.DatabaseTable;

using MRG.Controls.UI;

namespace Talratix.DIYParamsToSIP2 {
    /// <summary>
    /// workerThread, SetTextBox and SetLoadingCircle are not declared here, so they come from
    /// ThreadFormBase; the worker thread run by buttonOk_Click reaches the controls only through
    /// those two helpers.
    /// </summary>
    public class FormDIY : ThreadFormBase {

        /// <summary>
        /// Each name starts with a backslash because it is appended straight to
        /// Application.StartupPath, which has no trailing separator.
        /// </summary>
        const string DIYPARAMFILENAME = "\\DIYParametersConversion.xml";
        const string VENDORFILENAME = "\\VendorsConversion.xml";
        const string MASTERFIELDTYPESFILENAME = "\\MasterFieldTypes.xml";

        /// <summary>
        /// PROCESSMASTER is the single update-log entry for the master build; PROCESS gets the set
        /// number and vendor appended, so set 2 with vendor V gives "DIYParamsToSIP2-2-V".
        /// </summary>
        const string PROCESSMASTER = "DIYParamsToSIP2-MasterMessages";
        const string PROCESS = "DIYParamsToSIP2-";

        #region Member Variables

        // Source Data
        private DIYParams diyParams;
        private Vendors vendors;
        private MasterFieldTypes masterFieldTypes;

        // Manage data conversion - Master SIP2 data
        private int[] MESSAGESTODO = { 1, 9, 10, 11, 12, 15, 16, 17, 18, 23, 24, 29, 30, 35, 36, 37, 38, 63, 64, 65, 66, 93, 94, 98, 99 };

        /// <summary>
        /// Set true only by a successful ConvertSIP2Data and never reset, so once one run succeeds
        /// FormDIY_FormClosing returns OK even if a later run fails.
        /// </summary>
        private bool conversionResult = false;
        /// <summary>
        /// Cleared at the start of each run; ConvertSIP2Data treats any non-empty value as failure.
        /// </summary>
        private string errorMessage = string.Empty;

        // Manage data conversion - Vendor specific data
        private string dbPrefix = string.Empty;
        private string vendor = string.Empty;
        /// <summary>
        /// Passed unchanged to the instance factory.
        /// </summary>
        private string locationCode;
        /// <summary>
        /// Stays at 1 until buttonOk_Click copies the combo value in, which happens only when DIY
        /// conversion is ticked; every flag lookup and every xref uses it.
        /// </summary>
        private int paramSetNo = 1;
        /// <summary>
        /// One query object is used both to list parameter sets and to load single flag rows. Every
        /// load first flushes the old where clauses and data, so Proceed and Message only reflect
        /// the latest ReadDIYFlags call.
        /// </summary>
        private DiyParameters diyFlags = new DiyParameters();
        /// <summary>
        /// Maps Key (DIY param plus field name) to the created parameter ID; BuildSIP2Vendors
        /// replaces it at the start of each vendor build.
        /// </summary>
        private DIYParamXrefs diyParamXrefs = new DIYParamXrefs();

        // Keep track of programme updates
        UpdateLog updateLog;
        /// <summary>
        /// LOCAL serves the DIY and SIP2 tables; LIB serves library options and the update log.
        /// </summary>
        string ConnectionStringLOCAL = string.Empty;
        string ConnectionStringLIB = string.Empty;

        string helpFileName = string.Empty;
        string helpTopic = string.Empty;
        /// <summary>
        /// Folder passed to Logger and to the instance factory for error and debug logs.
        /// </summary>
        string errorPath = string.Empty;

        // Controls
        private IContainer components = null;
        private Label label2;
        private Button buttonOk;
        private Button buttonCancel;
        private Label label6;
        private ComboBox comboBoxParamSet;
        private Label label7;
        private ComboBox comboBoxVendor;
        private LoadingCircle loadingCircle;
        private TextBox textBoxStatus;
        private CheckBox checkBoxDIYConvert;
        #endregion

        /// <summary>
        /// The help file name and topic are trimmed because File.Exists and Help.ShowHelp get them
        /// verbatim.
        /// </summary>
        public FormDIY(string locationCode, string connectionStringLOCAL, string connectionStringLIB, 
            string helpFile, string helpTopic, string errorPath) {

            InitializeComponent();

            this.locationCode = locationCode;

            this.ConnectionStringLOCAL = connectionStringLOCAL;
            this.ConnectionStringLIB = connectionStringLIB;

            this.helpFileName = helpFile.Trim();
            this.helpTopic = helpTopic.Trim();
            this.errorPath = errorPath;

            // KeyPreview lets FormDIY_KeyUp see F1 even when a child control has focus.
            this.KeyPreview = true;
        }

        /// <summary>
        /// Reads a decimal option from the library database; FormDIY_Load passes it to the
        /// UpdateLog constructor.
        /// </summary>
        private decimal GetTalratixVersion() {

            LibraryOptions lo = new LibraryOptions();
            lo.ConnectionString = ConnectionStringLIB;

            return lo.GetDecimalParameter(LibraryOptions.OtherParameterType.TalratixVersion).Value;
        }

        /// <summary>
        /// Resets the shared query, asks for distinct DIY_PARAM_NUMBER values in ascending order
        /// and fills the set combo. It returns false when no rows exist, which keeps the DIY
        /// checkbox disabled.
        /// </summary>
        private bool GetParameterSets() {

            diyFlags.Query.FlushWhereParameters();
            diyFlags.Query.ClearCustomSelectColumns();
            diyFlags.FlushData();
            diyFlags.Rewind();

            diyFlags.ConnectionString = ConnectionStringLOCAL;

            // Read active databases
            diyFlags.Query.AddCustomSelectColumn("DIY_PARAM_NUMBER");
            diyFlags.Query.Distinct = true;
            diyFlags.Query.AddOrderBy("DIY_PARAM_NUMBER", WhereParameter.DirectionType.Ascending);

            try {
                if (diyFlags.Query.Load()) {

                    comboBoxParamSet.Items.Clear();
                    // A successful Load leaves the first row current, so the body runs before
                    // MoveNext advances.
                    do {
                        comboBoxParamSet.Items.Add(diyFlags.ParameterSet.Value);
                    } while (diyFlags.MoveNext());

                    comboBoxParamSet.SelectedIndex = 0;
                    // If the vendor file listed no vendors, index 0 throws; the catch reports it
                    // and returns false.
                    comboBoxVendor.SelectedIndex = 0;

                    return true;
                }

                return false;
            }
            catch (Exception ex) {
                MessageBox.Show("Error : " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Runs on the worker thread. The master build comes first because it returns early once
        /// its log entry exists. Any exception from either build lands in the catch and becomes
        /// errorMessage.
        /// </summary>
        private void ConvertSIP2Data() {

            errorMessage = string.Empty;

            try {
				SetLoadingCircle(loadingCircle, true);

                BuildSIP2Master();
                
                if (checkBoxDIYConvert.Checked) {
                    Logger.WriteDebugLog(errorPath, "Building SIP2 Vendor Data - Database Prefix = " + dbPrefix
                        + " Parameter Set = " + paramSetNo + " Vendor = " + vendor);

                    // The log entry is created before the build and marked completed only when
                    // BuildSIP2Vendors returns true.
                    updateLog.CreateNew(PROCESS + paramSetNo + "-" + vendor);

                    if (BuildSIP2Vendors()) {
                        Logger.WriteDebugLog(errorPath, "Building SIP2 Vendor Data - completed");
                        updateLog.UpdateCompleted();
                        this.conversionResult = true;
                    }
                    else {
                        // The vendor build or the instance factory has logged its error.
                        // conversionResult stays false, so the dialog closes with Cancel.
                        errorMessage = "The SIP2 Vendor Data could not be built, please refer to the error log for details";
                    }
                }
                else {
                    this.conversionResult = true;
                }
            }
            catch (Exception ex) {
                Logger.WriteErrorLog(errorPath, "Error - " + ex.Message);
                errorMessage = ex.Message;
            }
            finally {
                // Runs on success and on exception, so the spinner always stops and the status
                // line is cleared.
                SetTextBox(textBoxStatus, string.Empty);
				SetLoadingCircle(loadingCircle, false);
			}

            // Success is judged only by errorMessage, which a failed vendor build or the catch
            // block sets.
            if (errorMessage.Equals(string.Empty)) {
                                     
				MessageBox.Show("Processing completed successfully");
            }
            else {
				MessageBox.Show("Error - " + errorMessage);
			}
        }

        /// <summary>
        /// Replaces the designer's vendor list with names from the vendor file, so the combo text
        /// matches the Vendor.Name lookup in BuildSIP2Vendors. If any file fails to read, the error
        /// is shown and false is returned, and FormDIY_Load then closes the form.
        /// </summary>
        private bool LoadFileData() {

            comboBoxVendor.Items.Clear();

            try {
                vendors = new Vendors();
                vendors = Vendors.ReadXml(Application.StartupPath + VENDORFILENAME);
                foreach (var item in vendors.Vendor) {
                    comboBoxVendor.Items.Add(item.Name);
                }

                diyParams = new DIYParams();
                diyParams = DIYParams.ReadXml(Application.StartupPath + DIYPARAMFILENAME);

                masterFieldTypes = new MasterFieldTypes();
                masterFieldTypes = MasterFieldTypes.ReadXml(Application.StartupPath + MASTERFIELDTYPESFILENAME);
                return true;
            }
            catch (Exception xe) {
                MessageBox.Show(xe.Message);
                return false;
            }
        }

        /// <summary>
        /// True once the master-build entry is in the update log; used to skip BuildSIP2Master and
        /// to decide whether Run stays enabled.
        /// </summary>
        private bool CheckMasterTable() {
            if (updateLog.CheckProcess(PROCESSMASTER)) {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Check if the parameter set and vendor is selected and 
        /// if the import has already been done before
        /// </summary>
        private bool CheckRunSelections() {

            // Without DIY conversion there is nothing to confirm, because BuildSIP2Master guards
            // itself. The key checked below is built the same way ConvertSIP2Data builds it.
            if (checkBoxDIYConvert.Checked) {

                // Check that the parameters have been choosen - needed for Vendor Conversion
                if (comboBoxParamSet.Text.Equals(string.Empty)) {
                    MessageBox.Show("No parameter set selected");
                    return false;
                }

                // Check if the selections have previously been run
                //  only need to warn if vendor conversion is taking place
                if (updateLog.CheckProcess(PROCESS + comboBoxParamSet.Text + "-" + comboBoxVendor.Text)) {
                    // Only an explicit No cancels the run; any other dialog result lets it
                    // proceed.
                    VerifyRunSelections verify = new VerifyRunSelections(checkBoxDIYConvert.Checked) {
                        textBoxParamSet = { Text = comboBoxParamSet.Text },
                        textBoxVendor = { Text = comboBoxVendor.Text }
                    };

                    if (verify.ShowDialog().Equals(DialogResult.No)) {
                        return false;
                    }

                    return true;
                }
            }

            return true;
        }

        /// <summary>
        /// The first character is the type and the rest is the numeric id: "B14" queries type "B",
        /// id 14. A non-numeric remainder makes Convert.ToInt16 throw. Zero or several matching
        /// rows both return false, and callers treat that as "not enabled".
        /// </summary>
        private bool ReadDIYFlags(string param, int paramSet) {

            diyFlags.Query.FlushWhereParameters();
            diyFlags.Query.ClearCustomSelectColumns();
            diyFlags.FlushData();
            diyFlags.Rewind();

            diyFlags.Where.ParameterSet.Value = paramSet;
            diyFlags.Where.Type.Value = param.Substring(0, 1);
            diyFlags.Where.Id.Value = Convert.ToInt16(param.Substring(1));

            diyFlags.Query.Load();
            if (diyFlags.RowCount.Equals(1)){
                return true;
            }

            return false;
        }

        /// <summary>
        /// Falls back to the code itself when no location row matches.
        /// </summary>
        private string GetLocationName() {

            LibraryLocations ll = new LibraryLocations();
            ll.ConnectionString = ConnectionStringLOCAL;

            ll.Where.Code.Value = locationCode;

            if (ll.Query.Load()) {
                return ll.Name;
            }

            return locationCode;
        }
        
        /// <summary>
        /// Creates the instance row first, because every parameter row and the factory need its
        /// InstanceID. It then makes three passes over each vendor message: ParametersToCheck,
        /// ParametersToProcess and parameter-sourced fields. An unknown vendor name returns false
        /// and ConvertSIP2Data reports failure.
        /// </summary>
        private bool BuildSIP2Vendors() {

            SetTextBox(textBoxStatus, "Building SIP2 Vendor Data");

            // A new list per build keeps IDs from an earlier instance out of this one.
            diyParamXrefs = new DIYParamXrefs();

            Sip2Instances si = new Sip2Instances();
            si.ConnectionString = ConnectionStringLOCAL;

            Vendor v = vendors.Vendor.Find(p => p.Name.Equals(vendor));
            if (v != null) {

                // Build instance table
                SIP2Instance sip2 = new SIP2Instance();
                try {
                    sip2.Description = si.GetDescription(vendor + "-DIY Parameter Set=" + paramSetNo.ToString());

                    // Clear then AddNew gives a single new row; after Save, si.InstanceID holds
                    // its ID.
                    si.Clear();
                    si.AddNew();

                    si.Description = sip2.Description;
                    si.Save();
                    si.Commit();

                }
                catch (Exception xe) {
                    // Rolls back the instance row and rethrows, so ConvertSIP2Data logs the error
                    // and no parameters get built.
                    si.Rollback();
                    throw xe;
                }

                // Build DIYParamXrefs B14
                if (CheckDIYProceed("B14", string.Empty)) {

                    DIYParamXref dpx = new DIYParamXref();
                    dpx.SetNo = paramSetNo;
                    dpx.Key = "B14";
                    dpx.Param = "B14";
                    dpx.Value = 0;

                    diyParamXrefs.DIYxRefs.Add(dpx);
                }

                for (int vm = 0; vm < v.Messages.Count; vm++) {
                    Message m = v.Messages[vm];
                    SIP2InstanceMessage sip2Message = new SIP2InstanceMessage();
                    // sip2Message is filled but is not passed on below; the factory reads the
                    // messages again from the vendor file.
                    sip2Message.Number = v.Messages[vm].Number;

                    // Get ParametersToCheck parameters
                    if (m.Parameters.Count > 0) {
                        for (int i = 0; i < m.Parameters.Count; i++) {

                            string param = m.Parameters[i].Param;

                            // S14 and S15 are checked with field "ParametersToCheck", and
                            // CheckDIYProceed rejects that pair when Proceed is "Y". Other params
                            // go straight to GetParameterNumber, where GetParmData still applies
                            // the flag check. Calls are made only for the xref entries they add.
                            if (param.Equals("S14") || param.Equals("S15")) {
                                if (CheckDIYProceed(param, "ParametersToCheck")) {
                                    GetParameterNumber(si.InstanceID.Value, param, "ParametersToCheck");
                                }
                            }
                            else {
                                GetParameterNumber(si.InstanceID.Value, param, "ParametersToCheck");
                            }
                        }
                    }

                    if (m.ProcessParameters.Count > 0) {
                        for (int i = 0; i < m.ProcessParameters.Count; i++) {

                            string param = m.ProcessParameters[i].Param;
                            // Process parameters get no row, only an xref with Value 0 keyed as
                            // param plus "ParametersToProcess", for example
                            // "B12ParametersToProcess".
                            if (CheckDIYProceed(param, "ParametersToProcess")) {
                                DIYParamXref dpx = new DIYParamXref();
                                dpx.SetNo = paramSetNo;
                                dpx.Key = param + "ParametersToProcess";
                                dpx.Param = param;
                                dpx.Value = 0;

                                diyParamXrefs.DIYxRefs.Add(dpx);
                            }
                        }
                    }
              
                    // Cycle through each field and check if the parameter needs to be loaded to the database
                    for (int i = 0; i < m.Fields.Count; i++) {
                        for (int sv = 0; sv < m.Fields[i].Sources.Count; sv++) {
                            // Only fields whose SourceType is "P" have DIY keys as sources. The
                            // literal "ParametersToCheck" source is skipped because the first pass
                            // covered it. The field name becomes the key suffix, so one param used
                            // by two fields gives two xrefs that share one ID.
                            if (m.Fields[i].SourceType.Equals("P") && !m.Fields[i].Sources[sv].Value.Equals("ParametersToCheck")) {
                                GetParameterNumber(si.InstanceID.Value, m.Fields[i].Sources[sv].Value, m.Fields[i].Name);
                            }
                        }

                    }

                }

                // Build each message
                Sip2InstanceFactory sip2InstanceFactory = new Sip2InstanceFactory(this.errorPath, ConnectionStringLOCAL);
                // The factory gets the instance ID, the vendor file, the vendor name and the
                // finished xref list; its result becomes the vendor build result.
                return sip2InstanceFactory.BuildFromVendor(si.InstanceID.Value, Application.StartupPath + VENDORFILENAME, v.Name, diyParamXrefs, locationCode, true);
            }

            return false;
        }

        /// <summary>
        /// Example: the first call for "B7" with field "F1" builds a row, say ID 42, and stores Key
        /// "B7F1". A later "B7" with "F2" finds no key match but a Param match, so it adds Key
        /// "B7F2" with 42 and returns 42. A declined build returns -1 and stores nothing, so the
        /// next call tries again.
        /// </summary>
        private int GetParameterNumber(int instanceID, string paramKey, string fieldName) {

            int paramID = -1;

            // First check if this field has already been built
            DIYParamXref fieldXref = diyParamXrefs.DIYxRefs.Find(p => p.Key.Equals(paramKey + fieldName));
            if (fieldXref == null) {

                // Next check if the parameter has already been built
                DIYParamXref paramXref = diyParamXrefs.DIYxRefs.Find(p => p.Param.Equals(paramKey));
                if (paramXref == null) {
                   paramID = BuildSIP2Param(paramKey, instanceID, fieldName);
                }
                else {
                    DIYParamXref dpx = new DIYParamXref();
                    dpx.SetNo = paramSetNo;
                    dpx.Key = paramKey + fieldName;
                    dpx.Param = paramKey;
                    dpx.Value = paramXref.Value;
                    
                    diyParamXrefs.DIYxRefs.Add(dpx);

                    paramID = paramXref.Value;
                }
            }
            else {
                paramID = fieldXref.Value;
            }

            return paramID;
        }

        /// <summary>
        /// Loads this param's flag row and applies the rule for that param; no row means false.
        /// B14, B7, S1, S4, S5 and S11 need Proceed "Y". B10, B33, B34 and S16 need a Message
        /// starting with "-". Every param not listed needs Proceed "N".
        /// </summary>
        private bool CheckDIYProceed(string param, string fieldName) {

            if (ReadDIYFlags(param, paramSetNo)) {

                #region Parameters that won't be created depending on the field value of DIY Shelf Instructions - Proceed
                // Proceed not set to Y - so don't used these SIP2 Params
                if (param.Equals("B14")) {
                    // Comparisons are exact, so a Proceed other than "Y" (including lower case)
                    // rejects these params.
                    if (diyFlags.Proceed.Equals("Y")) {
                        return true;
                    }
                    return false;
                }

                // Don't include Patron Charge Limit 
                if (param.Equals("B7")) {
                    if (diyFlags.Proceed.Equals("Y")) {
                        return true;
                    }
                    return false;
                }

                // Member of prohibited borrower group - type '-Borrower group'
                
                if (param.Equals("B10")) {
                    // The leading dash marks a value list that ValueSplit later breaks on "-".
                    if (!diyFlags.Message.StartsWith("-")) {
                        return false;
                    }
                    return true;
                }
 
                // Size / Weight of item exceeded - '-If over x.x lb / kg' and '-If under x.x lb / kg'
                if (param.Equals("B33") || param.Equals("B34")) {
                    if (!diyFlags.Message.StartsWith("-")) {
                        return false;
                    }
                    return true;
                }

                if (param.Equals("S1") || param.Equals("S4") || param.Equals("S5") || param.Equals("S11")) {
                    if (diyFlags.Proceed.Equals("Y")) {
                        return true;
                    }
                    return false;
                }

                // S14 and S15 need the dash first. With Proceed "Y" they are refused only for
                // ParametersToCheck; any other Proceed value accepts both uses.
                if (param.Equals("S14") || param.Equals("S15")) {

                    if (!diyFlags.Message.StartsWith("-")) {
                        return false;
                    }

                    if (diyFlags.Proceed.Equals("Y")) {
                        if (fieldName.Equals("ParametersToCheck")) {
                            return false;
                        }
                        return true;
                    }
                    return true;
                }

                if (param.Equals("S16")) {
                    if (!diyFlags.Message.StartsWith("-")) {
                        return false;
                    }
                    return true;
                }

                // all other params
                if (diyFlags.Proceed.Equals("N")) {
                    return true;
                }

                return false;
                #endregion
            }

            return false;
        }

        #region Build SIP2 Parameters not in Master messages

        /// <summary>
        /// Maps table-name text to the enum. Matching is case-sensitive, so "StockItem" or an
        /// unknown name falls back to Borrower.
        /// </summary>
        private DatabaseTable GetDatabaseTableEnum(string tableName) {

            DatabaseTable dbTable = DatabaseTable.Borrower;

            switch (tableName) {
                case "Borrower":
                    dbTable = DatabaseTable.Borrower;
                    break;
                case "Stockitem":
                    dbTable = DatabaseTable.StockItem;
                    break;
                case "ItemsOnLoan":
                    dbTable = DatabaseTable.ItemsOnLoan;
                    break;
                case "Reservation":
                    dbTable = DatabaseTable.Reservation;
                    break;
                case "FinancialTransactions":
                    dbTable = DatabaseTable.Fines;
                    break;
                default:
                    break;
            }

            return dbTable;
        }

        /// <summary>
        /// Writes the parameter row, then its source rows and target rows, each committed on its
        /// own. It then stores the new ID in diyParamXrefs under diyType plus fieldName. When
        /// GetParmData declines, nothing is written and -1 is returned.
        /// </summary>
        private int BuildSIP2Param(string paramKey, int instanceID, string fieldName) {

            SetTextBox(textBoxStatus, "Building SIP2 Parameters");

            Sip2Parameters sip2Parameters = new Sip2Parameters();
            sip2Parameters.ConnectionString = ConnectionStringLOCAL;

            Sip2ParameterTargets sip2ParameterTargets = new Sip2ParameterTargets();
            sip2ParameterTargets.ConnectionString = ConnectionStringLOCAL;

            Sip2ParameterSources sip2ParameterSources = new Sip2ParameterSources();
            sip2ParameterSources.ConnectionString = ConnectionStringLOCAL;

            SIP2Parameters parameters = new SIP2Parameters();

            // d is dereferenced immediately, so paramKey has to be a DIYType present in the DIY
            // parameter file.
            DIYParam d = diyParams.DIYParam.Find(p => p.DIYType.Equals(paramKey));
            string diyType = d.DIYType;

            SIP2Parameter sip2Param = new SIP2Parameter();
            if (GetParmData(d, paramSetNo, fieldName, out sip2Param)) {

                sip2Parameters.Clear();
                sip2Parameters.AddNew();

                sip2Parameters.InstanceID = instanceID;
                sip2Parameters.Description = sip2Param.Description;
                // The enum fields are stored as their int values.
                sip2Parameters.Type = (int)sip2Param.Type;
                sip2Parameters.MessageText = sip2Param.Message;
                sip2Parameters.SourceType = (int)sip2Param.SourceType;
                sip2Parameters.SourceValueFlag = (int)sip2Param.SourceValueFlag;
                sip2Parameters.TargetType = (int)sip2Param.TargetType;
                sip2Parameters.OperatorType = (int)sip2Param.OperatorType;

                try {
                    sip2Parameters.Save();
                    sip2Parameters.Commit();

                    for (int sv = 0; sv < sip2Param.SourceValues.Count; sv++) {

                        sip2ParameterSources.AddNew();

                        // ParameterID is only available after the parent row's Save above.
                        sip2ParameterSources.ParameterID = sip2Parameters.ParameterID;
                        sip2ParameterSources.InstanceID = sip2Parameters.InstanceID;

                        // Value is saved as int and converted as string because it's in a string database field

                        if (sv.Equals(0) && sip2Param.SourceType.Equals(SIP2Parameter.ParamSourceType.Database)) {
                            sip2ParameterSources.Value = Convert.ToInt16(GetDatabaseTableEnum(sip2Param.SourceValues[sv].Value)).ToString();
                        }
                        else {
                            sip2ParameterSources.Value = sip2Param.SourceValues[sv].Value;
                        }

                        // Sequence keeps the list order: 0, 1, 2 and so on.
                        sip2ParameterSources.Sequence = sv;

                        try {
                            sip2ParameterSources.Save();
                            sip2ParameterSources.Commit();
                        }
                        catch (Exception xe) {
                            sip2ParameterSources.Rollback();
                            throw xe;
                        }
                    }

                    for (int tv = 0; tv < sip2Param.TargetValues.Count; tv++) {

                        sip2ParameterTargets.AddNew();

                        sip2ParameterTargets.ParameterID = sip2Parameters.ParameterID;
                        sip2ParameterTargets.InstanceID = sip2Parameters.InstanceID;

                        // Value is saved as int and converted as string because it's in a string database field
                        if (tv.Equals(0) && sip2Param.TargetType.Equals(SIP2Parameter.ParamTargetType.Variable)) {
                            sip2ParameterTargets.Value = Convert.ToInt16(GetDatabaseTableEnum(sip2Param.TargetValues[tv].Value)).ToString();
                        }
                        else {
                            sip2ParameterTargets.Value = sip2Param.TargetValues[tv].Value;
                        }
                        sip2ParameterTargets.Sequence = tv;

                        try {
                            sip2ParameterTargets.Save();
                            sip2ParameterTargets.Commit();
                        }
                        catch (Exception xe) {
                            sip2ParameterTargets.Rollback();
                            throw xe;
                        }
                    }
                   
                }
                catch (Exception xe) {
                    sip2Parameters.Rollback();
                    throw xe;
                }

                sip2Param.ID = sip2Parameters.ParameterID.Value;

                parameters.SIP2Parameter.Add(sip2Param);

                DIYParamXref dpx = new DIYParamXref();
                dpx.SetNo = paramSetNo;
                // diyType equals paramKey, so this key matches the lookup in GetParameterNumber.
                dpx.Key = diyType + fieldName;
                dpx.Param = diyType;
                dpx.Value = sip2Parameters.ParameterID.Value;

                diyParamXrefs.DIYxRefs.Add(dpx);
                
                
                return sip2Param.ID;
            }

            return -1;
        }

        /// <summary>
        /// Builds the in-memory parameter along one of three routes. B17, B20 and B21 are
        /// message-only: they need a flag row and take its Message plus the file description. B0
        /// and S0 skip the flag check and take their values from the file. All others must pass
        /// CheckDIYProceed and then fill values from the file or from the flag message. The
        /// paramSet argument is passed in, but the flag reads use paramSetNo.
        /// </summary>
        private bool GetParmData(DIYParam d, int paramSet, string fieldName, out SIP2Parameter sip2Param) {
            string diyType = d.DIYType;
            
            sip2Param = new SIP2Parameter();

            sip2Param.Type = Common.GetParamTypeEnum(d.Type);
            sip2Param.SourceType = Common.GetParamSourceTypeEnum(d.SourceType);

            // Items that are mainly output e.g. AS - Screen Messages
            if (diyType.Equals("B17") || diyType.Equals("B20") || diyType.Equals("B21")) {

                if (ReadDIYFlags(diyType, paramSetNo)) {
                    sip2Param.Message = diyFlags.Message;
                    sip2Param.Description = d.Description;

                    return true;
                }

                return false;
            }

            sip2Param.SourceValueFlag = Common.GetParamSourceValueFlagEnum(d.SourceValueFlag);

            string msg = string.Empty;
            string description = string.Empty;
            // Supplies the operator together with the description and message through out
            // parameters; branches below may override the message.
            sip2Param.OperatorType = Common.SetParamOperTypeEnum(vendor, d, out description, out msg);
            sip2Param.Description = description;
            sip2Param.Message = msg;

            sip2Param.TargetType = Common.GetParamTargetTypeEnum(d.TargetType);

            if (diyType.Equals("B0") || diyType.Equals("S0")) {
                GetParameterValues(sip2Param, d);

                return true;
            }
            else {
                // This call also reloads diyFlags for diyType, so diyFlags.Message below belongs
                // to this param.
                if (CheckDIYProceed(diyType, fieldName)) {

                    // With no target in the file, targets come from the flag message for the types
                    // handled below; other types keep only their file sources.
                    if (d.TargetValue.Equals(string.Empty)) {
                        GetSourceValues(sip2Param, d);
                        // Messages to DIYParams that get built from values rather than fixed flags - Messages: 33, 34 and Fields B33 and B34
                        //  additional error messages built from system value

                        if (diyType.Equals("B30")) {
                            SIP2ParameterValue value = new SIP2ParameterValue();

                            // Expects the message to start with an amount in hundredths: "1250
                            // Over limit" gives value "12.50" and message "Over limit". A first
                            // word shorter than two characters makes Substring throw.
                            msg = diyFlags.Message;
                            string[] split = { " " };
                            string[] splitA = msg.Split(split, StringSplitOptions.RemoveEmptyEntries);
                            value.Value = msg.Substring(0, splitA[0].Length - 2) + "." + msg.Substring(splitA[0].Length - 2, 2);
                            sip2Param.Message = msg.Substring(splitA[0].Length + 1, msg.Length - splitA[0].Length - 1);

                            sip2Param.TargetValues.Add(value);
                        }
                        else if (diyType.Equals("B10")) {
                            sip2Param.Message = d.Message;

                            // "Y" selects NotMemberBorrowerGroup with the file's message;
                            // otherwise a fixed message and MemberBorrowerGroupValue. ValueSplit
                            // can then replace the message with text found after the last group.
                            if (diyFlags.Proceed.Equals("Y")) {
                                sip2Param.OperatorType = SIP2Parameter.ParamOperatorType.NotMemberBorrowerGroup;
                            }
                            else {
                                sip2Param.Message = "Member of a prohibited Borrower Group";
                                sip2Param.OperatorType = SIP2Parameter.ParamOperatorType.MemberBorrowerGroupValue;
                            }
                            ValueSplit(sip2Param, diyFlags.Message, "-", false);
                        }
                        else if((diyType.Equals("B33")) || (diyType.Equals("B34")) || (diyType.Equals("S14"))
                            || (diyType.Equals("S15")) || (diyType.Equals("S16"))) {
                                ValueSplit(sip2Param, diyFlags.Message, "-", false);
                        }
                    }
                    else {
                        // The file supplies the target, so the flag row contributes only the
                        // message.
                        sip2Param.Message = diyFlags.Message;
                        GetParameterValues(sip2Param, d);
                    }

                    return true;
                }

                return false;
            }
        }
      
        /// <summary>
        /// Sources go in before targets; each list is filled separately.
        /// </summary>
        private void GetParameterValues(SIP2Parameter sip2Param, DIYParam d) {
            GetSourceValues(sip2Param, d);
            GetTargetValues(sip2Param, d);
        }

        /// <summary>
        /// An empty value adds nothing. A comma list goes through ValueSplit, where a space in the
        /// last item also moves the text after it into Message.
        /// </summary>
        private void GetSourceValues(SIP2Parameter sip2Param, DIYParam d) {
            if (!d.SourceValue.Equals(string.Empty)) {

                // Check if more than one value is given and split array
                if (d.SourceValue.Contains(",")) {

                    ValueSplit(sip2Param, d.SourceValue, ",", true);
                }
                else {
                    SIP2ParameterValue parameterValue = new SIP2ParameterValue();
                    parameterValue.Value = d.SourceValue;
                    sip2Param.SourceValues.Add(parameterValue);
                }
            }
        }

        /// <summary>
        /// Same rules as GetSourceValues, but the values go to TargetValues.
        /// </summary>
        private void GetTargetValues(SIP2Parameter sip2Param, DIYParam d) {
            if (!d.TargetValue.Equals(string.Empty)) {

                // Check if more than one value is given and split array
                if (d.TargetValue.Contains(",")) {

                    ValueSplit(sip2Param, d.TargetValue, ",", false);
                }
                else {
                    SIP2ParameterValue parameterValue = new SIP2ParameterValue();
                    parameterValue.Value = d.TargetValue;
                    sip2Param.TargetValues.Add(parameterValue);
                }
            }
        }
       
        /// <summary>
        /// Empty pieces are dropped, and only the last piece is checked for a space. "-G1-G2 Not
        /// allowed" on "-" gives targets "G1" and "G2" and message "Not allowed". A value made only
        /// of delimiters adds nothing.
        /// </summary>
        private void ValueSplit(SIP2Parameter sip2Param, string value, string delimitor, bool source) {
            // Check if more than one value is given and split array
            string[] split = { delimitor };
            string[] valueSplit = value.Split(split, StringSplitOptions.RemoveEmptyEntries);
            if (valueSplit.Length > 0) {
                for (int sp = 0; sp < valueSplit.Length; sp++) {
                    SIP2ParameterValue parameterValue = new SIP2ParameterValue();

                    // Split any message from value
                    if ((sp.Equals(valueSplit.Length - 1)) && valueSplit[sp].Contains(" ")) {
                        parameterValue.Value = valueSplit[sp].Substring(0, valueSplit[sp].IndexOf(" "));
                        sip2Param.Message = valueSplit[sp].Substring(valueSplit[sp].IndexOf(" ") + 1);
                    }
                    else {
                        parameterValue.Value = valueSplit[sp];
                    }

                    if (source) {
                        sip2Param.SourceValues.Add(parameterValue);
                    }
                    else {
                        sip2Param.TargetValues.Add(parameterValue);
                    }
                }
            }
        }

        #endregion

        #region Build Master messages and fields
        /// <summary>
        /// Returns early once the master entry exists. Otherwise it creates the entry, makes one
        /// master message per id that has a matching class, and writes each message to the database
        /// as soon as it is built. If something fails partway, the messages already written stay
        /// and the entry is never marked completed.
        /// </summary>
        private void BuildSIP2Master() {

            if (CheckMasterTable()) { 
                Logger.WriteDebugLog(errorPath, "Update - Database Prefix = " + dbPrefix + " Parameter Set = " + paramSetNo + " Vendor = " + vendor);
                return;
            }
            
            Logger.WriteDebugLog(errorPath, "New - Database Prefix = " + dbPrefix + " Parameter Set = " + paramSetNo + " Vendor = " + vendor);
            updateLog.CreateNew(PROCESSMASTER);

            SetTextBox(textBoxStatus, "Building Master SIP2 Messages and Fields");

            SIP2MasterMessages m = new SIP2MasterMessages();

            Type messageType = null;
            for (int i = 0; i < MESSAGESTODO.GetLength(0); i++) {
                int id = MESSAGESTODO[i];

                // An id with no matching class is skipped without any message.
                messageType = GetMessageType(id, Assembly.GetAssembly(typeof(SIP2MessageAttribute)), "Talratix.Sip2");
                if (messageType != null) {
                    SIP2MasterMessage sip2MasterMessage = new SIP2MasterMessage();
                    sip2MasterMessage.Number = id;
                    // The class name becomes the description, for example "PatronStatus" gives
                    // "Patron Status".
                    sip2MasterMessage.Description = SetDescription(messageType.Name);

                    foreach (PropertyInfo prop in messageType.GetProperties()) {
                        string fieldName = prop.Name;

                        SIP2MasterField.FieldType fieldType;
                        
                        // All masterfields are defined as Variable fields in SIP2 Messages, we need to override the column with the correct type
                        if (masterFieldTypes.FieldTypesI[0].Fields.Exists(b => b.Name.Equals(fieldName))) { 
                            fieldType = SIP2MasterField.FieldType.Institution;
                        }
                        else if (masterFieldTypes.FieldTypesP[0].Fields.Exists(b => b.Name.Equals(fieldName))) { 
                            fieldType = SIP2MasterField.FieldType.Patron;
                        }
                        else if(masterFieldTypes.FieldTypesS[0].Fields.Exists(b => b.Name.Equals(fieldName))) {
                            fieldType = SIP2MasterField.FieldType.Stockitem;
                        }
                        else {                      
                            fieldType = SIP2MasterField.FieldType.Variable;
                        } 
                        
                        SIP2MasterField sip2MasterField = new SIP2MasterField();
                        sip2MasterField.Name = fieldName;
                        sip2MasterField.Description = SetDescription(fieldName);
                        sip2MasterField.Type = fieldType;

                        sip2MasterMessage.Fields.Add(sip2MasterField);
                    }

                    // Messages 98, 94 - don't need additional fields assigned
                    if (!sip2MasterMessage.MessagePartners.ContainsKey(id)) {

                        // Besides 98 and 94, extra fields are added only when MessagePartners has
                        // no key equal to this id.
                        if (!id.Equals(98) && !id.Equals(94)) {
                            SIP2MasterField sip2MasterFieldPC = new SIP2MasterField();
                            sip2MasterFieldPC.Name = "ParametersToCheck";
                            sip2MasterFieldPC.Description = SetDescription(sip2MasterFieldPC.Name);
                            sip2MasterFieldPC.Type = SIP2MasterField.FieldType.Variable;

                            sip2MasterMessage.Fields.Add(sip2MasterFieldPC);


                            // Messages 10, 12, 30, 66
                            if (id.Equals(10) || id.Equals(12) || id.Equals(30) || id.Equals(66)) {
                                SIP2MasterField sip2MasterFieldPP = new SIP2MasterField();
                                sip2MasterFieldPP.Name = "ParametersToProcess";
                                sip2MasterFieldPP.Description = SetDescription(sip2MasterFieldPP.Name);
                                sip2MasterFieldPP.Type = SIP2MasterField.FieldType.Variable;

                                sip2MasterMessage.Fields.Add(sip2MasterFieldPP);
                            }
                        }
                    }

                    m.Message.Add(sip2MasterMessage);
                    sip2MasterMessage.WriteToDB(ConnectionStringLOCAL);

                }

            }

            // Reached only if no write throws; an exception goes to ConvertSIP2Data without the
            // entry being completed.
            updateLog.UpdateCompleted();
            Logger.WriteDebugLog(errorPath, "Building Master SIP2 Messages and Fields - completed");
        }

        /// <summary>
        /// Puts a space before every capital except the first: "ParametersToCheck" gives
        /// "Parameters To Check", and "PatronID" gives "Patron I D".
        /// </summary>
        private string SetDescription(string desc) {

            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            for (int i = 0; i < desc.Length; i++) {

                if (Char.IsUpper(desc, i) && i != 0)
                {
                    sb.Append(" ");
                }

                sb.Append(desc[i]);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Looks at every type in the assembly and only at its first SIP2MessageAttribute, ignoring
        /// inherited ones. If several types share an id, the last one found wins; if none do, null
        /// is returned.
        /// </summary>
        private Type GetMessageType(int messageId, Assembly assembly, string nameSpace) {

            Type messageType = null;

            foreach (Type t in assembly.GetTypes()) {
                object[] attributes = t.GetCustomAttributes(typeof(SIP2MessageAttribute), false);

                if (attributes.Length > 0) {
                    if (messageId.Equals(((SIP2MessageAttribute)attributes[0]).MessageId)) {
                        messageType = t;
                    }
                }
            }

            return messageType;
        }
        #endregion
     
        #region Control Events

        /// <summary>
        /// Closing goes through FormDIY_FormClosing, which gives Cancel unless a run has succeeded.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e) {
            Close();
        }

        private void buttonOk_Click(object sender, EventArgs e) {

            // A run still going on is not started again: both would share the same fields.
            if ((workerThread == null || !workerThread.IsAlive) && CheckRunSelections()) {

                if (checkBoxDIYConvert.Checked) {
                    // The worker reads these fields, so they are copied on the UI thread before it
                    // starts. When DIY conversion is not ticked, the old values stay and appear
                    // only in log text.
                    vendor = comboBoxVendor.Text;
                    paramSetNo = Convert.ToInt16(comboBoxParamSet.Text);
                }

                workerThread = new Thread(ConvertSIP2Data);
                workerThread.Start();
            }

            return;
        }

        /// <summary>
        /// The files must be read first, and updateLog must exist before CheckMasterTable. Run
        /// starts enabled only while the master build is still pending, and the DIY checkbox only
        /// when parameter sets exist.
        /// </summary>
        private void FormDIY_Load(object sender, EventArgs e) {

            if (LoadFileData()) {

                updateLog = new UpdateLog(ConnectionStringLIB, GetTalratixVersion());

                if (!CheckMasterTable()) {
                    buttonOk.Enabled = true;
                }

                if (GetParameterSets()) {
                    checkBoxDIYConvert.Enabled = true;
                }
            }
            else {
                this.Close();
            }
        }

        private void checkBoxDIYConvert_CheckedChanged(object sender, EventArgs e) {

            // Ticking enables the combos and Run. Unticking disables Run only when the master
            // build is already done, since a run would then have nothing to do.
            if (checkBoxDIYConvert.Checked) {
                comboBoxParamSet.Enabled = true;
                comboBoxVendor.Enabled = true;

                buttonOk.Enabled = true;

            }
            else {
                comboBoxParamSet.Enabled = false;
                comboBoxVendor.Enabled = false;

                if (CheckMasterTable()) {
                    buttonOk.Enabled = false;
                }
            }
        }

        private void FormDIY_KeyUp(object sender, KeyEventArgs e) {

            // Backslashes are removed from the file name only in the message text.
            if (e.KeyCode.ToString().Equals("F1")) {
                if (File.Exists(helpFileName)) {
                    Help.ShowHelp(this, helpFileName, HelpNavigator.Topic, helpTopic);
                }
                else {
                    MessageBox.Show("Help is not available: " + helpFileName.Replace("\\", "") + " could not be found in the application folder");
                }
            }
        }

        private void FormDIY_FormClosing(object sender, FormClosingEventArgs e) {

            // Runs on every close, including Exit, so the caller's DialogResult depends on
            // conversionResult alone.
            if (this.conversionResult) {
                base.DialogResult = DialogResult.OK;
            }
            else {
                base.DialogResult = DialogResult.Cancel;
            }
        }
        #endregion

        #region Designer

        /// <summary>
        /// Disposes the designer component container, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Run, both combos and the DIY checkbox start disabled; FormDIY_Load and the checkbox
        /// handler enable them. LoadFileData replaces the vendor items listed here.
        /// </summary>
        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormDIY));
            this.label2 = new Label();
            this.buttonOk = new Button();
            this.buttonCancel = new Button();
            this.label6 = new Label();
            this.comboBoxParamSet = new ComboBox();
            this.label7 = new Label();
            this.comboBoxVendor = new ComboBox();
            this.loadingCircle = new LoadingCircle();
            this.textBoxStatus = new TextBox();
            this.checkBoxDIYConvert = new CheckBox();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new Point(27, 9);
            this.label2.Name = "label2";
            this.label2.Size = new Size(385, 34);
            this.label2.TabIndex = 3;
            this.label2.Text = "Create SIP2 Master Messages and, if selected,  convert DIY parameters to SIP2 Parameters";
            // 
            // buttonOk
            // 
            this.buttonOk.Enabled = false;
            this.buttonOk.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.buttonOk.Location = new Point(86, 133);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(75, 23);
            this.buttonOk.TabIndex = 4;
            this.buttonOk.Text = "Run";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.buttonCancel.Location = new Point(337, 133);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 5;
            this.buttonCancel.Text = "Exit";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(271, 91);
            this.label6.Name = "label6";
            this.label6.Size = new Size(95, 13);
            this.label6.TabIndex = 15;
            this.label6.Text = "DIY Parameter Set";
            // 
            // comboBoxParamSet
            // 
            this.comboBoxParamSet.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxParamSet.Enabled = false;
            this.comboBoxParamSet.FormattingEnabled = true;
            this.comboBoxParamSet.Location = new Point(372, 88);
            this.comboBoxParamSet.Name = "comboBoxParamSet";
            this.comboBoxParamSet.Size = new Size(43, 21);
            this.comboBoxParamSet.TabIndex = 16;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(36, 91);
            this.label7.Name = "label7";
            this.label7.Size = new Size(41, 13);
            this.label7.TabIndex = 17;
            this.label7.Text = "Vendor";
            // 
            // comboBoxVendor
            // 
            this.comboBoxVendor.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxVendor.Enabled = false;
            this.comboBoxVendor.FormattingEnabled = true;
            this.comboBoxVendor.Items.AddRange(new object[] {
            "3M",
            "EnvisionWare",
            "Smart Library",
            "TALKINGtech",
            "Logitrack"});
            this.comboBoxVendor.Location = new Point(86, 88);
            this.comboBoxVendor.MaxDropDownItems = 5;
            this.comboBoxVendor.Name = "comboBoxVendor";
            this.comboBoxVendor.Size = new Size(135, 21);
            this.comboBoxVendor.TabIndex = 18;
            // 
            // loadingCircle
            // 
            this.loadingCircle.Active = false;
            this.loadingCircle.Color = Color.Maroon;
            this.loadingCircle.ForeColor = Color.Maroon;
            this.loadingCircle.InnerCircleRadius = 5;
            this.loadingCircle.Location = new Point(201, 133);
            this.loadingCircle.Name = "loadingCircle";
            this.loadingCircle.NumberSpoke = 12;
            this.loadingCircle.OuterCircleRadius = 11;
            this.loadingCircle.RotationSpeed = 100;
            this.loadingCircle.Size = new Size(75, 23);
            this.loadingCircle.SpokeThickness = 2;
            this.loadingCircle.StylePreset = LoadingCircle.StylePresets.MacOSX;
            this.loadingCircle.TabIndex = 20;
            this.loadingCircle.Text = "loadingCircle1";
            // 
            // textBoxStatus
            // 
            this.textBoxStatus.BorderStyle = BorderStyle.None;
            this.textBoxStatus.Location = new Point(12, 167);
            this.textBoxStatus.Name = "textBoxStatus";
            this.textBoxStatus.ReadOnly = true;
            this.textBoxStatus.Size = new Size(428, 13);
            this.textBoxStatus.TabIndex = 21;
            // 
            // checkBoxDIYConvert
            // 
            this.checkBoxDIYConvert.AutoSize = true;
            this.checkBoxDIYConvert.Enabled = false;
            this.checkBoxDIYConvert.Location = new Point(86, 55);
            this.checkBoxDIYConvert.Name = "checkBoxDIYConvert";
            this.checkBoxDIYConvert.Size = new Size(165, 17);
            this.checkBoxDIYConvert.TabIndex = 22;
            this.checkBoxDIYConvert.Text = "Convert from DIY parameters ";
            this.checkBoxDIYConvert.UseVisualStyleBackColor = true;
            this.checkBoxDIYConvert.CheckedChanged += new EventHandler(this.checkBoxDIYConvert_CheckedChanged);
            // 
            // FormDIY
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(452, 192);
            this.Controls.Add(this.checkBoxDIYConvert);
            this.Controls.Add(this.textBoxStatus);
            this.Controls.Add(this.loadingCircle);
            this.Controls.Add(this.comboBoxVendor);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.comboBoxParamSet);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.label2);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormDIY";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Create SIP2 Master Messages and/or convert DIY Parameters";
            this.Load += new EventHandler(this.FormDIY_Load);
            this.KeyUp += new KeyEventHandler(this.FormDIY_KeyUp);
            this.FormClosing += new FormClosingEventHandler(this.FormDIY_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }

}
