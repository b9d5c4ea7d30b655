/*
 * Shows the instances stored in the local database in a grid, ordered by description, with the id
 * in a hidden first column. The user can add one through a separate dialog, rename one inline,
 * delete one that no listener uses, or open its messages and parameters dialogs. Init reloads the
 * shared instances collection and refills the grid, and the handlers call it after each change.
 * Inline renaming positions that same collection on the row being edited. editPending and
 * editInstanceId carry the edit until Apply, Cancel Edit or closing, where unsaved changes prompt
 * a save, and F1 opens a help topic.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Talratix.Data;
using Talratix.Data.Core;
using Talratix.Business;
using Talratix.Logging;
using Talratix.Forms;
using Talratix.SIP2.Parameters;


namespace TormeVex
{
    public partial class FormInstance : Form
    {
        /// <summary>
        /// These are appended to the application's startup folder, so the leading backslash acts as
        /// the path separator; the topic path is resolved inside the compiled help file.
        /// </summary>
        private const string HELPFILE = "\\SIP2Help.chm";
        private const string HELPTOPIC = ".\\html\\Instances.html";
        private string localConnectString;
        private string libConnectString;
        private string errorPath;
        /// <summary>
        /// Init loads this collection, and it is kept for the form's life; OnEdit, OnSave and
        /// OnDelete all act on it, so Init must run before any of them.
        /// </summary>
        private Sip2Instances instances;
        /// <summary>
        /// True while an existing instance's description is open for inline editing; FormClosing
        /// reads it to decide whether to prompt for a save.
        /// </summary>
        private bool editPending;
        /// <summary>
        /// Id of the instance being renamed; OnSave treats 0 as a new row to append.
        /// </summary>
        private int editInstanceId;
        private string locationCode;

        public FormInstance(string locationCode, string localConnectString, string libConnectString, string errorPath)
        {
            InitializeComponent();
            this.locationCode = locationCode;
            this.localConnectString = localConnectString;
            // Trimmed before use, so a null argument throws here.
            this.libConnectString = libConnectString.Trim();
            this.errorPath = errorPath;
            editPending = false;
            Init();
            // Lets the form receive KeyUp before the focused control does, so F1 works wherever
            // the focus is.
            this.KeyPreview = true;
        }

        /// <summary>
        /// Determines whether an Instance can be deleted i.e. not being used by a Listener
        /// </summary>
        private bool CanDeleteInstance(int instanceId)
        {
            try
            {
                // Counts listeners whose InstanceID matches; any such row blocks the delete.
                Sip2Listener listener = new Sip2Listener();
                listener.ConnectionString = localConnectString;
                listener.Where.InstanceID.Value = instanceId;
                listener.Query.Load();
                if (listener.RowCount > 0)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                // A failed lookup is logged and reported, and returns false so the instance is not
                // deleted.
                Logger.WriteErrorLog(errorPath, ex);
                Utils.ShowMessageBox("An error occurred: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Enables or disables various controls depending on whether editing is being done; the
        /// buttons that act on the selected instance also need an instance in the grid
        /// </summary>
        private void EnableEditFields(bool enable)
        {
            buttonOK.Enabled = !enable;
            buttonDelete.Enabled = !enable && dataGridInstances.Rows.Count > 0;
            buttonEdit.Enabled = !enable && dataGridInstances.Rows.Count > 0;
            buttonEditMessages.Enabled = !enable && dataGridInstances.Rows.Count > 0;
            buttonEditParameters.Enabled = !enable && dataGridInstances.Rows.Count > 0;
            buttonNew.Enabled = !enable;
            buttonApply.Enabled = enable;
            buttonCancelEdit.Enabled = enable;
            dataGridInstances.Enabled = !enable;

            textBoxDescription.Enabled = enable;
            if (!enable)
            {
                // Leaving edit mode clears the text box so no leftover text stays visible while
                // the grid is active.
                textBoxDescription.Text = "";
            }
        }

        /// <summary>
        /// Initializes the form. Loads instances into datagrid.
        /// </summary>
        private void Init()
        {
            try
            {
                // Column 1 is the visible Description column; filling lets it take the grid width
                // left by the hidden id column.
                dataGridInstances.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                instances = new Sip2Instances();
                instances.ConnectionString = localConnectString;
                instances.Query.AddOrderBy(_Sip2Instances.ColumnNames.Description, WhereParameter.DirectionType.Ascending);
                instances.Query.Load();                
                // Cleared first because Init runs again after every add, rename and delete;
                // without this the rows would be duplicated.
                dataGridInstances.Rows.Clear();
                // The RowCount guard is needed because the do-while body runs once before MoveNext
                // is checked, which would read a row from an empty result.
                if (instances.RowCount > 0)
                {
                    do
                    {
                        string[] row = new string[2];
                        // Element order matches the column order: index 0 fills the hidden
                        // InstanceId column that the button handlers read back.
                        row[0] = instances.InstanceID.ToString();
                        row[1] = instances.Description;
                        dataGridInstances.Rows.Add(row);
                    } while (instances.MoveNext());
                }
                // Resets the buttons from the new row count; for example, deleting the last
                // instance leaves 0 rows and disables Edit, Delete and both Edit dialogs.
                EnableEditFields(false);
            }
            catch (Exception exInit)
            {
                Logger.WriteErrorLog(errorPath, exInit);
                StringBuilder sb = new StringBuilder();
                sb.Append("There was an error loading the form.\n");
                sb.Append("Please refer to the error log for details\n\n");
                sb.Append("The form will be closed.");
                Utils.ShowMessageBox(sb.ToString());
                // On a load failure the form closes rather than show a partial list. While the
                // constructor runs it closes once loaded: a close now would dispose it before its
                // caller shows it.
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
        /// Checks the data for any issues and returns accordinaly
        /// </summary>
        private bool IsValid(int instanceId, string description)
        {
            bool validData = true;

            // A description that is null or empty is rejected before any database query.
            if (string.IsNullOrEmpty(description))
            {
                Utils.ShowMessageBox("An Instance desciption must be entered");
                validData = false;
            }
            else
            {                
                Sip2Instances instance = new Sip2Instances();
                instance.ConnectionString = localConnectString;
                instance.Where.Description.Value = description;

                //if editing then exclude current instance from search
                instance.Where.InstanceID.Value = instanceId;
                // The NotEqual filter means renaming instance 5 to "Main" fails only if some
                // instance with another id already has that description.
                instance.Where.InstanceID.Operator = WhereParameter.OperatorType.NotEqual;

                instance.Query.Load();
                if (instance.RowCount > 0)
                {
                    Utils.ShowMessageBox("An Instance with the description '" + description + "' already exists");
                    validData = false;
                }
            }
            return validData;
        }

        /// <summary>
        /// Cancel editing. 
        /// </summary>
        private void OnCancelEdit()
        {
            editPending = false;
            EnableEditFields(false);
        }

        /// <summary>
        /// Deletes the selected instance
        /// </summary>
        private void OnDelete(int instanceId)
        {
            if (CanDeleteInstance(instanceId))
            {
                // The confirmation text fetches the description again from the database for the
                // given id.
                if (Utils.YesNoMessageBox("Remove Instance - " + SIP2Instances.GetInstanceDescription(localConnectString, instanceId) + " from the Instances?") == DialogResult.Yes)
                {
                    try
                    {
                        // The grid is not touched here; buttonDelete_Click reloads it through Init
                        // whether or not the delete went through.
                        instances.Delete(instanceId);
                    }
                    catch (Exception exDelete)
                    {
                        Logger.WriteErrorLog(errorPath, exDelete.ToString());
                        Utils.ShowMessageBox("The instance was not deleted - " + exDelete.Message);
                    }
                }
            }
            else
            {
                Utils.ShowMessageBox("The instance cannot be deleted. It is being used by a Listener.");
            }             
        }

        /// <summary>
        /// Edit an instance or add a new one depending on parameter given
        /// </summary>
        /// <param name="instanceId">0 for new, instance id for existing instance</param>
        private void OnEdit(int instanceId)
        {
            // 0 opens the separate new-instance dialog; any other id starts an inline rename in
            // the group box.
            if (instanceId.Equals(0))
            {
                FormNewInstance formNewInstance = new FormNewInstance(locationCode, localConnectString, libConnectString, errorPath);
                formNewInstance.ShowDialog();
                formNewInstance.Dispose();
                // Reloads after the modal dialog closes so an instance it added appears in the
                // grid.
                Init();
                editPending = false;
            }
            else
            {
                editPending = true;
                editInstanceId = instanceId;
                // Positions the shared collection on the edited row so its current Description can
                // be shown; OnSave repeats this before writing.
                instances.Rewind();
                instances.FindRow(_Sip2Instances.ColumnNames.InstanceID, editInstanceId);
                textBoxDescription.Text = instances.Description;
                EnableEditFields(true);
            }
            
        }

        private void OnEditMessages(int instanceId)
        {
            FormInstanceMessages formInstanceMessages = new FormInstanceMessages(localConnectString, errorPath, instanceId);
            formInstanceMessages.ShowDialog();
            formInstanceMessages.Dispose();
        }

        private void OnEditParameter(int instanceId)
        {
            try
            {                
                FormParameter formParameters = new FormParameter(localConnectString, libConnectString, errorPath, instanceId);
                formParameters.ShowDialog();
                formParameters.Dispose();
            }
            catch (Exception exEditParameters)
            {
                // A failure while opening or running the parameters dialog is only logged; the
                // user sees no message.
                Logger.WriteErrorLog(errorPath, exEditParameters.ToString());
            }
        }

        /// <summary>
        /// Saves the instance being edited
        /// </summary>
        private bool OnSave()
        {
            if (IsValid(editInstanceId, textBoxDescription.Text))
            {
                // An id of 0 appends a row; otherwise the collection is moved back onto the row
                // being renamed before the new description is set.
                try
                {
                    //new instance?
                    if (editInstanceId.Equals(0))
                    {
                        instances.AddNew();
                    }
                    else
                    {
                        instances.Rewind();
                        instances.FindRow(_Sip2Instances.ColumnNames.InstanceID, editInstanceId);
                    }
                    instances.Description = textBoxDescription.Text;
                    instances.Save();
                    // Save writes the change and Commit makes it permanent; if either throws, the
                    // catch rolls back and the method returns false.
                    instances.Commit();
                    // Only a successful save leaves edit mode, so on failure the user's text stays
                    // in the box.
                    EnableEditFields(false);
                    editPending = false;
                    return true;
                }
                catch (Exception exSave)
                {
                    instances.Rollback();
                    Logger.WriteErrorLog(errorPath, exSave.ToString());
                    Utils.ShowMessageBox("The Instance could not be saved: " + exSave.Message);
                    return false;
                }
            }
            else
            {
                //not valid data
                return false;
            }
        }

        //EVENT HANDLERS

        private void buttonApply_Click(object sender, EventArgs e)
        {
            // The grid is reloaded only on success, so a failed save keeps the edit fields open
            // with the entered text.
            if (OnSave())
            {
                Init();
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void buttonCancelEdit_Click(object sender, EventArgs e)
        {
            OnCancelEdit();
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            // These handlers read the id from SelectedCells[0], taken as the hidden InstanceId
            // cell of the one selected row. With no row selected SelectedCells is empty and
            // indexing it throws, so the buttons are disabled while the grid has no rows.
            OnDelete(Convert.ToInt32(dataGridInstances.SelectedCells[0].Value));
            // Runs whether or not the instance was removed.
            Init();
        }

        private void buttonEdit_Click(object sender, EventArgs e)
        {
            OnEdit(Convert.ToInt32(dataGridInstances.SelectedCells[0].Value));
        }

        private void buttonEditMessages_Click(object sender, EventArgs e)
        {
            OnEditMessages(Convert.ToInt32(dataGridInstances.SelectedCells[0].Value));
        }

        private void buttonNew_Click(object sender, EventArgs e)
        {
            OnEdit(0);
        }

        private void buttonEditParameters_Click(object sender, EventArgs e)
        {
            OnEditParameter(Convert.ToInt32(dataGridInstances.SelectedCells[0].Value));
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Short-circuit: OnSave runs only with an edit pending; if it fails, editPending stays
            // true and FormClosing asks again.
            if ((editPending) && (OnSave()))
            {
                editPending = false;
            }
            Close();
        }

        private void dataGridInstances_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            OnEdit(Convert.ToInt32(dataGridInstances.SelectedCells[0].Value));
        }

        private void FormInstance_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Yes saves and closes only if the save succeeds; No closes and drops the edit; Cancel
            // keeps the form open.
            if (editPending)
            {
                DialogResult result = Utils.YesNoCancelMessageBox("Save changes before exiting?");
                switch (result)
                {
                    case DialogResult.Yes:
                        {
                            if (OnSave())
                            {
                                this.DialogResult = DialogResult.OK;
                            }
                            else
                            {
                                // Cancelling the close on a failed save keeps the form open so the
                                // edit is not lost.
                                e.Cancel = true;
                            }
                            break;
                        }
                    case DialogResult.No: { break; }
                    case DialogResult.Cancel: { e.Cancel = true; break; }
                }
            }
        }

        private void dataGridInstances_RowHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            OnEdit(Convert.ToInt32(dataGridInstances.SelectedCells[0].Value));
        }

        private void FormInstance_KeyUp(object sender, KeyEventArgs e)
        {
            // Compares the key's enum name, so only the F1 key itself matches.
            if (e.KeyCode.ToString().Equals("F1"))
            {
                string helpPath = Application.StartupPath + HELPFILE;
                if (File.Exists(helpPath))
                {
                    Help.ShowHelp(this, helpPath, HelpNavigator.Topic, HELPTOPIC);
                }
                else
                {
                    // Replace drops the backslash for display, so \SIP2Help.chm is shown as
                    // SIP2Help.chm.
                    MessageBox.Show(string.Format("Help is not available: {0} could not be found in the application folder", HELPFILE.Replace(@"\", "")));
                }
            }
        }      
    }
}
