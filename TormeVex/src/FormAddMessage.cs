/*
 * Lets the user pick master SIP2 messages of type 0 that one instance does not yet have, and adds
 * them to that instance. When the form is shown it loads those messages into a grid in number
 * order, with message 99 ticked and locked. Clicking OK, or agreeing at the close prompt, collects
 * the ticked numbers plus any non-zero partner numbers. AddMessages then writes an instance
 * message row for each one, and for type 0 masters a System field row for each master field. The
 * shared editPending flag, kept up by the grid, the select buttons and the close handler, decides
 * whether a save runs or a prompt is shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Talratix.Business;
using Talratix.Data.Core;
using Talratix.Logging;
using Talratix.Forms;
using Talratix.SIP2.Parameters;
using System.IO;
using System.Text;

namespace TormeVex
{
    public class FormAddMessage : Form
    {
        /// <summary>
        /// Appended directly to Application.StartupPath, which has no trailing separator, so the
        /// leading backslash is needed to form a valid path.
        /// </summary>
        private const string HELPFILE = "\\SIP2Help.chm";
        private const string HELPTOPIC = ".\\html\\AddMessage.html";

        private IContainer components;
        private DataGridView dataGridMessages;
        private Button buttonOK;
        private Button buttonCancel;
        private Button buttonUncheckAll;
        private Button buttonCheckAll;
        private DataGridViewCheckBoxColumn include;
        private DataGridViewTextBoxColumn number;
        private DataGridViewTextBoxColumn Description;
        private DataGridViewTextBoxColumn partnerMessageNumber;
        private Label label3;
        private TextBox textBoxInstance;

        private string localConnectString;
        private string errorPath;
        private int instanceId;
        /// <summary>
        /// Read by the OK and closing handlers to decide whether to save or prompt. It is
        /// recomputed by CheckEditPending, set by grid ticks and the select buttons, and cleared
        /// after a successful save.
        /// </summary>
        private bool editPending;

        /// <summary>
        /// Trim throws if either string is null. KeyPreview lets F1 reach FormAddMessage_KeyUp even
        /// while the grid holds focus.
        /// </summary>
        public FormAddMessage(string localConnectString, string errorPath, int instanceId)
        {
            InitializeComponent();

            this.localConnectString = localConnectString.Trim();
            this.errorPath = errorPath.Trim();
            this.instanceId = instanceId;
            this.editPending = false;
            this.KeyPreview = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid starts as EditProgrammatically and becomes editable only when Init loads rows.
        /// The hidden partnerMessageNumber column carries each message's partner number for OnSave.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle numberCellStyle = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormAddMessage));
            this.dataGridMessages = new DataGridView();
            this.include = new DataGridViewCheckBoxColumn();
            this.number = new DataGridViewTextBoxColumn();
            this.Description = new DataGridViewTextBoxColumn();
            this.partnerMessageNumber = new DataGridViewTextBoxColumn();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.buttonUncheckAll = new Button();
            this.buttonCheckAll = new Button();
            this.label3 = new Label();
            this.textBoxInstance = new TextBox();
            ((ISupportInitialize)this.dataGridMessages).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridMessages
            // 
            this.dataGridMessages.AllowUserToAddRows = false;
            this.dataGridMessages.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridMessages.Columns.AddRange(new DataGridViewColumn[] { this.include, this.number, this.Description, this.partnerMessageNumber });
            this.dataGridMessages.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.dataGridMessages.Location = new Point(12, 43);
            this.dataGridMessages.MultiSelect = false;
            this.dataGridMessages.Name = "dataGridMessages";
            this.dataGridMessages.RowHeadersVisible = false;
            this.dataGridMessages.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.dataGridMessages.Size = new Size(341, 200);
            this.dataGridMessages.TabIndex = 0;
            this.dataGridMessages.CurrentCellDirtyStateChanged += new EventHandler(this.dataGridMessages_CurrentCellDirtyStateChanged);
            // 
            // include
            // 
            this.include.HeaderText = "Include";
            this.include.Name = "include";
            this.include.Width = 50;
            // 
            // number
            // 
            numberCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.number.DefaultCellStyle = numberCellStyle;
            this.number.HeaderText = "Number";
            this.number.Name = "number";
            this.number.ReadOnly = true;
            this.number.Width = 50;
            // 
            // Description
            // 
            this.Description.HeaderText = "Description";
            this.Description.Name = "Description";
            this.Description.ReadOnly = true;
            this.Description.Width = 150;
            // 
            // partnerMessageNumber
            // 
            this.partnerMessageNumber.HeaderText = "partnerMessageNumber";
            this.partnerMessageNumber.Name = "partnerMessageNumber";
            this.partnerMessageNumber.Visible = false;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new Point(108, 285);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new Point(189, 285);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            // 
            // buttonUncheckAll
            // 
            this.buttonUncheckAll.Location = new Point(94, 249);
            this.buttonUncheckAll.Name = "buttonUncheckAll";
            this.buttonUncheckAll.Size = new Size(75, 23);
            this.buttonUncheckAll.TabIndex = 21;
            this.buttonUncheckAll.Text = "UnSelect All";
            this.buttonUncheckAll.UseVisualStyleBackColor = true;
            this.buttonUncheckAll.Click += new EventHandler(this.buttonUncheckAll_Click);
            // 
            // buttonCheckAll
            // 
            this.buttonCheckAll.Location = new Point(12, 249);
            this.buttonCheckAll.Name = "buttonCheckAll";
            this.buttonCheckAll.Size = new Size(75, 23);
            this.buttonCheckAll.TabIndex = 20;
            this.buttonCheckAll.Text = "Select All";
            this.buttonCheckAll.UseVisualStyleBackColor = true;
            this.buttonCheckAll.Click += new EventHandler(this.buttonCheckAll_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(12, 18);
            this.label3.Name = "label3";
            this.label3.Size = new Size(48, 13);
            this.label3.TabIndex = 23;
            this.label3.Text = "Instance";
            // 
            // textBoxInstance
            // 
            this.textBoxInstance.BorderStyle = BorderStyle.None;
            this.textBoxInstance.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.textBoxInstance.Location = new Point(66, 18);
            this.textBoxInstance.Name = "textBoxInstance";
            this.textBoxInstance.ReadOnly = true;
            this.textBoxInstance.Size = new Size(287, 13);
            this.textBoxInstance.TabIndex = 22;
            this.textBoxInstance.WordWrap = false;
            // 
            // FormAddMessage
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(369, 319);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBoxInstance);
            this.Controls.Add(this.buttonUncheckAll);
            this.Controls.Add(this.buttonCheckAll);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.dataGridMessages);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormAddMessage";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Add Message";
            this.Shown += new EventHandler(this.FormAddMessage_Shown);
            this.KeyUp += new KeyEventHandler(this.FormAddMessage_KeyUp);
            this.FormClosing += new FormClosingEventHandler(this.FormAddMessage_FormClosing);
            ((ISupportInitialize)this.dataGridMessages).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }


        /// <summary>
        /// Returns true after committing, including for an empty list, where nothing is written. On
        /// any exception it rolls back the message set, logs the error, shows it and returns false,
        /// so the caller keeps editPending set.
        /// </summary>
        private bool AddMessages(List<int> messagesToAdd)
        {
            Sip2MasterMessages sip2MasterMessages = new Sip2MasterMessages() { ConnectionString = localConnectString };
            Sip2MasterFields sip2MasterFields = new Sip2MasterFields() { ConnectionString = localConnectString };
            Sip2InstanceFields sip2InstanceFields = new Sip2InstanceFields { ConnectionString = localConnectString };
            Sip2InstanceMessages sip2InstanceMessages = new Sip2InstanceMessages() { ConnectionString = localConnectString };

            // get current messages for this instance so we don't try to insert a duplicate
            sip2InstanceMessages.Where.InstanceID.Value = instanceId;
            // Loaded once before the loop so FindRow can skip numbers the instance already holds.
            sip2InstanceMessages.Query.Load();

            try
            {
                foreach (int messageNumber in messagesToAdd)
                {
                    // check current messages so we don't try to insert a duplicate
                    if (!sip2InstanceMessages.FindRow(Sip2InstanceMessages.ColumnNames.MessageNumber, messageNumber))
                    {
                        sip2InstanceMessages.AddNew();
                        sip2InstanceMessages.InstanceID = instanceId;
                        sip2InstanceMessages.MessageNumber = messageNumber;
                        // Each message is saved before its fields are written; all are committed
                        // together once every message is added.
                        sip2InstanceMessages.Save();

                        // add the top level fields by default
                        sip2MasterMessages.Clear();
                        sip2MasterMessages.Where.MessageNumber.Value = messageNumber;
                        if (sip2MasterMessages.Query.Load())
                        {
                            // Only type 0 masters receive default fields; other types get the
                            // message row alone.
                            if (sip2MasterMessages.Type.Equals(0))
                            {
                                sip2MasterFields.Clear();
                                sip2MasterFields.Where.MessageNumber.Value = messageNumber;
                                if (sip2MasterFields.Query.Load())
                                {
                                    // Load returning true means a current row exists, so a
                                    // do-while visits it first and MoveNext walks the rest until
                                    // it returns false.
                                    do
                                    {
                                        sip2InstanceFields.Clear();
                                        sip2InstanceFields.AddNew();
                                        sip2InstanceFields.InstanceID = instanceId;
                                        sip2InstanceFields.MessageNumber = sip2MasterFields.MessageNumber;
                                        sip2InstanceFields.MessageField = sip2MasterFields.Name;
                                        // Each copied field is marked with the System source type
                                        // from the enum.
                                        sip2InstanceFields.MessageType = (int)SIP2InstanceField.FieldSourceType.System;
                                        sip2InstanceFields.Save();

                                    } while (sip2MasterFields.MoveNext());
                                }
                            }
                        }
                    }

                }

                // Messages are committed before fields; the catch rolls back only the message set.
                sip2InstanceMessages.Commit();
                sip2InstanceFields.Commit();
                return true;
            }
            catch (Exception e)
            {
                sip2InstanceMessages.Rollback();
                Logger.WriteErrorLog(errorPath, e);
                Utils.ShowMessageBox("Error adding Messages " + e.Message);
                return false;
            }
        }


        /// <summary>
        /// Returns the instance's message numbers joined by commas, for example "3,10,31" for three
        /// rows, or an empty string when the instance has none.
        /// </summary>
        private string BuildInClause()
        {
            StringBuilder str = new StringBuilder();

            Sip2InstanceMessages sip2InstanceMessages = new Sip2InstanceMessages() { ConnectionString = localConnectString };

            sip2InstanceMessages.Where.InstanceID.Value = instanceId;
            sip2InstanceMessages.Query.Load();
            if (sip2InstanceMessages.RowCount > 0)
            {
                int i = 0;
                do
                {
                    // The counter is zero only for the first row, so no leading comma is written.
                    if(i.Equals(0)) str.Append(sip2InstanceMessages.MessageNumber.ToString());
                    else str.Append("," + sip2InstanceMessages.MessageNumber.ToString());
                    i++;
                } while (sip2InstanceMessages.MoveNext());
            }

            return str.ToString();
        }


        private void DisplayInstanceName()
        {
            textBoxInstance.Text = SIP2Instances.GetInstanceDescription(localConnectString, instanceId);
        }


        /// <summary>
        /// Builds the grid from master messages of type 0 that are not in the instance, ascending
        /// by number. If none remain, or loading fails, it shows a message and closes the form.
        /// </summary>
        private void Init()
        {
            try
            {
                dataGridMessages.Columns[0].Width = 50;
                dataGridMessages.Columns[1].Width = 50;
                dataGridMessages.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

                string inClause = BuildInClause();

                Sip2MasterMessages sip2MasterMessages = new Sip2MasterMessages() { ConnectionString = localConnectString };

                // The NotIn filter is applied only when the instance has messages, so no empty
                // list is ever sent. With "3,10" the query excludes messages 3 and 10.
                if (!String.IsNullOrEmpty(inClause))
                {
                    sip2MasterMessages.Where.MessageNumber.Value = inClause; // inClause could be 0, 3 10, 31, 975 meaning those messages already exist in the instance
                    sip2MasterMessages.Where.MessageNumber.Operator = WhereParameter.OperatorType.NotIn;
                }

                sip2MasterMessages.Where.Type.Value = 0; // only show the standard messages
                sip2MasterMessages.Query.AddOrderBy(Sip2MasterMessages.ColumnNames.MessageNumber, WhereParameter.DirectionType.ASC);
                sip2MasterMessages.Query.Load();
                if (sip2MasterMessages.RowCount > 0)
                {
                    int i = 0;
                    // The grid becomes editable only once there are rows to tick.
                    dataGridMessages.EditMode = DataGridViewEditMode.EditOnEnter;
                    do
                    {
                        // Cells hold strings; "true"/"false" are later read back through
                        // Convert.ToBoolean.
                        string[] row = new string[4];
                        if(sip2MasterMessages.MessageNumber.Equals(99))
                        {
                            row[0] = "true";
                        }
                        else
                        {
                            row[0] = "false";
                        }
                        row[1] = sip2MasterMessages.MessageNumber.ToString();
                        row[2] = sip2MasterMessages.Description;
                        row[3] = sip2MasterMessages.MessagePartner.Value.ToString();

                        dataGridMessages.Rows.Add(row);
                        // AllowUserToAddRows is false and the grid starts empty, so index i is the
                        // row just added.
                        DataGridViewCell cell = dataGridMessages.Rows[i].Cells[0];

                        // only 99 is allowed to be confirmed always
                        if (sip2MasterMessages.MessageNumber.Equals(99))
                        {
                            cell.ReadOnly = true;
                        }
                        else
                        {
                            cell.ReadOnly = false;
                        }
                        
                        i++;

                    } while (sip2MasterMessages.MoveNext());
                }
                else
                {
                    Utils.ShowMessageBox("All defined Messages have already been added to this Instance");
                    this.Close();
                }
            }
            catch (Exception e)
            {
                Logger.WriteErrorLog(errorPath, e);
                StringBuilder str = new StringBuilder();
                str.Append("There was an error loading the form.\n");
                str.Append("Please refer to the error log for details\n\n");
                str.Append("The form will be closed.");
                Utils.ShowMessageBox(str.ToString());
                this.Close();
            }
        }

        /// <summary>
        /// Gathers each ticked message and its partner once. For example, ticked 23 with partner
        /// 24, plus ticked 24 with partner 0, yields [23, 24]. A partner of 0 means there is none.
        /// </summary>
        private bool OnSave()
        {
            List<int> messagesToAdd = new List<int>();

            for (int i = 0; i < dataGridMessages.Rows.Count; i++)
            {
                DataGridViewRow thisRow = dataGridMessages.Rows[i];

                if (Convert.ToBoolean(thisRow.Cells[0].Value))
                {
                    // add master message number
                    int messageNumber = Convert.ToInt32(thisRow.Cells[1].Value);
                    int partnerMessageNumber = Convert.ToInt32(thisRow.Cells[3].Value);

                    if (!messagesToAdd.Contains(messageNumber))
                    {
                        messagesToAdd.Add(messageNumber);
                    }

                    // A partner is added even when its own row is unticked or absent from the
                    // grid; AddMessages then skips it if the instance already has it.
                    if (!messagesToAdd.Contains(partnerMessageNumber) && !partnerMessageNumber.Equals(0))
                    {
                        messagesToAdd.Add(partnerMessageNumber);
                    }
                }
            }

            if (AddMessages(messagesToAdd))
            {
                editPending = false;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sets the flag if any row is ticked, so whenever message 99 is listed the flag ends up
        /// true.
        /// </summary>
        private void CheckEditPending()
        {
            editPending = false;
            for (int i = 0; i < dataGridMessages.Rows.Count; i++)
            {
                DataGridViewRow thisRow = dataGridMessages.Rows[i];
                if (Convert.ToBoolean(thisRow.Cells[0].Value))
                {
                    editPending = true;
                }
            }
        }

        /// <summary>
        /// Clearing all leaves 99 ticked, matching its read-only cell, while the flag follows the
        /// button and not the remaining tick.
        /// </summary>
        private void OnCheckOrCheckAll(bool check)
        {
            editPending = check;
            for (int i = 0; i < dataGridMessages.Rows.Count; i++)
            {
                if(check)
                {
                    dataGridMessages.Rows[i].Cells[0].Value = "true";
                }
                else
                {
                    if (Convert.ToInt32(dataGridMessages.Rows[i].Cells[1].Value).Equals(99))
                    {
                        dataGridMessages.Rows[i].Cells[0].Value = "true";
                    }
                    else
                    {
                        dataGridMessages.Rows[i].Cells[0].Value = "false";
                    }
                }
            }
        }

        #region Event Handlers

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Mono's check-box cell raises no CurrentCellDirtyStateChanged on a click, so the
            // ticks are read again here.
            dataGridMessages.EndEdit();
            // With nothing ticked the form closes without an OK result. If a save fails, the close
            // handler re-reads the ticks, still finds them pending and asks again.
            CheckEditPending();
            if (editPending)
            {
                if (OnSave())
                {
                    DialogResult = System.Windows.Forms.DialogResult.OK;
                }
            }
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void dataGridMessages_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {

        }

        private void FormAddMessage_KeyUp(object sender, KeyEventArgs e)
        {
            // F1 is detected by comparing the key's name.
            if (e.KeyCode.ToString().Equals("F1"))
            {
                string helpPath = Application.StartupPath + HELPFILE;
                if (File.Exists(helpPath))
                {
                    // HELPTOPIC is passed as the topic inside the compiled help file.
                    Help.ShowHelp(this, helpPath, HelpNavigator.Topic, HELPTOPIC);
                }
                else
                {
                    // Backslashes are stripped so the message shows only the file name.
                    MessageBox.Show("Help is not available: " + HELPFILE.Replace("\\", "") + " could not be found in the application folder");
                }
            }
        }


        /// <summary>
        /// Yes saves and closes, or cancels the close if the save fails. No closes without saving.
        /// Cancel keeps the form open.
        /// </summary>
        private void FormAddMessage_FormClosing(object sender, FormClosingEventArgs e)
        {
            // After a save by OK the ticks are not read again.
            if (DialogResult != System.Windows.Forms.DialogResult.OK)
            {
                dataGridMessages.EndEdit();
                CheckEditPending();
            }
            if (editPending)
            {
                DialogResult result = Utils.YesNoCancelMessageBox("Add selected message(s)before exiting?");
                switch (result)
                {
                    case System.Windows.Forms.DialogResult.Yes:
                        if (OnSave())
                        {
                            DialogResult = System.Windows.Forms.DialogResult.OK;
                        }
                        else
                        {
                            e.Cancel = true;
                        }
                        break;
                    case System.Windows.Forms.DialogResult.Cancel:
                        e.Cancel = true;
                        break;
                }
            }
        }

        private void FormAddMessage_Shown(object sender, EventArgs e)
        {
            DisplayInstanceName();
            // Running in Shown means Init's message boxes and Close happen with the form already
            // visible.
            Init();
        }

        private void buttonUncheckAll_Click(object sender, EventArgs e)
        {
            OnCheckOrCheckAll(false);
        }

        private void buttonCheckAll_Click(object sender, EventArgs e)
        {
            OnCheckOrCheckAll(true);
        }

        /// <summary>
        /// Commits the check-box edit at once so cell.Value reflects the new tick state.
        /// </summary>
        private void dataGridMessages_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (dataGridMessages.IsCurrentCellDirty)
            {
                dataGridMessages.CommitEdit(DataGridViewDataErrorContexts.Commit);
                DataGridViewCell cell = dataGridMessages.CurrentCell;
                if (Convert.ToBoolean(cell.Value))
                {
                    editPending = true;
                }
                else
                {
                    // Unticking one row rescans all rows, because others may still be ticked.
                    CheckEditPending();
                }
            }
        }
        #endregion


    }
}
