/*
 * Offers three ways to create a new SIP2 instance: copying an existing instance, handing off to a
 * vendor parameter form, or building a default instance from the DIY parameter XML. The
 * constructor fills the instance and vendor combos through Init. The OK button then calls
 * OnCreateInstance, which picks a path from the checked radio button. Both copy paths save an
 * instance row first so its generated InstanceID can key every parameter, source, target, message,
 * field and value row. Those rows are saved, then committed together, or all rolled back if
 * anything throws.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Talratix.Business;
using Talratix.Data;
using Talratix.Data.Core;
using Talratix.DIYParamsToSIP2;
using Talratix.Forms;
using Talratix.Logging;
using Talratix.SIP2.Parameters;

namespace TormeVex
{
    public partial class FormNewInstance : Form
    {
        #region consts

        /// <summary>
        /// These names are appended directly to Application.StartupPath, so each carries its own
        /// leading backslash; HELPTOPIC is instead a topic path inside the compiled help file.
        /// </summary>
        private const string VENDORFILENAME = @"\VendorsConversion.xml";
        private const string DIYPARAMFILENAME = @"\DIYParametersConversion.xml";
        private const string HELPFILE = @"\SIP2Help.chm";
        private const string HELPTOPIC = @".\html\NewInstance.html";

        #endregion

        /// <summary>
        /// All reads and writes in this form go through the local connection; the library
        /// connection string and locationCode are only passed on to the vendor form.
        /// </summary>
        private string localConnectString;
        private string libConnectString;
        private string errorPath;
        /// <summary>
        /// Used both to list existing instances in Init and, later, to add the new instance row,
        /// whose Commit or Rollback is paired with the child row collections.
        /// </summary>
        private Sip2Instances instance;
        private Vendors vendors;

        /// <summary>
        /// Stays 0 unless CopyInstance or CreateDefaultInstance saves an instance row; the vendor
        /// path never sets it.
        /// </summary>
        private int newInstanceId;

        private string locationCode;

        public FormNewInstance(
            string locationCode, string localConnectString, string libConnectString, string errorPath
        )
        {
            InitializeComponent();

            this.locationCode = locationCode;
            // Callers must pass non-null strings, because Trim is called on each one.
            this.localConnectString = localConnectString.Trim();
            this.libConnectString = libConnectString.Trim();
            this.errorPath = errorPath.Trim();

            this.newInstanceId = 0;

            Init();

            // Lets the form see key presses before the focused control does, so the F1 handler
            // runs whichever control has focus.
            this.KeyPreview = true;
        }
        /// <summary>
        /// The id read back after the new instance row is saved, for the caller to use once the
        /// dialog closes.
        /// </summary>
        public int NewInstanceId
        {
            get { return this.newInstanceId; }
        }
        /// <summary>
        /// Enables each combo only while its own radio button is checked; with the default option
        /// checked, both combos are disabled.
        /// </summary>
        private void EnableCombos()
        {
            this.comboBoxInstances.Enabled = this.radioButtonCopyExisting.Checked;
            this.comboBoxVendors.Enabled = this.radioButtonCopyVendor.Checked;
        }

        /// <summary>
        /// Fills the instance combo in ascending description order and the vendor combo from the
        /// vendor XML, then checks copy-existing if any instance exists and copy-vendor otherwise.
        /// </summary>
        private void Init()
        {
            try
            {
                this.instance = new Sip2Instances();
                this.instance.ConnectionString = localConnectString;
                this.instance.Query.AddOrderBy(_Sip2Instances.ColumnNames.Description, WhereParameter.DirectionType.ASC);
                this.instance.Query.Load();

                string defaultId = string.Empty;

                if (this.instance.RowCount > 0)
                {
                    // The current row is read before MoveNext, so this do-while covers every
                    // loaded row and is only safe because RowCount was checked above.
                    do
                    {
                        GuiUtils.AddToCombo(this.comboBoxInstances,
                                            this.instance.InstanceID.ToString(), this.instance.Description);

                        // Only the first row, which is first by description, sets defaultId, so
                        // that instance is the one preselected.
                        if (defaultId.Equals(string.Empty))
                        {
                            defaultId = this.instance.InstanceID.ToString();
                        }
                    } while (this.instance.MoveNext());

                    GuiUtils.SetComboValue(this.comboBoxInstances, defaultId);

                    // Checking this radio button fires its CheckedChanged handler, which enables
                    // the instance combo and disables the vendor combo.
                    this.radioButtonCopyExisting.Checked = true;
                }
                else
                {
                    // With no instances there is nothing to copy, so this option cannot be chosen
                    // and the vendor option is checked further down.
                    this.radioButtonCopyExisting.Enabled = false;
                }

                this.vendors = Vendors.ReadXml(Application.StartupPath + FormNewInstance.VENDORFILENAME);

                foreach (Vendor vendor in this.vendors.Vendor)
                {
                    // The vendor name is both the stored value and the shown text, and it is the
                    // value later passed to FormParameterVendor.
                    GuiUtils.AddToCombo(this.comboBoxVendors, vendor.Name, vendor.Name);
                }

                // Preselects a fixed vendor value; how a value missing from the list is handled
                // depends on GuiUtils.
                GuiUtils.SetComboValue(this.comboBoxVendors, "3M");

                if (!this.radioButtonCopyExisting.Checked)
                {
                    this.radioButtonCopyVendor.Checked = true;
                }
            }
            catch (Exception exc)
            {
                Logger.WriteErrorLog(this.errorPath, exc);

                StringBuilder sb = new StringBuilder();
                sb.Append("There was an error loading the form.\n");
                sb.Append("Please refer to the error log for details\n\n");
                sb.Append("The form will be closed.");

                Utils.ShowMessageBox(sb.ToString());

                // Init runs from the constructor, so the form closes once loaded: a close now would
                // dispose it before its caller shows it.
                this.Load += delegate { this.Close(); };
            }
        }

        /// <summary>
        /// Dispatches on the checked radio button and returns true only when the chosen path
        /// reports success.
        /// </summary>
        private bool OnCreateInstance()
        {
            if (this.radioButtonCopyExisting.Checked)
            {
                return CopyInstance(GuiUtils.GetSelectedValueInt(this.comboBoxInstances));
            }
            else if (this.radioButtonCopyVendor.Checked)
            {
                // The vendor form receives the selected vendor name and both connection strings
                // and does its own creation work, so NewInstanceId is not updated on this path.
                FormParameterVendor frmParamVendor = new FormParameterVendor(
                    this.locationCode,
                    this.localConnectString, this.libConnectString,
                    this.errorPath, GuiUtils.GetSelectedValue(this.comboBoxVendors)
                );

                DialogResult vendorResult = frmParamVendor.ShowDialog();
                // A form shown with ShowDialog is not disposed when it closes, so it is disposed
                // here after its result has been read.
                frmParamVendor.Dispose();
                if (vendorResult.Equals(DialogResult.OK))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return CreateDefaultInstance();
            }
        }
        /// <summary>
        /// Reads the source instance's messages and parameters, writes copies under a new instance
        /// row, and returns false after rolling back if any step throws.
        /// </summary>
        private bool CopyInstance(int instanceId)
        {
            // These are created before the try so the catch can call Rollback on them even if the
            // failure comes before CopyInstanceParameters replaces them through its out
            // parameters.
            Sip2Parameters parameter = new Sip2Parameters();
            parameter.ConnectionString = this.localConnectString;
            Sip2ParameterSources sources = new Sip2ParameterSources();
            sources.ConnectionString = this.localConnectString;
            Sip2ParameterTargets targets = new Sip2ParameterTargets();
            targets.ConnectionString = this.localConnectString;
            Sip2InstanceMessages messages = new Sip2InstanceMessages();
            Sip2InstanceFields fields = new Sip2InstanceFields();
            Sip2InstanceValues values = new Sip2InstanceValues();

            try
            {
                Dictionary<string, string> paramOldNew = new Dictionary<string, string>();

                string errMsgs = string.Empty;

                SIP2Instances instancesLoader = new SIP2Instances();

                SIP2Instance sip2Instance = null;
                // A false result from either loader becomes an exception carrying the loader's
                // messages, so it reaches the same rollback and logging path.
                if (!instancesLoader.ReadFromDB(this.localConnectString, instanceId, out sip2Instance, out errMsgs))
                {
                    throw new Exception(string.Concat("Cannot load instance messages/fields - Instance=", 
                        instanceId, "-", this.comboBoxInstances.Text, " - ", Environment.NewLine, errMsgs
                        ));
                }

                SIP2Parameters instancesParams = new SIP2Parameters();

                if (!instancesParams.ReadFromDB(this.localConnectString, instanceId, out errMsgs))
                {
                    throw new Exception(string.Concat("Cannot load parameters for instance=", 
                        instanceId, "-", this.comboBoxInstances.Text, " - ", Environment.NewLine, errMsgs
                        ));
                }

                this.instance.AddNew();

                // For example, copying an instance described as "Main" produces "Main New".
                this.instance.Description = sip2Instance.Description + " New";
                this.instance.Save();

                // Saving first makes the generated InstanceID readable here, and every child row
                // copied below is keyed by it.
                this.newInstanceId = this.instance.InstanceID.Value;

                // Parameters are copied before messages because this fills paramOldNew, which
                // CopyInstanceMessages needs to remap parameter references.
                CopyInstanceParameters(instancesParams, out paramOldNew, 
                                       out parameter, out sources, out targets
                );

                parameter.Save();
                sources.Save();
                targets.Save();

                CopyInstanceMessages(sip2Instance, paramOldNew, 
                                     out messages, out fields, out values
                );

                messages.Save();
                fields.Save();
                values.Save();

                // Commits come only after every Save has succeeded, so an exception during saving
                // leaves nothing committed.
                this.instance.Commit();
                parameter.Commit();
                sources.Commit();
                targets.Commit();
                messages.Commit();
                fields.Commit();
                values.Commit();

                return true;
            }
            catch (Exception exc)
            {
                // Rolls back all seven collections, whichever step failed, then logs the exception
                // and tells the user.
                this.instance.Rollback();
                parameter.Rollback();
                sources.Rollback();
                targets.Rollback();
                messages.Rollback();
                fields.Rollback();
                values.Rollback();

                Logger.WriteErrorLog(this.errorPath, exc);

                Utils.ShowMessageBox("Could not copy Instance - " + this.instance.Description + " - " + exc.Message);

                return false;
            }
        }


        /// <summary>
        /// Builds message, field and value rows for the new instance, keeping message numbers,
        /// field names and value sequences. Only values of PARAMETER fields are remapped through
        /// paramOldNew, except ParametersToProcess, whose values are process codes.
        /// </summary>
        private void CopyInstanceMessages(SIP2Instance sip2instance, Dictionary<string, string> paramOldNew,
                                          out Sip2InstanceMessages messages,
                                          out Sip2InstanceFields fields,
                                          out Sip2InstanceValues values)
        {
            messages = new Sip2InstanceMessages();
            messages.ConnectionString = this.localConnectString;
            fields = new Sip2InstanceFields();
            fields.ConnectionString = this.localConnectString;
            values = new Sip2InstanceValues();
            values.ConnectionString = this.localConnectString;

            // Each message gives one message row; its fields and their values follow with the same
            // instance id and message number.
            for (int im = 0; im < sip2instance.Messages.Count; im++)
            {
                SIP2InstanceMessage message = sip2instance.Messages[im];

                messages.AddNew();

                messages.InstanceID = this.newInstanceId;
                messages.MessageNumber = message.Number;

                if (message.Fields.Count > 0)
                {
                    for (int f = 0; f < message.Fields.Count; f++)
                    {
                        SIP2InstanceField field = message.Fields[f];

                        fields.AddNew();

                        fields.InstanceID = this.newInstanceId;
                        fields.MessageNumber = message.Number;
                        fields.MessageField = field.Name;
                        fields.MessageType = (int)field.SourceType;

                        if (field.Values.Count > 0)
                        {
                            for (int v = 0; v < field.Values.Count; v++)
                            {
                                SIP2InstanceValue value = field.Values[v];

                                values.AddNew();

                                values.InstanceID = this.newInstanceId;
                                values.MessageNumber = message.Number;
                                values.FieldName = field.Name;
                                values.FieldNameValueSequence = value.ValueSequence;
                                values.ValueType = value.ValueType;

                                // Values of any other source type, and the process codes of
                                // ParametersToProcess, are copied as they are.
                                if (field.SourceType.Equals(SIP2InstanceField.FieldSourceType.PARAMETER) && !field.Name.Equals("ParametersToProcess"))
                                {
                                    string newValue = string.Empty;

                                    // A value with a mapping is replaced, and anything else is
                                    // kept as it is; for example, with "12" mapped to "57", a
                                    // stored "12" becomes "57".
                                    if (paramOldNew.TryGetValue(value.Value, out newValue))
                                        values.Value = newValue;
                                    else
                                        values.Value = value.Value;
                                }
                                else
                                    values.Value = value.Value;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds, without saving, one parameter row per source parameter under a new id, plus its
        /// source and target rows in their original sequences, and records each old-to-new id pair.
        /// </summary>
        private void CopyInstanceParameters(SIP2Parameters sip2params,  out Dictionary<string, string> paramOldNew,
                                            out Sip2Parameters parameter, out Sip2ParameterSources sources, 
                                            out Sip2ParameterTargets targets
        )
        {
            parameter = new Sip2Parameters();
            parameter.ConnectionString = this.localConnectString;
            sources = new Sip2ParameterSources();
            sources.ConnectionString = this.localConnectString;
            targets = new Sip2ParameterTargets();
            targets.ConnectionString = this.localConnectString;

            paramOldNew = new Dictionary<string, string>();

            int newParamId = 0;
            int oldParamId = 0;

            for (int ip = 0; ip < sip2params.SIP2Parameter.Count; ip++)
            {
                SIP2Parameter sip2param = sip2params.SIP2Parameter[ip];

                oldParamId = sip2param.ID;
                // Each id is taken from GetUniqueId on the PARAMETERID column of SIP2_SYSTAB, not
                // from the source row, so copies never reuse the old ids.
                newParamId = parameter.GetUniqueId("SIP2_SYSTAB", "PARAMETERID");

                // Keys and values are stored as strings to match instance values; for example, old
                // id 12 with new id 57 adds "12" to "57". A repeated old id would make
                // Dictionary.Add throw, and the whole copy would roll back.
                paramOldNew.Add(oldParamId.ToString(), newParamId.ToString());

                parameter.AddNew();

                parameter.InstanceID = this.newInstanceId;
                parameter.ParameterID = newParamId;
                parameter.Description = sip2param.Description;
                parameter.MessageText = sip2param.Message;
                parameter.Type = (int)sip2param.Type;
                parameter.SourceType = (int)sip2param.SourceType;
                parameter.SourceValueFlag = (int)sip2param.SourceValueFlag;
                parameter.OperatorType = (int)sip2param.OperatorType;
                parameter.TargetType = (int)sip2param.TargetType;

                // Sources and targets point to newParamId, so each one follows its copied
                // parameter rather than the original.
                if (sip2param.SourceValues.Count > 0)
                {
                    for (int s = 0; s < sip2param.SourceValues.Count; s++)
                    {
                        sources.AddNew();

                        sources.InstanceID = this.newInstanceId;
                        sources.ParameterID = newParamId;
                        sources.Sequence = sip2param.SourceValues[s].Sequence;
                        sources.Value = sip2param.SourceValues[s].Value;
                    }
                }

                if (sip2param.TargetValues.Count > 0)
                {
                    for (int t = 0; t < sip2param.TargetValues.Count; t++)
                    {
                        targets.AddNew();

                        targets.InstanceID = this.newInstanceId;
                        targets.ParameterID = newParamId;
                        targets.Sequence = sip2param.TargetValues[t].Sequence;
                        targets.Value = sip2param.TargetValues[t].Value;
                    }
                }
            }
        }

        /// <summary>
        /// Creates an instance described "New Instance" and adds one parameter for each B0 or S0
        /// entry in the DIY parameter XML, each with its source row and, when present, two target
        /// rows.
        /// </summary>
        private bool CreateDefaultInstance()
        {
            Sip2Parameters parameter = new Sip2Parameters();
            Sip2ParameterSources sources = new Sip2ParameterSources();
            Sip2ParameterTargets targets = new Sip2ParameterTargets();

            try
            {
                this.instance.AddNew();

                this.instance.Description = "New Instance";
                this.instance.Save();

                // The new id is read after Save because every parameter, source and target row
                // below needs it.
                this.newInstanceId = this.instance.InstanceID.Value;

                DIYParams diyParams =
                    DIYParams.ReadXml(Application.StartupPath + FormNewInstance.DIYPARAMFILENAME);

                // Sorting by description sets the order in which the parameter rows are added and
                // saved.
                diyParams.DIYParam = diyParams.DIYParam.OrderBy(x => x.Description).ToList();

                parameter.ConnectionString = this.localConnectString;
                sources.ConnectionString = this.localConnectString;
                targets.ConnectionString = this.localConnectString;

                char[] seps = { ',' };
                string[] target = null;

                for (int i = 0; i < diyParams.DIYParam.Count; i++)
                {
                    var diyParam = diyParams.DIYParam[i];

                    // Entries of any other DIYType are skipped entirely, so they create no
                    // parameter, source or target rows.
                    if (!diyParam.DIYType.Equals("B0") && !diyParam.DIYType.Equals("S0"))
                        continue;

                    parameter.AddNew();

                    parameter.InstanceID = this.newInstanceId;
                    parameter.Description = diyParam.Description;
                    parameter.MessageText = diyParam.Message;
                    parameter.Type = (int)Common.GetParamTypeEnum(diyParam.Type);
                    parameter.SourceType = (int)Common.GetParamSourceTypeEnum(diyParam.SourceType);
                    parameter.SourceValueFlag = (int)Common.GetParamSourceValueFlagEnum(diyParam.SourceValueFlag);
                    parameter.OperatorType = (int)Common.GetParamOperTypeEnum(diyParam.Oper);
                    parameter.TargetType = (int)Common.GetParamTargetTypeEnum(diyParam.TargetType);

                    // Each parameter is saved before its children so its generated ParameterID can
                    // be read for the source and target rows.
                    parameter.Save();

                    sources.AddNew();
                    sources.InstanceID = this.newInstanceId;
                    sources.ParameterID = parameter.ParameterID.Value;
                    // Every default parameter gets exactly one source row, at sequence 0, holding
                    // the XML source value.
                    sources.Sequence = 0;
                    sources.Value = diyParam.SourceValue;

                    sources.Save();

                    // The XML target value is a comma-separated pair.
                    target = diyParam.TargetValue.Split(seps);

                    // Only exactly two parts produce target rows: "A,B" gives "A" at sequence 0
                    // and "B" at sequence 1, while "A" or "A,B,C" give no target rows at all.
                    if (target.Length.Equals(2))
                    {
                        targets.AddNew();
                        targets.InstanceID = this.newInstanceId;
                        targets.ParameterID = parameter.ParameterID.Value;
                        targets.Sequence = 0;
                        targets.Value = target[0];

                        targets.Save();

                        targets.AddNew();
                        targets.InstanceID = this.newInstanceId;
                        targets.ParameterID = parameter.ParameterID.Value;
                        targets.Sequence = 1;
                        targets.Value = target[1];
                        targets.Save();
                    }

                }

                // The instance and all its rows are committed together, so a failure on the way
                // leaves none of them behind.
                this.instance.Commit();
                parameter.Commit();
                sources.Commit();
                targets.Commit();

                return true;
            }
            catch (Exception exc)
            {
                this.instance.Rollback();
                parameter.Rollback();
                sources.Rollback();
                targets.Rollback();

                Logger.WriteErrorLog(this.errorPath, exc);

                Utils.ShowMessageBox("An error occured: " + exc.Message);

                return false;
            }
        }

        #region Events

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Reports Cancel to the caller without creating anything.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Any failure has already been logged and shown inside OnCreateInstance, so here it
            // only sets the result the caller sees.
            if (OnCreateInstance())
            {
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                // A failed creation is reported as Cancel, so a caller that gets OK can rely on
                // the creation path having succeeded.
                this.DialogResult = DialogResult.Cancel;
            }
            this.Close();
        }
        private void FormNewInstance_KeyUp(object sender, KeyEventArgs e)
        {
            // Matches the key by its enum name, so only F1 opens help.
            if (e.KeyCode.ToString().Equals("F1"))
            {
                string helpFile = Application.StartupPath + FormNewInstance.HELPFILE;

                if (File.Exists(helpFile))
                {
                    Help.ShowHelp(this, helpFile, HelpNavigator.Topic, FormNewInstance.HELPTOPIC);
                }
                else
                {
                    // Strips the backslash from the constant, so the message shows "SIP2Help.chm".
                    MessageBox.Show("Help is not available: " +
                        FormNewInstance.HELPFILE.Replace(@"\", "") + " could not be found in the application folder");
                }
            }
        }
        /// <summary>
        /// This handler and the two below all defer to EnableCombos; each runs on both checking and
        /// unchecking, so the combo states always match whichever button ends up checked.
        /// </summary>
        private void radioButtonCopy_CheckedChanged(object sender, EventArgs e)
        {
            EnableCombos();
        }
        private void radioButtonDefault_CheckedChanged(object sender, EventArgs e)
        {
            EnableCombos();
        }
        private void radioButtonCopyVendor_CheckedChanged(object sender, EventArgs e)
        {
            EnableCombos();
        }
        #endregion
    }
}
