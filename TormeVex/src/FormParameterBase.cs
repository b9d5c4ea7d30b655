/*
 * Lets a user browse a grid of SIP2 parameters and edit one through chained combo boxes, while
 * derived forms fill the grid and load and save records through the virtual OnEdit, OnSave and
 * EnableButtons hooks. Each selection rebuilds the next list: parameter type sets source types,
 * source type sets source values and target types, a source table sets its columns, a source
 * column narrows target types, and target type sets operators and the target value input.
 * EnableEditFields switches between browsing and editing, and editPending makes closing ask about
 * saving. loadingOrEditing silences only the type and target type handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Talratix.Business;
using Talratix.Configuration;
using Talratix.Data.Core;
using Talratix.DIYParamsToSIP2;
using Talratix.Forms;
using Talratix.Logging;
using Talratix.SIP2;
using Talratix.SIP2.Parameters;
using DatabaseTable = Talratix.SIP2.Parameters.SIP2LoadClass.DatabaseTable;


namespace TormeVex
{
    public partial class FormParameterBase : Form
    {
        /// <summary>
        /// Starts with a backslash because it is appended directly to Application.StartupPath; the
        /// F1 handler strips the backslash again when naming the file in its error message, so the
        /// message shows SIP2Help.chm.
        /// </summary>
        private const string HELPFILE = "\\SIP2Help.chm";

        /// <summary>
        /// Connection used for the SIP2 master message and field queries in FillComboIncoming, and
        /// passed with libConnectString to Common.BuildCodeList when target codes are listed.
        /// </summary>
        protected string localConnectString;
        /// <summary>
        /// Second connection string; in this class it is only passed on to Common.BuildCodeList.
        /// </summary>
        protected string libConnectString;
        /// <summary>
        /// Folder handed to Logger.WriteErrorLog and to the FormTableColumn and FormTargetList
        /// dialogs.
        /// </summary>
        protected string errorPath;
        /// <summary>
        /// Set by the instance-id constructor; the vendor-name constructor leaves it at 0.
        /// </summary>
        protected int instanceId;
        /// <summary>
        /// Set only by the vendor-name constructor; the other constructors leave it empty.
        /// </summary>
        protected string vendorName;
        protected Sip2Parameters parameter;
        /// <summary>
        /// True while an edit is open and not yet saved or cancelled. Nothing in this class sets it
        /// to true; it is read by buttonOK_Click, the grid double-click handlers and FormClosing,
        /// and cleared by OnCancelEdit.
        /// </summary>
        protected bool editPending;
        protected int editParameterId;
        /// <summary>
        /// Topic passed to Help.ShowHelp when F1 is pressed; only the parameterless constructor
        /// assigns it, to an empty string, and the other constructors leave it at its default.
        /// </summary>
        protected string helpTopic;

        // used to suppress combo change
        protected bool loadingOrEditing;

        /// <summary>
        /// Builds the controls but does not call Init, so every combo list stays empty, and
        /// KeyPreview keeps its default of false, so key presses go to the focused control without
        /// the form seeing them first.
        /// </summary>
        public FormParameterBase()
        {
            InitializeComponent();
            this.localConnectString = string.Empty;
            this.libConnectString = string.Empty;
            this.errorPath = string.Empty;
            this.instanceId = 0;
            this.vendorName = string.Empty;
            this.editParameterId = 0;
            this.editPending = false;
            this.helpTopic = string.Empty;
        }

        /// <summary>
        /// All three strings are trimmed, so a null argument throws a NullReferenceException before
        /// the form is filled. Init runs after InitializeComponent because it fills the combos the
        /// designer creates, and KeyPreview lets the form handle F1 before the focused control
        /// does.
        /// </summary>
        public FormParameterBase(string localConnectString, string libConnectString, string errorPath, int instanceId)
        {
            InitializeComponent();
            this.localConnectString = localConnectString.Trim();
            this.libConnectString = libConnectString.Trim();
            this.errorPath = errorPath.Trim();
            this.instanceId = instanceId;
            this.vendorName = string.Empty;
            this.editParameterId = 0;
            this.editPending = false;
            Init();
            this.KeyPreview = true;
        }

        /// <summary>
        /// Same setup as the instance-id constructor, keyed by vendor name instead with instanceId
        /// left at 0; vendorName is stored as given, without trimming.
        /// </summary>
        public FormParameterBase(string localConnectString, string libConnectString, string errorPath, string vendorName)
        {
            InitializeComponent();
            this.localConnectString = localConnectString.Trim();
            this.libConnectString = libConnectString.Trim();
            this.errorPath = errorPath.Trim();
            this.instanceId = 0;
            this.vendorName = vendorName;
            this.editParameterId = 0;
            this.editPending = false;
            Init();
            this.KeyPreview = true;
        }

        /// <summary>
        /// Called from EnableEditFields with the editing state. The base body is empty; buttons the
        /// base never toggles, such as buttonEdit, can be switched in an override.
        /// </summary>
        protected virtual void EnableButtons(bool enable)
        {
           
        }

        /// <summary>
        /// Appends a grid column in call order. Check box columns are created editable so a user
        /// can tick them in the grid, while text columns are read-only so text values change only
        /// through the edit fields below the grid.
        /// </summary>
        protected void AddColumn(string name, string header, bool checkBox, bool visible)
        {
            DataGridViewColumn newColumn = null;
            if (checkBox)
            {
                newColumn = new DataGridViewCheckBoxColumn(false);
                newColumn.ReadOnly = false;
            }
            else
            {
                newColumn = new DataGridViewColumn(new DataGridViewTextBoxCell());
                newColumn.ReadOnly = true;
            }
            newColumn.Name = name;
            newColumn.HeaderText = header;
            newColumn.Visible = visible;
            dataGridParameters.Columns.Add(newColumn);
        }

        /// <summary>
        /// Switches between browsing and editing: enable=true locks the grid, OK and Cancel and
        /// unlocks Apply, Cancel Edit and the field group; enable=false does the reverse and
        /// empties every field. groupBox2 and groupBox3 are set enabled in both cases because they
        /// sit inside groupBox1, whose state governs them; OnSourceTypeChange and the operator
        /// handler disable them on their own.
        /// </summary>
        protected void EnableEditFields(bool enable, bool isNew)
        {
            buttonCancel.Enabled = !enable;
            buttonOK.Enabled = !enable;
            dataGridParameters.Enabled = !enable;
            EnableButtons(enable);
            buttonApply.Enabled = enable;
            buttonCancelEdit.Enabled = enable;

            groupBox1.Enabled = enable;
            textBoxDescription.Enabled = enable;
            textBoxMessageText.Enabled = enable;
            groupBox2.Enabled = true;
            groupBox3.Enabled = true;

            // cant alter these once we have saved as new
            if (isNew)
            {
                comboBoxType.Enabled = true;
            }
            else
            {
                comboBoxType.Enabled = false;
            }

             // Fields are emptied only when leaving edit mode. Each combo that may have been
             // switched to Simple or DropDown style for typed text is set back to DropDownList
             // before its index is reset, so the next edit starts from pick lists.
             if(!enable)
             {                 
                 textBoxDescription.Text = "";
                 textBoxMessageText.Text = "";
                 comboBoxType.SelectedIndex = -1;
                 comboBoxSourceType.SelectedIndex = -1;
                 comboBoxSourceValue.DropDownStyle = ComboBoxStyle.DropDownList;
                 comboBoxSourceValue.SelectedIndex = -1;
                 comboBoxSourceValueColumn.DropDownStyle = ComboBoxStyle.DropDownList;
                 comboBoxSourceValueColumn.SelectedIndex = -1;
                 comboBoxTargetType.SelectedIndex = -1;
                 comboBoxOperatorType.SelectedIndex = -1;
                 comboBoxSourceFlag.SelectedIndex = -1;
                 comboBoxTargetValue.DropDownStyle = ComboBoxStyle.DropDownList;
                 comboBoxTargetValue.SelectedIndex = -1;
                 comboBoxTargetValueColumn.DropDownStyle = ComboBoxStyle.DropDownList;
                 comboBoxTargetValueColumn.SelectedIndex = -1;
             }     
        }

        /// <summary>
        /// Returns the code-to-description list used by the Special dialogs. The table and column
        /// come from the Source combos, not the target ones: the source value item holds a
        /// DatabaseTable number, cast back here, and the column is the selected item value.
        /// OnSpecial passes loginLocation false for FixedValue targets and true for Incomnig
        /// targets.
        /// </summary>
        protected Dictionary<string, string> GetTargetValueCodes(bool loginLocation)
        {
            DatabaseTable databaseTable = (DatabaseTable)GuiUtils.GetSelectedValueInt(comboBoxSourceValue);
            String columnName = GuiUtils.GetSelectedValue(comboBoxSourceValueColumn);
            return Common.BuildCodeList(databaseTable, columnName, localConnectString, libConnectString, loginLocation);
        }

        /// <summary>
        /// Checks every rule before reporting, collecting all failures into one message box instead
        /// of stopping at the first, and returns false when any rule failed. Messages after the
        /// first start with a newline so each shows on its own line.
        /// </summary>
        protected bool IsValid()
        {
            bool valid = true;
            StringBuilder message = new StringBuilder();
            if (String.IsNullOrEmpty(textBoxDescription.Text))
            {
                message.Append("A Description must be entered");
                valid = false;
            }

            // if(FFS Incoming message and IGNORE) or not FFS incomiong message
            SIP2Parameter.ParamSourceType sourceType = (SIP2Parameter.ParamSourceType)GuiUtils.GetSelectedValueInt(this.comboBoxSourceType);
            SIP2Parameter.ParameterType parameterType = (SIP2Parameter.ParameterType)GuiUtils.GetSelectedValueInt(this.comboBoxType);
            // A message text is required unless the parameter is FFS_Incoming with a source other
            // than Ignore. For example FFS with any source needs it, FFS_Incoming with Ignore
            // needs it, and FFS_Incoming with Calculated does not.
            if ((parameterType.Equals(SIP2Parameter.ParameterType.FFS_Incoming) && sourceType.Equals(SIP2Parameter.ParamSourceType.Ignore)) || !parameterType.Equals(SIP2Parameter.ParameterType.FFS_Incoming))
            {
                if (String.IsNullOrEmpty(textBoxMessageText.Text))
                {
                    message.Append("\nA Message must be entered");
                    valid = false;
                }
            }

            // An Talratix source needs both table and column. Ignore needs nothing. Every other
            // source needs only a value.
            switch (sourceType)
            {
                case (SIP2Parameter.ParamSourceType.Talratix):
                   if (String.IsNullOrEmpty(GuiUtils.GetSelectedValue(comboBoxSourceValue)) || String.IsNullOrEmpty(GuiUtils.GetSelectedValue(comboBoxSourceValueColumn)))
                    {
                       message.Append("\nThe Source Value and Source Column must be set");
                       valid = false;
                    }
                    break;
                case (SIP2Parameter.ParamSourceType.Ignore):
                    break;
                default:
                       if (String.IsNullOrEmpty(GuiUtils.GetSelectedValue(comboBoxSourceValue)))
                       {
                          message.Append("\nThe Source Value must be set");
                          valid = false;
                       }
                       break;
    
            }

            // Target rules are skipped for FFS_Incoming because OnSourceTypeChange empties and
            // disables the whole target group for that type, leaving nothing to select.
            if (!parameterType.Equals(SIP2Parameter.ParameterType.FFS_Incoming))
            {
                SIP2Parameter.ParamTargetType targetType = (SIP2Parameter.ParamTargetType)GuiUtils.GetSelectedValueInt(comboBoxTargetType);
                switch (targetType)
                {
                    case (SIP2Parameter.ParamTargetType.FixedValue):
                        // Only the codes in the list are stored, so text typed without one is not
                        // a value.
                        if (comboBoxTargetValue.Items.Count.Equals(0))
                        {
                            message.Append("\nThe Target Value(s) must be set");
                            valid = false;
                        }
                        break;
                    case (SIP2Parameter.ParamTargetType.Talratix):
                        // The column is checked by the combo's Text rather than by a selected item
                        // value, so any column name showing in the combo passes, whether picked
                        // from the list or set from the names FormTableColumn returns in
                        // OnSpecial.
                        if (String.IsNullOrEmpty(GuiUtils.GetSelectedValue(comboBoxTargetValue)) || String.IsNullOrEmpty(this.comboBoxTargetValueColumn.Text))
                        {
                            message.Append("\nThe Target Value and Source Column must be set");
                            valid = false;
                        }
                        break;
                    default:
                        if (String.IsNullOrEmpty(GuiUtils.GetSelectedValue(comboBoxTargetValue)))
                        {
                            message.Append("\nThe Target Value must be set");
                            valid = false;
                        }
                        break;
                }

                // GetSelectedValueInt is compared with -1 to tell that no operator is selected.
                if (GuiUtils.GetSelectedValueInt(this.comboBoxOperatorType).Equals(-1))
                {
                    message.Append("\nThe Operator must be set");
                    valid = false;
                }

            }

            if (!valid)
            {
                Utils.ShowMessageBox(message.ToString());
            }
            return valid;
        }

        /// <summary>
        /// Returns the type of the selected source column, be it a code or a regular value set
        /// </summary>
        protected SourceColumnType GetSourceColumnType()
        {
            // The table id is cast back to the DatabaseTable it was added from; the column name is
            // the selected item, which was added with the same name as both value and text.
            String columnName = GuiUtils.GetSelectedValue(comboBoxSourceValueColumn);
            DatabaseTable table = (DatabaseTable)GuiUtils.GetSelectedValueInt(comboBoxSourceValue);
            return GetColumnType(table, columnName);
        }

        private void Init()
        {
            // Only the Type and Target Type handlers are suppressed while the lists are filled.
            // Setting the Source Type index below still runs OnSourceTypeChange, which fills the
            // source values and target types for the first entry; the target types are then
            // cleared and listed in full once.
            loadingOrEditing = true;

            // FFR is selected while the type handler is silenced, so PopulateSourceTypeCombo does
            // not run yet and the source types keep the five-entry list below, Ignore included,
            // until the user changes the parameter type.
            GuiUtils.AddToCombo(comboBoxType, (int)SIP2Parameter.ParameterType.FFR, SIP2Parameter.ParameterType.FFR.ToString());
            GuiUtils.AddToCombo(comboBoxType, (int)SIP2Parameter.ParameterType.FFS, SIP2Parameter.ParameterType.FFS.ToString());
            GuiUtils.AddToCombo(comboBoxType, (int)SIP2Parameter.ParameterType.FFS_Incoming, SIP2Parameter.ParameterType.FFS_Incoming.ToString());
            comboBoxType.SelectedIndex = 0;  

            GuiUtils.AddToCombo(comboBoxSourceType, (int)SIP2Parameter.ParamSourceType.Calculated, SIP2Parameter.ParamSourceType.Calculated.ToString());
            GuiUtils.AddToCombo(comboBoxSourceType, (int)SIP2Parameter.ParamSourceType.SetValue, SIP2Parameter.ParamSourceType.SetValue.ToString());
            GuiUtils.AddToCombo(comboBoxSourceType, (int)SIP2Parameter.ParamSourceType.Talratix, SIP2Parameter.ParamSourceType.Talratix.ToString());
            GuiUtils.AddToCombo(comboBoxSourceType, (int)SIP2Parameter.ParamSourceType.Incoming, SIP2Parameter.ParamSourceType.Incoming.ToString());
            GuiUtils.AddToCombo(comboBoxSourceType, (int)SIP2Parameter.ParamSourceType.Ignore, SIP2Parameter.ParamSourceType.Ignore.ToString());
            comboBoxSourceType.SelectedIndex = 0;

            // Index 0, Talratix, is selected with the target type handler silenced, and the same
            // held for the selection FillTargetTypeCombo made during the source cascade, so no
            // operator or target value list is filled at start-up.
            comboBoxTargetType.Items.Clear();
            GuiUtils.AddToCombo(comboBoxTargetType, (int)SIP2Parameter.ParamTargetType.Talratix, SIP2Parameter.ParamTargetType.Talratix.ToString());
            GuiUtils.AddToCombo(comboBoxTargetType, (int)SIP2Parameter.ParamTargetType.Calculated, SIP2Parameter.ParamTargetType.Calculated.ToString());
            GuiUtils.AddToCombo(comboBoxTargetType, (int)SIP2Parameter.ParamTargetType.CalculatedDesc, SIP2Parameter.ParamTargetType.CalculatedDesc.ToString());
            GuiUtils.AddToCombo(comboBoxTargetType, (int)SIP2Parameter.ParamTargetType.Zero, SIP2Parameter.ParamTargetType.Zero.ToString());
            GuiUtils.AddToCombo(comboBoxTargetType, (int)SIP2Parameter.ParamTargetType.FixedValue, SIP2Parameter.ParamTargetType.FixedValue.ToString());
            GuiUtils.AddToCombo(comboBoxTargetType, (int)SIP2Parameter.ParamTargetType.Incomnig, SIP2Parameter.ParamTargetType.Incomnig.ToString());
            comboBoxTargetType.SelectedIndex = 0;

            // The null-value flag lists Null and Empty with nothing selected;
            // PopulateSourceTypeCombo and the FFS_Incoming branch of OnSourceTypeChange later set
            // it to Empty, and an Ignore source clears it.
            GuiUtils.AddToCombo(comboBoxSourceFlag, (int)SIP2Parameter.ParamSourceValueEmptyOrNull.Null, SIP2Parameter.ParamSourceValueEmptyOrNull.Null.ToString());
            GuiUtils.AddToCombo(comboBoxSourceFlag, (int)SIP2Parameter.ParamSourceValueEmptyOrNull.Empty, SIP2Parameter.ParamSourceValueEmptyOrNull.Empty.ToString());

            loadingOrEditing = false;
        }

        /// <summary>
        /// Rebuilds the source types for a parameter type and picks a default: FFS_Incoming lists
        /// Ignore first and selects it, while FFS and FFR omit Ignore and select Calculated.
        /// Selecting through SetComboValue fires the source type handler, which is never silenced,
        /// so the source values and the target side are rebuilt at once. A type outside these three
        /// leaves the list empty.
        /// </summary>
        private void PopulateSourceTypeCombo(SIP2Parameter.ParameterType type)
        {
            this.comboBoxSourceType.Items.Clear();
            switch (type)
            {
                case (SIP2Parameter.ParameterType.FFS_Incoming):
                      GuiUtils.AddToCombo(this.comboBoxSourceType, (int)SIP2Parameter.ParamSourceType.Ignore, SIP2Parameter.ParamSourceType.Ignore.ToString());
                      GuiUtils.AddToCombo(this.comboBoxSourceType, (int)SIP2Parameter.ParamSourceType.Calculated, SIP2Parameter.ParamSourceType.Calculated.ToString());
                      GuiUtils.AddToCombo(this.comboBoxSourceType, (int)SIP2Parameter.ParamSourceType.SetValue, SIP2Parameter.ParamSourceType.SetValue.ToString());
                      GuiUtils.AddToCombo(this.comboBoxSourceType, (int)SIP2Parameter.ParamSourceType.Talratix, SIP2Parameter.ParamSourceType.Talratix.ToString());
                      GuiUtils.AddToCombo(this.comboBoxSourceType, (int)SIP2Parameter.ParamSourceType.Incoming, SIP2Parameter.ParamSourceType.Incoming.ToString());
                      GuiUtils.SetComboValue(this.comboBoxSourceType, ((int)SIP2Parameter.ParamSourceType.Ignore).ToString());
                      GuiUtils.SetComboValue(this.comboBoxSourceFlag, ((int)SIP2Parameter.ParamSourceValueEmptyOrNull.Empty).ToString());
        
                    break;
                case (SIP2Parameter.ParameterType.FFS):
                case (SIP2Parameter.ParameterType.FFR):
                      GuiUtils.AddToCombo(this.comboBoxSourceType, (int)SIP2Parameter.ParamSourceType.Calculated, SIP2Parameter.ParamSourceType.Calculated.ToString());
                      GuiUtils.AddToCombo(this.comboBoxSourceType, (int)SIP2Parameter.ParamSourceType.SetValue, SIP2Parameter.ParamSourceType.SetValue.ToString());
                      GuiUtils.AddToCombo(this.comboBoxSourceType, (int)SIP2Parameter.ParamSourceType.Talratix, SIP2Parameter.ParamSourceType.Talratix.ToString());
                      GuiUtils.AddToCombo(this.comboBoxSourceType, (int)SIP2Parameter.ParamSourceType.Incoming, SIP2Parameter.ParamSourceType.Incoming.ToString());
                      GuiUtils.SetComboValue(this.comboBoxSourceType, ((int)SIP2Parameter.ParamSourceType.Calculated).ToString());
                      GuiUtils.SetComboValue(this.comboBoxSourceFlag, ((int)SIP2Parameter.ParamSourceValueEmptyOrNull.Empty).ToString());
                      break;

            }
        }
        
        private void PopulateTargetTypeCombo(SIP2Parameter.ParamSourceType sourceType)
        {

            this.comboBoxTargetType.Items.Clear();
        
            switch(sourceType)
                {
                    case (SIP2Parameter.ParamSourceType.Talratix):
                    GuiUtils.AddToCombo(this.comboBoxTargetType, (int)SIP2Parameter.ParamTargetType.Calculated, SIP2Parameter.ParamTargetType.Calculated.ToString());
                    GuiUtils.AddToCombo(this.comboBoxTargetType, (int)SIP2Parameter.ParamTargetType.CalculatedDesc, SIP2Parameter.ParamTargetType.CalculatedDesc.ToString());
                    GuiUtils.AddToCombo(this.comboBoxTargetType, (int)SIP2Parameter.ParamTargetType.Zero, SIP2Parameter.ParamTargetType.Zero.ToString());
                    GuiUtils.AddToCombo(this.comboBoxTargetType, (int)SIP2Parameter.ParamTargetType.FixedValue, SIP2Parameter.ParamTargetType.FixedValue.ToString());
                    GuiUtils.AddToCombo(this.comboBoxTargetType, (int)SIP2Parameter.ParamTargetType.Incomnig, SIP2Parameter.ParamTargetType.Incomnig.ToString());
                    this.comboBoxTargetType.SelectedIndex = 0;
                        break;
                    case (SIP2Parameter.ParamSourceType.Ignore):
                    break;
                   default:
                     GuiUtils.AddToCombo(this.comboBoxTargetType, (int)SIP2Parameter.ParamTargetType.Talratix, SIP2Parameter.ParamTargetType.Talratix.ToString());
                     GuiUtils.AddToCombo(this.comboBoxTargetType, (int)SIP2Parameter.ParamTargetType.Calculated, SIP2Parameter.ParamTargetType.Calculated.ToString());
                     GuiUtils.AddToCombo(this.comboBoxTargetType, (int)SIP2Parameter.ParamTargetType.CalculatedDesc, SIP2Parameter.ParamTargetType.CalculatedDesc.ToString());
                     GuiUtils.AddToCombo(this.comboBoxTargetType, (int)SIP2Parameter.ParamTargetType.Zero, SIP2Parameter.ParamTargetType.Zero.ToString());
                     GuiUtils.AddToCombo(this.comboBoxTargetType, (int)SIP2Parameter.ParamTargetType.FixedValue, SIP2Parameter.ParamTargetType.FixedValue.ToString());
                     GuiUtils.AddToCombo(this.comboBoxTargetType, (int)SIP2Parameter.ParamTargetType.Incomnig, SIP2Parameter.ParamTargetType.Incomnig.ToString());
                     this.comboBoxTargetType.SelectedIndex = 0;
                      break;
                }                
        }

        /// <summary>
        /// Called with isNew false by the Edit button and the grid double-clicks, and with true by
        /// buttonNew_Click. The base body is empty, and nothing in this class sets editPending, so
        /// an override is where an edit starts.
        /// </summary>
        protected virtual void OnEdit(bool isNew)
        {

        }

        /// <summary>
        /// Writes the edited parameter and reports success. The base returns false, so without an
        /// override OK never sets DialogResult.OK and answering Yes on close keeps the form open.
        /// </summary>
        protected virtual bool OnSave()
        {
            return false;
        }

        /// <summary>
        /// editPending is cleared after the fields are emptied so FormClosing no longer asks to
        /// save an abandoned edit.
        /// </summary>
        private void OnCancelEdit()
        {
            EnableEditFields(false, false);
            editPending = false;
        }

        /// <summary>
        /// Reads the new parameter type and rebuilds the source type list; only reached when
        /// loadingOrEditing is false.
        /// </summary>
        private void OnTypeChange()
        {
            SIP2Parameter.ParameterType parameterType = (SIP2Parameter.ParameterType)GuiUtils.GetSelectedValueInt(comboBoxType);
            PopulateSourceTypeCombo(parameterType);
        }

        /// <summary>
        /// Drives the source side and then the target side. Both groups are re-enabled first so an
        /// earlier Ignore source or Is operator does not leave them disabled. Each case sets how
        /// the source value is entered: a pick list for Calculated, Talratix and Incoming, typed
        /// text in Simple style for SetValue, and nothing for Ignore. Only Talratix enables the
        /// column combo.
        /// </summary>
        private void OnSourceTypeChange()
        {
            SIP2Parameter.ParamSourceType type = (SIP2Parameter.ParamSourceType)GuiUtils.GetSelectedValueInt(comboBoxSourceType);
            groupBox2.Enabled = true;
            groupBox3.Enabled = true;
    
            switch (type)
            {
                case (SIP2Parameter.ParamSourceType.Calculated):
                        comboBoxSourceValue.Items.Clear();
                        comboBoxSourceValue.DropDownStyle = ComboBoxStyle.DropDownList;
                        comboBoxSourceValue.Enabled = true;
                        // A Calculated source offers a fixed set of 14 PreDefinedActions values,
                        // each stored by its enum number and shown by its enum name.
                        GuiUtils.AddToCombo(this.comboBoxSourceValue, (int)SIP2LoadClass.PreDefinedActions.AB, SIP2LoadClass.PreDefinedActions.AB.ToString());
                        GuiUtils.AddToCombo(this.comboBoxSourceValue, (int)SIP2LoadClass.PreDefinedActions.AF, SIP2LoadClass.PreDefinedActions.AF.ToString());
                        GuiUtils.AddToCombo(this.comboBoxSourceValue, (int)SIP2LoadClass.PreDefinedActions.AH, SIP2LoadClass.PreDefinedActions.AH.ToString());
                        GuiUtils.AddToCombo(this.comboBoxSourceValue, (int)SIP2LoadClass.PreDefinedActions.AO, SIP2LoadClass.PreDefinedActions.AO.ToString());
                        GuiUtils.AddToCombo(this.comboBoxSourceValue, (int)SIP2LoadClass.PreDefinedActions.AS, SIP2LoadClass.PreDefinedActions.AS.ToString());
                        GuiUtils.AddToCombo(this.comboBoxSourceValue, (int)SIP2LoadClass.PreDefinedActions.AT, SIP2LoadClass.PreDefinedActions.AT.ToString());
                        GuiUtils.AddToCombo(this.comboBoxSourceValue, (int)SIP2LoadClass.PreDefinedActions.AZ, SIP2LoadClass.PreDefinedActions.AZ.ToString());
                        GuiUtils.AddToCombo(this.comboBoxSourceValue, (int)SIP2LoadClass.PreDefinedActions.AZ1, SIP2LoadClass.PreDefinedActions.AZ1.ToString());
                        GuiUtils.AddToCombo(this.comboBoxSourceValue, (int)SIP2LoadClass.PreDefinedActions.AZ2, SIP2LoadClass.PreDefinedActions.AZ2.ToString());
                        GuiUtils.AddToCombo(this.comboBoxSourceValue, (int)SIP2LoadClass.PreDefinedActions.BF, SIP2LoadClass.PreDefinedActions.BF.ToString());
                        GuiUtils.AddToCombo(this.comboBoxSourceValue, (int)SIP2LoadClass.PreDefinedActions.BO, SIP2LoadClass.PreDefinedActions.BO.ToString());
                        GuiUtils.AddToCombo(this.comboBoxSourceValue, (int)SIP2LoadClass.PreDefinedActions.BV, SIP2LoadClass.PreDefinedActions.BV.ToString());
                        GuiUtils.AddToCombo(this.comboBoxSourceValue, (int)SIP2LoadClass.PreDefinedActions.CH, SIP2LoadClass.PreDefinedActions.CH.ToString());
                        GuiUtils.AddToCombo(this.comboBoxSourceValue, (int)SIP2LoadClass.PreDefinedActions.CV, SIP2LoadClass.PreDefinedActions.CV.ToString());
    
                        comboBoxSourceValueColumn.Items.Clear();
                        comboBoxSourceValueColumn.DropDownStyle = ComboBoxStyle.DropDownList;
                        comboBoxSourceValueColumn.Enabled = false;
                        break;
                case (SIP2Parameter.ParamSourceType.SetValue):
                        comboBoxSourceValue.Items.Clear();
                        // SetValue leaves the list empty and switches to Simple style so the value
                        // is typed rather than picked.
                        comboBoxSourceValue.DropDownStyle = ComboBoxStyle.Simple;
                        comboBoxSourceValue.Enabled = true;

                        comboBoxSourceValueColumn.Items.Clear();
                        comboBoxSourceValueColumn.DropDownStyle = ComboBoxStyle.DropDownList;
                        comboBoxSourceValueColumn.Enabled = false;
                    break;
                case (SIP2Parameter.ParamSourceType.Talratix):
                        comboBoxSourceValue.Items.Clear();
                        comboBoxSourceValue.DropDownStyle = ComboBoxStyle.DropDownList;
                        comboBoxSourceValue.Enabled = true;
                        // The five tables are stored by DatabaseTable number; picking one fires
                        // OnSourceValueChange, which fills the column combo enabled below.
                        GuiUtils.AddToCombo(this.comboBoxSourceValue, (int)SIP2LoadClass.DatabaseTable.Borrower, SIP2LoadClass.DatabaseTable.Borrower.ToString());
                        GuiUtils.AddToCombo(this.comboBoxSourceValue, (int)SIP2LoadClass.DatabaseTable.Financialtransaction, SIP2LoadClass.DatabaseTable.Financialtransaction.ToString());
                        GuiUtils.AddToCombo(this.comboBoxSourceValue, (int)SIP2LoadClass.DatabaseTable.Item, SIP2LoadClass.DatabaseTable.Item.ToString());
                        GuiUtils.AddToCombo(this.comboBoxSourceValue, (int)SIP2LoadClass.DatabaseTable.Reservationstockitemview, SIP2LoadClass.DatabaseTable.Reservationstockitemview.ToString());
                        GuiUtils.AddToCombo(this.comboBoxSourceValue, (int)SIP2LoadClass.DatabaseTable.Stockitem, SIP2LoadClass.DatabaseTable.Stockitem.ToString());

                        comboBoxSourceValueColumn.Items.Clear();
                        comboBoxSourceValueColumn.DropDownStyle = ComboBoxStyle.DropDownList;
                        comboBoxSourceValueColumn.Enabled = true;
                        break;

                case (SIP2Parameter.ParamSourceType.Incoming):
                        // Incoming field names depend on the parameter type, so the type combo is
                        // read here; FillComboIncoming clears and refills the value list itself.
                        SIP2Parameter.ParameterType parameterType = (SIP2Parameter.ParameterType)GuiUtils.GetSelectedValueInt(this.comboBoxType);
                        FillComboIncoming(parameterType);
                        comboBoxSourceValue.DropDownStyle = ComboBoxStyle.DropDownList;
                        comboBoxSourceValue.Enabled = true;
                        
                        comboBoxSourceValueColumn.Items.Clear();
                        comboBoxSourceValueColumn.DropDownStyle = ComboBoxStyle.DropDownList;
                        comboBoxSourceValueColumn.Enabled = false;
                    break;
                case (SIP2Parameter.ParamSourceType.Ignore):
                    // IsValid asks nothing of an Ignore source, so the target group is disabled,
                    // the null-value flag cleared and both value combos emptied and disabled.
                    this.groupBox3.Enabled = false;
                    this.comboBoxSourceFlag.SelectedIndex = -1;               
                    comboBoxSourceValue.Items.Clear();
                    comboBoxSourceValue.DropDownStyle = ComboBoxStyle.DropDownList;
                    comboBoxSourceValue.Enabled = false;

                    comboBoxSourceValueColumn.Items.Clear();
                    comboBoxSourceValueColumn.DropDownStyle = ComboBoxStyle.DropDownList;
                    comboBoxSourceValueColumn.Enabled = false;
                    break;
                default:
                     comboBoxSourceValue.Items.Clear();
                     comboBoxSourceValue.DropDownStyle = ComboBoxStyle.DropDownList;
                     comboBoxSourceValue.Enabled = false;
                     comboBoxSourceValueColumn.Items.Clear();
                     comboBoxSourceValueColumn.DropDownStyle = ComboBoxStyle.DropDownList;
                     comboBoxSourceValueColumn.Enabled = false;
                    break;
            }

            // if FFS Incoming must be to Ignore
            SIP2Parameter.ParameterType parameterType2 = (SIP2Parameter.ParameterType)GuiUtils.GetSelectedValueInt(comboBoxType);
            // Checked after the switch so it overrides every source case: the flag is fixed to
            // Empty and locked, the target type, operator and value lists are emptied and
            // disabled, and the method returns before FillTargetTypeCombo, so no target type can
            // be chosen. IsValid skips the target rules for this type.
            if (parameterType2.Equals(SIP2Parameter.ParameterType.FFS_Incoming))
            {
                 GuiUtils.SetComboValue(this.comboBoxSourceFlag, ((int)SIP2Parameter.ParamSourceValueEmptyOrNull.Empty).ToString());
                 comboBoxSourceFlag.Enabled = false;
                 comboBoxTargetType.Items.Clear();
                 comboBoxOperatorType.Items.Clear();
                 comboBoxTargetValue.Items.Clear();
                 comboBoxTargetValue.DropDownStyle = ComboBoxStyle.DropDownList;
                 comboBoxTargetValue.Enabled = false;
                 comboBoxTargetValueColumn.Items.Clear();
                 comboBoxTargetValueColumn.DropDownStyle = ComboBoxStyle.DropDownList;
                 comboBoxTargetValueColumn.Enabled = false;
                 this.groupBox3.Enabled = false;
                 return;
            }
            // No column is chosen yet, so All is passed, giving the widest target type list for
            // this source type; OnSourceValueColumnChange narrows it once a column is picked.
            FillTargetTypeCombo(SourceColumnType.All, type);

        }

        /// <summary>
        /// Runs on every source value selection, including those caused by OnSourceTypeChange
        /// refilling the list; for other source types the column combo stays as OnSourceTypeChange
        /// left it.
        /// </summary>
        private void OnSourceValueChange()
        {
            SIP2Parameter.ParamSourceType sourceType = (SIP2Parameter.ParamSourceType)GuiUtils.GetSelectedValueInt(comboBoxSourceType);
            // Only an Talratix source has a table whose columns can be listed. The value id is a
            // DatabaseTable.
            if (sourceType == SIP2Parameter.ParamSourceType.Talratix)
            {
                DatabaseTable table = (DatabaseTable)GuiUtils.GetSelectedValueInt(comboBoxSourceValue);
                FillComboColumns(comboBoxSourceValueColumn, table);
            }
        }

        /// <summary>
        /// Narrows the target types to those fitting the chosen source column's type; for example a
        /// DateTime column leaves only Calculated and a code column leaves FixedValue and Incomnig.
        /// Selecting the first entry then cascades into OnTargetTypeChange.
        /// </summary>
        private void OnSourceValueColumnChange()
        {
            SIP2Parameter.ParamSourceType sourceType = (SIP2Parameter.ParamSourceType)GuiUtils.GetSelectedValueInt(comboBoxSourceType);
            SourceColumnType columnType = GetSourceColumnType();
            FillTargetTypeCombo(columnType, sourceType);
        }

        /// <summary>
        /// Opens a picker chosen by target type and writes its result back into the target combos;
        /// a cancelled dialog leaves them unchanged, and each dialog is disposed on both paths.
        /// Only Talratix, FixedValue, Incomnig and Calculated targets do anything here.
        /// </summary>
        private void OnSpecial()
        {
            SIP2Parameter.ParamTargetType targetType = (SIP2Parameter.ParamTargetType)GuiUtils.GetSelectedValueInt(comboBoxTargetType);
            if (targetType == SIP2Parameter.ParamTargetType.Talratix)
            {
                List<string> values= new List<string>();
                // The current column names become the dialog's starting selection: every item when
                // the combo is a pick list, otherwise its text if any.
                if (comboBoxTargetValueColumn.DropDownStyle == ComboBoxStyle.DropDownList)
                {
                    foreach (object o in comboBoxTargetValueColumn.Items)
                    {
                        values.Add(Convert.ToString(o));
                    }
                }
                else
                {
                    String str = comboBoxTargetValueColumn.Text;
                    if (!String.IsNullOrEmpty(str))
                    {
                        values.Add(str);
                    }
                }

                // Show the edit list of codes
                DatabaseTable table = (DatabaseTable)GuiUtils.GetSelectedValueInt(comboBoxTargetValue);
                List <string> fieldNames = GetColumnNames(table, SourceColumnType.All);
                FormTableColumn dlg = new FormTableColumn(errorPath, values, fieldNames, table.ToString());

                // Update the combo with the returned codes
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    values = dlg.Values;
                    // The returned names replace the column items entirely, each as both value and
                    // text, and the first is selected so the combo's Text is non-empty when
                    // IsValid checks it.
                    this.comboBoxTargetValueColumn.Items.Clear();
                    foreach (String value in values)
                    {
                        GuiUtils.AddToCombo(this.comboBoxTargetValueColumn, value, value);
                    }
                    if (comboBoxTargetValueColumn.Items.Count > 0)
                    {
                        comboBoxTargetValueColumn.SelectedIndex = 0;
                    }
                }
                dlg.Dispose();
                return;
            }
            // target type is code
            if (targetType == SIP2Parameter.ParamTargetType.FixedValue)
            {
                // The codes available are built from the source table and column, and the starting
                // selection is the codes stored as the target combo's item values.
                Dictionary<string, string> codes = GetTargetValueCodes(false);
                List <string> selectedCodes = GuiUtils.GetItemCodes(comboBoxTargetValue);

                // Show the edit list of codes
                FormTargetList dlg = new FormTargetList(this.errorPath, codes, selectedCodes, false);

                // Update the combo with the returned codes
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    selectedCodes = dlg.SelectedCodes;
                    // Items are rebuilt only from returned codes present in the code list, each
                    // shown by its description, and codes missing from the list are dropped. For
                    // example with codes A=Adult and J=Junior and a returned selection of A and X,
                    // the combo holds one item, A shown as Adult, which is selected.
                    this.comboBoxTargetValue.Items.Clear();
                    foreach (String code in selectedCodes)
                    {
                        if (codes.ContainsKey(code))
                        {
                            GuiUtils.AddToCombo(this.comboBoxTargetValue, code, codes[code]);
                        }
                    }
                    if (comboBoxTargetValue.Items.Count > 0)
                    {
                        comboBoxTargetValue.SelectedIndex = 0;
                    }
                }
                dlg.Dispose();
                return;
            }

            // Target type is Login code, we only allow one code from the list of valid locations
            if (targetType == SIP2Parameter.ParamTargetType.Incomnig)
            {
                // Same flow as FixedValue, except the code list is built with loginLocation true
                // and the dialog's last argument is true.
                Dictionary<string, string> codes = GetTargetValueCodes(true);
                List<string> selectedCodes = GuiUtils.GetItemCodes(comboBoxTargetValue);

                // Show the edit list of codes
                FormTargetList dlg = new FormTargetList(this.errorPath, codes, selectedCodes, true);

                // Update the combo with the returned code
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    selectedCodes = dlg.SelectedCodes;
                    this.comboBoxTargetValue.Items.Clear();
                    // Only a single returned code is kept; none or several leave no items and pass
                    // an empty string to SetComboValue. For example a return of A gives item A
                    // selected, while A and B give an empty list.
                    if (selectedCodes.Count.Equals(1))
                    {
                        foreach (String code in selectedCodes)
                        {
                            if (codes.ContainsKey(code))
                            {
                                GuiUtils.AddToCombo(this.comboBoxTargetValue, code, codes[code]);
                            }
                        }
                        if (comboBoxTargetValue.Items.Count > 0)
                        {
                            comboBoxTargetValue.SelectedIndex = 0;
                        }
                    }
                    else
                    {
                        GuiUtils.SetComboValue(comboBoxTargetValue, String.Empty);
                    }

                    if (comboBoxTargetValue.Items.Count > 0)
                    {
                        comboBoxTargetValue.SelectedIndex = 0;
                    }
                }
                dlg.Dispose();
                return;
            }

            // Target type is Calculatred, show a list of calcualted datetime values, not using a datatbase as the SIP2 PARAMS PDF does not define them
            if (targetType == SIP2Parameter.ParamTargetType.Calculated)
            {
                // The only calculated value offered is DateNow, as both code and description, and
                // it starts ticked only when it is already the combo's value.
                Dictionary<string, string> codes = new Dictionary<string, string>();
                codes.Add("DateNow", "DateNow");
                List<string> selectedCodes = new List<string>();

                // must be current value
                if (GuiUtils.GetSelectedValue(this.comboBoxTargetValue).Equals("DateNow"))
                {
                    selectedCodes.Add("DateNow");
                }

                // Show the edit list of codes
                FormTargetList dlg = new FormTargetList(this.errorPath, codes, selectedCodes, true);

                // Update the combo with the returned code
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    selectedCodes = dlg.SelectedCodes;
                    this.comboBoxTargetValue.Items.Clear();
                    // After the items are cleared, one selected entry sets the value to DateNow
                    // through SetComboValue and none sets an empty string; no item is added to the
                    // list.
                    if (selectedCodes.Count.Equals(1))
                    {
                        GuiUtils.SetComboValue(comboBoxTargetValue, "DateNow");                     
                    }
                    else
                    {
                        GuiUtils.SetComboValue(comboBoxTargetValue, String.Empty);
                    }
                    // On OK the dialog is disposed and the method returns here; after a cancel it
                    // is disposed below the if.
                    dlg.Dispose();
                    return;
                } 
                dlg.Dispose();
            }
        }

        /// <summary>
        /// Rebuilds the operators first, then sets how the target value is entered. Special is
        /// disabled and re-enabled only for Calculated, FixedValue, and Incomnig when the source
        /// column is a code column; Talratix, CalculatedDesc and Zero leave it off. Talratix gets a
        /// table list plus column combo, Calculated, CalculatedDesc, Zero and Incomnig take typed
        /// text, and FixedValue uses DropDown style.
        /// </summary>
        private void OnTargetTypeChange()
        {
            SIP2Parameter.ParamTargetType type = (SIP2Parameter.ParamTargetType)GuiUtils.GetSelectedValueInt(comboBoxTargetType);
            FillComboOperator(type);
            buttonSpecial.Enabled = false;

            switch (type)
            {
                case (SIP2Parameter.ParamTargetType.Talratix):
                        comboBoxTargetValue.Items.Clear();
                        comboBoxTargetValue.DropDownStyle = ComboBoxStyle.DropDownList;
                        comboBoxTargetValue.Enabled = true;
                        // Same five tables as the source side; picking one fires
                        // OnTargetValueChange, which lists that table's columns.
                        GuiUtils.AddToCombo(this.comboBoxTargetValue, (int)SIP2LoadClass.DatabaseTable.Borrower, SIP2LoadClass.DatabaseTable.Borrower.ToString());
                        GuiUtils.AddToCombo(this.comboBoxTargetValue, (int)SIP2LoadClass.DatabaseTable.Financialtransaction, SIP2LoadClass.DatabaseTable.Financialtransaction.ToString());
                        GuiUtils.AddToCombo(this.comboBoxTargetValue, (int)SIP2LoadClass.DatabaseTable.Item, SIP2LoadClass.DatabaseTable.Item.ToString());
                        GuiUtils.AddToCombo(this.comboBoxTargetValue, (int)SIP2LoadClass.DatabaseTable.Reservationstockitemview, SIP2LoadClass.DatabaseTable.Reservationstockitemview.ToString());
                        GuiUtils.AddToCombo(this.comboBoxTargetValue, (int)SIP2LoadClass.DatabaseTable.Stockitem, SIP2LoadClass.DatabaseTable.Stockitem.ToString());

                        comboBoxTargetValueColumn.Items.Clear();
                        comboBoxTargetValueColumn.DropDownStyle = ComboBoxStyle.DropDownList;
                        comboBoxTargetValueColumn.Enabled = true;
                    break;

                case (SIP2Parameter.ParamTargetType.Calculated):
                        comboBoxTargetValue.Items.Clear();
                        comboBoxTargetValue.DropDownStyle = ComboBoxStyle.Simple;
                        comboBoxTargetValue.Enabled = true;
                        // Enabling Special lets the user pick DateNow through OnSpecial.
                        buttonSpecial.Enabled = true;

                        comboBoxTargetValueColumn.Items.Clear();
                        comboBoxTargetValueColumn.DropDownStyle = ComboBoxStyle.DropDownList;
                        comboBoxTargetValueColumn.Enabled = false;
                    break;
                case (SIP2Parameter.ParamTargetType.CalculatedDesc):

                        comboBoxTargetValue.Items.Clear();
                        comboBoxTargetValue.DropDownStyle = ComboBoxStyle.Simple;
                        comboBoxTargetValue.Enabled = true;

                        comboBoxTargetValueColumn.Items.Clear();
                        comboBoxTargetValueColumn.DropDownStyle = ComboBoxStyle.DropDownList;
                        comboBoxTargetValueColumn.Enabled = false;
                    break;
                case (SIP2Parameter.ParamTargetType.Zero):
                        comboBoxTargetValue.Items.Clear();
                        comboBoxTargetValue.DropDownStyle = ComboBoxStyle.Simple;
                        comboBoxTargetValue.Enabled = true;

                        comboBoxTargetValueColumn.Items.Clear();
                        comboBoxTargetValueColumn.DropDownStyle = ComboBoxStyle.DropDownList;
                        comboBoxTargetValueColumn.Enabled = false;

                        break;
                case (SIP2Parameter.ParamTargetType.FixedValue):
                        comboBoxTargetValue.Items.Clear();
                        // DropDown style shows editable text over the list; IsValid counts only
                        // the items, which OnSpecial adds from the chosen codes.
                        comboBoxTargetValue.DropDownStyle = ComboBoxStyle.DropDown;
                        comboBoxTargetValue.Enabled = true;

                        comboBoxTargetValueColumn.Items.Clear();
                        comboBoxTargetValueColumn.DropDownStyle = ComboBoxStyle.DropDownList;
                        comboBoxTargetValueColumn.Enabled = false;

                        buttonSpecial.Enabled = true;
                    break;

                case (SIP2Parameter.ParamTargetType.Incomnig):
                        comboBoxTargetValue.Items.Clear();
                        // Simple style takes typed text, or the single code OnSpecial sets when
                        // the source column is a code column.
                        comboBoxTargetValue.DropDownStyle = ComboBoxStyle.Simple;
                        comboBoxTargetValue.Enabled = true;

                        comboBoxTargetValueColumn.Items.Clear();
                        comboBoxTargetValueColumn.DropDownStyle = ComboBoxStyle.DropDownList;
                        comboBoxTargetValueColumn.Enabled = false;

                        // The source column combo is enabled only for an Talratix source, so the
                        // column type is read only when a table can be selected.
                        if (this.comboBoxSourceValueColumn.Enabled)
                        {
                           SourceColumnType colType = GetSourceColumnType();
                           if (colType.Equals(SourceColumnType.Code))
                           {
                              buttonSpecial.Enabled = true;
                           }
                        }
                        break;
                // Any id that matches no case disables both value combos after emptying them.
                default:
                    comboBoxTargetValue.Items.Clear();
                    comboBoxTargetValue.DropDownStyle = ComboBoxStyle.DropDownList;
                    comboBoxTargetValue.Enabled = false;
                    comboBoxTargetValueColumn.Items.Clear();
                    comboBoxTargetValueColumn.DropDownStyle = ComboBoxStyle.DropDownList;
                    comboBoxTargetValueColumn.Enabled = false;
                    break;
            }
        }

        /// <summary>
        /// Runs on every target value selection, including those caused by OnSpecial refilling the
        /// list; for other target types the column combo stays as OnTargetTypeChange left it.
        /// </summary>
        private void OnTargetValueChange()
        {
            SIP2Parameter.ParamTargetType targetType = (SIP2Parameter.ParamTargetType)GuiUtils.GetSelectedValueInt(comboBoxTargetType);
            // Only an Talratix target has a table whose columns can be listed. The value id is a
            // DatabaseTable.
            if (targetType == SIP2Parameter.ParamTargetType.Talratix)
            {
                DatabaseTable table = (DatabaseTable)GuiUtils.GetSelectedValueInt(comboBoxTargetValue);
                FillComboColumns(comboBoxTargetValueColumn, table);
            }
        }

        /// <summary>
        /// Lists column names by reflecting over the public properties of a table's ColumnNames
        /// class, in reflection order and unsorted, unlike the lists GetColumnNames builds. It
        /// serves the Talratix source and target column combos; an unlisted table leaves the combo
        /// empty.
        /// </summary>
        private void FillComboColumns(ComboBox c, DatabaseTable table)
        {
            c.Items.Clear();
            switch (table)
            {
                case (DatabaseTable.Borrower):
                    PropertyInfo[] properties = typeof(Talratix.Data._Borrower.ColumnNames).GetProperties();
                    foreach (PropertyInfo p in properties)
                    {
                        GuiUtils.AddToCombo(c, p.Name, p.Name);
                    }
                    break;
                case (DatabaseTable.Financialtransaction):
                    // FinancialTransaction is reflected as a whole class, so every public property
                    // name it has appears, not only column names.
                    PropertyInfo[] transactionProperties = typeof(FinancialTransaction).GetProperties();
                    foreach (PropertyInfo p in transactionProperties)
                    {
                        GuiUtils.AddToCombo(c, p.Name, p.Name);
                    }
                    break;
                case (DatabaseTable.Reservationstockitemview):
                    PropertyInfo[] reservationProperties = typeof(Talratix.Data._Reservationstockitemview.ColumnNames).GetProperties();
                    foreach (PropertyInfo p in reservationProperties)
                    {
                        GuiUtils.AddToCombo(c, p.Name, p.Name);
                    }
                    break;
                case (DatabaseTable.Stockitem):
                case (DatabaseTable.Item):
                    // Item has no list of its own and uses the Stockitem columns, as
                    // GetColumnNames and GetColumnType also do.
                    PropertyInfo[] stockitemProperties = typeof(Talratix.Data._Stockitem.ColumnNames).GetProperties();
                    foreach (PropertyInfo p in stockitemProperties)
                    {
                        GuiUtils.AddToCombo(c, p.Name, p.Name);
                    }
                    break;
                default:
                    break;
            }
        }

        private void FillComboColumns(ComboBox c, DatabaseTable table, SourceColumnType sourceColumnType)
        {
            c.Items.Clear();
            List<string> values = GetColumnNames(table, sourceColumnType);
            foreach (String value in values)
            {
                GuiUtils.AddToCombo(c, value, value);
            }

        }

        private void FillComboColumnsByTargetType(SIP2Parameter.ParamTargetType targetType, DatabaseTable table)
        {
            switch (targetType)
            {
                case (SIP2Parameter.ParamTargetType.Calculated):
                    FillComboColumns(comboBoxSourceValueColumn, table, SourceColumnType.DateTime);
                    break;
                case (SIP2Parameter.ParamTargetType.CalculatedDesc):
                    FillComboColumns(comboBoxSourceValueColumn, table, SourceColumnType.Decimal);
                    break;
                case (SIP2Parameter.ParamTargetType.Zero):
                    FillComboColumns(comboBoxSourceValueColumn, table, SourceColumnType.Integer);
                    break;
                case (SIP2Parameter.ParamTargetType.FixedValue):
                    FillComboColumns(comboBoxSourceValueColumn, table, SourceColumnType.Code);
                    break;
                default:
                    FillComboColumns(comboBoxSourceValueColumn, table, SourceColumnType.All);
                    break;
            }
        }

        /// <summary>
        /// Fills the source value list with distinct field names, in ascending order, that belong
        /// to master messages of type 0 and, for FFR or FFS, match the parameter type. It runs two
        /// queries on localConnectString: message numbers first, then fields filtered by those
        /// numbers.
        /// </summary>
        private void FillComboIncoming(SIP2Parameter.ParameterType parameterType)
        {
            this.comboBoxSourceValue.Items.Clear();

            // build comma seperated list of valid message numners
            StringBuilder numbers = new StringBuilder();
            bool first = true;
            Sip2MasterMessages messages = new Sip2MasterMessages();
            messages.ConnectionString = this.localConnectString;
            messages.Where.Type.Value = 0;
            messages.Query.Load();
            // RowCount guards the do/while, which reads the current row before MoveNext, so an
            // empty result adds nothing. Numbers are joined with commas and no leading comma; rows
            // 9, 11 and 17 give "9,11,17".
            if (messages.RowCount > 0)
            {
                do
                {
                    if (first)
                    {
                        numbers.Append(messages.MessageNumber.Value.ToString());
                        first = false;
                    }
                    else
                    {
                        numbers.Append("," + messages.MessageNumber.Value.ToString());
                    }
                }
                while (messages.MoveNext());
            }

            // use the list of valid message numbers to find available fields
            try
            {
                // Only the field query sits inside the try; an error there is logged under
                // errorPath, shown to the user, and leaves the value list empty or partly filled.
                // The message query above runs outside it.
                Sip2MasterFields fields = new Sip2MasterFields();
                fields.ConnectionString = this.localConnectString;
                // With no message numbers the IN filter is left off, so fields of every message
                // match instead of none.
                if (!String.IsNullOrEmpty(numbers.ToString()))
                {
                    fields.Where.MessageNumber.Value = numbers.ToString();
                    fields.Where.MessageNumber.Operator = WhereParameter.OperatorType.IN;
                }

                // FFS_Incoming matches neither case, so its fields are not filtered by type.
                switch (parameterType)
                {
                    case (SIP2Parameter.ParameterType.FFR):
                        fields.Where.Type.Value = SIP2MasterField.FieldType.FFR;
                        break;
                    case (SIP2Parameter.ParameterType.FFS):
                        fields.Where.Type.Value = SIP2MasterField.FieldType.FFS;
                        break;
                }

                // Distinct over the single Name column collapses names shared by several messages;
                // each name is added as both value and text.
                fields.Query.Distinct = true;
                fields.Query.AddCustomSelectColumn(Talratix.Data._Sip2MasterFields.ColumnNames.Name);
                fields.Query.AddOrderBy(Talratix.Data._Sip2MasterFields.ColumnNames.Name, WhereParameter.DirectionType.Ascending);
                fields.Query.Load();
                if (fields.RowCount > 0)
                {
                    do
                    {
                        GuiUtils.AddToCombo(this.comboBoxSourceValue, fields.Name, fields.Name);
                    }
                    while (fields.MoveNext());

                }
            }
            catch (Exception error)
            {
                Logger.WriteErrorLog(this.errorPath, error);
                Utils.ShowMessageBox("Could not load Incoming packet fields: " + error.Message);
            }
        }

        private void FillComboOperator(SIP2Parameter.ParamTargetType targetType)
        {
            comboBoxOperatorType.Items.Clear();

            switch (targetType)
            {
                // Talratix and Incomnig targets compare single values, so only the equality operators
                // are offered. FixedValue is a list, so it gets In and NotIn. The other targets
                // get the ordered comparisons.
                case (SIP2Parameter.ParamTargetType.Talratix):
                     GuiUtils.AddToCombo(this.comboBoxOperatorType, (int)SIP2Parameter.ParamOperatorType.Equals, SIP2Parameter.ParamOperatorType.Equals.ToString());
                     GuiUtils.AddToCombo(this.comboBoxOperatorType, (int)SIP2Parameter.ParamOperatorType.DoesNotEqualTo, SIP2Parameter.ParamOperatorType.DoesNotEqualTo.ToString());
                     break;
                case (SIP2Parameter.ParamTargetType.FixedValue):
                     GuiUtils.AddToCombo(this.comboBoxOperatorType, (int)SIP2Parameter.ParamOperatorType.In, SIP2Parameter.ParamOperatorType.In.ToString());
                     GuiUtils.AddToCombo(this.comboBoxOperatorType, (int)SIP2Parameter.ParamOperatorType.NotIn, SIP2Parameter.ParamOperatorType.NotIn.ToString());                     
                     break;
                case (SIP2Parameter.ParamTargetType.Incomnig):
                     GuiUtils.AddToCombo(this.comboBoxOperatorType, (int)SIP2Parameter.ParamOperatorType.Equals, SIP2Parameter.ParamOperatorType.Equals.ToString());
                     GuiUtils.AddToCombo(this.comboBoxOperatorType, (int)SIP2Parameter.ParamOperatorType.DoesNotEqualTo, SIP2Parameter.ParamOperatorType.DoesNotEqualTo.ToString());
                     break;
                default:
                     GuiUtils.AddToCombo(this.comboBoxOperatorType, (int)SIP2Parameter.ParamOperatorType.Equals, SIP2Parameter.ParamOperatorType.Equals.ToString());
                     GuiUtils.AddToCombo(this.comboBoxOperatorType, (int)SIP2Parameter.ParamOperatorType.GreaterThanOrEqualTo, SIP2Parameter.ParamOperatorType.GreaterThanOrEqualTo.ToString());
                     GuiUtils.AddToCombo(this.comboBoxOperatorType, (int)SIP2Parameter.ParamOperatorType.GreaterThan, SIP2Parameter.ParamOperatorType.GreaterThan.ToString());
                     GuiUtils.AddToCombo(this.comboBoxOperatorType, (int)SIP2Parameter.ParamOperatorType.LessThan, SIP2Parameter.ParamOperatorType.LessThan.ToString());
                     GuiUtils.AddToCombo(this.comboBoxOperatorType, (int)SIP2Parameter.ParamOperatorType.LessThanOrEqualTo, SIP2Parameter.ParamOperatorType.LessThanOrEqualTo.ToString());
                     GuiUtils.AddToCombo(this.comboBoxOperatorType, (int)SIP2Parameter.ParamOperatorType.DoesNotEqualTo, SIP2Parameter.ParamOperatorType.DoesNotEqualTo.ToString());
                     break;
            }
            // The first operator is always selected, for example In for FixedValue or Equals for
            // the other targets, which fires comboBoxOperatorType_SelectedIndexChanged.
            comboBoxOperatorType.SelectedIndex = 0;
        }

        /// <summary>
        /// Returns a sorted list of column names for a table, filtered by data type. All and the
        /// typed kinds reflect over a new business object of that table through GetTableColumns;
        /// Code returns a fixed list of code columns per table. Stockitem and Item share both
        /// lists, and an unlisted table gives an empty list. String reaches GetTableColumns, which
        /// has no String case, so it yields no names.
        /// </summary>
        private List<string> GetColumnNames(DatabaseTable table, SourceColumnType sourceColumnType)
        {
            List<string> columns = new List<string>();
            switch (sourceColumnType)
            {
                case (SourceColumnType.All):
                case (SourceColumnType.String):
                case (SourceColumnType.DateTime):
                case (SourceColumnType.Decimal):
                case (SourceColumnType.Integer):
                    switch(table)
                    {
                        case (DatabaseTable.Borrower):
                            GetTableColumns(new Borrower(), columns, sourceColumnType);
                            break;
                        case (DatabaseTable.Financialtransaction):
                            GetTableColumns(new FinancialTransaction(), columns, sourceColumnType);
                            break;
                        case (DatabaseTable.Reservationstockitemview):
                            GetTableColumns(new Reservationstockitemview(), columns, sourceColumnType);
                            break;
                        case (DatabaseTable.Stockitem):
                        case (DatabaseTable.Item):
                            GetTableColumns(new Stockitem(), columns, sourceColumnType);
                            break;
                    }
                    break;

                case (SourceColumnType.Code):
                    switch (table)
                    {
                        case (DatabaseTable.Borrower):
                            columns.Add("BorrowerGroupCode");
                            columns.Add("ClassCode");
                            columns.Add("LibraryGroupCode");
                            columns.Add("LocationCode");
                            columns.Add("StartLocationCode");
                            columns.Add("StatusCode");
                            columns.Add("TypeCode");
                            break;
                        case (DatabaseTable.Financialtransaction):
                            columns.Add("Account");
                            columns.Add("AccountingYear");
                            columns.Add("AllocationCode");
                            columns.Add("CurrencyCode");
                            columns.Add("Type");
                            break;
                        case (DatabaseTable.Reservationstockitemview):
                            columns.Add("CollectLocation");
                            columns.Add("ReservationPlacedLocation");
                            columns.Add("ReservationStatus");
                            break;
                        case (DatabaseTable.Stockitem):
                        case (DatabaseTable.Item):
                            columns.Add("FloorLocationCode");
                            columns.Add("FormCode");
                            columns.Add("IssueLocationCode");
                            columns.Add("IssueType");
                            columns.Add("ItemOrigin");
                            columns.Add("ItemType");
                            columns.Add("LibraryGroupCode");
                            columns.Add("LoanType");
                            columns.Add("PermanentLocationCode");
                            columns.Add("ProcessCode");
                            columns.Add("StatsCode");
                            columns.Add("TemporaryLocationCode");
                            break;
                    }
                    break;
            }
            // Sorting puts both the reflected names and the fixed lists in alphabetical order for
            // the combos and the column dialog.
            columns.Sort();
            return columns;
        }

        /// <summary>
        /// Adds the names of properties whose getter returns the requested type, reading the type
        /// from the getter's signature text rather than from PropertyType.
        /// </summary>
        private void GetTableColumns(object talratixTable, List<string> columns, SourceColumnType sourceColumnType)
        {
            foreach (PropertyInfo p in talratixTable.GetType().GetProperties())
            {
                char[] delimiter = { ' ' };
                // MethodInfo.ToString gives the return type before the name, as in "System.String
                // get_Name()", so the first space-separated part is the return type. A nullable
                // property gives "System.Nullable`1[System.DateTime] get_Due()", which still
                // contains System.DateTime, so the Contains checks below match both forms.
                string[] methodParts = p.GetGetMethod().ToString().Split(delimiter);
                string propertyType = methodParts[0];

                switch (sourceColumnType)
                    {
                        case (SourceColumnType.All):
                            // All selects only string properties, with ConnectionString, Table and
                            // Soundex excluded by name.
                            if (propertyType.Contains("System.String") && !p.Name.Equals("ConnectionString") && !p.Name.Equals("Table") && !p.Name.Equals("Soundex"))
                            {
                                columns.Add(p.Name);
                            }
                            break;
                        case (SourceColumnType.DateTime):
                            if (propertyType.Contains("System.DateTime"))
                            {
                                columns.Add(p.Name);
                            }
                            break;
                        case (SourceColumnType.Decimal):
                            if (propertyType.Contains("System.Decimal"))
                            {
                                columns.Add(p.Name);
                            }
                            break;
                        case (SourceColumnType.Integer):
                            if (propertyType.Contains("System.Int32"))
                            {
                                columns.Add(p.Name);
                            }
                            break;
                    }
            }
        }

        /// <summary>
        /// Classifies a column in priority order: Code if the table's GetCodeColumn returns any
        /// codes for it, else DateTime, Decimal or Integer from its data type name, else String.
        /// Borrower, Reservationstockitemview, Stockitem and Item take the type from the table
        /// schema; FinancialTransaction takes it from its property type by reflection and is never
        /// classed as Code.
        /// </summary>
        private SourceColumnType GetColumnType(DatabaseTable table, string columnName)
        {
            SourceColumnType sourceColumnType;
            Dictionary<string, string> codes = new Dictionary<string, string>();
            string dataType = string.Empty;
            Talratix.Data.Core.Table dlTable = null;

            switch (table)
            {
                case (DatabaseTable.Borrower):
                    Borrower borrower = new Borrower();
                    // Any entry at all in the returned codes makes the column a Code column below;
                    // GetTable supplies the schema read after the switch.
                    codes = borrower.GetCodeColumn(columnName);
                    dlTable = borrower.GetTable();
                    break;
                case (DatabaseTable.Financialtransaction):

                    Type myType = typeof(FinancialTransaction);
                    foreach (PropertyInfo p in myType.GetProperties())
                    {
                        if (p.Name.Equals(columnName))
                        {
                            // PropertyType.ToString gives text such as
                            // "System.Nullable`1[System.Decimal]", which the Contains checks below
                            // still read as Decimal.
                            dataType = p.PropertyType.ToString();
                        }
                    }
                    break;
                case (DatabaseTable.Reservationstockitemview):
                    Reservationstockitemview reservationstockitemview = new Reservationstockitemview();
                    codes = reservationstockitemview.GetCodeColumn(columnName);
                    dlTable = reservationstockitemview.GetTable();
                    break;
                case (DatabaseTable.Stockitem):
                case (DatabaseTable.Item):
                    Stockitem stockitem = new Stockitem();
                    codes = stockitem.GetCodeColumn(columnName);
                    dlTable = stockitem.GetTable();
                    break;
            }

            // Only the three schema-backed branches set dlTable; FinancialTransaction keeps its
            // reflected type string and an unlisted table keeps an empty one.
            if (dlTable != null)
            {
                // FindFriendlyColumn maps the name shown in the combo to the schema column whose
                // DataType string is tested below.
                Column column = dlTable.FindFriendlyColumn(columnName);
                dataType = column.DataType;
            }
                // Examples: a Stockitem column with codes is Code even if its data type is an
                // integer; one with no codes whose DataType contains Int32 is Integer; an unlisted
                // table or unmatched FinancialTransaction name leaves dataType empty and gives
                // String.
                if (codes.Count > 0)
                {
                    sourceColumnType = SourceColumnType.Code;

                }
                else if (dataType.ToString().Contains("DateTime"))
                {
                    sourceColumnType = SourceColumnType.DateTime;
                }
                else if (dataType.Contains("Decimal"))
                {
                    sourceColumnType = SourceColumnType.Decimal;
                }
                else if (dataType.Contains("Int32"))
                {
                    sourceColumnType = SourceColumnType.Integer;
                }
                else 
                {
                    sourceColumnType = SourceColumnType.String;
                }
                return sourceColumnType;
        }

        /// <summary>
        /// Rebuilds the target types and selects the first, which runs OnTargetTypeChange, unless
        /// loadingOrEditing is set, to refill the operators and the target value inputs.
        /// </summary>
        private void FillTargetTypeCombo(SourceColumnType sourceColumnType, SIP2Parameter.ParamSourceType sourceType)
        {
            this.comboBoxTargetType.Items.Clear();
            // Column type maps to target types: DateTime to Calculated, Decimal to CalculatedDesc,
            // Integer to Zero, Code to FixedValue or Incomnig, String to Incomnig. With All, an
            // Talratix source omits the Talratix target and Ignore adds none.
            switch (sourceColumnType)
            {
                case (SourceColumnType.All):
                    switch (sourceType)
                    {
                        case (SIP2Parameter.ParamSourceType.Ignore):
                            break;
                        case (SIP2Parameter.ParamSourceType.Talratix):
                            GuiUtils.AddToCombo(this.comboBoxTargetType, (int)SIP2Parameter.ParamTargetType.Calculated, SIP2Parameter.ParamTargetType.Calculated.ToString());
                            GuiUtils.AddToCombo(this.comboBoxTargetType, (int)SIP2Parameter.ParamTargetType.CalculatedDesc, SIP2Parameter.ParamTargetType.CalculatedDesc.ToString());
                            GuiUtils.AddToCombo(this.comboBoxTargetType, (int)SIP2Parameter.ParamTargetType.Zero, SIP2Parameter.ParamTargetType.Zero.ToString());
                            GuiUtils.AddToCombo(this.comboBoxTargetType, (int)SIP2Parameter.ParamTargetType.FixedValue, SIP2Parameter.ParamTargetType.FixedValue.ToString());
                            GuiUtils.AddToCombo(this.comboBoxTargetType, (int)SIP2Parameter.ParamTargetType.Incomnig, SIP2Parameter.ParamTargetType.Incomnig.ToString());
                            break;
                        default:
                            GuiUtils.AddToCombo(this.comboBoxTargetType, (int)SIP2Parameter.ParamTargetType.Talratix, SIP2Parameter.ParamTargetType.Talratix.ToString());
                            GuiUtils.AddToCombo(this.comboBoxTargetType, (int)SIP2Parameter.ParamTargetType.Calculated, SIP2Parameter.ParamTargetType.Calculated.ToString());
                            GuiUtils.AddToCombo(this.comboBoxTargetType, (int)SIP2Parameter.ParamTargetType.CalculatedDesc, SIP2Parameter.ParamTargetType.CalculatedDesc.ToString());
                            GuiUtils.AddToCombo(this.comboBoxTargetType, (int)SIP2Parameter.ParamTargetType.Zero, SIP2Parameter.ParamTargetType.Zero.ToString());
                            GuiUtils.AddToCombo(this.comboBoxTargetType, (int)SIP2Parameter.ParamTargetType.FixedValue, SIP2Parameter.ParamTargetType.FixedValue.ToString());
                            GuiUtils.AddToCombo(this.comboBoxTargetType, (int)SIP2Parameter.ParamTargetType.Incomnig, SIP2Parameter.ParamTargetType.Incomnig.ToString());
                            break;
                    }
                   break;
                case (SourceColumnType.DateTime):
                     GuiUtils.AddToCombo(this.comboBoxTargetType, (int)SIP2Parameter.ParamTargetType.Calculated, SIP2Parameter.ParamTargetType.Calculated.ToString());
                     break;
                case (SourceColumnType.Decimal):
                     GuiUtils.AddToCombo(this.comboBoxTargetType, (int)SIP2Parameter.ParamTargetType.CalculatedDesc, SIP2Parameter.ParamTargetType.CalculatedDesc.ToString());
                    break;
                case (SourceColumnType.Integer):
                     GuiUtils.AddToCombo(this.comboBoxTargetType, (int)SIP2Parameter.ParamTargetType.Zero, SIP2Parameter.ParamTargetType.Zero.ToString());
                    break;
                case (SourceColumnType.Code):
                      GuiUtils.AddToCombo(this.comboBoxTargetType, (int)SIP2Parameter.ParamTargetType.FixedValue, SIP2Parameter.ParamTargetType.FixedValue.ToString());
                      GuiUtils.AddToCombo(this.comboBoxTargetType, (int)SIP2Parameter.ParamTargetType.Incomnig, SIP2Parameter.ParamTargetType.Incomnig.ToString());
                    break;
                case (SourceColumnType.String):
                      GuiUtils.AddToCombo(this.comboBoxTargetType, (int)SIP2Parameter.ParamTargetType.Incomnig, SIP2Parameter.ParamTargetType.Incomnig.ToString());
                    break;
            }
            // The guard matters because setting SelectedIndex to 0 on an empty list, as happens
            // for an Ignore source, throws ArgumentOutOfRangeException.
            if (comboBoxTargetType.Items.Count > 0)
            {
                this.comboBoxTargetType.SelectedIndex = 0;
            }
            
        }

        /// <summary>
        /// The save result is not used here; leaving edit mode after a successful save is left to
        /// the OnSave override.
        /// </summary>
        private void buttonApply_Click(object sender, EventArgs e)
        {
           OnSave();
        }

        /// <summary>
        /// Closing still passes through FormParameterBase_FormClosing, so a pending edit prompts to
        /// save, and a successful save there replaces the Cancel result with OK.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void buttonCancelEdit_Click(object sender, EventArgs e)
        {
            OnCancelEdit();
        }

        private void buttonEdit_Click(object sender, EventArgs e)
        {
            // The Edit button always edits an existing record, never a new one.
            OnEdit(false);
        }

        private void buttonNew_Click(object sender, EventArgs e)
        {
            OnEdit(true);
        }

        /// <summary>
        /// With an edit pending, OK saves first and sets DialogResult.OK only on success; Close
        /// runs either way, so after a failed save FormClosing asks again if editPending is still
        /// set. Without a pending edit the form just closes.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (this.editPending)
            {
                if (OnSave())
                {
                    DialogResult = DialogResult.OK;
                }
            }
            this.Close();
        }

        private void buttonSpecial_Click(object sender, EventArgs e)
        {
            OnSpecial();
        }

        /// <summary>
        /// Silenced during Init so that selecting the first type does not run
        /// PopulateSourceTypeCombo and add its entries ahead of the ones Init adds next.
        /// </summary>
        private void comboBoxType_SelectedIndexChanged(object sender, EventArgs e)
        {

            if(loadingOrEditing)
            {
                return;
            }
            OnTypeChange();
        }

        /// <summary>
        /// Not gated by loadingOrEditing, so source type changes from Init, PopulateSourceTypeCombo
        /// and EnableEditFields all run the source cascade.
        /// </summary>
        private void comboBoxSourceType_SelectedIndexChanged(object sender, EventArgs e)
        {
            OnSourceTypeChange();
        }

        /// <summary>
        /// Gated so target type selections during Init, including the one FillTargetTypeCombo makes
        /// inside the source cascade, do not fill operators or target values.
        /// </summary>
        private void comboBoxTargetType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (loadingOrEditing)
            {
                return;
            }
            OnTargetTypeChange();
        }

        private void comboBoxSourceValue_SelectedIndexChanged(object sender, EventArgs e)
        {
            OnSourceValueChange();
        }

        private void comboBoxSourceValueColumn_SelectedIndexChanged(object sender, EventArgs e)
        {
            OnSourceValueColumnChange();
        }

        /// <summary>
        /// When the Is operator is chosen while an existing record is being edited (fields enabled,
        /// type locked), the source and target groups are disabled, leaving description and message
        /// editable; OnSourceTypeChange and EnableEditFields enable them again.
        /// </summary>
        private void comboBoxOperatorType_SelectedIndexChanged(object sender, EventArgs e)
        {
            SIP2Parameter.ParamOperatorType operatorType = (SIP2Parameter.ParamOperatorType)GuiUtils.GetSelectedValueInt(comboBoxOperatorType);
            if (operatorType.Equals(SIP2Parameter.ParamOperatorType.Is) && this.groupBox1.Enabled && !this.comboBoxType.Enabled)
            {
                this.groupBox2.Enabled = false;
                this.groupBox3.Enabled = false;
            }
        }

        private void comboBoxTargetValue_SelectedIndexChanged(object sender, EventArgs e)
        {
            OnTargetValueChange();
        }

        /// <summary>
        /// A double-click starts an edit of the selected row like the Edit button, but only when no
        /// edit is pending and Edit is enabled, so disabling buttonEdit also blocks this path.
        /// </summary>
        private void dataGridParameters_RowHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (!editPending)
            {
                if (buttonEdit.Enabled)
                {
                    OnEdit(false);
                }
            }
        }

        private void dataGridParameters_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (!editPending)
            {
                if (buttonEdit.Enabled)
                {
                    OnEdit(false);
                }
            }
        }

        /// <summary>
        /// Prompts only when an edit is pending. Yes closes with OK if OnSave succeeds and
        /// otherwise cancels the close to keep the edit; No closes without saving; Cancel keeps the
        /// form open.
        /// </summary>
        private void FormParameterBase_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (editPending)
            {
                DialogResult result = Utils.YesNoCancelMessageBox("Save changes before exiting?");
                switch (result)
                {
                    case (DialogResult.Yes):
                        if (OnSave())
                        {
                            DialogResult = DialogResult.OK;
                            return;
                        }
                        e.Cancel = true;
                        break;
                    case (DialogResult.No):
                        break;
                    case (DialogResult.Cancel):
                        e.Cancel = true;
                        break;
                }
                return;
            }
        }

        /// <summary>
        /// Compares the key name with "F1". The help file is looked for next to the executable; if
        /// found, helpTopic picks the page, otherwise a message names the missing file.
        /// </summary>
        private void FormParameterBase_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode.ToString().Equals("F1"))
            {
                string helpFilePath = Application.StartupPath + FormParameterBase.HELPFILE;
                if (System.IO.File.Exists(helpFilePath))
                {
                    Help.ShowHelp(this, helpFilePath, HelpNavigator.Topic, helpTopic);
                }
                else
                {
                    MessageBox.Show("Help is not available: " + FormParameterBase.HELPFILE.Replace("\\", "") + " could not be found in the application folder");
                }
            }

           
        }

        /// <summary>
        /// The grid is disabled while editing, so these clicks only arrive while browsing; they
        /// empty and disable the edit fields without touching editPending.
        /// </summary>
        private void dataGridParameters_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            EnableEditFields(false, false);
        }

        private void dataGridParameters_RowHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            EnableEditFields(false, false);
        }
    }
}
