/*
 * A dialog for building an ordered list of entries for one table, where each entry is either a
 * column name picked from the drop-down or a constant text typed by the user. The constructor
 * keeps a reference to the caller's list and the available column names, and Init shows the list's
 * entries with spaces displayed as "<space>". The add and remove handlers edit only the list box
 * and set editPending. OnSave checks the list, then clears and refills the caller's list in place,
 * which Values exposes afterwards. Closing with pending edits asks whether to save first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Talratix.Forms;


namespace TormeVex
{
    public partial class FormTableColumn : Form
    {
        #region Constants
        private const string HELPFILE = "\\SIP2Help.chm";
        private const string HELPTOPIC = ".\\html\\TargetColumn.html";
        #endregion

        #region Declarations

        private string errorPath;
        /// <summary>
        /// The caller's own list object; OnSave clears and refills it, so the caller sees the
        /// result even without reading Values.
        /// </summary>
        private List<string> currentValues;
        private List<string> columnNames;
        /// <summary>
        /// Set by every edit and cleared by Init and a successful OnSave; FormClosing prompts only
        /// while it is true.
        /// </summary>
        private bool  editPending;
        #endregion

        public FormTableColumn(string errorPath, List<string> currentValues, List<string> columnNames, string table)
        {
           InitializeComponent();
            this.errorPath = errorPath.Trim();
            this.currentValues = currentValues;
            this.columnNames = columnNames;
            // KeyPreview lets the form's KeyUp handler see F1 even when a child control has focus.
            this.KeyPreview = true;
            this.Text = this.Text + " - " + table;
            // Init must run after InitializeComponent, because it fills controls that the designer
            // code creates.
            Init();
        }
        /// <summary>
        /// Allows access to the value set to give values back to the caller
        /// </summary>
        public List<string> Values
        {
            get { return currentValues; }
        }
        /// <summary>
        /// Loads the current values and the available columns for editing & displaying
        /// </summary>
        private void Init()
        {
            string dispValue;
            foreach (string value in currentValues)
            {
                // A value of "a b" is shown as "a<space>b" so that spaces stay visible; OnSave
                // reverses this.
                dispValue = value.Replace(" ", "<space>");
                GuiUtils.AddToList(this.listBoxColumnValues, value, dispValue);
            }
            foreach (string column in columnNames)
            {
                GuiUtils.AddToCombo(this.comboBoxColumns, column, column);
            }
            if (this.comboBoxColumns.Items.Count > 0)
            {
                // Preselects the first column so that Add Column has a value as soon as the form
                // opens.
                this.comboBoxColumns.SelectedIndex = 0;
            }
            this.editPending = false;
            
        }
        private void OnAdd(string key, string selected, bool addColumn)
        {
            editPending = true;
            // When an entry is selected, the new one goes directly after it; when nothing is
            // selected, it is appended to the end.
            if (this.listBoxColumnValues.SelectedIndex >= 0)
            {
                ComboItem item = new ComboItem(key, selected);
                // Only a column can be put above the first entry, and the user is asked which side
                // to use. A text entry is always placed after the selection, so it cannot become
                // the first entry this way.
                if (this.listBoxColumnValues.SelectedIndex.Equals(0) && addColumn)
                {
                    if (Utils.YesNoMessageBox("Insert column above (Yes) or below (No)?") == DialogResult.Yes)
                    {
                        this.listBoxColumnValues.Items.Insert(0, item);
                    }
                    else
                    {
                        this.listBoxColumnValues.Items.Insert(1, item);
                    }
                }
                else
                {
                    this.listBoxColumnValues.Items.Insert(this.listBoxColumnValues.SelectedIndex + 1, item);
                }
            }
            else
            {
                GuiUtils.AddToList(this.listBoxColumnValues, key, selected);
            }
        }
        private void OnRemove(string selected)
        {
            if (selected != null)
            {
                editPending = true;
                // A lone space is mapped to its display form before the search, matching how Init
                // shows it.
                if (selected.Equals(" "))
                {
                    selected = "<space>";
                }
                // FindString returns the first item whose text starts with the given string,
                // ignoring case, so it may match a longer entry.
                int indx = this.listBoxColumnValues.FindString(selected);
                if (indx > -1)
                {
                    this.listBoxColumnValues.Items.RemoveAt(indx);
                }
            }
        }
        private bool OnSave()
        {

            if (this.listBoxColumnValues.Items.Count.Equals(0))
            {
                Utils.ShowMessageBox("There must at least one column specified");
                return false;
            }
            // The first entry must be one of the column names. For example, the list ["-", "Name"]
            // is rejected here even though it contains a column name.
            if (this.columnNames.Contains(Convert.ToString(this.listBoxColumnValues.Items[0])))
            {
                this.currentValues.Clear();
                string outval;
                foreach (object item in this.listBoxColumnValues.Items)
                {
                    outval = Convert.ToString(item);
                    // The "<space>" markers in each item's string form are turned back into real
                    // spaces before the item is stored.
                    outval = outval.Replace("<space>", " ");
                    this.currentValues.Add(outval);
                }
                // Clearing the flag before Close stops FormClosing from asking to save again.
                this.editPending = false;
                DialogResult = DialogResult.OK;
                return true;
            }
            else
            {
                Utils.ShowMessageBox("There must at least one column specified");
                return false;
            }
        }
        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (OnSave())
            {
                Close();
            }
        }
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void buttonAddColumn_Click(object sender, EventArgs e)
        {
            string selected = GuiUtils.GetSelectedValue(this.comboBoxColumns);
            OnAdd(selected, selected, true);
        }

        private void buttonAddText_Click(object sender, EventArgs e)
        {
            string key = this.textBoxConstant.Text;
            string dispValue = this.textBoxConstant.Text;
            dispValue = dispValue.Replace(" ", "<space>");
            if (string.IsNullOrEmpty(key))
            {
                Utils.ShowMessageBox("Blank text is not valid.");
                return;
            }
            OnAdd(key, dispValue, false);
        }

        private void buttonRemove_Click(object sender, EventArgs e)
        {
            if (this.listBoxColumnValues.SelectedIndex >= 0)
            {
                this.editPending = true;
                this.listBoxColumnValues.Items.RemoveAt(this.listBoxColumnValues.SelectedIndex);
            }
        }

        private void FormTableColumn_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.editPending)
            {
                DialogResult result = Utils.YesNoCancelMessageBox("Save changes before exiting?");
                switch (result)
                {
                    case DialogResult.No:
                        // Exit normally
                        break;
                    case DialogResult.Yes:
                        if (OnSave())
                        {
                            DialogResult = DialogResult.OK;
                        }
                        else
                        {
                            // Cancelling the close keeps the dialog open after a failed save, so
                            // the user can correct the list.
                            e.Cancel = true;
                        }
                        break;
                    case DialogResult.Cancel:
                        // Abort
                        e.Cancel = true;
                        break;
                }
            }
        }
        private void FormTableColumn_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode.ToString().Equals("F1"))  //If the user Presses F1
            {
                // HELPFILE begins with a backslash, so it is appended directly to the startup
                // folder path.
                string helpfile = Application.StartupPath + HELPFILE;
                if (System.IO.File.Exists(helpfile))
                {
                    Help.ShowHelp(this, helpfile, HelpNavigator.Topic, HELPTOPIC);
                }
                else
                {
                    // The backslash is removed so that the message shows only the file name.
                    MessageBox.Show("Help is not available: " + HELPFILE.Replace("\\", "") + " could not be found in the application folder");
                }
            }
        }

        private void listBoxColumnValues_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.listBoxColumnValues.SelectedIndex >= 0)
            {
                buttonRemove.Enabled = true;
            }
            else
            {
                buttonRemove.Enabled = false;
            }
        }

        private void textBoxConstant_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.textBoxConstant.Text))
            {
                this.buttonAddText.Enabled = false;
            }
            else
            {
                // Add Text is enabled only when the list already has an entry, because a text is
                // inserted after the selected entry or appended to the end.
                if (this.listBoxColumnValues.Items.Count >= 1)
                {
                    this.buttonAddText.Enabled = true;
                }
            }
        }
    }
}
