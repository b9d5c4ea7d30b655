using System;
using System.Windows.Forms;

using Talratix.Forms;

namespace TormeVex
{
    /// <summary>
    /// Asks for the SIP2 licence code. OK keeps the dialog open until a code the licence accepts
    /// has been saved; Cancel leaves the stored code as it was.
    /// </summary>
    public class FormLicence : System.Windows.Forms.Form
    {
        #region Fields
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelCode;
        private System.Windows.Forms.TextBox textBoxCode;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;

        private SIPLicence sipLicence;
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
            this.labelCode = new System.Windows.Forms.Label();
            this.textBoxCode = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelCode
            // 
            this.labelCode.AutoSize = true;
            this.labelCode.Location = new System.Drawing.Point(12, 18);
            this.labelCode.Name = "labelCode";
            this.labelCode.Size = new System.Drawing.Size(71, 13);
            this.labelCode.TabIndex = 0;
            this.labelCode.Text = "Licence code";
            // 
            // textBoxCode
            // 
            this.textBoxCode.Location = new System.Drawing.Point(95, 15);
            this.textBoxCode.MaxLength = 50;
            this.textBoxCode.Name = "textBoxCode";
            this.textBoxCode.Size = new System.Drawing.Size(180, 20);
            this.textBoxCode.TabIndex = 1;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(64, 50);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(145, 50);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // FormLicence
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(287, 85);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.textBoxCode);
            this.Controls.Add(this.labelCode);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormLicence";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Enter Licence code";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region constructor
        public FormLicence(SIPLicence sipLicence)
        {
            InitializeComponent();
            this.sipLicence = sipLicence;
        }
        #endregion

        #region methods
        /// <summary>
        /// Saves the code and reports true only when the licence recognises it. An empty or
        /// unknown code, or a failed save, is reported to the user and nothing is written.
        /// </summary>
        private bool OnSave()
        {
            string code = textBoxCode.Text.Trim();
            if (!sipLicence.GetLicenceLevel(code))
            {
                Utils.ShowMessageBox("The Licence code is not valid.\n\nContact Talratix Support to obtain a valid licence code.");
                return false;
            }
            try
            {
                sipLicence.WriteLicence(code);
                return true;
            }
            catch (Exception e)
            {
                Utils.ShowMessageBox("The Licence code could not be saved: " + e.Message);
                return false;
            }
        }
        #endregion

        #region event handlers
        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            // A refused code leaves the dialog open so it can be corrected or cancelled.
            if (OnSave())
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }
        #endregion
    }
}
