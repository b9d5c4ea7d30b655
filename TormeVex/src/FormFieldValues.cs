/*
 * Shows and edits the ordered list of stored values for one field of one message in one instance.
 * Init reads the records through LoadValues in ascending sequence and fills the grid with four
 * columns: a hidden sequence, a hidden raw value, the display text and the value type name. New
 * and Edit call OnEdit, which locks the grid, fills the value combo (PrepareComboForEdit) and the
 * type combo (FillComboValueType). Apply and OK call OnSave, which writes through
 * Sip2InstanceValues, and then Init reloads the grid. Up and Down swap Value and ValueType between
 * two records while keeping their sequences. The shared state is editPending, editSequence (-1
 * means a new entry) and currentValues, which holds the column list of a table field.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

using System.Windows.Forms;

using Talratix.Business;
using Talratix.Data.Core;
using Talratix.Data;
using Talratix.Logging;
using Talratix.SIP2.Parameters;
using Talratix.Forms;
using Talratix.DIYParamsToSIP2;
using Talratix.SIP2;

namespace TormeVex
{
    public partial class FormFieldValues : Form
    {
        /// <summary>
        /// HELPFILE starts with a backslash because it is appended directly to
        /// Application.StartupPath. The F1 message strips that backslash when it names the file.
        /// </summary>
        private const string HELPFILE = "\\SIP2Help.chm"; 
        /// <summary>
        /// The topic path is resolved inside the compiled help file, not on disk.
        /// </summary>
        private const string HELPTOPIC = ".\\html\\FieldValues.html";

        /// <summary>
        /// This is trimmed once in the constructor, and every query in this form uses it.
        /// </summary>
        private string localConnectString;
        private string errorPath;

        /// <summary>
        /// This is true from OnEdit until Init resets it. OK and FormClosing read it to decide
        /// whether to save or ask about saving.
        /// </summary>
        private bool editPending;
        /// <summary>
        /// -1 means a new entry is being added. Any other value is the sequence of the record being
        /// edited. For a table field, 0 is the record holding the table itself, and OnValueChange
        /// and FillComboValueType branch on that.
        /// </summary>
        private int editSequence;

        /// <summary>
        /// This is true while Init fills the grid, so that dataGridValues_CurrentCellChanged does
        /// not run EnableButtons against a half-built grid.
        /// </summary>
        private bool loadingOrEditing;

        /// <summary>
        /// The instance ID, message number and fieldName together select the records this form
        /// reads and writes. Every Where clause on Sip2InstanceValues uses all three.
        /// </summary>
        private int instanceId;
        private int messageNumber;
        private string fieldName;
        /// <summary>
        /// This picks how values are displayed, offered and validated: predefined action, constant,
        /// table, incoming message field, parameter or system.
        /// </summary>
        private SIP2InstanceField.FieldSourceType fieldSourceType;
        /// <summary>
        /// The parameter type expected for this field. FillComboParameter uses it to filter
        /// parameters, and FillComboValueType uses it to choose options.
        /// </summary>
        private SIP2Parameter.ParameterType paramType;

        /// <summary>
        /// For a table field, this holds the column names, which are the grid rows after row 0.
        /// OnSpecial replaces the list and OnSave writes it. For a new non-table entry, OnSave
        /// appends the chosen value so that SaveFieldValue's loop writes exactly one record.
        /// PrepareComboForEdit creates the list anew, so it is null before the first edit.
        /// </summary>
        private List<string> currentValues;

        /// <summary>
        /// These property names are dropped from the column lists that GetTableColumns builds for
        /// the All and String kinds.
        /// </summary>
        private string[] NOTCOLUMNS = { "ConnectionString", "Table", "Aggregate", "DefaultView", "Having", "Query", "RowCount", "Where", "Soundex" };

        #region Constructor

        /// <summary>
        /// Each string argument is trimmed, so a null string throws here. The key fields are stored
        /// before DisplayInstanceName and GetFieldType run, because both read them. Init then fills
        /// the grid.
        /// </summary>
        public FormFieldValues(string localConnectString, string errorPath, int instanceId, int messageNumber, string fieldName, SIP2InstanceField.FieldSourceType fieldType)
        {
            InitializeComponent();

            this.localConnectString = localConnectString.Trim();
            this.errorPath = errorPath.Trim();
            this.instanceId = instanceId;
            this.messageNumber = messageNumber;
            this.fieldName = fieldName.Trim();
            fieldSourceType = fieldType;

            // The form starts in browse mode with nothing pending, the same state Init leaves
            // behind.
            editPending = false;
            editSequence = -1;

            // This is set before anything touches the grid, so no cell-change event can reach
            // EnableButtons during construction.
            loadingOrEditing = true;
            
            DisplayInstanceName();

            // paramType must be known before any edit starts, because FillComboParameter and
            // FillComboValueType both branch on it.
            paramType = SIP2MasterMessages.GetFieldType(this.localConnectString, this.messageNumber, this.fieldName);

            Init();
            // KeyPreview lets the form's KeyUp handler see F1 even when a grid or combo has focus.
            KeyPreview = true;
        }

        #endregion

        #region Private Class

        /// <summary>
        /// Holds one grid row in typed form, with its sequence, raw value and value type number.
        /// GetDataRow builds it for the two rows that OnUp and OnDown swap.
        /// </summary>
        private class DataRow
        {
            int sequence;
            string value;
            int valueType;

            #region Constructors

            /// <summary>
            /// Starts at sequence 0, an empty value and value type 0. GetDataRow overwrites all
            /// three.
            /// </summary>
            public DataRow()
            {
                sequence = 0;
                value = String.Empty;
                valueType = 0;
            }

            #endregion

            #region Class Accessors

            /// <summary>
            /// This comes from the hidden sequence column. OnUp and OnDown use it to find the
            /// matching stored record.
            /// </summary>
            public int Sequence
            {
                get { return sequence; }
                set { sequence = value; }
            }

            /// <summary>
            /// The raw stored value from hidden column 1, not the display text.
            /// </summary>
            public string Value
            {
                get { return this.value; }
                set { this.value = value; }
            }

            /// <summary>
            /// The value type enum as an int, parsed back from the type name shown in column 3.
            /// </summary>
            public int ValueType
            {
                get { return valueType; }
                set { valueType = value; }
            }

            #endregion
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Loads the master message with this number and returns its Description, or an empty
        /// string when no row loads.
        /// </summary>
        private string GetMessageName()
        {
            Sip2MasterMessages messages = new Sip2MasterMessages();
            messages.ConnectionString = localConnectString;
            messages.Where.MessageNumber.Value = this.messageNumber;

            if (messages.Query.Load())
            {
                return messages.Description;
            }
            else
            {
                return String.Empty;
            }
        }

        /// <summary>
        /// Fills the read-only header boxes. The message line is the number, a space, then the
        /// message name from SIP2MasterMessages.
        /// </summary>
        private void DisplayInstanceName()
        {
            textBoxInstance.Text = SIP2Instances.GetInstanceDescription(localConnectString, instanceId);

            textBoxMessage.Text = messageNumber.ToString() + " " + SIP2MasterMessages.GetMessageName(localConnectString, messageNumber);

            textBoxField.Text = fieldName;
            textBoxFieldType.Text = fieldSourceType.ToString();
        }

        /// <summary>
        /// Switches between edit mode (true) and browse mode (false). Edit mode locks the grid, OK
        /// and the list buttons, and opens Apply, Cancel Edit and both combos. Browse mode reverses
        /// this and then lets EnableButtons refine the list buttons for the current row.
        /// </summary>
        private void EnableEditFields(bool enable)
        {
            buttonOK.Enabled = (!enable);
            
            buttonDelete.Enabled = (!enable);
            buttonEdit.Enabled = (!enable);
            buttonNew.Enabled = (!enable);

            buttonUp.Enabled = (!enable);
            buttonDown.Enabled = (!enable);
            dataGridValues.Enabled = (!enable);

            buttonApply.Enabled = (enable);
            buttonCancelEdit.Enabled = (enable);
            comboBoxValue.Enabled = (enable);
            comboBoxValueType.Enabled = (enable);

            // Leaving edit mode empties the value combo and clears the type selection, so the next
            // OnEdit starts from blank lists. Special goes off because only PrepareComboForEdit
            // turns it on, and only for tables.
            if (!enable)
            {
                EnableButtons();

                comboBoxValue.Items.Clear();
                comboBoxValueType.SelectedIndex = -1;
                buttonSpecial.Enabled = false;
            }
        }

        /// <summary>
        /// Sets the list buttons for the current row and the field kind. With no rows, only New is
        /// on. Otherwise New is on only for Parameter fields. The branches below set Edit, Delete,
        /// Up and Down. This reads dataGridValues.CurrentRow, so callers reach it only when a row
        /// is current.
        /// </summary>
        private void EnableButtons()
        {
            if (dataGridValues.Rows.Count.Equals(0))
            {
                buttonDelete.Enabled = false;
                buttonEdit.Enabled = false;

                buttonNew.Enabled = true;

                buttonDown.Enabled = false;
                buttonUp.Enabled = false;
            }
            else
            {
                if (fieldSourceType.Equals(SIP2InstanceField.FieldSourceType.Parameter))
                {
                    buttonNew.Enabled = true;
                }
                else
                {
                    buttonNew.Enabled = false;
                }

                // In ParametersToCheck, the raw value is a parameter ID. A row whose parameter has
                // operator Is is locked completely. Each call runs a database query through
                // CheckForExistsParameter.
                if (fieldName.Equals("ParametersToCheck"))
                {
                    if (CheckForExistsParameter(dataGridValues.CurrentRow.Cells[1].Value.ToString()))
                    {
                        buttonDelete.Enabled = false;
                        buttonEdit.Enabled = false;

                        buttonUp.Enabled = false;
                        buttonDown.Enabled = false;
                        
                        return;              
                    }
                    else
                    {
                        buttonEdit.Enabled = true;

                        // The first row can never be deleted here; later rows can.
                        if (dataGridValues.CurrentRow.Index > 0)
                        {
                            buttonDelete.Enabled = true;
                        }
                        else
                        {
                            buttonDelete.Enabled = false;
                        }

                        // When row 0 holds an Is parameter, row 1 cannot move up, because that
                        // would swap it with the locked row. Down is then offered only if a row
                        // follows.
                        if (CheckForExistsParameter(dataGridValues.Rows[0].Cells[1].Value.ToString()))
                        {
                            if (dataGridValues.CurrentRow.Index.Equals(1))
                            {
                                buttonUp.Enabled = false;
                                if ((dataGridValues.CurrentRow.Index + 1) < dataGridValues.RowCount)
                                {
                                    buttonDown.Enabled = true;
                                }
                                else
                                {
                                    buttonDown.Enabled = false;
                                }
                                return;
                            }
                        }

                        // In every other case Up is on, and Down is on unless this is the last
                        // row. OnUp itself ignores row 0.
                        buttonUp.Enabled = true;
                        if ((dataGridValues.CurrentRow.Index + 1) < dataGridValues.RowCount)
                        {
                            buttonDown.Enabled = true;
                        }
                        else
                        {
                            buttonDown.Enabled = false;
                        }                        
                    }
                }
                else
                {
                    buttonEdit.Enabled = true;

                    // ParametersToProcess allows any row to be deleted, including the first.
                    if (fieldName.Equals("ParametersToProcess"))
                    {
                        buttonDelete.Enabled = true;
                    }
                    else if (fieldSourceType.Equals(SIP2InstanceField.FieldSourceType.Table))
                    {
                        buttonDelete.Enabled = false;
                        if (dataGridValues.CurrentRow.Index.Equals(0))
                        {
                            buttonEdit.Enabled = true;
                        }
                        else
                        {
                            buttonEdit.Enabled = false;
                        }
                    }
                    else
                    {
                        // For other field kinds, the first value cannot be deleted.
                        if (dataGridValues.CurrentRow.Index > 0)
                        {
                            buttonDelete.Enabled = true;
                        }
                        else
                        {
                            buttonDelete.Enabled = false;
                        }
                    }

                    // Table rows never move, because their order is fixed by OnSave's rewrite.
                    if (fieldSourceType.Equals(SIP2InstanceField.FieldSourceType.Table))
                    {
                        buttonUp.Enabled = false;
                        buttonDown.Enabled = false;
                    }
                    else
                    {
                        // Up is offered from row 1 on, and Down for rows 1 to the second-to-last.
                        // With 4 rows, row 0 gets neither, rows 1 and 2 get both, and row 3 gets
                        // only Up. Row 0 changes place only when row 1 moves up.
                        if (dataGridValues.CurrentRow.Index < 1)
                        {
                            buttonUp.Enabled = false;
                        }
                        else
                        {
                            buttonUp.Enabled = true;
                        }

                        if (dataGridValues.CurrentRow.Index.Equals(0))
                        {
                            buttonDown.Enabled = false;
                        }
                        else
                        {
                            if ((dataGridValues.CurrentRow.Index > 0) && ((dataGridValues.CurrentRow.Index + 1) < dataGridValues.RowCount))
                            {
                                buttonDown.Enabled = true;
                            }
                            else
                            {
                                buttonDown.Enabled = false;
                            }
                        }
                    }                    
                }
            }
        }

        /// <summary>
        /// Returns true only when this instance has a parameter with this ID and its operator type
        /// is Is. With no row, or any other operator, it returns false. When several rows match,
        /// the first loaded row decides.
        /// </summary>
        private bool CheckForExistsParameter(string value)
        {
            bool exists = false;

            Sip2Parameters parameters = new Sip2Parameters();
            parameters.ConnectionString = localConnectString;

            parameters.Where.InstanceID.Value = this.instanceId;
            parameters.Where.ParameterID.Value = value;
            parameters.Query.Load();

            if (parameters.RowCount > 0)
            {
                if (parameters.OperatorType.Value.Equals((int)SIP2Parameter.ParamOperatorType.Is))
                {
                    exists = true;
                }
            }

            return exists;
        }

        /// <summary>
        /// Looks the ID up without restricting it to this instance. It returns the description only
        /// when exactly one parameter matches; otherwise it returns the number as text, so 17 shows
        /// as "17".
        /// </summary>
        private string GetParameterDescription(int parameterId)
        {
            Sip2Parameters parameters = new Sip2Parameters();
            parameters.ConnectionString = localConnectString;
            parameters.Where.ParameterID.Value = parameterId;
            parameters.Query.Load();

            if (parameters.RowCount.Equals(1))
            {
                return parameters.Description;
            }
            else
            {
                return parameterId.ToString();
            }
        }

        /// <summary>
        /// Sorting by sequence descending puts the highest sequence first, so the result is that
        /// value plus one. Stored sequences 0, 1 and 4 give 5, and no records give 0. Gaps left by
        /// deletes are never reused.
        /// </summary>
        private int GetNextSequenceNumber()
        {
            Sip2InstanceValues values = new Sip2InstanceValues();
            values.ConnectionString = localConnectString;

            values.Where.InstanceID.Value = instanceId;
            values.Where.MessageNumber.Value = messageNumber;
            values.Where.FieldName.Value = fieldName;
            values.Query.AddOrderBy(Sip2InstanceValues.ColumnNames.FieldNameValueSequence, WhereParameter.DirectionType.Descending);

            values.Query.Load();
            if (values.RowCount > 0)
            {
                return values.FieldNameValueSequence.Value + 1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Rebuilds the grid from the database and returns the form to browse mode. It runs at
        /// construction and after every save, delete and move. On any exception it logs the error,
        /// tells the user and closes the form.
        /// </summary>
        private void Init()
        {
            try
            {
                loadingOrEditing = true;

                // Columns 0 and 1 are the hidden sequence and raw value. Column 2 fills the
                // remaining width, and column 3 holds the type name.
                dataGridValues.Columns[0].Width = 50;
                dataGridValues.Columns[1].Width = 50;
                dataGridValues.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dataGridValues.Columns[3].Width = 200;

                dataGridValues.Rows.Clear();

                Sip2InstanceValues values = LoadValues();

                dataGridValues.Rows.Clear();

                if (values.RowCount > 0)
                {
                    do
                    {
                        // The array order must match the column order, because GetDataRow and the
                        // edit handlers read the cells by position.
                        string[] dgRow = new string[4];

                        dgRow[0] = values.FieldNameValueSequence.ToString();
                        dgRow[1] = values.Value;

                        switch (fieldSourceType)
                        {
                            case SIP2InstanceField.FieldSourceType.PreDefinedAction:
                                // Enum.Parse accepts either a member name or a number, so a stored
                                // action can be in either form.
                                SIP2LoadClass.PreDefinedActions action = (SIP2LoadClass.PreDefinedActions)Enum.Parse(typeof(SIP2LoadClass.PreDefinedActions), values.Value);
                                dgRow[2] = action.ToString();
                                break;
                            case SIP2InstanceField.FieldSourceType.ConstantValue:
                                dgRow[2] = values.Value;
                                break;
                            case SIP2InstanceField.FieldSourceType.Table:
                                // Sequence 0 of a table field stores the table, which is shown by
                                // name. Higher sequences are column names and are shown as stored.
                                if (values.FieldNameValueSequence.Equals(0))
                                {
                                    SIP2LoadClass.DatabaseTable table = (SIP2LoadClass.DatabaseTable)Enum.Parse(typeof(SIP2LoadClass.DatabaseTable), values.Value);
                                    dgRow[2] = table.ToString();
                                }
                                else
                                {
                                    dgRow[2] = values.Value;
                                }
                                break;
                            case SIP2InstanceField.FieldSourceType.IncomingMessage:
                                dgRow[2] = values.Value;
                                break;
                            case SIP2InstanceField.FieldSourceType.Parameter:
                                // ParametersToProcess stores a number of the process enum, shown
                                // by name. The literal ParametersToCheck is shown as is. Any other
                                // value is a parameter ID, shown by its description.
                                if (fieldName.Equals("ParametersToProcess"))
                                {
                                    SIP2InstanceValue.ValueForProcessParameter processValue = (SIP2InstanceValue.ValueForProcessParameter)Convert.ToInt32(values.Value);
                                    dgRow[2] = processValue.ToString();
                                }
                                else if (values.Value.Equals("ParametersToCheck"))
                                {
                                    dgRow[2] = values.Value;
                                }
                                else
                                {
                                    dgRow[2] = GetParameterDescription(Convert.ToInt32(values.Value));
                                }                                
                                break;
                            // System values get no display text, so column 2 stays empty.
                            case SIP2InstanceField.FieldSourceType.System:
                            default:
                                break;
                        }
                        // The type name written here is what GetDataRow and FillComboValueType
                        // parse back with Enum.Parse, so it must stay the enum member name.
                        SIP2InstanceValue.ValueTypeParameter valueType = (SIP2InstanceValue.ValueTypeParameter)values.ValueType.Value;
                        dgRow[3] = valueType.ToString();

                        dataGridValues.Rows.Add(dgRow);
                    }
                    while (values.MoveNext());

                    // The current cell goes to column 2 because the hidden columns 0 and 1 cannot
                    // be made current. This makes row 0 current before EnableEditFields calls
                    // EnableButtons.
                    dataGridValues.Rows[0].Selected = true;

                    dataGridValues.CurrentCell = dataGridValues[2, 0];
                    dataGridValues.CurrentCell.Selected = true;
                    dataGridValues.Update();
                }

                // EnableEditFields(false) calls EnableButtons directly. The flag is cleared only
                // afterwards, so later row changes by the user update the buttons.
                EnableEditFields(false);

                loadingOrEditing = false;

                // After a reload nothing is pending, so OK closes without saving and FormClosing
                // does not ask.
                editPending = false;
                editSequence = -1;
            }
            catch (Exception e)
            {
                Logger.WriteErrorLog(errorPath, e);

                StringBuilder builder = new StringBuilder();
                builder.Append("There was an error loading the form.\n");
                builder.Append("Please refer to the error log for details\n\n");
                builder.Append("The form will be closed.");
                Utils.ShowMessageBox(builder.ToString()); 

                this.Close();
            }
        }

        /// <summary>
        /// Loads every record of this field in ascending sequence. This order is what makes grid
        /// row n match the nth record in Init, OnUp and OnDown.
        /// </summary>
        private Sip2InstanceValues LoadValues()
        {
            Sip2InstanceValues values = new Sip2InstanceValues();
            values.ConnectionString = localConnectString;

            values.Where.InstanceID.Value = instanceId;
            values.Where.MessageNumber.Value = messageNumber;
            values.Where.FieldName.Value = fieldName;
            values.Query.AddOrderBy(Sip2InstanceValues.ColumnNames.FieldNameValueSequence, WhereParameter.DirectionType.Ascending);

            values.Query.Load();

            return values;
        }

        /// <summary>
        /// Builds the sorted list of column names offered for a table. All, DateTime, Decimal and
        /// Integer reflect over a new data object, with Content and Details both using Stockitem.
        /// Code returns a fixed list per table. A kind with no case here, such as String, returns
        /// an empty list. Sorting uses the default string comparer.
        /// </summary>
        private List<string> GetColumnNames(SIP2LoadClass.DatabaseTable table, SourceColumnType sourceColumnType)
        {
            List<string> columns = new List<string>();

            switch (sourceColumnType)
            {
                case SourceColumnType.All:
                case SourceColumnType.DateTime:
                case SourceColumnType.Decimal:
                case SourceColumnType.Integer:
                    switch (table)
                    {
                        case SIP2LoadClass.DatabaseTable.Borrower:
                            GetTableColumns(new Borrower(), columns, sourceColumnType);
                            break;
                        case SIP2LoadClass.DatabaseTable.Transaction:
                            GetTableColumns(new FinancialTransaction(), columns, sourceColumnType);
                            break;
                        case SIP2LoadClass.DatabaseTable.ReservationContent:
                            GetTableColumns(new Reservationstockitemview(), columns, sourceColumnType);
                            break;
                        case SIP2LoadClass.DatabaseTable.Content:
                            GetTableColumns(new Stockitem(), columns, sourceColumnType);
                            break;
                        case SIP2LoadClass.DatabaseTable.Details:
                            GetTableColumns(new Stockitem(), columns, sourceColumnType);
                            break;
                    }
                    break;
                case SourceColumnType.Code:
                    switch (table)
                    {
                        case SIP2LoadClass.DatabaseTable.Borrower:
                            columns.Add("BorrowerGroupCode");
                            columns.Add("ClassCode");
                            columns.Add("LibraryGroupCode");
                            columns.Add("LocationCode");
                            columns.Add("StartLocationCode");
                            columns.Add("StatusCode");
                            columns.Add("TypeCode");
                            break;
                        case SIP2LoadClass.DatabaseTable.Transaction:
                            columns.Add("Account");
                            columns.Add("AccountingYear");
                            columns.Add("AllocationCode");
                            columns.Add("CurrencyCode");
                            columns.Add("Type");
                            break;
                        case SIP2LoadClass.DatabaseTable.ReservationContent:
                            columns.Add("CollectLocation");
                            columns.Add("ReservationPlacedLocation");
                            columns.Add("ReservationStatus");
                            break;
                        case SIP2LoadClass.DatabaseTable.Content:
                        case SIP2LoadClass.DatabaseTable.Details:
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
            columns.Sort();

            return columns;
        }

        /// <summary>
        /// Reads each public property's getter signature, such as "System.String get_Name()". Its
        /// first word is the return type. The checks use Contains, so a nullable type like
        /// System.Nullable`1[System.DateTime] still matches DateTime. Only the All and String kinds
        /// drop the names in NOTCOLUMNS.
        /// </summary>
        private void GetTableColumns(object talratixTable, List<string> columns, SourceColumnType sourceColumnType)
        {
            foreach (PropertyInfo pi in talratixTable.GetType().GetProperties())
            {
                char[] spaceChar = { ' ' };
                string[] entry = pi.GetGetMethod().ToString().Split(spaceChar);
                string dataType = entry[0];

                switch (sourceColumnType)
                {
                    case SourceColumnType.All:
                        if (!NOTCOLUMNS.Contains(pi.Name))
                        {
                            columns.Add(pi.Name);
                        }
                        break;
                    case SourceColumnType.String:
                        if (dataType.Contains("System.String"))
                        {
                            if (!NOTCOLUMNS.Contains(pi.Name))
                            {
                                columns.Add(pi.Name);
                            }
                        }
                        break;
                    case SourceColumnType.DateTime:
                        if (dataType.Contains("System.DateTime"))
                        {
                            columns.Add(pi.Name);
                        }
                        break;
                    case SourceColumnType.Decimal:
                        if (dataType.Contains("System.Decimal"))
                        {
                            columns.Add(pi.Name);
                        }
                        break;
                    case SourceColumnType.Integer:
                        if (dataType.Contains("System.Int32"))
                        {
                            columns.Add(pi.Name);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Decides the value type each of two swapped records gets. Normally the type moves with
        /// its value. For Parameter fields, when either row is 0, each position keeps its own type.
        /// If row 1 (B, ORB_OrBoolean) moves above row 0 (A, Normal), B becomes Normal at row 0 and
        /// A becomes ORB_OrBoolean at row 1.
        /// </summary>
        private int GetValueType(bool source, int sourceRow, int targetRow, int sourceValueType, int targetValueType)
        {
            int valueType = targetValueType;

            if (source)
            {
                valueType = targetValueType;
            }
            else
            {
                valueType = sourceValueType;
            }

            if (this.fieldSourceType == SIP2InstanceField.FieldSourceType.Parameter)
            {
                if (sourceRow.Equals(0) || targetRow.Equals(0))
                {
                    if (source)
                    {
                        valueType = sourceValueType;
                    }
                    else
                    {
                        valueType = targetValueType;
                    }
                }
            }

            return valueType;
        }

        /// <summary>
        /// Leaves edit mode without writing anything. Because the database is unchanged, the grid
        /// is not reloaded.
        /// </summary>
        private void OnCancelEdit()
        {
            EnableEditFields(false);
            editPending = false;
            editSequence = -1;
        }

        /// <summary>
        /// Deletes every record of this field whose Value equals the given raw value, not just the
        /// selected sequence, so duplicate values are removed together. The remaining sequences are
        /// not renumbered. On failure the change is rolled back, logged and reported, and the
        /// caller still reloads the grid.
        /// </summary>
        private void OnDelete(string value)
        {
            Sip2InstanceValues values = new Sip2InstanceValues();

            try
            {
                values.ConnectionString = localConnectString;

                values.Where.InstanceID.Value = instanceId;
                values.Where.MessageNumber.Value = messageNumber;
                values.Where.FieldName.Value = fieldName;
                values.Where.Value.Value = value;

                values.Query.Load();

                values.DeleteAll();

                values.Save();

                values.Commit();
            }
            catch (Exception exception)
            {
                values.Rollback();
                Logger.WriteErrorLog(errorPath, exception);
                Utils.ShowMessageBox("Delete failed: " + exception.Message);
            }
        }

        /// <summary>
        /// Enters edit mode for an existing record, or a new one when sequence is -1. editSequence
        /// is set before FillComboValueType runs, because that method chooses its options by
        /// editSequence. The stored type name is applied last, so it wins over any default chosen
        /// while the value combo was filling.
        /// </summary>
        private void OnEdit(int sequence, string value, string valueType)
        {
            editPending = true;
            EnableEditFields(true);

            editSequence = sequence;

            if (sequence.Equals(-1))
            {
                // Only sequence -1 counts as new. This changes what FillComboTables preselects and
                // which choices FillComboParameter hides.
                PrepareComboForEdit(sequence, value,true);
            }
            else
            {
                PrepareComboForEdit(sequence, value, false);
            }
            FillComboValueType(valueType);
        }

        /// <summary>
        /// Validates, then writes the edit in one of three ways. Table fields are rewritten whole:
        /// every stored record is deleted first, then the table goes to sequence 0 and each column
        /// follows (1, 2, ...), all committed together. A new entry is appended at the next
        /// sequence. An existing entry is updated in place at editSequence. Returns false when
        /// validation or the write fails; the message is shown here.
        /// </summary>
        private bool OnSave()
        {
            Sip2InstanceValues values;
            int nextSequenceNumber = 0;

            if (ValidToSave())
            {
                values = new Sip2InstanceValues();
                try
                {
                    values.ConnectionString = localConnectString;

                    if (fieldSourceType.Equals(SIP2InstanceField.FieldSourceType.Table))
                    {
                        values.Where.InstanceID.Value = instanceId;
                        values.Where.MessageNumber.Value = messageNumber;
                        values.Where.FieldName.Value = fieldName;
                        // The table and all its columns are rewritten from sequence 0 instead of
                        // being merged, so the old records are deleted and saved before the new
                        // ones are built.
                        if (values.Query.Load())
                        {
                            values.DeleteAll();
                            values.Save();
                        }
                        
                        // At this point currentValues holds only column names; inserting the table
                        // first gives it sequence 0. It is taken out again once the records are
                        // built, so a save that fails and is tried again does not add it twice.
                        currentValues.Insert(0, comboBoxValue.GetSelectedValue());
                        // nextSequenceNumber is still 0 here, so the table record gets sequence 0
                        // and the columns get 1, 2 and so on.
                        SaveFieldValue(out values, comboBoxValue.GetSelectedValue(), comboBoxValueType.GetSelectedValueInt(),true, nextSequenceNumber);
                        currentValues.RemoveAt(0);
                    }
                    else if (editSequence.Equals(-1))
                    {
                        // For a non-table field, PrepareComboForEdit left currentValues empty, so
                        // adding the selection makes SaveFieldValue write exactly one record at
                        // the next free sequence.
                        nextSequenceNumber = GetNextSequenceNumber();

                        currentValues.Add(comboBoxValue.GetSelectedValue());
                        SaveFieldValue(out values, comboBoxValue.GetSelectedValue(), comboBoxValueType.GetSelectedValueInt(), true, nextSequenceNumber);
                    }
                    else
                    {
                        // An update matches on editSequence, and nextSequenceNumber plays no part.
                        SaveFieldValue(out values, comboBoxValue.GetSelectedValue(), comboBoxValueType.GetSelectedValueInt(), false, nextSequenceNumber);
                    }
                    // These apply to the object SaveFieldValue handed back through the out
                    // parameter, which holds the new or changed records.
                    values.Save();
                    values.Commit();

                    return true;
                }
                catch (Exception exception)
                {
                    values.Rollback();
                    Logger.WriteErrorLog(errorPath, exception);
                    Utils.ShowMessageBox("Save failed: " + exception.Message);
                    
                    // The edit stays open, so the user can correct the value and try Apply again.
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Builds, but does not save, the records to write; the caller saves and commits. When
        /// inserting, it adds one record per entry of currentValues at consecutive sequences, all
        /// with the same valueType, and the value argument is not read. For example, [table, Name,
        /// StatusCode] from 0 becomes sequences 0, 1 and 2. When updating, it loads the record at
        /// editSequence and changes it only if one is found.
        /// </summary>
        private void SaveFieldValue(out Sip2InstanceValues values,string value, int valueType, bool insert, int nextSequenceNumber)
        {
            values = new Sip2InstanceValues();
            values.ConnectionString = localConnectString;

            if (insert)
            {
                foreach (string column in currentValues)
                {
                    values.AddNew();

                    values.InstanceID = instanceId;
                    values.MessageNumber = messageNumber;
                    values.FieldName = fieldName;
                    values.FieldNameValueSequence = nextSequenceNumber;
                    values.ValueType = valueType;
                    values.Value = column;

                    nextSequenceNumber++;
                }
            }
            else
            {
                values.Where.InstanceID.Value = instanceId;
                values.Where.MessageNumber.Value = messageNumber;
                values.Where.FieldName.Value = fieldName;
                values.Where.FieldNameValueSequence.Value = editSequence;
                if (values.Query.Load())
                {
                    values.ValueType = valueType;
                    values.Value = value;
                }
            }
        }

        /// <summary>
        /// Table fields need at least one column in currentValues, which is checked before OnSave
        /// adds the table. Constant and Parameter fields need a non-empty selection. Every other
        /// kind passes. The failure message is shown here.
        /// </summary>
        private bool ValidToSave()
        {
            if (fieldSourceType.Equals(SIP2InstanceField.FieldSourceType.Table))
            {
                if (currentValues.Count.Equals(0))
                {
                    Utils.ShowMessageBox("Save failed: There must at least one column specified");

                    return false;
                }
            }
            else if (fieldSourceType.Equals(SIP2InstanceField.FieldSourceType.ConstantValue))
            {
                if (string.IsNullOrEmpty(comboBoxValue.GetSelectedValue()))
                {
                    Utils.ShowMessageBox("Save failed: Constant value cannot be null");

                    return false;
                }
            }
            else if (fieldSourceType.Equals(SIP2InstanceField.FieldSourceType.Parameter))
            {
                if (string.IsNullOrEmpty(comboBoxValue.GetSelectedValue()))
                {
                    Utils.ShowMessageBox("Save failed: Parameter value cannot be null");

                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Only table fields have a Special action. It lists the table's columns and lets
        /// FormTableColumn choose from them, starting with currentValues. On OK the dialog's Values
        /// replace currentValues; on Cancel the list is unchanged. Nothing is saved until OnSave
        /// runs.
        /// </summary>
        private void OnSpecial()
        {
            if (fieldSourceType.Equals(SIP2InstanceField.FieldSourceType.Table))
            {
                // The selected value is read as a number and parsed into the table enum.
                SIP2LoadClass.DatabaseTable table = (SIP2LoadClass.DatabaseTable)Enum.Parse(typeof(SIP2LoadClass.DatabaseTable), comboBoxValue.GetSelectedValueInt().ToString());
                
                List<string> columns = GetColumnNames(table,SourceColumnType.All);

                FormTableColumn formTableColumn = new FormTableColumn(errorPath, currentValues, columns, table.ToString());
                if (formTableColumn.ShowDialog() == DialogResult.OK)
                {
                    currentValues = formTableColumn.Values;
                }
                formTableColumn.Dispose();
            }
        }

        /// <summary>
        /// Runs on every selection change in the value combo. When row 0 of a table field is being
        /// edited and a different table is chosen, it asks for confirmation. No restores the stored
        /// table, and Yes clears the columns and opens Special so columns of the new table are
        /// picked. In every other case it resets the type combo to its default.
        /// </summary>
        private void OnValueChange()
        {
            if (fieldSourceType.Equals(SIP2InstanceField.FieldSourceType.Table) && editSequence.Equals(0))
            {
                Sip2InstanceValues values = new Sip2InstanceValues();

                values.ConnectionString = localConnectString;

                values.Where.InstanceID.Value = instanceId;
                values.Where.MessageNumber.Value = messageNumber;
                values.Where.FieldName.Value = fieldName;
                values.Where.FieldNameValueSequence.Value = editSequence;

                // The comparison is made against the stored table, not the previous combo
                // selection, so switching back to the stored table asks nothing.
                if (values.Query.Load())
                {
                    if (!values.Value.Equals(comboBoxValue.GetSelectedValue()))
                    {
                        SIP2LoadClass.DatabaseTable existingTable = (SIP2LoadClass.DatabaseTable)Enum.Parse(typeof(SIP2LoadClass.DatabaseTable), values.Value);
                        SIP2LoadClass.DatabaseTable newTable = (SIP2LoadClass.DatabaseTable)Enum.Parse(typeof(SIP2LoadClass.DatabaseTable), comboBoxValue.GetSelectedValue());

                        if (Utils.YesNoMessageBox("Changing the table name from " + existingTable.ToString() + " to " + newTable.ToString() +
                            " requires column values and text to be re-entered. Continue with change?").Equals(DialogResult.No))
                        {
                            comboBoxValue.SetComboValue(values.Value);
                            return;
                        }
                        else
                        {
                            currentValues.Clear();
                            OnSpecial();
                        }
                    }
                }
            }
            else
            {
                // Passing an empty string leaves the default chosen by FillComboValueType for this
                // position.
                FillComboValueType(String.Empty);
            }
        }

        /// <summary>
        /// Resets currentValues and fills the value combo to suit the field kind, then selects the
        /// given value, which is empty for a new entry. Only the table kind turns Special on.
        /// </summary>
        private void PrepareComboForEdit(int sequence, string value, bool isNew)
        {
            buttonSpecial.Enabled = false;
            currentValues = new List<string>();
            switch (fieldSourceType)
            {
                case SIP2InstanceField.FieldSourceType.PreDefinedAction:
                    comboBoxValue.DropDownStyle = ComboBoxStyle.DropDownList;
                    FillComboActions();
                    break;
                case SIP2InstanceField.FieldSourceType.ConstantValue:
                    // Boolean constants get a fixed list. Any other constant uses a simple combo
                    // the user can type into, seeded with the current value so it shows.
                    if (SIP2Serialiser.GetFieldValueType(messageNumber, fieldName).Equals("BooleanValueType"))
                    {
                        comboBoxValue.DropDownStyle = ComboBoxStyle.DropDownList;
                        FillComboBoolean(fieldName);
                    }
                    else
                    {
                        comboBoxValue.DropDownStyle = ComboBoxStyle.Simple;
                        comboBoxValue.AddToCombo(value, value);
                    }
                    break;
                case SIP2InstanceField.FieldSourceType.Table:
                    comboBoxValue.DropDownStyle = ComboBoxStyle.DropDownList;
                    buttonSpecial.Enabled = true;
                    FillComboTables(isNew);

                    // Row 0 holds the table, so only rows 1 onwards are copied. Their raw values
                    // in column 1 are the column names OnSave will rewrite.
                    for(int x = 1;x < dataGridValues.Rows.Count;x++)
                    {
                        currentValues.Add(dataGridValues.Rows[x].Cells[1].Value.ToString());
                    }
                    break;
                case SIP2InstanceField.FieldSourceType.IncomingMessage:
                    comboBoxValue.DropDownStyle = ComboBoxStyle.DropDownList;
                    FillComboIncoming();
                    break;
                case SIP2InstanceField.FieldSourceType.Parameter:
                    comboBoxValue.DropDownStyle = ComboBoxStyle.DropDownList;
                    FillComboParameter(isNew, value);
                    break;
                case SIP2InstanceField.FieldSourceType.System:
                    // System fields are not editable. The message is shown, but the form stays in
                    // edit mode until Cancel Edit.
                    Utils.ShowMessageBox("Error - System type fields should not be edited");
                    break;
            }
            comboBoxValue.SetComboValue(value);
        }

        /// <summary>
        /// Each action is keyed by its enum number and shown by name, in the order written here
        /// rather than enum order.
        /// </summary>
        private void FillComboActions()
        {
            comboBoxValue.Items.Clear();

            comboBoxValue.AddToCombo((int)SIP2LoadClass.PreDefinedActions.ConcatSipDateTimeStamp, SIP2LoadClass.PreDefinedActions.ConcatSipDateTimeStamp.ToString());
            comboBoxValue.AddToCombo((int)SIP2LoadClass.PreDefinedActions.ConcatStampedCode, SIP2LoadClass.PreDefinedActions.ConcatStampedCode.ToString());
            comboBoxValue.AddToCombo((int)SIP2LoadClass.PreDefinedActions.ConcatSystemDateTimeStamp, SIP2LoadClass.PreDefinedActions.ConcatSystemDateTimeStamp.ToString());

            comboBoxValue.AddToCombo((int)SIP2LoadClass.PreDefinedActions.DeniedStampedCode, SIP2LoadClass.PreDefinedActions.DeniedStampedCode.ToString());
            comboBoxValue.AddToCombo((int)SIP2LoadClass.PreDefinedActions.DueDateFromItemType, SIP2LoadClass.PreDefinedActions.DueDateFromItemType.ToString());
            comboBoxValue.AddToCombo((int)SIP2LoadClass.PreDefinedActions.DueDateFromLoanType, SIP2LoadClass.PreDefinedActions.DueDateFromLoanType.ToString());
            comboBoxValue.AddToCombo((int)SIP2LoadClass.PreDefinedActions.DueDateFromParameter, SIP2LoadClass.PreDefinedActions.DueDateFromParameter.ToString());
            comboBoxValue.AddToCombo((int)SIP2LoadClass.PreDefinedActions.Format, SIP2LoadClass.PreDefinedActions.Format.ToString());
            comboBoxValue.AddToCombo((int)SIP2LoadClass.PreDefinedActions.MandatoryStampedCode, SIP2LoadClass.PreDefinedActions.MandatoryStampedCode.ToString());
            comboBoxValue.AddToCombo((int)SIP2LoadClass.PreDefinedActions.None, SIP2LoadClass.PreDefinedActions.None.ToString());
            comboBoxValue.AddToCombo((int)SIP2LoadClass.PreDefinedActions.OverdueBilled, SIP2LoadClass.PreDefinedActions.OverdueBilled.ToString());
            comboBoxValue.AddToCombo((int)SIP2LoadClass.PreDefinedActions.OverdueRebilled, SIP2LoadClass.PreDefinedActions.OverdueRebilled.ToString());
            comboBoxValue.AddToCombo((int)SIP2LoadClass.PreDefinedActions.OverdueSent, SIP2LoadClass.PreDefinedActions.OverdueSent.ToString());
            comboBoxValue.AddToCombo((int)SIP2LoadClass.PreDefinedActions.OverdueTransaction, SIP2LoadClass.PreDefinedActions.OverdueTransaction.ToString());
            comboBoxValue.AddToCombo((int)SIP2LoadClass.PreDefinedActions.PassThrough, SIP2LoadClass.PreDefinedActions.PassThrough.ToString());
        }

        /// <summary>
        /// Lists the properties of the table's column-name type as both key and text. Transaction
        /// reflects over FinancialTransaction itself, so all of its public properties appear.
        /// </summary>
        private void FillComboColumns(string value, SIP2LoadClass.DatabaseTable table)
        {
            comboBoxValue.Items.Clear();

            switch (table)
            {
                case SIP2LoadClass.DatabaseTable.Borrower:
                    foreach (PropertyInfo pi in typeof(Talratix.Data._Borrower.ColumnNames).GetProperties())
                    {
                        comboBoxValue.AddToCombo(pi.Name, pi.Name);
                    }
                    break;
                case SIP2LoadClass.DatabaseTable.Transaction:
                    foreach (PropertyInfo pi in typeof(FinancialTransaction).GetProperties())
                    {
                        comboBoxValue.AddToCombo(pi.Name, pi.Name);
                    }
                    break;
                case SIP2LoadClass.DatabaseTable.Content:
                    foreach (PropertyInfo pi in typeof(Talratix.Data._Stockitem.ColumnNames).GetProperties())
                    {
                        comboBoxValue.AddToCombo(pi.Name, pi.Name);
                    }
                    break;
                case SIP2LoadClass.DatabaseTable.ReservationContent:
                    foreach (PropertyInfo pi in typeof(Talratix.Data._Reservationstockitemview.ColumnNames).GetProperties())
                    {
                        comboBoxValue.AddToCombo(pi.Name, pi.Name);
                    }
                    break;
                case SIP2LoadClass.DatabaseTable.Details:
                    foreach (PropertyInfo pi in typeof(Talratix.Data._Stockitem.ColumnNames).GetProperties())
                    {
                        comboBoxValue.AddToCombo(pi.Name, pi.Name);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Offers the field names of the incoming message that is paired with this one. When
        /// exactly one message names this one as its partner, that message is used. Otherwise
        /// message 24 falls back to 23, and any other message falls back to 0. If no partner row
        /// loads, the combo stays empty.
        /// </summary>
        private void FillComboIncoming()
        {
            comboBoxValue.Items.Clear();

            Sip2MasterMessages messages = new Sip2MasterMessages();
            messages.ConnectionString = localConnectString;
            messages.Where.MessagePartner.Value = messageNumber;

            if (messages.Query.Load())
            {
                int incomingMessageNumber = 0;
                if (messages.RowCount.Equals(1))
                {
                    incomingMessageNumber = messages.MessageNumber.Value;
                }
                else
                {
                    if (messageNumber.Equals(24))
                    {
                        incomingMessageNumber = 23;
                    }
                    else
                    {
                        incomingMessageNumber = 0;
                    }
                }

                Sip2MasterFields fields = new Sip2MasterFields();
                fields.ConnectionString = localConnectString;

                fields.Where.MessageNumber.Value = incomingMessageNumber;
                fields.Query.Load();

                if (fields.RowCount > 0)
                {
                    do
                    {
                        comboBoxValue.AddToCombo(fields.Name, fields.Name);
                    }
                    while (fields.MoveNext());
                }
            }
        }

        /// <summary>
        /// The five tables are keyed by enum number. A new entry preselects Borrower so the combo
        /// is never blank.
        /// </summary>
        private void FillComboTables(bool isNew)
        {
            comboBoxValue.Items.Clear();

            comboBoxValue.AddToCombo((int)SIP2LoadClass.DatabaseTable.Borrower, SIP2LoadClass.DatabaseTable.Borrower.ToString());
            comboBoxValue.AddToCombo((int)SIP2LoadClass.DatabaseTable.Transaction, SIP2LoadClass.DatabaseTable.Transaction.ToString());
            comboBoxValue.AddToCombo((int)SIP2LoadClass.DatabaseTable.Content, SIP2LoadClass.DatabaseTable.Content.ToString());
            comboBoxValue.AddToCombo((int)SIP2LoadClass.DatabaseTable.ReservationContent, SIP2LoadClass.DatabaseTable.ReservationContent.ToString());
            comboBoxValue.AddToCombo((int)SIP2LoadClass.DatabaseTable.Details, SIP2LoadClass.DatabaseTable.Details.ToString());
            if (isNew)
            {
                comboBoxValue.SetComboValue(((int)SIP2LoadClass.DatabaseTable.Borrower).ToString());
            }
        }

        /// <summary>
        /// Fills the value combo for a Parameter field. Choices already stored for this field are
        /// hidden, except the value being edited.
        /// </summary>
        private void FillComboParameter(bool isNew,string value)
        {
            comboBoxValue.Items.Clear();

            Sip2InstanceValues instanceValues = LoadValues();

            //Add Parameters to Process
            if (fieldName.Equals("ParametersToProcess"))
            {
                // For ParametersToProcess, when adding, each of the four process kinds is offered
                // only if no stored record already has its number. When editing, all four are
                // offered.
                if ((!isNew) || (!instanceValues.FindRow(Sip2InstanceValues.ColumnNames.Value, Convert.ToInt16(SIP2InstanceValue.ValueForProcessParameter.Patron).ToString())))
                {
                    comboBoxValue.AddToCombo((int)SIP2InstanceValue.ValueForProcessParameter.Patron, SIP2InstanceValue.ValueForProcessParameter.Patron.ToString());
                }
                if ((!isNew) || (!instanceValues.FindRow(Sip2InstanceValues.ColumnNames.Value, Convert.ToInt16(SIP2InstanceValue.ValueForProcessParameter.BillItem).ToString())))
                {
                    comboBoxValue.AddToCombo((int)SIP2InstanceValue.ValueForProcessParameter.BillItem, SIP2InstanceValue.ValueForProcessParameter.BillItem.ToString());
                }
                if ((!isNew) || (!instanceValues.FindRow(Sip2InstanceValues.ColumnNames.Value, Convert.ToInt16(SIP2InstanceValue.ValueForProcessParameter.LoanItem).ToString())))
                {
                    comboBoxValue.AddToCombo((int)SIP2InstanceValue.ValueForProcessParameter.LoanItem, SIP2InstanceValue.ValueForProcessParameter.LoanItem.ToString());
                }
                if ((!isNew) || (!instanceValues.FindRow(Sip2InstanceValues.ColumnNames.Value, Convert.ToInt16(SIP2InstanceValue.ValueForProcessParameter.PutResItem).ToString())))
                {
                    comboBoxValue.AddToCombo((int)SIP2InstanceValue.ValueForProcessParameter.PutResItem, SIP2InstanceValue.ValueForProcessParameter.PutResItem.ToString());
                }
            }
            else 
            {
                Sip2Parameters parameters = new Sip2Parameters();
                parameters.ConnectionString = localConnectString;
                parameters.Where.InstanceID.Value = this.instanceId;

                // ParametersToCheck takes parameters of every type except paramType. Other fields
                // are limited to paramType, unless the field's value type is StringValueType, in
                // which case any type is allowed.
                if (fieldName.Equals("ParametersToCheck"))
                {
                    parameters.Where.Type.Value = paramType;
                    parameters.Where.Type.Operator = WhereParameter.OperatorType.NotEqual;
                }
                else
                {
                    if (!SIP2Serialiser.GetFieldValueType(messageNumber, fieldName).Equals("StringValueType"))
                    {
                        parameters.Where.Type.Value = paramType;
                    }
                }
                // Parameters are ordered by operator type, then by description.
                parameters.Query.AddOrderBy(Sip2Parameters.ColumnNames.OperatorType, WhereParameter.DirectionType.Ascending);
                parameters.Query.AddOrderBy(Sip2Parameters.ColumnNames.Description, WhereParameter.DirectionType.Ascending);

                parameters.Query.Load();

                if (parameters.RowCount > 0)
                {                    
                    // The ParametersToCheck entry is offered at the top when the field does not
                    // already store it, or when it is the value being edited, and only when
                    // paramType is not Patron. It appears only if at least one parameter loaded.
                    if (!fieldName.Equals("ParametersToCheck"))
                    {
                        if ((!instanceValues.FindRow(Sip2InstanceValues.ColumnNames.Value, "ParametersToCheck")) || (value.Equals("ParametersToCheck")))
                        {
                            if (!paramType.Equals(SIP2Parameter.ParameterType.Patron))
                            {
                                comboBoxValue.AddToCombo("ParametersToCheck", "ParametersToCheck");
                            }
                        }
                    }
                    // A continue inside do-while jumps to the while condition, so MoveNext still
                    // advances past a skipped parameter.
                    do
                    {
                        //Do not add parameters already used within the control grid.
                        if (instanceValues.FindRow(Sip2InstanceValues.ColumnNames.Value, parameters.ParameterID.Value.ToString()))
                        {
                            if (!parameters.ParameterID.Value.ToString().Equals(value))
                            {
                                continue;
                            }
                        }
                        // ParametersToCheck leaves out Patron parameters.
                        if ((fieldName.Equals("ParametersToCheck")) && (fieldName.Equals("ParametersToCheck")))
                        {
                            if (parameters.Type.Equals((int)SIP2Parameter.ParameterType.Patron))
                            {
                                continue;
                            }
                        }
                        comboBoxValue.AddToCombo(parameters.ParameterID.Value, parameters.Description);
                    }
                    while (parameters.MoveNext());
                }
            }
        }

        /// <summary>
        /// Fills the type combo by field and position. The first position means editing sequence 0
        /// or adding to an empty grid. ParametersToCheck offers Normal first and ORB_OrBoolean
        /// later. ParametersToProcess offers only Normal. String fields offer Normal (plus
        /// RED_Reduced unless Patron) first, and REL_Relative (plus ORE_OrExists unless Patron)
        /// later. Other fields offer Normal and RED_Reduced first, and four choices defaulting to
        /// ORB_OrBoolean later. Non-parameter fields get a disabled combo set to 0.
        /// </summary>
        private void FillComboValueType(string valueType)
        {
            int newValueType = 0;

            comboBoxValueType.Items.Clear();

            if (fieldSourceType.Equals(SIP2InstanceField.FieldSourceType.Parameter))
            {
                if (fieldName.Equals("ParametersToCheck"))
                {
                    if ((editSequence.Equals(0)) || ((editSequence.Equals(-1)) && (dataGridValues.RowCount.Equals(0))))
                    {
                        comboBoxValueType.AddToCombo((int)SIP2InstanceValue.ValueTypeParameter.Normal, SIP2InstanceValue.ValueTypeParameter.Normal.ToString());
                    }
                    else
                    {
                        comboBoxValueType.AddToCombo((int)SIP2InstanceValue.ValueTypeParameter.ORB_OrBoolean, SIP2InstanceValue.ValueTypeParameter.ORB_OrBoolean.ToString());
                        newValueType = (int)SIP2InstanceValue.ValueTypeParameter.ORB_OrBoolean;
                    }
                    comboBoxValueType.Enabled = true;
                }
                else if (fieldName.Equals("ParametersToProcess"))
                {
                    comboBoxValueType.AddToCombo((int)SIP2InstanceValue.ValueTypeParameter.Normal, SIP2InstanceValue.ValueTypeParameter.Normal.ToString());
                    comboBoxValueType.Enabled = false;
                }
                else
                {
                    if (SIP2Serialiser.GetFieldValueType(messageNumber, fieldName).Equals("StringValueType"))
                    {
                        if ((editSequence.Equals(0)) || ((editSequence.Equals(-1)) && (dataGridValues.RowCount.Equals(0))))
                        {
                            if (paramType.Equals(SIP2Parameter.ParameterType.Patron))
                            {
                                comboBoxValueType.AddToCombo((int)SIP2InstanceValue.ValueTypeParameter.Normal, SIP2InstanceValue.ValueTypeParameter.Normal.ToString());
                            }
                            else
                            {
                                comboBoxValueType.AddToCombo((int)SIP2InstanceValue.ValueTypeParameter.Normal, SIP2InstanceValue.ValueTypeParameter.Normal.ToString());
                                comboBoxValueType.AddToCombo((int)SIP2InstanceValue.ValueTypeParameter.RED_Reduced, SIP2InstanceValue.ValueTypeParameter.RED_Reduced.ToString());
                            }
                        }
                        else
                        {
                            if (paramType.Equals(SIP2Parameter.ParameterType.Patron))
                            {
                                comboBoxValueType.AddToCombo((int)SIP2InstanceValue.ValueTypeParameter.REL_Relative, SIP2InstanceValue.ValueTypeParameter.REL_Relative.ToString());
                            }
                            else
                            {
                                comboBoxValueType.AddToCombo((int)SIP2InstanceValue.ValueTypeParameter.ORE_OrExists, SIP2InstanceValue.ValueTypeParameter.ORE_OrExists.ToString());
                                comboBoxValueType.AddToCombo((int)SIP2InstanceValue.ValueTypeParameter.REL_Relative, SIP2InstanceValue.ValueTypeParameter.REL_Relative.ToString());
                            }
                            newValueType = (int)SIP2InstanceValue.ValueTypeParameter.REL_Relative;
                        }
                    }
                    else
                    {
                        if ((editSequence.Equals(0)) || ((editSequence.Equals(-1)) && (dataGridValues.RowCount.Equals(0))))
                        {
                            comboBoxValueType.AddToCombo((int)SIP2InstanceValue.ValueTypeParameter.Normal, SIP2InstanceValue.ValueTypeParameter.Normal.ToString());
                            comboBoxValueType.AddToCombo((int)SIP2InstanceValue.ValueTypeParameter.RED_Reduced, SIP2InstanceValue.ValueTypeParameter.RED_Reduced.ToString());
                        }
                        else
                        {
                            comboBoxValueType.AddToCombo((int)SIP2InstanceValue.ValueTypeParameter.ORB_OrBoolean, SIP2InstanceValue.ValueTypeParameter.ORB_OrBoolean.ToString());
                            comboBoxValueType.AddToCombo((int)SIP2InstanceValue.ValueTypeParameter.ANR_AnyOf, SIP2InstanceValue.ValueTypeParameter.ANR_AnyOf.ToString());
                            comboBoxValueType.AddToCombo((int)SIP2InstanceValue.ValueTypeParameter.ORE_OrExists, SIP2InstanceValue.ValueTypeParameter.ORE_OrExists.ToString());
                            comboBoxValueType.AddToCombo((int)SIP2InstanceValue.ValueTypeParameter.REL_Relative, SIP2InstanceValue.ValueTypeParameter.REL_Relative.ToString());
                            newValueType = (int)SIP2InstanceValue.ValueTypeParameter.ORB_OrBoolean;
                        }
                    }
                    comboBoxValueType.Enabled = true;
                }

                // A stored type name overrides the default, so editing keeps the record's existing
                // type.
                if (!valueType.Equals(String.Empty))
                {
                    SIP2InstanceValue.ValueTypeParameter type = (SIP2InstanceValue.ValueTypeParameter)Enum.Parse(typeof(SIP2InstanceValue.ValueTypeParameter),valueType);
                    newValueType = (int)type;
                }
            }
            else
            {
                comboBoxValueType.Enabled = false;
            }
            comboBoxValueType.SetComboValue(newValueType.ToString());
        }

        /// <summary>
        /// Returns true when the value exactly matches, case included, a property name of the
        /// table's column-name type. The search stops at the first match.
        /// </summary>
        private bool IsColumnName(string value, SIP2LoadClass.DatabaseTable table)
        {
            bool isColumn = false;

            switch (table)
            {
                case SIP2LoadClass.DatabaseTable.Borrower:
                    foreach (PropertyInfo pi in typeof(Talratix.Data._Borrower.ColumnNames).GetProperties())
                    {
                        if (value.Equals(pi.Name))
                        {
                            isColumn = true;
                            break;
                        }
                    }
                    break;
                case SIP2LoadClass.DatabaseTable.Transaction:
                    foreach (PropertyInfo pi in typeof(FinancialTransaction).GetProperties())
                    {
                        if (value.Equals(pi.Name))
                        {
                            isColumn = true;
                            break;
                        }
                    }
                    break;
                case SIP2LoadClass.DatabaseTable.Content:
                    foreach (PropertyInfo pi in typeof(Talratix.Data._Stockitem.ColumnNames).GetProperties())
                    {
                        if (value.Equals(pi.Name))
                        {
                            isColumn = true;
                            break;
                        }
                    }
                    break;
                case SIP2LoadClass.DatabaseTable.ReservationContent:
                    foreach (PropertyInfo pi in typeof(Talratix.Data._Reservationstockitemview.ColumnNames).GetProperties())
                    {
                        if (value.Equals(pi.Name))
                        {
                            isColumn = true;
                            break;
                        }
                    }
                    break;
                case SIP2LoadClass.DatabaseTable.Details:
                    foreach (PropertyInfo pi in typeof(Talratix.Data._Stockitem.ColumnNames).GetProperties())
                    {
                        if (value.Equals(pi.Name))
                        {
                            isColumn = true;
                            break;
                        }
                    }
                    break;
            }
            return isColumn;
        }

        /// <summary>
        /// A field named Ok takes 0 or 1, and every other boolean field takes Y or N. The value and
        /// the text are the same.
        /// </summary>
        private void FillComboBoolean(string fieldName)
        {
            comboBoxValue.Items.Clear();

            if (fieldName.Equals("Ok"))
            {
                comboBoxValue.AddToCombo("0", "0");
                comboBoxValue.AddToCombo("1", "1");
            }
            else
            {
                comboBoxValue.AddToCombo("Y", "Y");
                comboBoxValue.AddToCombo("N", "N");
            }
        }

        /// <summary>
        /// Moves the row down by exchanging Value and ValueType with the next record; both
        /// sequences stay where they are. Row 0 and the last row are refused, so with 4 rows only
        /// rows 1 and 2 can move. Afterwards Init reloads the grid and row 0 becomes current again.
        /// </summary>
        private void OnDown(int rowOffset)
        {
            int MAXROWS = dataGridValues.RowCount - 1;
            
            if ((!rowOffset.Equals(0)) && (rowOffset < MAXROWS))
            {
                Sip2InstanceValues values = LoadValues();

                try
                {
                    DataRow source = GetDataRow(rowOffset);
                    DataRow target = GetDataRow(rowOffset + 1);

                    // Every record is visited, and the two to change are found by the sequences
                    // read from the hidden column.
                    do
                    {
                        if (values.FieldNameValueSequence.Value.Equals(source.Sequence))
                        {
                            values.Value = target.Value;
                            values.ValueType = GetValueType(true, rowOffset, rowOffset + 1, source.ValueType, target.ValueType);
                        }
                        else if (values.FieldNameValueSequence.Value.Equals(target.Sequence))
                        {
                            values.Value = source.Value;
                            values.ValueType = GetValueType(false, rowOffset, rowOffset + 1, source.ValueType, target.ValueType);
                        }
                    }
                    while (values.MoveNext());

                    values.Save();
                    values.Commit();

                    Init();
                }
                catch (Exception exception)
                {
                    values.Rollback();
                    Logger.WriteErrorLog(errorPath, exception);
                    Utils.ShowMessageBox("The row could not be moved: " + exception.Message);
                }
            }
        }

        /// <summary>
        /// Moves the row up by the same exchange with the previous record. Only row 0 is refused,
        /// so row 1 can take row 0's place. GetValueType then keeps the types at their positions
        /// for Parameter fields.
        /// </summary>
        private void OnUp(int rowOffset)
        {
            if (rowOffset > 0)
            {
                Sip2InstanceValues values = LoadValues();

                try
                {
                    DataRow source = GetDataRow(rowOffset);
                    DataRow target = GetDataRow(rowOffset - 1);

                    do
                    {
                        if (values.FieldNameValueSequence.Value.Equals(source.Sequence))
                        {
                            values.Value = target.Value;
                            values.ValueType = GetValueType(true, rowOffset, rowOffset - 1, source.ValueType, target.ValueType);
                        }
                        else if (values.FieldNameValueSequence.Value.Equals(target.Sequence))
                        {
                            values.Value = source.Value;
                            values.ValueType = GetValueType(false, rowOffset, rowOffset - 1, source.ValueType, target.ValueType);
                        }
                    }
                    while (values.MoveNext());

                    values.Save();
                    values.Commit();

                    Init();
                }
                catch (Exception exception)
                {
                    values.Rollback();
                    Logger.WriteErrorLog(errorPath, exception);
                    Utils.ShowMessageBox("The row could not be moved: " + exception.Message);
                }
            }
        }

        /// <summary>
        /// Reads the hidden sequence and raw value from columns 0 and 1, and turns the type name in
        /// column 3 back into its enum number.
        /// </summary>
        private DataRow GetDataRow(int rowOffset)
        {
            DataRow row = new DataRow();
            row.Sequence = Convert.ToInt32(dataGridValues.Rows[rowOffset].Cells[0].Value);
            row.Value = dataGridValues.Rows[rowOffset].Cells[1].Value.ToString();
            SIP2InstanceValue.ValueTypeParameter valueType = (SIP2InstanceValue.ValueTypeParameter)Enum.Parse(typeof(SIP2InstanceValue.ValueTypeParameter), dataGridValues.Rows[rowOffset].Cells[3].Value.ToString());
            row.ValueType = (int)valueType;

            return row;
        }

        #endregion

        #region Form Events

        /// <summary>
        /// A new entry has sequence -1 and no value or type, so FillComboValueType picks the
        /// default for the position.
        /// </summary>
        private void buttonNew_Click(object sender, EventArgs e)
        {
            OnEdit(-1, String.Empty, String.Empty);
        }

        /// <summary>
        /// Takes the sequence, raw value and type name of the selected row from cell positions 0, 1
        /// and 3.
        /// </summary>
        private void buttonEdit_Click(object sender, EventArgs e)
        {
            OnEdit(Convert.ToInt32(dataGridValues.SelectedCells[0].Value), dataGridValues.SelectedCells[1].Value.ToString(), dataGridValues.SelectedCells[3].Value.ToString());
        }

        /// <summary>
        /// The current row index is passed as is; OnUp ignores index 0.
        /// </summary>
        private void buttonUp_Click(object sender, EventArgs e)
        {
            OnUp(dataGridValues.CurrentRow.Index);
        }

        /// <summary>
        /// OnDown ignores the first and last rows.
        /// </summary>
        private void buttonDown_Click(object sender, EventArgs e)
        {
            OnDown(dataGridValues.CurrentRow.Index);
        }

        /// <summary>
        /// The row is found by its raw value, so every record with that value goes. Init reloads
        /// the grid even if the delete failed.
        /// </summary>
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            OnDelete(dataGridValues.SelectedCells[1].Value.ToString());

            Init();
        }

        /// <summary>
        /// Only a successful save reloads the grid and leaves edit mode. A failed save keeps the
        /// edit open.
        /// </summary>
        private void buttonApply_Click(object sender, EventArgs e)
        {
            if (OnSave())
            {
                dataGridValues.Enabled = true;
                Init();
            }
        }

        private void buttonSpecial_Click(object sender, EventArgs e)
        {
            OnSpecial();
        }

        private void buttonCancelEdit_Click(object sender, EventArgs e)
        {
            OnCancelEdit();
        }

        /// <summary>
        /// Fires whenever the value selection changes, including selections made in code.
        /// </summary>
        private void comboBoxValue_SelectedIndexChanged(object sender, EventArgs e)
        {
            OnValueChange();
        }

        /// <summary>
        /// A pending edit is saved first. DialogResult becomes OK only when that save succeeds or
        /// nothing was pending. Close then raises FormClosing, which reads editPending again.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (editPending)
            {
                if (OnSave())
                {
                    this.DialogResult = DialogResult.OK;
                }                
            }
            else
            {
                this.DialogResult = DialogResult.OK;
            }
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Double-clicking obeys the same rules as the Edit button, because it acts only while
        /// EnableButtons has Edit enabled.
        /// </summary>
        private void dataGridValues_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (buttonEdit.Enabled)
            {
                OnEdit(Convert.ToInt32(dataGridValues.SelectedCells[0].Value), dataGridValues.SelectedCells[1].Value.ToString(), dataGridValues.SelectedCells[3].Value.ToString());
            }
        }

        /// <summary>
        /// A row header double-click follows the same rule as a cell double-click.
        /// </summary>
        private void dataGridValues_RowHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (buttonEdit.Enabled)
            {
                OnEdit(Convert.ToInt32(dataGridValues.SelectedCells[0].Value), dataGridValues.SelectedCells[1].Value.ToString(), dataGridValues.SelectedCells[3].Value.ToString());
            }
        }

        /// <summary>
        /// Keeps the list buttons in step with the current row once Init has finished filling the
        /// grid.
        /// </summary>
        private void dataGridValues_CurrentCellChanged(object sender, EventArgs e)
        {
            // Mono also raises this while the grid's handle is created, before any row is current.
            if (loadingOrEditing || dataGridValues.CurrentRow == null)
            {
                return;
            }
            EnableButtons();
        }

        /// <summary>
        /// F1 opens the help topic from the help file next to the executable. If the file is not
        /// there, a message names it instead.
        /// </summary>
        private void FormFieldValues_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode.ToString().Equals("F1"))
            {
                string path = Application.StartupPath + HELPFILE;
                if (File.Exists(path))
                {
                    Help.ShowHelp(this, path, HelpNavigator.Topic, HELPTOPIC);
                } 
                else
                {
                    MessageBox.Show("Help is not available: " + HELPFILE.Replace(@"\", "") + " could not be found in the application folder");
                }
            }
        }

        /// <summary>
        /// This runs only when an edit is pending. Yes saves, and a failed save cancels the close
        /// so the user keeps the edit. No closes without saving. Cancel keeps the form open.
        /// </summary>
        private void FormFieldValues_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (editPending)
            {
                DialogResult result = Utils.YesNoCancelMessageBox("Save changes before exiting?");
                switch (result)
                {
                    case DialogResult.Yes:
                        if (OnSave())
                        {
                            this.DialogResult = DialogResult.OK;
                        }
                        else
                        {
                            e.Cancel = true;
                        }
                        break;
                    case DialogResult.No:
                        break;
                    case DialogResult.Cancel:
                        e.Cancel = true;
                        break;
                }
            }
        }

        #endregion


    }
}
