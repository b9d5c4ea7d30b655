/*
 * Shows the messages configured for one SIP2 instance in a modal grid and lets the user add
 * messages, delete them, or edit their fields. The constructor shows the instance description and
 * then calls Init, which queries the message view ordered by number and refills the grid. Init
 * runs again after each successful add, edit or delete, so the grid always reflects the database.
 * When the current row changes, Delete is enabled only for request messages other than 99, and
 * Edit Fields only for messages that are not requests. A delete removes matching rows from three
 * instance tables and can take the message's partner with it when CanDeletePartner allows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Talratix.Business ;
using Talratix.Data.Core ;
using Talratix.Data ;
using Talratix.Logging;
using Talratix.Forms;
using Talratix.SIP2.Parameters;

namespace TormeVex
{
    public class FormInstanceMessages : System.Windows.Forms.Form
    {
        #region Fields
        /// <summary>
        /// Starts with a backslash so it can be appended directly to Application.StartupPath; the
        /// F1 handler strips it when it names the file in the not-found message.
        /// </summary>
        private const string HELPFILE = @"\SIP2Help.chm";
        private const string HELPTOPIC = @".\html\InstanceMessages.html";

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView dataGridMessages;
        /// <summary>
        /// Column order matters: Init and the CurrentCellChanged handler use index 0 for the hidden
        /// instance id, 1 for the number, 2 for the description and 3 for the type.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn InstanceId;
        private System.Windows.Forms.DataGridViewTextBoxColumn MessageNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn Description;
        private System.Windows.Forms.DataGridViewTextBoxColumn Type;       
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.Button buttonEditFields;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBoxInstance;
       
       
        /// <summary>
        /// These three values are set once in the constructor and used by every query and child
        /// dialog.
        /// </summary>
        private string localConnectString;
        private string errorPath;
        private int instanceId;
        #endregion

        #region Overrides
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormInstanceMessages));
            this.dataGridMessages = new System.Windows.Forms.DataGridView();
            this.InstanceId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MessageNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Description = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonEditFields = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxInstance = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridMessages)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridMessages
            // 
            this.dataGridMessages.AllowUserToAddRows = false;
            this.dataGridMessages.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridMessages.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.InstanceId,
            this.MessageNumber,
            this.Description,
            this.Type});
            this.dataGridMessages.Location = new System.Drawing.Point(12, 43);
            this.dataGridMessages.MultiSelect = false;
            this.dataGridMessages.Name = "dataGridMessages";
            this.dataGridMessages.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridMessages.Size = new System.Drawing.Size(441, 150);
            this.dataGridMessages.TabIndex = 0;
            this.dataGridMessages.CellContentDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridMessages_CellContentDoubleClick);
            this.dataGridMessages.RowHeaderMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridMessages_RowHeaderMouseDoubleClick);
            this.dataGridMessages.CurrentCellChanged += new System.EventHandler(this.dataGridMessages_CurrentCellChanged);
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
            // 
            // Description
            // 
            this.Description.HeaderText = "Description";
            this.Description.Name = "Description";
            this.Description.ReadOnly = true;
            // 
            // Type
            // 
            this.Type.HeaderText = "Type";
            this.Type.Name = "Type";
            this.Type.ReadOnly = true;
            // 
            // buttonAdd
            // 
            this.buttonAdd.Location = new System.Drawing.Point(13, 200);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(75, 23);
            this.buttonAdd.TabIndex = 1;
            this.buttonAdd.Text = "Add";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // buttonEditFields
            // 
            this.buttonEditFields.Location = new System.Drawing.Point(94, 200);
            this.buttonEditFields.Name = "buttonEditFields";
            this.buttonEditFields.Size = new System.Drawing.Size(75, 23);
            this.buttonEditFields.TabIndex = 2;
            this.buttonEditFields.Text = "Edit Fields";
            this.buttonEditFields.UseVisualStyleBackColor = true;
            this.buttonEditFields.Click += new System.EventHandler(this.buttonEditFields_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Location = new System.Drawing.Point(378, 200);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(75, 23);
            this.buttonDelete.TabIndex = 3;
            this.buttonDelete.Text = "Delete";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(195, 245);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 4;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 18);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(48, 13);
            this.label3.TabIndex = 18;
            this.label3.Text = "Instance";
            // 
            // textBoxInstance
            // 
            this.textBoxInstance.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxInstance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxInstance.Location = new System.Drawing.Point(66, 18);
            this.textBoxInstance.Name = "textBoxInstance";
            this.textBoxInstance.ReadOnly = true;
            this.textBoxInstance.Size = new System.Drawing.Size(387, 13);
            this.textBoxInstance.TabIndex = 17;
            this.textBoxInstance.WordWrap = false;
            // 
            // FormInstanceMessages
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(465, 276);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBoxInstance);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.buttonEditFields);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.dataGridMessages);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormInstanceMessages";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Instance Messages";
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FormInstanceMessages_KeyUp);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridMessages)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region constructor
        public FormInstanceMessages(string localConnectString, string errorPath, int instanceId)
        {
            // InitializeComponent must run before DisplayInstanceName and Init, because both of
            // them write to controls. Trim throws if either string is null.
            InitializeComponent();
            this.localConnectString = localConnectString.Trim();
            this.errorPath = errorPath.Trim();
            this.instanceId = instanceId;
            DisplayInstanceName();
            Init();
            // KeyPreview lets the form receive KeyUp before the focused control, so F1 works
            // wherever focus is.
            this.KeyPreview = true;
        }
        #endregion

        #region methods
        /// <summary>
        /// Check to make sure we don't leave behind an orphaned partner message: requests 1 and
        /// 23 share response 24, which goes with one of them only while the other is absent.
        /// </summary>
        private bool CanDeletePartner(int messageNumber)
        {
            bool returnVal = true;
            int otherRequestNumber=0;  // could be null, so zero is set by default
            
            if (messageNumber.Equals(1))
            {
                otherRequestNumber = 23;
            }
            else if (messageNumber.Equals(23))
            {
                otherRequestNumber = 1;
            }
            // For any number other than 1 or 23, otherRequestNumber stays 0 and the method returns
            // true without a query. For example, deleting 1 while 23 is still configured finds a
            // row, returns false, and keeps the shared response.
            if (!otherRequestNumber.Equals(0))
            {
                Sip2InstanceMessages iMessages = new Sip2InstanceMessages();
                iMessages.ConnectionString = localConnectString;
                iMessages.Where.InstanceID.Value = instanceId;
                iMessages.Where.MessageNumber.Value = otherRequestNumber;
                iMessages.Query.Load();
                if (iMessages.RowCount > 0)  // there's a partner 
                {
                    returnVal = false;
                }
            }
            return returnVal;
        }
        private void DisplayInstanceName()
        {
            // Fills the read-only, borderless text box with the description looked up for
            // instanceId.
            textBoxInstance.Text = SIP2Instances.GetInstanceDescription(localConnectString, instanceId);
        }

        private void Init()
        {
            try
            {
                dataGridMessages.Columns[0].Width = 50;
                dataGridMessages.Columns[1].Width = 50;
                // Columns 0, 1 and 3 get fixed widths, and the description column fills whatever
                // width is left in the grid.
                dataGridMessages.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dataGridMessages.Columns[3].Width = 100;
               
                Sip2InstanceMessageView iMessages = new Sip2InstanceMessageView();
                iMessages.ConnectionString = localConnectString;
                iMessages.Where.InstanceId.Value = instanceId;
                iMessages.Query.AddOrderBy(_Sip2InstanceMessageView.ColumnNames.MessageNumber, Talratix.Data.Core.WhereParameter.DirectionType.Asc);
                iMessages.Query.Load();
                // Clearing is needed because Init is called again after every change; without it,
                // rows would be duplicated.
                dataGridMessages.Rows.Clear();
                if (iMessages.RowCount > 0)
                {
                    // The do-while is safe because RowCount > 0 guarantees a current record.
                    // MoveNext ends the loop after the last record.
                    do
                    {
                        string[]rowData = new string[4];    
                        rowData[0] = iMessages.InstanceId.Value.ToString();
                        rowData[1] = iMessages.MessageNumber.Value.ToString();
                        rowData[2] = iMessages.Description;
                        // The stored integer is cast to the enum, and the enum's name is shown as
                        // text. CurrentCellChanged parses that text back with Enum.Parse, so the
                        // two must agree.
                        SIP2MasterMessage.MessageType messageType = (SIP2MasterMessage.MessageType)iMessages.MessageType.Value;
                        rowData[3] = messageType.ToString();
                        dataGridMessages.Rows.Add(rowData);
                    } while (iMessages.MoveNext());
                    // Column 1 is used because column 0 is hidden, and WinForms refuses an
                    // invisible cell as the current cell. Setting CurrentCell raises
                    // CurrentCellChanged, which sets the button states for the first row.
                    dataGridMessages.CurrentCell = dataGridMessages[1, 0];
                    dataGridMessages.CurrentCell.Selected = true;
                    dataGridMessages.Update();
                }
                else
                {
                    // With no rows, nothing can be deleted or edited. When rows exist, the buttons
                    // are enabled only through CurrentCellChanged.
                    buttonDelete.Enabled = false;
                    buttonEditFields.Enabled = false;
                }
            }

            catch (Exception e)
            {
                // Any load failure is logged to errorPath, reported to the user, and ends with the
                // form closing.
                Logger.WriteErrorLog(errorPath, e);
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append("There was an error loading the form.\n");
                sb.Append("Please refer to the error log for details\n\n");
                sb.Append("The form will be closed.");
                Utils.ShowMessageBox(sb.ToString());
                this.Close();
            }
        }
        private void OnAdd()
        {
            // The dialog is created outside the try and disposed after it. An exception from it is
            // ignored, and then the grid is not reloaded.
            FormAddMessage formAddMessage = new FormAddMessage(localConnectString, errorPath, instanceId);
            try
            {
                DialogResult result = formAddMessage.ShowDialog();
                switch (result)
                {
                    // Only OK reloads the grid; any other dialog result leaves it as it is.
                    case DialogResult.OK:
                        Init();
                        break;
                }
            }
            catch
            {
            }
            formAddMessage.Dispose();
        }
        private void OnDelete(int messageNumber)
        {
            // Anything but Yes returns before any query runs.
            if (Utils.YesNoMessageBox("Remove Message Number " + messageNumber.ToString() + " from the Instance Messages?") != DialogResult.Yes)
            {
                return;
            }
            // The partner number comes from the master message table; it stays 0 when the master
            // row is missing or names no partner.
            int partnerNumber = 0; //  default (no partner)
            Sip2MasterMessages mMessages = new Sip2MasterMessages();
            mMessages.ConnectionString = localConnectString;
            mMessages.Where.MessageNumber.Value = messageNumber;
            mMessages.Query.Load();
            if (mMessages.RowCount != 0)
            {
                partnerNumber = mMessages.MessagePartner.Value;
            }
          
            Sip2InstanceMessages iMessages = new Sip2InstanceMessages();
            Sip2InstanceFields iFields = new Sip2InstanceFields();
            Sip2InstanceValues iValues = new Sip2InstanceValues();
            try
            {
                // Set the connect strings
                iMessages.ConnectionString = localConnectString;
                iFields.ConnectionString = localConnectString;
                iValues.ConnectionString = localConnectString;
                
                // Set the where clauses                
                iMessages.Where.InstanceID.Value = instanceId;
                iFields.Where.InstanceID.Value = instanceId;
                iValues.Where.InstanceID.Value = instanceId;

                // Three cases: no partner, so delete only this number; a partner that may go, so
                // delete both; or a partner still needed by the other request, so delete only this
                // number.
                if (partnerNumber.Equals(0))  // there's no partner to delete
                {
                    iMessages.Where.MessageNumber.Value = messageNumber;
                    iFields.Where.MessageNumber.Value = messageNumber;
                    iValues.Where.MessageNumber.Value = messageNumber;
                }
                else if (CanDeletePartner(messageNumber))  // there's a partner to delete and it needs to be deleted too
                {
                    // For example, message 1 with partner 24 and no 23 configured gives "1,24"
                    // with the In operator, so all three tables lose the rows for both numbers.
                    string strNumbers = messageNumber.ToString() + ","  + partnerNumber.ToString();
                    iMessages.Where.MessageNumber.Value = strNumbers;
                    iMessages.Where.MessageNumber.Operator = WhereParameter.OperatorType.In;
                    iFields.Where.MessageNumber.Value = strNumbers;
                    iFields.Where.MessageNumber.Operator = WhereParameter.OperatorType.In;
                    iValues.Where.MessageNumber.Value = strNumbers;
                    iValues.Where.MessageNumber.Operator = WhereParameter.OperatorType.In;
                }
                else // the partner can't be deleted, but the message can be deleted
                {
                    iMessages.Where.MessageNumber.Value = messageNumber;
                    iFields.Where.MessageNumber.Value = messageNumber;
                    iValues.Where.MessageNumber.Value = messageNumber;
                }
               
                // Load the collections
                iMessages.Query.Load();
                iMessages.DeleteAll();
                iMessages.Save();
                iFields.Query.Load();
                iFields.DeleteAll();
                iFields.Save();
                iValues.Query.Load();
                iValues.DeleteAll();
                iValues.Save();

                // Set the transactions 
                iMessages.Commit();
                iFields.Commit();
                iValues.Commit();
                Init();
            } 
            catch (Exception e)
            {
                iMessages.Rollback();
                iFields.Rollback();
                iValues.Rollback();
                Logger.WriteErrorLog(errorPath, e);
                Utils.ShowMessageBox("The message could not be deleted " + e.Message);
            }
        }
        private void OnEditFields(int messageNumber)
        {
            FormMessageFields formEditField = new FormMessageFields(localConnectString, errorPath, instanceId, messageNumber);
            DialogResult result = formEditField.ShowDialog();
            // The dialog is disposed before result is inspected; result is a value that was
            // already copied out.
            formEditField.Dispose();
            switch (result)
            {
                case DialogResult.OK:
                    Init();
                    break;
            }
        }
		#endregion

        #region event handlers
        private void buttonAdd_Click(object sender, System.EventArgs e)
        {
            OnAdd();
        }
        private void buttonEditFields_Click(object sender, System.EventArgs e)
        {
            // The message number is read from the second selected cell and converted with
            // Convert.ToInt32.
            OnEditFields(Convert.ToInt32(dataGridMessages.SelectedCells[1].Value));
        }
        private void buttonDelete_Click(object sender, System.EventArgs e)
        {
            OnDelete(Convert.ToInt32(dataGridMessages.SelectedCells[1].Value));
        }
        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
        private void dataGridMessages_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-clicks follow the Edit Fields button's enabled state, so request rows cannot
            // be opened this way either.
            if (buttonEditFields.Enabled)
            {
                OnEditFields(Convert.ToInt32(dataGridMessages.SelectedCells[1].Value));
            }
        }
        private void dataGridMessages_RowHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (buttonEditFields.Enabled)
            {
                OnEditFields(Convert.ToInt32(dataGridMessages.SelectedCells[1].Value));
            }
        }

        private void dataGridMessages_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                int thisRow = dataGridMessages.CurrentRow.Index;
                // The type text written by Init is parsed back to the enum. If there is no current
                // row, or the text does not parse, an exception is thrown and the catch disables
                // both buttons.
                SIP2MasterMessage.MessageType messageType = (SIP2MasterMessage.MessageType)Enum.Parse(typeof(SIP2MasterMessage.MessageType),dataGridMessages.CurrentRow.Cells[3].Value.ToString());
                // Message 99 can never be deleted here, whatever its type.
                if (dataGridMessages.CurrentRow.Cells[1].Value.ToString().Equals("99"))
                {
                    buttonDelete.Enabled = false;
                }
                else
                {
                    // Requests can be deleted but not edited; every other type can be edited but
                    // not deleted.
                    buttonDelete.Enabled = (messageType == SIP2MasterMessage.MessageType.request);
                }
                buttonEditFields.Enabled = (messageType != SIP2MasterMessage.MessageType.request);
            }
            catch
            {
                buttonDelete.Enabled = false;
                buttonEditFields.Enabled = false;
            }
        }
        #endregion

        #region help file
        private void FormInstanceMessages_KeyUp(object sender, KeyEventArgs e)
        {
            // The key is matched by its enum name, so only F1 opens help; other keys do nothing.
            if (e.KeyCode.ToString().Equals("F1"))
            {
                string helpPath = Application.StartupPath + HELPFILE;
                if (System.IO.File.Exists(helpPath))
                {
                    // Opens the InstanceMessages topic inside the compiled help file found next to
                    // the executable.
                    Help.ShowHelp(this, helpPath, HelpNavigator.Topic, HELPTOPIC);
                }
                else
                {
                    MessageBox.Show("Help is not available: " + HELPFILE.Replace(@"\", "") + " could not be found in the application folder");
                }
            }
        }
        #endregion
    }
}
