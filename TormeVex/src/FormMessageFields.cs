/*
 * Shows one instance message's fields in a read-only grid and lets the user open the values of
 * one. The constructor stores the connection string, error-log path, instance and message number,
 * fills the two heading boxes and calls Init. Init queries the message's master fields and the
 * instance's fields, then writes one grid row per instance field. OnEdit is reached from the Edit
 * button or a double-click, and reads the selected row back out of the grid rather than
 * requerying. It opens FormFieldValues and, on OK, reloads through Init. Close turns valuesChanged
 * into the dialog result, and F1 opens a help topic.
 */
using System;
using System.Text;
using System.Windows.Forms;

using Talratix.Business;
using Talratix.Data;
using Talratix.Data.Core;
using Talratix.Forms;
using Talratix.Logging;
using Talratix.SIP2;
using Talratix.SIP2.Parameters;

namespace TormeVex
{
    /// <summary>
    /// Lists the fields of one instance message with their descriptions and source types, and
    /// opens FormFieldValues to edit the values of one. Closes with OK once any field's values
    /// were saved, so the caller knows to reload.
    /// </summary>
    public class FormMessageFields : System.Windows.Forms.Form
    {
        #region Fields
        /// <summary>
        /// This path is appended to Application.StartupPath, so the leading backslash is needed.
        /// The F1 handler strips it again to name the file in its message.
        /// </summary>
        private const string HELPFILE = @"\SIP2Help.chm";
        /// <summary>
        /// This is the topic inside the help file that F1 opens.
        /// </summary>
        private const string HELPTOPIC = @".\html\MessageFields.html";

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView dataGridFields;
        private System.Windows.Forms.DataGridViewTextBoxColumn InstanceId;
        private System.Windows.Forms.DataGridViewTextBoxColumn MessageNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn FieldName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Description;
        private System.Windows.Forms.DataGridViewTextBoxColumn SourceType;
        private System.Windows.Forms.Button buttonEdit;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxInstance;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxMessage;

        private string localConnectString;
        private string errorPath;
        private int instanceId;
        private int messageNumber;
        /// <summary>
        /// It is set when any FormFieldValues dialog returns OK and is never reset, so it tells
        /// whether anything was saved during this form's life.
        /// </summary>
        private bool valuesChanged;
        #endregion

        #region Overrides
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGridFields = new System.Windows.Forms.DataGridView();
            this.InstanceId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MessageNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FieldName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Description = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SourceType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonEdit = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxInstance = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxMessage = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridFields)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridFields
            // 
            this.dataGridFields.AllowUserToAddRows = false;
            this.dataGridFields.AllowUserToDeleteRows = false;
            this.dataGridFields.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridFields.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.InstanceId,
            this.MessageNumber,
            this.FieldName,
            this.Description,
            this.SourceType});
            this.dataGridFields.Location = new System.Drawing.Point(12, 62);
            this.dataGridFields.MultiSelect = false;
            this.dataGridFields.Name = "dataGridFields";
            this.dataGridFields.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridFields.Size = new System.Drawing.Size(541, 200);
            this.dataGridFields.TabIndex = 0;
            this.dataGridFields.CellContentDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridFields_CellContentDoubleClick);
            this.dataGridFields.RowHeaderMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridFields_RowHeaderMouseDoubleClick);
            // 
            // InstanceId
            // 
            this.InstanceId.HeaderText = "InstanceId";
            this.InstanceId.Name = "InstanceId";
            this.InstanceId.ReadOnly = true;
            this.InstanceId.Visible = false;
            // 
            // MessageNumber
            // 
            this.MessageNumber.HeaderText = "Number";
            this.MessageNumber.Name = "MessageNumber";
            this.MessageNumber.ReadOnly = true;
            this.MessageNumber.Visible = false;
            // 
            // FieldName
            // 
            this.FieldName.HeaderText = "Field";
            this.FieldName.Name = "FieldName";
            this.FieldName.ReadOnly = true;
            // 
            // Description
            // 
            this.Description.HeaderText = "Description";
            this.Description.Name = "Description";
            this.Description.ReadOnly = true;
            // 
            // SourceType
            // 
            this.SourceType.HeaderText = "Source Type";
            this.SourceType.Name = "SourceType";
            this.SourceType.ReadOnly = true;
            // 
            // buttonEdit
            // 
            this.buttonEdit.Location = new System.Drawing.Point(13, 269);
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Size = new System.Drawing.Size(75, 23);
            this.buttonEdit.TabIndex = 1;
            this.buttonEdit.Text = "Edit";
            this.buttonEdit.UseVisualStyleBackColor = true;
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(245, 310);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 2;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Instance";
            // 
            // textBoxInstance
            // 
            this.textBoxInstance.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxInstance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxInstance.Location = new System.Drawing.Point(66, 14);
            this.textBoxInstance.Name = "textBoxInstance";
            this.textBoxInstance.ReadOnly = true;
            this.textBoxInstance.Size = new System.Drawing.Size(487, 13);
            this.textBoxInstance.TabIndex = 4;
            this.textBoxInstance.TabStop = false;
            this.textBoxInstance.WordWrap = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 36);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(50, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Message";
            // 
            // textBoxMessage
            // 
            this.textBoxMessage.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxMessage.Location = new System.Drawing.Point(66, 36);
            this.textBoxMessage.Name = "textBoxMessage";
            this.textBoxMessage.ReadOnly = true;
            this.textBoxMessage.Size = new System.Drawing.Size(487, 13);
            this.textBoxMessage.TabIndex = 6;
            this.textBoxMessage.TabStop = false;
            this.textBoxMessage.WordWrap = false;
            // 
            // FormMessageFields
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(565, 345);
            this.Controls.Add(this.textBoxMessage);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxInstance);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonEdit);
            this.Controls.Add(this.dataGridFields);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMessageFields";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Message Fields";
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FormMessageFields_KeyUp);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridFields)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region constructor
        public FormMessageFields(string localConnectString, string errorPath, int instanceId, int messageNumber)
        {
            InitializeComponent();
            // Both strings must be non-null, since Trim is called on them.
            this.localConnectString = localConnectString.Trim();
            this.errorPath = errorPath.Trim();
            this.instanceId = instanceId;
            this.messageNumber = messageNumber;
            this.valuesChanged = false;
            textBoxInstance.Text = SIP2Instances.GetInstanceDescription(this.localConnectString, instanceId);
            textBoxMessage.Text = messageNumber.ToString() + " " + SIP2MasterMessages.GetMessageName(this.localConnectString, messageNumber);
            Init();
            // KeyPreview lets the form's KeyUp handler see F1 even when the grid or a button has
            // focus.
            this.KeyPreview = true;
        }
        #endregion

        #region methods
        /// <summary>
        /// Rebuilds the grid from the message's fields in name order. Column indexes follow the
        /// designer order: 0 InstanceId and 1 MessageNumber (both hidden), 2 field name,
        /// 3 description from the master field, 4 source type name.
        /// </summary>
        private void Init()
        {
            try
            {
                // The widths are applied on every reload, and the description column fills
                // whatever space the field and source-type columns leave.
                dataGridFields.Columns[2].Width = 150;
                dataGridFields.Columns[3].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dataGridFields.Columns[4].Width = 100;

                Sip2MasterFields masterFields = new Sip2MasterFields();
                masterFields.ConnectionString = localConnectString;
                masterFields.Where.MessageNumber.Value = messageNumber;
                // The master list is loaded once per Init and only serves to look up descriptions
                // by field name.
                masterFields.Query.Load();

                Sip2InstanceFields iFields = new Sip2InstanceFields();
                iFields.ConnectionString = localConnectString;
                iFields.Where.InstanceID.Value = instanceId;
                iFields.Where.MessageNumber.Value = messageNumber;
                iFields.Query.AddOrderBy(_Sip2InstanceFields.ColumnNames.MessageField, WhereParameter.DirectionType.Asc);
                iFields.Query.Load();
                // Clearing first lets Init run again after an edit without duplicating rows.
                dataGridFields.Rows.Clear();
                if (iFields.RowCount > 0)
                {
                    // The RowCount guard lets the loop read the current row before the first
                    // MoveNext. It ends when MoveNext reports no further row.
                    do
                    {
                        // A field missing from the master list, such as one added by hand, shows
                        // no description.
                        string description = string.Empty;
                        // Rewind puts the master list back at its first row before each search for
                        // a field name.
                        masterFields.Rewind();
                        if (masterFields.FindRow(_Sip2MasterFields.ColumnNames.Name, iFields.MessageField))
                        {
                            description = masterFields.Description;
                        }
                        // The stored type number is cast to the enum, and its name is written into
                        // cell 4. OnEdit parses that text back, so the cell must hold exactly what
                        // ToString gives.
                        SIP2InstanceField.FieldSourceType sourceType = (SIP2InstanceField.FieldSourceType)iFields.MessageType.Value;
                        dataGridFields.Rows.Add(new string[] { instanceId.ToString(), messageNumber.ToString(), iFields.MessageField, description, sourceType.ToString() });
                    } while (iFields.MoveNext());
                    // Selecting the first field's name cell gives OnEdit a selection even if the
                    // user never clicks a row.
                    dataGridFields.CurrentCell = dataGridFields[2, 0];
                    dataGridFields.CurrentCell.Selected = true;
                }
                // The double-click handlers test this flag too, so OnEdit never runs on an empty
                // grid.
                buttonEdit.Enabled = dataGridFields.Rows.Count > 0;
            }
            catch (Exception e)
            {
                // A failure in either query or while filling the grid is logged to errorPath
                // before the user is told and the form closes.
                Logger.WriteErrorLog(errorPath, e);
                StringBuilder sb = new StringBuilder();
                sb.Append("There was an error loading the form.\n");
                sb.Append("Please refer to the error log for details\n\n");
                sb.Append("The form will be closed.");
                Utils.ShowMessageBox(sb.ToString());
                this.Close();
            }
        }

        /// <summary>
        /// Opens the values of the selected field. The source type is read back from its name in
        /// cell 4.
        /// </summary>
        private void OnEdit()
        {
            // The name and source type come from the grid row, so they match what the user sees.
            string fieldName = dataGridFields.SelectedCells[2].Value.ToString();
            SIP2InstanceField.FieldSourceType sourceType = (SIP2InstanceField.FieldSourceType)Enum.Parse(typeof(SIP2InstanceField.FieldSourceType), dataGridFields.SelectedCells[4].Value.ToString());
            FormFieldValues formFieldValues = new FormFieldValues(localConnectString, errorPath, instanceId, messageNumber, fieldName, sourceType);
            // Only OK counts as a save. Any other result leaves the grid and valuesChanged
            // unchanged.
            if (formFieldValues.ShowDialog() == DialogResult.OK)
            {
                valuesChanged = true;
                // Reloading shows the saved state, and the selection returns to the first row.
                Init();
            }
        }
        #endregion

        #region event handlers
        private void buttonEdit_Click(object sender, System.EventArgs e)
        {
            OnEdit();
        }

        private void buttonClose_Click(object sender, System.EventArgs e)
        {
            // For example, one edit saved and then Close gives OK, while edits opened and all
            // cancelled give Cancel.
            this.DialogResult = valuesChanged ? DialogResult.OK : DialogResult.Cancel;
            this.Close();
        }

        private void dataGridFields_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Without this guard a double-click on an empty grid would reach OnEdit with no
            // selected cells.
            if (buttonEdit.Enabled)
            {
                OnEdit();
            }
        }

        private void dataGridFields_RowHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (buttonEdit.Enabled)
            {
                OnEdit();
            }
        }
        #endregion

        #region help file
        private void FormMessageFields_KeyUp(object sender, KeyEventArgs e)
        {
            // The key's enum name is compared as text, so only F1 itself matches.
            if (e.KeyCode.ToString().Equals("F1"))
            {
                string helpPath = Application.StartupPath + HELPFILE;
                if (System.IO.File.Exists(helpPath))
                {
                    Help.ShowHelp(this, helpPath, HelpNavigator.Topic, HELPTOPIC);
                }
                else
                {
                    // The message names the bare file, for example "SIP2Help.chm", without the
                    // leading backslash.
                    MessageBox.Show("Help is not available: " + HELPFILE.Replace(@"\", "") + " could not be found in the application folder");
                }
            }
        }
        #endregion
    }
}
