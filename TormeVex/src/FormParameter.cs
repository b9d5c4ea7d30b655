/*
 * Lists, edits and deletes the parameters of one SIP2 instance in a grid. The constructor builds
 * the grid columns and fills the grid once. Each grid row is a parameter joined with its ordered
 * source and target rows. OnEdit copies the selected row into the edit controls, and OnSave
 * validates them, writes the parameter, replaces its source and target rows and reloads the grid.
 * Both steps rely on the `parameter` collection that FillGrid leaves loaded and on the inherited
 * `editParameterId` and `editPending` fields. Deletion is refused while any request field value of
 * the instance still stores the parameter id.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using System.Text;

using Talratix.Business;
using Talratix.Configuration;
using Talratix.Data.Core;
using Talratix.Logging;

using Talratix.SIP2.Parameters;
using Talratix.Forms;

namespace TormeVex
{
	public class FormParameter : FormParameterBase
	{
        /// <summary>
        /// Relative help page path, copied into the inherited helpTopic field by the constructor.
        /// </summary>
        const string HELPTOPIC = @".\html\Parameters.html";

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button buttonNew;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Label label10;
        /// <summary>
        /// Read-only text box that shows the instance description looked up in the constructor.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxInstance;
		
		/// <summary>
		/// The connection strings, error path and instance id go to the base form. Every query
		/// below filters by that instanceId and uses the local connection string.
		/// </summary>
		public FormParameter(
            string localConnectString,
            string libConnectString,
            string errorPath,
            int instanceId)
            : base(
                localConnectString,
                libConnectString,
                errorPath,
                instanceId)
        {
            InitializeComponent();

            // The description is read from the local database using the instance id passed in, not
            // from any grid data.
            textBoxInstance.Text = SIP2Instances.GetInstanceDescription(
                localConnectString, instanceId);

            helpTopic = HELPTOPIC;
            
            // The inherited loadingOrEditing flag is raised only while InitGrid runs. Any base
            // code that reads it therefore sees the form as loading while rows are added and the
            // current cell is set.
            loadingOrEditing = true;
            InitGrid();
            loadingOrEditing = false;
        }

        /// <summary>
        /// Returns true when no value row of this instance's request fields holds parameterId.
        /// Otherwise it returns false and fills usedIn with one "messageNumber - fieldName" line
        /// per reference. usedIn is always a new builder, even when deletion is allowed.
        /// </summary>
        bool CanDelete(
            int parameterId,
            out StringBuilder usedIn)
        {
            bool success = true;
            usedIn = new StringBuilder();

            // Loads every field definition of this instance whose message type is Request. Their
            // names decide which value rows are searched below.
            Sip2InstanceFields tbSip2Fields =
                new Sip2InstanceFields();
            tbSip2Fields.ConnectionString = localConnectString;

            tbSip2Fields.Where.InstanceID.Value = instanceId;
            tbSip2Fields.Where.MessageType.Value = (int)SIP2Message.MessageType.Request;
            tbSip2Fields.Query.Load();

            // Builds one quoted, comma-separated list of the field names. For fields F1 and F2 the
            // result is "'F1','F2'", which becomes the operand of an IN filter.
            StringBuilder fieldNames = new StringBuilder();
            bool first = true;
            // The RowCount check is needed because the do-while body reads the current row before
            // MoveNext is ever tested.
            if (tbSip2Fields.RowCount > 0)
            {
                do
                {
                    if (first)
                    {
                        fieldNames.Append("'" + tbSip2Fields.MessageField + "'");
                        first = false;
                    }
                    else
                    {
                        fieldNames.Append(",'" + tbSip2Fields.MessageField + "'");
                    }

                } while (tbSip2Fields.MoveNext());
            }

            Sip2InstanceValues tbSip2Values =
                new Sip2InstanceValues();
            tbSip2Values.ConnectionString = localConnectString;

            // The whole quoted list is handed to the IN operator as a single string value.
            if (!string.IsNullOrEmpty(fieldNames.ToString()))
            {
                tbSip2Values.Where.FieldName.Value = fieldNames.ToString();
                tbSip2Values.Where.FieldName.Operator 
                    = WhereParameter.OperatorType.In;
            }
            else
            {
                // With no request fields nothing of the instance can refer to the parameter.
                return success;
            }

            // A reference is a value row whose Value column equals the parameter id, limited to
            // this instance and to the request fields listed above.
            tbSip2Values.Where.Value.Value = parameterId;
            tbSip2Values.Where.InstanceID.Value = instanceId;
            tbSip2Values.Query.Load();

            // Each match makes deletion fail and adds a line. For example, message 12 with field
            // F1 adds "12 - F1".
            if (tbSip2Values.RowCount > 0)
            {
                success = false;
                do
                {
                    usedIn.AppendLine(tbSip2Values.MessageNumber.ToString() + 
                        " - " + tbSip2Values.FieldName);

                } while (tbSip2Values.MoveNext());
            }

            return success;
        }

		/// <summary>
		/// Rebuilds the grid from the database with one row per parameter of the instance, ordered
		/// by description. The ten strings of each row follow the column order set by InitGrid. On
		/// failure the error is logged, the user is told, and the form is closed.
		/// </summary>
		private void FillGrid()
		{
            try
            {
                // The field is replaced on every fill. OnEdit later calls FindRow on this same
                // collection, so it sees the data shown in the grid.
                parameter = new Sip2Parameters();
                parameter.ConnectionString = localConnectString;
                parameter.Where.InstanceID.Value = instanceId;

                parameter.Query.AddOrderBy(
                    Sip2Parameters.ColumnNames.Description,
                    WhereParameter.DirectionType.ASC);

                parameter.Query.Load();

                // The grid is cleared before the query result is checked, so an empty result
                // leaves an empty grid.
                dataGridParameters.Rows.Clear();

                if (parameter.RowCount > 0)
                {
                    do
                    {
                    // Index 0 holds the id. OnEdit, OnDelete and buttonDelete_Click read it back
                    // through SelectedCells[0], and index 7 (operator) is parsed again by
                    // EnableButtons.
                    string[] items = new string[10];
                    items[0] = parameter.ParameterID.ToString();
                    items[1] = parameter.Description;
                    items[2] = parameter.MessageText;

                    // Stored integers are shown by enum member name. An integer with no matching
                    // member prints as its number, because that is how Enum.ToString behaves.
                    SIP2Parameter.ParameterType type =
                        (SIP2Parameter.ParameterType)parameter.Type;
                    items[3] = type.ToString();

                    SIP2Parameter.ParamSourceType sourceType =
                        (SIP2Parameter.ParamSourceType)parameter.SourceType;
                    items[4] = sourceType.ToString();

                    // Source rows come back ordered by Sequence, so the current row is sequence 1
                    // and MoveNext reaches sequence 2.
                    Sip2ParameterSources sourceValues = LoadParameterSource(
                        parameter.ParameterID.Value);

                    string sourceValue = string.Empty;

                    // When the first source value is null or empty, the Source Value column stays
                    // blank whatever the source type is.
                    if (!string.IsNullOrEmpty(sourceValues.Value))
                    {
                        switch (sourceType)
                        {
                            case SIP2Parameter.ParamSourceType.Field:
                            case SIP2Parameter.ParamSourceType.Value:
                                sourceValue = sourceValues.Value;
                                break;

                            // Enum.Parse accepts either a member name or its number as text. A
                            // stored "2" therefore displays the name of the member whose value is
                            // 2.
                            case SIP2Parameter.ParamSourceType.PreDefined:
                                SIP2LoadClass.PreDefinedActions action =
                                (SIP2LoadClass.PreDefinedActions)Enum.Parse(
                                    typeof(SIP2LoadClass.PreDefinedActions),
                                    sourceValues.Value);
                                sourceValue = action.ToString();
                                break;

                            // A Database source is stored as two rows, the table in sequence 1 and
                            // the column in sequence 2. It is shown as "Table,Column".
                            case SIP2Parameter.ParamSourceType.Database:
                                SIP2LoadClass.DatabaseTable dbTable =
                                (SIP2LoadClass.DatabaseTable)Enum.Parse(
                                    typeof(SIP2LoadClass.DatabaseTable),
                                    sourceValues.Value);
                                sourceValue = dbTable.ToString();
                                
                                // Moves to the sequence 2 row that holds the column name.
                                sourceValues.MoveNext();
                                sourceValue += "," + sourceValues.Value;
                                break;
                        }
                    }

                    items[5] = sourceValue;

                    SIP2Parameter.ParamSourceValueEmptyOrNull sourceValueFlag =
                        (SIP2Parameter.ParamSourceValueEmptyOrNull)
                        parameter.SourceValueFlag;
                    items[6] = sourceValueFlag.ToString();

                    SIP2Parameter.ParamOperatorType operatorType =
                        (SIP2Parameter.ParamOperatorType)parameter.OperatorType;
                    items[7] = operatorType.ToString();

                    SIP2Parameter.ParamTargetType targetType =
                        (SIP2Parameter.ParamTargetType)parameter.TargetType;
                    items[8] = targetType.ToString();

                    Sip2ParameterTargets targetValues = LoadParameterTarget(
                        parameter.ParameterID.Value);

                    string targetValue = string.Empty;

                    // As with sources, an empty first target value leaves the Target Value column
                    // blank.
                    if (!string.IsNullOrEmpty(targetValues.Value))
                    {
                        switch (targetType)
                        {
                            // For SaveToTable, the first row names the table and each later row is
                            // appended after a comma. A value of a single space is shown as
                            // "<space>". Rows T, " ", C display as "T,<space>,C".
                            case SIP2Parameter.ParamTargetType.SaveToTable:
                                SIP2LoadClass.DatabaseTable outputTable =
                                (SIP2LoadClass.DatabaseTable)Enum.Parse(
                                typeof(SIP2LoadClass.DatabaseTable),
                                targetValues.Value);

                                targetValue = outputTable.ToString();

                                // The do-while that follows reads the row this lands on before
                                // testing MoveNext, so at least one row after the table is
                                // appended.
                                targetValues.MoveNext();

                                do
                                {
                                    if (targetValues.Value.Equals(" "))
                                    {
                                        targetValue += ",<space>";
                                    }
                                    else
                                    {
                                        GuiUtils.SetComboValue(
                                            comboBoxTargetValueColumn, 
                                            targetValues.Value);

                                        targetValue += "," + targetValues.Value;
                                    }
                                } while (targetValues.MoveNext());

                                break;

                            case SIP2Parameter.ParamTargetType.Field:
                            case SIP2Parameter.ParamTargetType.Value:
                            case SIP2Parameter.ParamTargetType.Output:
                            case SIP2Parameter.ParamTargetType.Variable:
                                targetValue = targetValues.Value;
                                break;

                            // Sequence targets join every target row in sequence order. Rows 4, 7
                            // and 9 display as "4,7,9". The first value is taken without a leading
                            // comma.
                            case SIP2Parameter.ParamTargetType.Sequence:
                                do
                                {
                                    if (string.IsNullOrEmpty(targetValue))
                                    {
                                        targetValue = targetValues.Value;
                                    }
                                    else
                                    {
                                        targetValue += "," +
                                            targetValues.Value;
                                    }
                                } while (targetValues.MoveNext());
                                break;
                        }
                    }

                    items[9] = targetValue;

                    // The string array is passed as the params object array of Rows.Add, so each
                    // element fills one column.
                    dataGridParameters.Rows.Add(items);


                    } while (parameter.MoveNext());

                    // Selects the Description cell of the first row. EnableButtons and OnEdit then
                    // have a selection to read.
                    dataGridParameters.CurrentCell =
                        dataGridParameters[1, 0];

                    dataGridParameters.CurrentCell.Selected = true;

                }
                else
                {
                    // With no parameters there is no row to edit or delete, so both buttons are
                    // switched off.
                    buttonDelete.Enabled = false;
                    buttonEdit.Enabled = false;
                }

                // Edit controls are disabled after every fill, whether or not rows were found.
                EnableEditFields(false, false);
            }
            catch (Exception exc)
            {
                // Any exception during the fill is logged to errorPath before the user is told.
                Logger.WriteErrorLog(errorPath, exc);

                StringBuilder msg2Show = new StringBuilder();
                msg2Show.Append("There was an error loading the form.\n");
                msg2Show.Append("Please refer to the error log for details\n\n");
                msg2Show.Append("The form will be closed.");

                Utils.ShowMessageBox(msg2Show.ToString());

                // While the constructor runs the form closes once loaded: a close now would
                // dispose it before its caller shows it.
                if (IsHandleCreated)
                {
                    Close();
                }
                else
                {
                    Load += delegate { Close(); };
                }
            }
		}

		/// <summary>
		/// Defines the ten columns in the order FillGrid writes its items, sets their widths, and
		/// then fills the grid. The columns must exist before FillGrid adds ten-element rows.
		/// </summary>
		private void InitGrid()
		{
            AddColumn("id", "Id", false, false);
            AddColumn("description", "Description", false, true);
            AddColumn("message", "Message", false, true);
            AddColumn("type", "Type", false, true);
            AddColumn("sourceType", "Source Type", false, true);
            AddColumn("sourceValue", "Source Value", false, true);
            AddColumn("sourceValueFlag", "Source Value Null", false, true);
            AddColumn("operator", "Operator", false, true);
            AddColumn("targetType", "Target Type", false, true);
            AddColumn("targetValue", "Target Value", false, true);

            // Column widths are set by index, so indexes here must follow the AddColumn order
            // above.
            dataGridParameters.Columns[1].Width = 150;
            // Only the Message column fills the remaining width. The other columns keep the fixed
            // widths set here.
            dataGridParameters.Columns[2].AutoSizeMode =
                DataGridViewAutoSizeColumnMode.Fill;
            dataGridParameters.Columns[3].Width = 45;
            dataGridParameters.Columns[4].Width = 60;
            dataGridParameters.Columns[5].Width = 100;
            dataGridParameters.Columns[6].Width = 50;
            dataGridParameters.Columns[7].Width = 50;
            dataGridParameters.Columns[8].Width = 60;
            dataGridParameters.Columns[9].Width = 100;

            FillGrid();
		}

		/// <summary>
		/// Loads the source rows of one parameter of this instance, ordered by Sequence and
		/// positioned on the first row. On an exception it logs the error and returns null.
		/// </summary>
		private Sip2ParameterSources LoadParameterSource(
            int parameterId)
		{
			try
			{
                Sip2ParameterSources tbParameterSources = 
                    new Sip2ParameterSources();
                tbParameterSources.ConnectionString = localConnectString;

                tbParameterSources.Where.InstanceID.Value = instanceId;
                tbParameterSources.Where.ParameterID.Value = parameterId;
                tbParameterSources.Query.AddOrderBy(
                    Sip2ParameterSources.ColumnNames.Sequence,
                    WhereParameter.DirectionType.ASC);

                tbParameterSources.Query.Load();

                return tbParameterSources;
			}
			catch (Exception exc)
			{
				Logger.WriteErrorLog(errorPath, exc);
                return null;
			}
		}

        /// <summary>
        /// Loads the target rows of one parameter of this instance, ordered by Sequence and
        /// positioned on the first row. On an exception it logs the error and returns null.
        /// </summary>
        private Sip2ParameterTargets LoadParameterTarget(
            int parameterId)
        {
            try
            {
                Sip2ParameterTargets tbParameterTargets = 
                    new Sip2ParameterTargets();
                tbParameterTargets.ConnectionString = localConnectString;

                tbParameterTargets.Where.InstanceID.Value = instanceId;
                tbParameterTargets.Where.ParameterID.Value = parameterId;
                tbParameterTargets.Query.AddOrderBy(
                    Sip2ParameterTargets.ColumnNames.Sequence,
                    WhereParameter.DirectionType.ASC);
                    
                tbParameterTargets.Query.Load();

                return tbParameterTargets;
            }
            catch (Exception exc)
            {
                Logger.WriteErrorLog(errorPath, exc);
                return null;
            }
        }

        /// <summary>
        /// Opens the edit controls. For a new parameter the id stays 0 and the controls are left as
        /// EnableEditFields sets them. For an existing one, every control is loaded from the row of
        /// `parameter` with the selected id, plus its source and target rows.
        /// </summary>
        protected override void OnEdit(bool isNew)
		{
            int parameterId = 0;

			if(!isNew)
            {
                // Takes the first selected cell as the id. This only works while that cell is the
                // Id column of the selected row.
                parameterId = Convert.ToInt32(
                    dataGridParameters.SelectedCells[0].Value);
            }

            // OnSave passes this id to SaveParameter. An id with no stored row, such as 0, makes
            // SaveParameter create a new row.
            editParameterId = parameterId;
            editPending = true;

            EnableEditFields(true, isNew);

            if (!parameterId.Equals(0))
            {
                // FindRow moves the collection loaded by FillGrid onto the matching row. The
                // property reads that follow come from that row.
                parameter.FindRow(
                    Sip2Parameters.ColumnNames.ParameterID,
                    parameterId);

				textBoxDescription.Text = parameter.Description;
                textBoxMessageText.Text = parameter.MessageText;

                // Combo values are keyed by the stored integer as text, so the integer is
                // converted with ToString before lookup.
                GuiUtils.SetComboValue(comboBoxType, 
                    parameter.Type.ToString());

                GuiUtils.SetComboValue(comboBoxSourceType, 
                    parameter.SourceType.ToString());

                GuiUtils.SetComboValue(comboBoxSourceFlag,
                    parameter.SourceValueFlag.Value.ToString());

                Sip2ParameterSources sourceValues = LoadParameterSource(
                    parameterId);

                SIP2Parameter.ParamSourceType paramSourceType =
                    (SIP2Parameter.ParamSourceType)parameter.SourceType.Value;

                // Combo values are numeric strings, so the parsed enum is written back as its
                // number. A stored name or the stored number both select the same item.
                switch (paramSourceType)
				{
					case SIP2Parameter.ParamSourceType.PreDefined:
						SIP2LoadClass.PreDefinedActions action =
							(SIP2LoadClass.PreDefinedActions)Enum.Parse(
							    typeof(SIP2LoadClass.PreDefinedActions),
							    sourceValues.Value);

						GuiUtils.SetComboValue(
                            comboBoxSourceValue, 
                            Convert.ToInt32(action).ToString());

						break;

					case SIP2Parameter.ParamSourceType.Value:
						GuiUtils.SetComboValue(comboBoxSourceValue, 
                            sourceValues.Value);
						break;

					case SIP2Parameter.ParamSourceType.Database:
                        // The table row of a Database source may be empty and is then skipped. The
                        // sequence 2 column row is still read and selected.
                        if( !string.IsNullOrEmpty( sourceValues.Value ) )
                        {
                            SIP2LoadClass.DatabaseTable dbTable =
                                (SIP2LoadClass.DatabaseTable)Enum.Parse(
                                    typeof(SIP2LoadClass.DatabaseTable),
                                    sourceValues.Value);

                            GuiUtils.SetComboValue(comboBoxSourceValue,
                                Convert.ToInt32(dbTable).ToString());
                        }

                        sourceValues.MoveNext();
                        GuiUtils.SetComboValue(comboBoxSourceValueColumn,
                            sourceValues.Value);
						break;

					case SIP2Parameter.ParamSourceType.Field:
						GuiUtils.SetComboValue(comboBoxSourceValue, 
                            sourceValues.Value);
						break;
				}

                // The target type combo is set before the target rows are read. The branches below
                // depend on that type.
                SIP2Parameter.ParamTargetType targetType =
                    (SIP2Parameter.ParamTargetType)parameter.TargetType;

                GuiUtils.SetComboValue(comboBoxTargetType,
                    Convert.ToInt32(targetType).ToString());

                Sip2ParameterTargets targetValues = LoadParameterTarget(
                   parameterId);

                // With no target rows, or an empty first value, the target value controls are left
                // as they are.
                if (!string.IsNullOrEmpty(targetValues.Value))
                {
                switch (targetType)
                {
                    // The first row selects the table by number. Each later row selects a column,
                    // except that a single space is added as a "<space>" item instead of being
                    // selected.
                    case SIP2Parameter.ParamTargetType.SaveToTable:
                        SIP2LoadClass.DatabaseTable targetTable =
                            (SIP2LoadClass.DatabaseTable)Enum.Parse(
                                typeof(SIP2LoadClass.DatabaseTable),
                                targetValues.Value);

                        GuiUtils.SetComboValue(comboBoxTargetValue,
                            Convert.ToInt32(targetTable).ToString());


                        targetValues.MoveNext();

                        do
                        {
                            if (targetValues.Value.Equals(" "))
                            {
                                GuiUtils.AddToCombo(comboBoxTargetValueColumn,
                                    "<space>", "<space>");
                            }
                            else
                            {
                                GuiUtils.SetComboValue(
                                    comboBoxTargetValueColumn, 
                                    targetValues.Value);
                            }
                        } while (targetValues.MoveNext());
                        break;

                    case SIP2Parameter.ParamTargetType.Field:
                    case SIP2Parameter.ParamTargetType.Value:
                    case SIP2Parameter.ParamTargetType.Output:
                    case SIP2Parameter.ParamTargetType.Variable:
                        // When the source column combo is enabled and its column holds codes, the
                        // stored value is added as one item with its description and then
                        // selected. A value not found among the codes adds nothing. Otherwise the
                        // stored value is simply selected.
                        if (comboBoxSourceValueColumn.Enabled)
                        {
                            SourceColumnType sourceColumnType =
                                GetSourceColumnType();

                            if (sourceColumnType.Equals(
                                SourceColumnType.Code))
                            {
                                Dictionary<string, string> targetValueCodes =
                                    GetTargetValueCodes(true);

                                if (targetValueCodes.ContainsKey(
                                    targetValues.Value))
                                {
                                    string targetValueCode =
                                        targetValues.Value;

                                    string targetValueDescription =
                                        targetValueCodes[targetValueCode];

                                    GuiUtils.AddToCombo(
                                        comboBoxTargetValue,
                                        targetValueCode,
                                        targetValueDescription);

                                }

                                if (comboBoxTargetValue.Items.Count > 0)
                                {
                                    comboBoxTargetValue.SelectedIndex = 0;
                                }
                            }
                            else
                            {
                                GuiUtils.SetComboValue(comboBoxTargetValue,
                                    targetValues.Value);
                            }
                        }
                        else
                        {
                            GuiUtils.SetComboValue(comboBoxTargetValue,
                                targetValues.Value);
                        }
                        break;

                    // Every target row whose value is a known code is added as an item in sequence
                    // order, and unknown values are skipped. The first item is selected when any
                    // was added.
                    case SIP2Parameter.ParamTargetType.Sequence:
                        Dictionary<string, string> targetCodes =
                            GetTargetValueCodes(false);

                        do
                        {
                            if (targetCodes.ContainsKey(targetValues.Value))
                            {
                                string targetValueCode =
                                    targetValues.Value;

                                string targetValueDescription =
                                    targetCodes[targetValueCode];

                                GuiUtils.AddToCombo(
                                    comboBoxTargetValue,
                                    targetValueCode,
                                    targetValueDescription);

                            }
                        } while (targetValues.MoveNext());

                        if (comboBoxTargetValue.Items.Count > 0)
                        {
                            comboBoxTargetValue.SelectedIndex = 0;
                        }
                        break;
                }
                }

                SIP2Parameter.ParamOperatorType operatorType =
                    (SIP2Parameter.ParamOperatorType)parameter.OperatorType;

                // NotEquals2 is added to the operator combo only when this parameter uses it.
                // Without that item, the SetComboValue call below would have nothing to select.
                if (operatorType.Equals(
                    SIP2Parameter.ParamOperatorType.NotEquals2))
                {
                    GuiUtils.AddToCombo(comboBoxOperatorType,
                        (int)SIP2Parameter.ParamOperatorType.NotEquals2,
                        SIP2Parameter.ParamOperatorType.NotEquals2.ToString());
                }

                GuiUtils.SetComboValue(comboBoxOperatorType,
                    parameter.OperatorType.ToString());
			}
		}

		/// <summary>
		/// Returns false, and stays in edit mode, when validation or the save fails. On success it
		/// disables the edit fields, clears editPending and reloads the grid, so the saved row
		/// shows its stored values.
		/// </summary>
		protected override bool OnSave()
		{
			if (IsValid())
			{
                if (SaveParameter(editParameterId))
                {
                    EnableEditFields(false, false);
                    editPending = false;

                    FillGrid();

                    return true;
                }
                else
                {
                    return false;
                }
			}
            else
                return false;
		}

        /// <summary>
        /// A true argument means editing is under way: New, Edit and Delete are all switched off.
        /// Otherwise New is on, Edit follows whether rows exist, and Delete is also off for a
        /// NotEquals2 parameter.
        /// </summary>
        protected override void EnableButtons(bool enable)
		{
			buttonNew.Enabled = !enable;

			if (enable)
			{
				buttonDelete.Enabled = false;
				buttonEdit.Enabled = false;
			}
			else
			{
                if (dataGridParameters.RowCount > 0)
				{
					buttonEdit.Enabled = true;

                    // Parses the Operator column text that FillGrid wrote with ToString, taken
                    // from cell 7 of the selection. A row showing "NotEquals2" therefore cannot be
                    // deleted from here.
                    SIP2Parameter.ParamOperatorType operatorType =
                        (SIP2Parameter.ParamOperatorType)Enum.Parse(
                            typeof(SIP2Parameter.ParamOperatorType),
                            dataGridParameters.SelectedCells[7].Value.ToString());

                    if (operatorType.Equals(
                        SIP2Parameter.ParamOperatorType.NotEquals2))
                    {
                        buttonDelete.Enabled = false;
                    }
                    else
                    {
                        buttonDelete.Enabled = true;
                    }
				}
				else
				{
					buttonDelete.Enabled = false;
					buttonEdit.Enabled = false;
				}
			}
		}

        /// <summary>
        /// Deletes a parameter only after CanDelete finds no references and the user confirms.
        /// Sources, targets and then the parameter row are each loaded, deleted and saved, and all
        /// three are then committed. On failure all three are rolled back, the error is logged and
        /// the message is shown.
        /// </summary>
        private void OnDelete(int parameterId)
		{
            // This starting builder is replaced by CanDelete through its out parameter.
            StringBuilder usedIn = new StringBuilder();

			if (CanDelete(parameterId, 
                out usedIn))
			{
				// The confirmation names the parameter by the Description cell of the selection.
				if (Utils.YesNoMessageBox("Remove Parameter - '" +
                    dataGridParameters.SelectedCells[1].Value.ToString() +
                    "' from the Instance?") ==
					DialogResult.Yes)
				{
                    Sip2Parameters tbSip2Parameters = 
                        new Sip2Parameters();

                    Sip2ParameterSources tbSip2ParameterSources =
                        new Sip2ParameterSources();

                    Sip2ParameterTargets tbSip2ParameterTargets =
                        new Sip2ParameterTargets();

                    tbSip2Parameters.ConnectionString = localConnectString;
                    tbSip2ParameterSources.ConnectionString = localConnectString;
                    tbSip2ParameterTargets.ConnectionString = localConnectString;

					try
					{
                        // Source and target rows are removed by parameter id alone, before the
                        // parameter row they belong to.
                        tbSip2ParameterSources.Where.ParameterID.Value = parameterId;
                        tbSip2ParameterSources.Query.Load();
                        tbSip2ParameterSources.DeleteAll();
                        tbSip2ParameterSources.Save();

                        tbSip2ParameterTargets.Where.ParameterID.Value = parameterId;
                        tbSip2ParameterTargets.Query.Load();
                        tbSip2ParameterTargets.DeleteAll();
                        tbSip2ParameterTargets.Save();

                        tbSip2Parameters.Where.ParameterID.Value = parameterId;
                        tbSip2Parameters.Query.Load();
                        tbSip2Parameters.DeleteAll();
                        tbSip2Parameters.Save();

                        tbSip2ParameterSources.Commit();
                        tbSip2ParameterTargets.Commit();
                        tbSip2Parameters.Commit();

                        FillGrid();
					}
					catch(Exception exc)
					{
                        tbSip2ParameterSources.Rollback();
                        tbSip2ParameterTargets.Rollback();
                        tbSip2Parameters.Rollback();
						Logger.WriteErrorLog(errorPath, exc);
						Utils.ShowMessageBox("Delete failed: " + exc.Message);
					}
				}
			}
			else
			{
				// The lines collected by CanDelete are shown under the message, one line per
				// message and field that holds the parameter id.
				Utils.ShowMessageBox("The Parameter cannot be deleted as it is referenced by the Instance Message(s) and Field(s) below :" + 
					"\r\n" + usedIn);
			}		
		}

        /// <summary>
        /// Loads the parameter by id and, if no row exists, adds one with a new id. It copies every
        /// edit control into the row and saves it, rewrites the source and target rows, and then
        /// commits. On any exception it rolls back, logs, shows the error and returns false.
        /// </summary>
        private bool SaveParameter(int parameterId)
		{
            bool success = true;

            Sip2Parameters tbSip2Parameters =
                new Sip2Parameters();
            tbSip2Parameters.ConnectionString = localConnectString;

			try
			{
                tbSip2Parameters.Where.ParameterID.Value = parameterId;
                tbSip2Parameters.Query.Load();

                if (tbSip2Parameters.RowCount.Equals(0))
				{
                    tbSip2Parameters.AddNew();

                    // The new id replaces the local parameterId. The source and target rows
                    // written below therefore carry the same id as the new parameter row.
                    parameterId = tbSip2Parameters.GetUniqueId("SIP2_SYSTAB", "PARAMETERID");

                    tbSip2Parameters.ParameterID = parameterId;
				}
                
                tbSip2Parameters.InstanceID = instanceId;
                
                tbSip2Parameters.Description =
                    textBoxDescription.Text;

                // Each combo's selected value is read as an integer, matching the integer columns
                // that FillGrid and OnEdit cast back to enums.
                tbSip2Parameters.Type = GuiUtils.GetSelectedValueInt(
                    comboBoxType);

                tbSip2Parameters.MessageText =
                    textBoxMessageText.Text;

                tbSip2Parameters.SourceType =
                    GuiUtils.GetSelectedValueInt(
                        comboBoxSourceType);

                tbSip2Parameters.SourceValueFlag =
                    GuiUtils.GetSelectedValueInt(
                        comboBoxSourceFlag);

                tbSip2Parameters.TargetType =
                    GuiUtils.GetSelectedValueInt(
                        comboBoxTargetType);

                tbSip2Parameters.OperatorType =
                    GuiUtils.GetSelectedValueInt(
                        comboBoxOperatorType);

                tbSip2Parameters.Save();

                // These run after the parameter row is saved and before Commit. Each one rethrows
                // on failure, so any error ends up in the catch below.
                UpdateParameterSource(parameterId);
                UpdateParameterTarget(parameterId);

                tbSip2Parameters.Commit();
			}
			catch(Exception exc)
			{
                success = false;

                tbSip2Parameters.Rollback();

                Logger.WriteErrorLog(errorPath, exc);
                Utils.ShowMessageBox("Save failed: " + exc.Message);
			}

            return success;
		}

		/// <summary>
		/// Replaces all source rows of the parameter: existing rows are deleted first, then new
		/// ones are written from the edit fields. SaveParameter commits them with the parameter,
		/// so a later failure brings the old rows back.
		/// </summary>
		private void UpdateParameterSource(int parameterId)
		{
            // Loads every source row with this parameter id, deletes them and saves, before the
            // type-specific rows are added.
            Sip2ParameterSources tbSip2ParameterSources =
                new Sip2ParameterSources();
            tbSip2ParameterSources.ConnectionString = localConnectString;

            tbSip2ParameterSources.Where.ParameterID.Value = parameterId;
            tbSip2ParameterSources.Query.Load();
            tbSip2ParameterSources.DeleteAll();
            tbSip2ParameterSources.Save();

            // The source type comes from the combo, not from the stored parameter. Changing the
            // type therefore changes which rows are written.
            SIP2Parameter.ParamSourceType sourceType =
                (SIP2Parameter.ParamSourceType)GuiUtils.GetSelectedValueInt(
                    comboBoxSourceType);

            	try
			    {
                    switch (sourceType)
				    {
					    // Field, Value and PreDefined each store one row with sequence 1 holding
					    // the selected value. FillGrid and OnEdit read back only that first row
					    // for these types.
					    case SIP2Parameter.ParamSourceType.Field:
                        case SIP2Parameter.ParamSourceType.Value:
                        case SIP2Parameter.ParamSourceType.PreDefined:
                            tbSip2ParameterSources.AddNew();

                            tbSip2ParameterSources.ParameterID = parameterId;
                            tbSip2ParameterSources.InstanceID = instanceId;
                            tbSip2ParameterSources.Sequence = 1;
                            tbSip2ParameterSources.Value = GuiUtils.GetSelectedValue(
                                comboBoxSourceValue);
						    break;

                        // Database stores the table as sequence 1 and the column as sequence 2.
                        // FillGrid and OnEdit read them in that order through a single MoveNext.
                        case SIP2Parameter.ParamSourceType.Database:
                            tbSip2ParameterSources.AddNew();

                            tbSip2ParameterSources.ParameterID = parameterId;
                            tbSip2ParameterSources.InstanceID = instanceId;
                            tbSip2ParameterSources.Sequence = 1;
                            tbSip2ParameterSources.Value = GuiUtils.GetSelectedValue(
                                comboBoxSourceValue);

                            tbSip2ParameterSources.AddNew();

                            tbSip2ParameterSources.ParameterID = parameterId;
                            tbSip2ParameterSources.InstanceID = instanceId;
                            tbSip2ParameterSources.Sequence = 2;
                            tbSip2ParameterSources.Value = GuiUtils.GetSelectedValue(
                                comboBoxSourceValueColumn);
						    break;
				    }

                    // A source type not listed above adds no rows, so after the delete the
                    // parameter is left without source rows.
                    tbSip2ParameterSources.Save();
			    }
                catch (Exception exc)
                {
                    // Rolls back this collection and rethrows, so SaveParameter's catch handles
                    // the failure.
                    tbSip2ParameterSources.Rollback();
                    throw exc;
                }
		}

        /// <summary>
        /// Replaces all target rows of the parameter the same way, with the old rows deleted before
        /// the new ones are written and committed with the parameter.
        /// </summary>
        private void UpdateParameterTarget(int parameterId)
        {
            Sip2ParameterTargets tbSip2ParameterTargets =
                new Sip2ParameterTargets();
            tbSip2ParameterTargets.ConnectionString = localConnectString;

            // Every target row of this parameter is deleted and saved before the rows for the
            // selected target type are added.
            tbSip2ParameterTargets.Where.ParameterID.Value = parameterId;
            tbSip2ParameterTargets.Query.Load();
            tbSip2ParameterTargets.DeleteAll();
            tbSip2ParameterTargets.Save();

            SIP2Parameter.ParamTargetType targetType =
                (SIP2Parameter.ParamTargetType)GuiUtils.GetSelectedValueInt(
                    comboBoxTargetType);

            try
            {
                        switch (targetType)
                        {
                            // SaveToTable writes two rows: the selected table number as sequence 1
                            // and the selected column as sequence 2.
                            case SIP2Parameter.ParamTargetType.SaveToTable:
                                tbSip2ParameterTargets.AddNew();

                                tbSip2ParameterTargets.ParameterID = parameterId;
                                tbSip2ParameterTargets.InstanceID = instanceId;
                                tbSip2ParameterTargets.Sequence = 1;
                                tbSip2ParameterTargets.Value = GuiUtils.GetSelectedValue(
                                    comboBoxTargetValue);

                                tbSip2ParameterTargets.AddNew();

                                tbSip2ParameterTargets.ParameterID = parameterId;
                                tbSip2ParameterTargets.InstanceID = instanceId;
                                tbSip2ParameterTargets.Sequence = 2;
                                tbSip2ParameterTargets.Value = GuiUtils.GetSelectedValue(
                                    comboBoxTargetValueColumn);
                                break;

                            case SIP2Parameter.ParamTargetType.Field:
                            case SIP2Parameter.ParamTargetType.Value:
                            case SIP2Parameter.ParamTargetType.Output:
                            case SIP2Parameter.ParamTargetType.Variable:
                                tbSip2ParameterTargets.AddNew();

                                tbSip2ParameterTargets.ParameterID = parameterId;
                                tbSip2ParameterTargets.InstanceID = instanceId;
                                tbSip2ParameterTargets.Sequence = 1;

                                // When the source column combo is enabled and holds codes, the
                                // first item's code is stored instead of the selected value.
                                // OnEdit puts at most one item there in that case.
                                if (comboBoxSourceValueColumn.Enabled)
                                {
                                    SourceColumnType sourceColumnType =
                                        GetSourceColumnType();

                                    if (sourceColumnType.Equals(
                                        SourceColumnType.Code))
                                    {
                                        List<string> itemCodes =
                                            GuiUtils.GetItemCodes(comboBoxTargetValue);

                                        tbSip2ParameterTargets.Value = itemCodes[0];
                                    }
                                    else
                                    {
                                        tbSip2ParameterTargets.Value =
                                            GuiUtils.GetSelectedValue(comboBoxTargetValue);
                                    }
                                }
                                else
                                {
                                    tbSip2ParameterTargets.Value =
                                        GuiUtils.GetSelectedValue(comboBoxTargetValue);
                                }
                                break;

                            // One row per item in the target combo, numbered from 1 in item order.
                            // Items A and B become (1, A) and (2, B), which FillGrid shows as
                            // "A,B".
                            case SIP2Parameter.ParamTargetType.Sequence:
                                List<string> itemCodes2 =
                                    GuiUtils.GetItemCodes(comboBoxTargetValue);

                                for (int i = 0; i < itemCodes2.Count; i++)
                                {
                                    string targetValue = itemCodes2[i];

                                    tbSip2ParameterTargets.AddNew();

                                    tbSip2ParameterTargets.ParameterID = parameterId;
                                    tbSip2ParameterTargets.InstanceID = instanceId;
                                    tbSip2ParameterTargets.Sequence = i + 1;
                                    tbSip2ParameterTargets.Value = targetValue;
                                }
                                break;
                        }

                tbSip2ParameterTargets.Save();
            }
            catch (Exception exc)
            {
                // Rolls back the target collection and rethrows to SaveParameter.
                tbSip2ParameterTargets.Rollback();
                throw exc;
            }
        }

		/// <summary>
		/// Starts editing a new parameter, with id 0.
		/// </summary>
		private void buttonNew_Click(object sender, EventArgs e)
		{
			OnEdit(true);
		}

		/// <summary>
		/// Passes the first selected cell, expected to be the Id column, as the parameter to
		/// delete.
		/// </summary>
		private void buttonDelete_Click(object sender, EventArgs e)
		{
                OnDelete(Convert.ToInt32(dataGridParameters.SelectedCells[0].Value));
		}

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only when it was created and disposal is
            // explicit; the base form then disposes the rest.
            if (disposing && (components != null))
                components.Dispose();
            
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonNew = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.textBoxInstance = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // buttonNew
            // 
            this.buttonNew.Location = new System.Drawing.Point(93, 198);
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.Size = new System.Drawing.Size(75, 23);
            this.buttonNew.TabIndex = 16;
            this.buttonNew.Text = "New";
            this.buttonNew.UseVisualStyleBackColor = true;
            this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Location = new System.Drawing.Point(794, 198);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(75, 23);
            this.buttonDelete.TabIndex = 17;
            this.buttonDelete.Text = "Delete";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(12, 9);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(48, 13);
            this.label10.TabIndex = 20;
            this.label10.Text = "Instance";
            // 
            // textBoxInstance
            // 
            this.textBoxInstance.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxInstance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxInstance.Location = new System.Drawing.Point(66, 9);
            this.textBoxInstance.Name = "textBoxInstance";
            this.textBoxInstance.ReadOnly = true;
            this.textBoxInstance.Size = new System.Drawing.Size(387, 13);
            this.textBoxInstance.TabIndex = 19;
            this.textBoxInstance.WordWrap = false;
            // 
            // FormParameter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(894, 531);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.textBoxInstance);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.buttonNew);
            this.Name = "FormParameter";
            this.Text = "Instance Parameters";
            this.Controls.SetChildIndex(this.buttonEdit, 0);
            this.Controls.SetChildIndex(this.buttonNew, 0);
            this.Controls.SetChildIndex(this.buttonDelete, 0);
            this.Controls.SetChildIndex(this.textBoxInstance, 0);
            this.Controls.SetChildIndex(this.label10, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
