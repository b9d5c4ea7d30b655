/*
 * Shows code and description pairs as checkable items, pre-checking those already in the caller's
 * selected list. The constructor fills the list with a flag set so those initial checks are not
 * counted as edits. Later checks mark the dialog as edited, and in single-check mode they clear
 * the other checks first. OK, or Yes at the closing prompt, replaces the selected list with the
 * checked values, which the caller reads through SelectedCodes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using System.IO;

using Talratix.Logging;
using Talratix.Forms;



namespace TormeVex
{
    public partial class FormTargetList : Form
    {
        #region Constants

        /// <summary>
        /// Appended directly to Application.StartupPath, so the leading backslash acts as the path
        /// separator.
        /// </summary>
        private const string HELPFILE = @"\SIP2Help.chm";
        private const string HELPTOPIC = @".\html\TargetList.html";

        #endregion Constants

        #region Variables

        private string errorPath;

        private Dictionary<string, string> codes;
        private List<string> selectedCodes;

        /// <summary>
        /// Set by any user check change and cleared by OnSave; while true, closing asks whether to
        /// save.
        /// </summary>
        private bool editPending;
        /// <summary>
        /// While true, ItemCheck ignores changes, so the checks made by Init do not set
        /// editPending.
        /// </summary>
        private bool loadingOrEditing;
        private bool singleCheckOnly;

        #endregion Variables

        #region Construction

        public FormTargetList(string errorPath, Dictionary<string, string> codes, List<string> selectedCodes, bool singleCheckOnly)
        {
            InitializeComponent();

            this.errorPath = errorPath.Trim();
            this.codes = codes;
            this.selectedCodes = selectedCodes;
            this.singleCheckOnly = singleCheckOnly;

            editPending = false;
            // Lets the form's KeyUp handler see F1 even when the list has focus.
            KeyPreview = true;

            Init();
        }

        #endregion Construction

        #region Properties

        public List<string> SelectedCodes { get { return selectedCodes; } }

        #endregion Properties

        #region Subroutines

        private void Init()
        {
            loadingOrEditing = true;

            for (int counter = 0; counter < codes.Count; ++counter)
            {
                string value, description;
                bool isChecked;

                // Items appear in the dictionary's enumeration order.
                value = codes.ElementAt(counter).Key;
                description = codes.ElementAt(counter).Value;
                isChecked = false;

                if (selectedCodes.Contains(value)) isChecked = true;

                GuiUtils.AddToList(checkedListBoxValues, value, description, isChecked);
            }

            loadingOrEditing = false;
        }

        /// <summary>
        /// Returns true; the closing handler keeps the form open only when this returns false.
        /// </summary>
        private bool OnSave()
        {
            selectedCodes = GuiUtils.GetCheckedListValues(checkedListBoxValues);

            editPending = false;

            DialogResult = DialogResult.OK;
            return true;
        }

        #endregion Subroutines

        #region Events

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // OnSave clears editPending, so the Close that follows shows no save prompt.
            OnSave();

            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // If there are unsaved checks, FormClosing still asks whether to save them.
            Close();
        }

        private void checkedListBoxValues_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (loadingOrEditing) return;

            // ItemCheck runs before the new state is applied. For example, with item 2 checked,
            // checking item 5 first unchecks item 2, and item 5 becomes checked after the handler
            // returns.
            if (singleCheckOnly && e.NewValue.Equals(CheckState.Checked))
                foreach (int index in checkedListBoxValues.CheckedIndices)
                    checkedListBoxValues.SetItemChecked(index, false);

            editPending = true;
        }

        private void FormTargetList_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode.ToString().Equals("F1"))
            {
                string helpFile = Application.StartupPath + HELPFILE;

                // The message drops the backslash so only the file name is shown.
                if (File.Exists(helpFile))
                    Help.ShowHelp(this, helpFile, HelpNavigator.Topic, HELPTOPIC);
                else
                    MessageBox.Show("Help is not available: " + HELPFILE.Replace(@"\", "") + " could not be found in the application folder");
            }
        }

        private void FormTargetList_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (editPending)
            {
                DialogResult result = Utils.YesNoCancelMessageBox("Save changes before exiting?");

                switch (result)
                {
                    case DialogResult.Yes:
                        // Yes saves and closes with OK. No closes without saving, and Cancel keeps
                        // the form open.
                        if (OnSave()) DialogResult = DialogResult.OK;
                        else e.Cancel = true;
                        break;
                    case DialogResult.No:
                        break;
                    case DialogResult.Cancel:
                        e.Cancel = true;
                        break;
                    default:
                        break;
                }
            }
        }

        #endregion Events
    }
}
