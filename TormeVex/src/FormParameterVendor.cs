using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using Talratix.Business;
using Talratix.DIYParamsToSIP2;
using Talratix.Forms;
using Talratix.Logging;
using Talratix.SIP2.Parameters;
using DatabaseTable = Talratix.SIP2.Parameters.SIP2LoadClass.DatabaseTable;

namespace TormeVex
{
    /// <summary>
    /// Builds a new instance from a vendor's definition. The DIY parameters the vendor uses are
    /// listed as they will be stored and can be edited with the inherited fields; nothing is
    /// written until OK, which creates the instance, its parameters and, through
    /// Sip2InstanceFactory, its messages, fields and values. Cancel writes nothing.
    /// </summary>
    public class FormParameterVendor : FormParameterBase
    {
        const string HELPTOPIC = @".\html\Parameters.html";

        /// <summary>
        /// These names start with a backslash because they are appended straight to
        /// Application.StartupPath.
        /// </summary>
        private const string VENDORFILENAME = @"\VendorsConversion.xml";
        private const string DIYPARAMFILENAME = @"\DIYParametersConversion.xml";
        private const string DIYVENDORFILENAME = @"\DIYVendorDIYType.xml";

        private string locationCode;

        /// <summary>
        /// The new instance's id once OK has created it, otherwise 0.
        /// </summary>
        private int newInstanceId;

        /// <summary>
        /// One entry per grid row, in the same order: the DIY type and the parameter built from
        /// it. The grid's hidden id cell holds the index into both lists, and editParameterId
        /// holds the index being edited.
        /// </summary>
        private List<string> diyTypes;
        private List<SIP2Parameter> parameters;

        /// <summary>
        /// The vendor's process parameters (ParametersToProcess) it is allowed. As in FormDIY they
        /// get no parameter row, only a cross-reference, so they are not listed.
        /// </summary>
        private List<string> processTypes;

        private System.Windows.Forms.Button buttonCreate;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox textBoxVendor;

        public FormParameterVendor(
            string locationCode,
            string localConnectString,
            string libConnectString,
            string errorPath,
            string vendorName)
            : base(
                localConnectString,
                libConnectString,
                errorPath,
                vendorName)
        {
            InitializeComponent();

            this.locationCode = locationCode;
            this.newInstanceId = 0;
            textBoxVendor.Text = vendorName;
            helpTopic = HELPTOPIC;

            // The base OK only reports OK after saving a pending edit; buttonCreate takes its
            // place so that OK always creates the instance.
            this.Controls["buttonOK"].Visible = false;

            loadingOrEditing = true;
            InitGrid();
            loadingOrEditing = false;
        }

        /// <summary>
        /// Columns must be added in the same order as the items array in FillGrid. The id column is
        /// the first one added.
        /// </summary>
        private void InitGrid()
        {
            AddColumn("id", "Id", false, false);
            AddColumn("diyType", "DIY Type", false, true);
            AddColumn("description", "Description", false, true);
            AddColumn("message", "Message", false, true);
            AddColumn("type", "Type", false, true);
            AddColumn("sourceType", "Source Type", false, true);
            AddColumn("sourceValue", "Source Value", false, true);
            AddColumn("operator", "Operator", false, true);
            AddColumn("targetType", "Target Type", false, true);
            AddColumn("targetValue", "Target Value", false, true);

            dataGridParameters.Columns[1].Width = 50;
            dataGridParameters.Columns[2].Width = 150;
            dataGridParameters.Columns[3].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            try
            {
                LoadParameters();
                FillGrid();
            }
            catch (Exception exc)
            {
                Logger.WriteErrorLog(errorPath, exc);

                StringBuilder msg2Show = new StringBuilder();
                msg2Show.Append("There was an error loading the form.\n");
                msg2Show.Append("Please refer to the error log for details\n\n");
                msg2Show.Append("The form will be closed.");

                Utils.ShowMessageBox(msg2Show.ToString());

                // InitGrid runs from the constructor, so the form closes once loaded: a close now
                // would dispose it before its caller shows it.
                Load += delegate { Close(); };
            }
        }

        /// <summary>
        /// Reads the DIY parameters that the vendor map allows for this vendor, in description
        /// order, and turns each into the parameter FormDIY would build from its definition: the
        /// same Common mappings, values split on commas, and the table of a Database source or a
        /// Variable target kept as its DatabaseTable number. A vendor missing from the map gets no
        /// parameters.
        /// </summary>
        private void LoadParameters()
        {
            diyTypes = new List<string>();
            parameters = new List<SIP2Parameter>();
            processTypes = new List<string>();

            VendorMap vendorMap = DIYVendorDIYType.Load(Application.StartupPath + DIYVENDORFILENAME).GetVendorMap(vendorName);
            DIYParams diyParams = DIYParams.ReadXml(Application.StartupPath + DIYPARAMFILENAME);
            Vendor vendor = Vendors.ReadXml(Application.StartupPath + VENDORFILENAME).Vendor.Find(v => v.Name.Equals(vendorName));
            List<string> vendorProcessTypes = vendor == null ? new List<string>() :
                vendor.Messages.SelectMany(m => m.ProcessParameters).Select(x => x.Param).ToList();

            foreach (DIYParam d in diyParams.DIYParam.OrderBy(x => x.Description))
            {
                if (vendorMap == null || !vendorMap.ValidDIYType(d.DIYType))
                {
                    continue;
                }
                if (vendorProcessTypes.Contains(d.DIYType))
                {
                    processTypes.Add(d.DIYType);
                    continue;
                }

                SIP2Parameter p = new SIP2Parameter();
                string description = string.Empty;
                string message = string.Empty;

                p.Type = Common.GetParamTypeEnum(d.Type);
                p.SourceType = Common.GetParamSourceTypeEnum(d.SourceType);
                p.SourceValueFlag = Common.GetParamSourceValueFlagEnum(d.SourceValueFlag);
                p.OperatorType = Common.SetParamOperTypeEnum(vendorName, d, out description, out message);
                p.Description = description;
                p.Message = message;
                p.TargetType = Common.GetParamTargetTypeEnum(d.TargetType);

                AddValues(p.SourceValues, d.SourceValue.Split(','), p.SourceType.Equals(SIP2Parameter.ParamSourceType.Database));
                AddValues(p.TargetValues, d.TargetValue.Split(','), p.TargetType.Equals(SIP2Parameter.ParamTargetType.Variable));

                diyTypes.Add(d.DIYType);
                parameters.Add(p);
            }
        }

        /// <summary>
        /// Replaces the list with the non-empty values given, numbered from 0. With firstIsTable
        /// the first value names a table and is stored as its DatabaseTable number.
        /// </summary>
        private static void AddValues(List<SIP2ParameterValue> list, IEnumerable<string> values, bool firstIsTable)
        {
            list.Clear();
            foreach (string value in values)
            {
                if (string.IsNullOrEmpty(value))
                {
                    continue;
                }
                SIP2ParameterValue parameterValue = new SIP2ParameterValue();
                parameterValue.Sequence = list.Count;
                parameterValue.Value = (firstIsTable && list.Count.Equals(0)) ? TableNumber(value) : value;
                list.Add(parameterValue);
            }
        }

        /// <summary>
        /// The DatabaseTable number of a table given by name or number, as text. As in FormDIY, a
        /// name that is no table means Borrower.
        /// </summary>
        private static string TableNumber(string tableName)
        {
            DatabaseTable table;
            if (!Enum.TryParse(tableName, out table))
            {
                table = DatabaseTable.Borrower;
            }
            return ((int)table).ToString();
        }

        /// <summary>
        /// The number of an enum value given by name or by number, as text; empty stays empty.
        /// </summary>
        private static string EnumNumber(Type enumType, string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }
            return Convert.ToInt32(Enum.Parse(enumType, value)).ToString();
        }

        /// <summary>
        /// The value at index, or an empty string when the list is shorter.
        /// </summary>
        private static string ValueAt(List<SIP2ParameterValue> values, int index)
        {
            return index < values.Count ? values[index].Value : string.Empty;
        }

        private void FillGrid()
        {
            dataGridParameters.Rows.Clear();
            for (int i = 0; i < parameters.Count; i++)
            {
                SIP2Parameter p = parameters[i];
                dataGridParameters.Rows.Add(new string[] {
                    i.ToString(),
                    diyTypes[i],
                    p.Description,
                    p.Message,
                    p.Type.ToString(),
                    p.SourceType.ToString(),
                    string.Join(",", p.SourceValues.Select(v => v.Value)),
                    p.OperatorType.ToString(),
                    p.TargetType.ToString(),
                    string.Join(",", p.TargetValues.Select(v => v.Value)) });
            }
            if (dataGridParameters.Rows.Count > 0)
            {
                dataGridParameters.CurrentCell = dataGridParameters[2, 0];
                dataGridParameters.CurrentCell.Selected = true;
            }
            EnableEditFields(false, false);
        }

        /// <summary>
        /// Fills the edit fields from the selected row's parameter, in the order FormParameter
        /// uses for a stored one, so each combo's change handler fills the next combo's list.
        /// </summary>
        protected override void OnEdit(bool isNew)
        {
            editParameterId = Convert.ToInt32(dataGridParameters.SelectedCells[0].Value);
            editPending = true;

            EnableEditFields(true, false);

            SIP2Parameter p = parameters[editParameterId];

            textBoxDescription.Text = p.Description;
            textBoxMessageText.Text = p.Message;

            GuiUtils.SetComboValue(comboBoxType, ((int)p.Type).ToString());
            GuiUtils.SetComboValue(comboBoxSourceType, ((int)p.SourceType).ToString());
            GuiUtils.SetComboValue(comboBoxSourceFlag, ((int)p.SourceValueFlag).ToString());

            switch (p.SourceType)
            {
                case SIP2Parameter.ParamSourceType.PreDefined:
                    GuiUtils.SetComboValue(comboBoxSourceValue, EnumNumber(typeof(SIP2LoadClass.PreDefinedActions), ValueAt(p.SourceValues, 0)));
                    break;
                case SIP2Parameter.ParamSourceType.Value:
                case SIP2Parameter.ParamSourceType.Field:
                    GuiUtils.SetComboValue(comboBoxSourceValue, ValueAt(p.SourceValues, 0));
                    break;
                case SIP2Parameter.ParamSourceType.Database:
                    GuiUtils.SetComboValue(comboBoxSourceValue, EnumNumber(typeof(DatabaseTable), ValueAt(p.SourceValues, 0)));
                    GuiUtils.SetComboValue(comboBoxSourceValueColumn, ValueAt(p.SourceValues, 1));
                    break;
            }

            GuiUtils.SetComboValue(comboBoxTargetType, ((int)p.TargetType).ToString());

            switch (p.TargetType)
            {
                case SIP2Parameter.ParamTargetType.SaveToTable:
                    GuiUtils.SetComboValue(comboBoxTargetValue, EnumNumber(typeof(DatabaseTable), ValueAt(p.TargetValues, 0)));
                    for (int i = 1; i < p.TargetValues.Count; i++)
                    {
                        GuiUtils.SetComboValue(comboBoxTargetValueColumn, p.TargetValues[i].Value);
                    }
                    break;

                case SIP2Parameter.ParamTargetType.Field:
                case SIP2Parameter.ParamTargetType.Value:
                case SIP2Parameter.ParamTargetType.Output:
                case SIP2Parameter.ParamTargetType.Variable:
                    // A code column's target shows just the stored code with its description, as
                    // FormParameter does.
                    if (comboBoxSourceValueColumn.Enabled && GetSourceColumnType().Equals(SourceColumnType.Code))
                    {
                        AddCodes(GetTargetValueCodes(true), p.TargetValues);
                    }
                    else
                    {
                        GuiUtils.SetComboValue(comboBoxTargetValue, ValueAt(p.TargetValues, 0));
                    }
                    break;

                case SIP2Parameter.ParamTargetType.Sequence:
                    AddCodes(GetTargetValueCodes(false), p.TargetValues);
                    break;
            }

            // An operator the list does not offer, such as one a DIY definition sets, is added so
            // that it shows and is kept.
            GuiUtils.SetComboValue(comboBoxOperatorType, ((int)p.OperatorType).ToString());
            if (!GuiUtils.GetSelectedValueInt(comboBoxOperatorType).Equals((int)p.OperatorType))
            {
                GuiUtils.AddToCombo(comboBoxOperatorType, (int)p.OperatorType, p.OperatorType.ToString());
                GuiUtils.SetComboValue(comboBoxOperatorType, ((int)p.OperatorType).ToString());
            }
        }

        /// <summary>
        /// Adds each stored value found among the codes to the target combo with its description,
        /// and selects the first.
        /// </summary>
        private void AddCodes(Dictionary<string, string> codes, List<SIP2ParameterValue> values)
        {
            foreach (SIP2ParameterValue value in values)
            {
                if (codes.ContainsKey(value.Value))
                {
                    GuiUtils.AddToCombo(comboBoxTargetValue, value.Value, codes[value.Value]);
                }
            }
            if (comboBoxTargetValue.Items.Count > 0)
            {
                comboBoxTargetValue.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Apply: after validation the edit fields are written back into the row's parameter, with
        /// source and target values read the way FormParameter stores them. Nothing reaches the
        /// database until OK.
        /// </summary>
        protected override bool OnSave()
        {
            if (!IsValid())
            {
                return false;
            }

            SIP2Parameter p = parameters[editParameterId];

            p.Description = textBoxDescription.Text;
            p.Message = textBoxMessageText.Text;
            p.Type = (SIP2Parameter.ParameterType)GuiUtils.GetSelectedValueInt(comboBoxType);
            p.SourceType = (SIP2Parameter.ParamSourceType)GuiUtils.GetSelectedValueInt(comboBoxSourceType);
            p.SourceValueFlag = (SIP2Parameter.ParamSourceValueEmptyOrNull)GuiUtils.GetSelectedValueInt(comboBoxSourceFlag);
            p.TargetType = (SIP2Parameter.ParamTargetType)GuiUtils.GetSelectedValueInt(comboBoxTargetType);
            p.OperatorType = (SIP2Parameter.ParamOperatorType)GuiUtils.GetSelectedValueInt(comboBoxOperatorType);

            List<string> sources = new List<string>();
            switch (p.SourceType)
            {
                case SIP2Parameter.ParamSourceType.Field:
                case SIP2Parameter.ParamSourceType.Value:
                case SIP2Parameter.ParamSourceType.PreDefined:
                    sources.Add(GuiUtils.GetSelectedValue(comboBoxSourceValue));
                    break;
                case SIP2Parameter.ParamSourceType.Database:
                    sources.Add(GuiUtils.GetSelectedValue(comboBoxSourceValue));
                    sources.Add(GuiUtils.GetSelectedValue(comboBoxSourceValueColumn));
                    break;
            }
            AddValues(p.SourceValues, sources, false);

            List<string> targets = new List<string>();
            switch (p.TargetType)
            {
                case SIP2Parameter.ParamTargetType.SaveToTable:
                    targets.Add(GuiUtils.GetSelectedValue(comboBoxTargetValue));
                    targets.Add(GuiUtils.GetSelectedValue(comboBoxTargetValueColumn));
                    break;
                case SIP2Parameter.ParamTargetType.Field:
                case SIP2Parameter.ParamTargetType.Value:
                case SIP2Parameter.ParamTargetType.Output:
                case SIP2Parameter.ParamTargetType.Variable:
                    // A code column's combo holds only the chosen code, so its code is kept.
                    if (comboBoxSourceValueColumn.Enabled && GetSourceColumnType().Equals(SourceColumnType.Code))
                    {
                        targets.Add(GuiUtils.GetItemCodes(comboBoxTargetValue)[0]);
                    }
                    else
                    {
                        targets.Add(GuiUtils.GetSelectedValue(comboBoxTargetValue));
                    }
                    break;
                case SIP2Parameter.ParamTargetType.Sequence:
                    targets.AddRange(GuiUtils.GetItemCodes(comboBoxTargetValue));
                    break;
            }
            AddValues(p.TargetValues, targets, false);

            EnableEditFields(false, false);
            editPending = false;
            FillGrid();
            return true;
        }

        /// <summary>
        /// enable is true while editing: Edit and OK are off then. Otherwise Edit follows whether
        /// the grid has rows.
        /// </summary>
        protected override void EnableButtons(bool enable)
        {
            buttonCreate.Enabled = !enable;
            buttonEdit.Enabled = !enable && dataGridParameters.RowCount > 0;
        }

        /// <summary>
        /// Writes the instance, named after the vendor, and every listed parameter with its source
        /// and target values, recording which DIY type each parameter stands for (a process
        /// parameter is recorded with 0, as FormDIY does). Then builds the
        /// vendor's messages from those cross-references, keyed by DIY type alone as in a
        /// non-DIY build. A failure rolls back what is unsaved, removes an instance left behind,
        /// and returns false.
        /// </summary>
        private bool CreateInstance()
        {
            Sip2Instances instance = new Sip2Instances();
            instance.ConnectionString = localConnectString;
            Sip2Parameters sip2Parameters = new Sip2Parameters();
            sip2Parameters.ConnectionString = localConnectString;
            Sip2ParameterSources sources = new Sip2ParameterSources();
            sources.ConnectionString = localConnectString;
            Sip2ParameterTargets targets = new Sip2ParameterTargets();
            targets.ConnectionString = localConnectString;

            DIYParamXrefs xrefs = new DIYParamXrefs();

            try
            {
                string description = instance.GetDescription(vendorName);
                instance.AddNew();
                instance.Description = description;
                instance.Save();
                int instanceId = instance.InstanceID.Value;

                for (int i = 0; i < parameters.Count; i++)
                {
                    SIP2Parameter p = parameters[i];

                    // Each parameter is saved on its own so its generated id can be read back.
                    sip2Parameters.Clear();
                    sip2Parameters.AddNew();
                    sip2Parameters.InstanceID = instanceId;
                    sip2Parameters.Description = p.Description;
                    sip2Parameters.MessageText = p.Message;
                    sip2Parameters.Type = (int)p.Type;
                    sip2Parameters.SourceType = (int)p.SourceType;
                    sip2Parameters.SourceValueFlag = (int)p.SourceValueFlag;
                    sip2Parameters.OperatorType = (int)p.OperatorType;
                    sip2Parameters.TargetType = (int)p.TargetType;
                    sip2Parameters.Save();
                    int parameterId = sip2Parameters.ParameterID.Value;

                    foreach (SIP2ParameterValue value in p.SourceValues)
                    {
                        sources.AddNew();
                        sources.InstanceID = instanceId;
                        sources.ParameterID = parameterId;
                        sources.Sequence = value.Sequence;
                        sources.Value = value.Value;
                    }
                    foreach (SIP2ParameterValue value in p.TargetValues)
                    {
                        targets.AddNew();
                        targets.InstanceID = instanceId;
                        targets.ParameterID = parameterId;
                        targets.Sequence = value.Sequence;
                        targets.Value = value.Value;
                    }

                    DIYParamXref xref = new DIYParamXref();
                    xref.Key = diyTypes[i];
                    xref.Param = diyTypes[i];
                    xref.Value = parameterId;
                    xrefs.DIYxRefs.Add(xref);
                }
                foreach (string processType in processTypes)
                {
                    DIYParamXref xref = new DIYParamXref();
                    xref.Key = processType;
                    xref.Param = processType;
                    xrefs.DIYxRefs.Add(xref);
                }
                sources.Save();
                targets.Save();

                instance.Commit();
                sip2Parameters.Commit();
                sources.Commit();
                targets.Commit();
                newInstanceId = instanceId;
            }
            catch (Exception exc)
            {
                instance.Rollback();
                sip2Parameters.Rollback();
                sources.Rollback();
                targets.Rollback();
                Logger.WriteErrorLog(errorPath, exc);
                Utils.ShowMessageBox("Could not create the Instance for " + vendorName + " - " + exc.Message);
                return false;
            }

            // The factory logs its own errors.
            Sip2InstanceFactory factory = new Sip2InstanceFactory(errorPath, localConnectString);
            if (!factory.BuildFromVendor(newInstanceId, Application.StartupPath + VENDORFILENAME, vendorName, xrefs, locationCode, false))
            {
                instance.Delete(newInstanceId);
                newInstanceId = 0;
                Utils.ShowMessageBox("Could not build the messages for " + vendorName + ". Please refer to the error log for details.");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Off while an edit is pending (EnableButtons), so the closing handler only has to create
        /// the instance.
        /// </summary>
        private void buttonCreate_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Runs after the base handler, which may have saved a pending edit and set OK. The
        /// instance is created once, on the way out with OK; a failure keeps the form open.
        /// </summary>
        private void FormParameterVendor_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.Cancel || !DialogResult.Equals(DialogResult.OK) || !newInstanceId.Equals(0))
            {
                return;
            }
            if (!CreateInstance())
            {
                e.Cancel = true;
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonCreate = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.textBoxVendor = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // buttonCreate
            // 
            this.buttonCreate.Location = new System.Drawing.Point(362, 496);
            this.buttonCreate.Name = "buttonCreate";
            this.buttonCreate.Size = new System.Drawing.Size(75, 23);
            this.buttonCreate.TabIndex = 16;
            this.buttonCreate.Text = "OK";
            this.buttonCreate.UseVisualStyleBackColor = true;
            this.buttonCreate.Click += new System.EventHandler(this.buttonCreate_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(12, 9);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(41, 13);
            this.label10.TabIndex = 20;
            this.label10.Text = "Vendor";
            // 
            // textBoxVendor
            // 
            this.textBoxVendor.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxVendor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxVendor.Location = new System.Drawing.Point(66, 9);
            this.textBoxVendor.Name = "textBoxVendor";
            this.textBoxVendor.ReadOnly = true;
            this.textBoxVendor.Size = new System.Drawing.Size(387, 13);
            this.textBoxVendor.TabIndex = 19;
            this.textBoxVendor.WordWrap = false;
            // 
            // FormParameterVendor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(894, 531);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.textBoxVendor);
            this.Controls.Add(this.buttonCreate);
            this.Name = "FormParameterVendor";
            this.Text = "New Instance from Vendor";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormParameterVendor_FormClosing);
            this.Controls.SetChildIndex(this.buttonCreate, 0);
            this.Controls.SetChildIndex(this.textBoxVendor, 0);
            this.Controls.SetChildIndex(this.label10, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
