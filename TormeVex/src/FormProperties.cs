/*
 * Shows the two manual paths of the given Config in text boxes and, on OK, copies the boxes' text
 * back and closes with DialogResult.OK. Enter runs OK through AcceptButton. Escape or the Cancel
 * button closes with DialogResult.Cancel through CancelButton and the button's own DialogResult,
 * with no handler, so nothing is written.
 */
using System;
using System.Windows.Forms;

namespace TormeVex
{
    /// <summary>
    /// Edits the paths of the two manuals held in TormeVex's own Config. OK writes them into the
    /// Config it was given and the caller saves it; Cancel leaves the Config untouched.
    /// </summary>
    public class FormProperties : System.Windows.Forms.Form
    {
        #region Fields
        /// <summary>
        /// InitializeComponent never assigns this, so it stays null unless other code fills it,
        /// which is why Dispose checks it first.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelGettingStarted;
        private System.Windows.Forms.TextBox textBoxGettingStarted;
        private System.Windows.Forms.Label labelProcedureManual;
        private System.Windows.Forms.TextBox textBoxProcedureManual;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;

        private Config sip2Config;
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
            this.labelGettingStarted = new System.Windows.Forms.Label();
            this.textBoxGettingStarted = new System.Windows.Forms.TextBox();
            this.labelProcedureManual = new System.Windows.Forms.Label();
            this.textBoxProcedureManual = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelGettingStarted
            // 
            this.labelGettingStarted.AutoSize = true;
            this.labelGettingStarted.Location = new System.Drawing.Point(12, 18);
            this.labelGettingStarted.Name = "labelGettingStarted";
            this.labelGettingStarted.Size = new System.Drawing.Size(132, 13);
            this.labelGettingStarted.TabIndex = 0;
            this.labelGettingStarted.Text = "Getting Started Manual";
            // 
            // textBoxGettingStarted
            // 
            this.textBoxGettingStarted.Location = new System.Drawing.Point(150, 15);
            this.textBoxGettingStarted.Name = "textBoxGettingStarted";
            this.textBoxGettingStarted.Size = new System.Drawing.Size(400, 20);
            this.textBoxGettingStarted.TabIndex = 1;
            // 
            // labelProcedureManual
            // 
            this.labelProcedureManual.AutoSize = true;
            this.labelProcedureManual.Location = new System.Drawing.Point(12, 47);
            this.labelProcedureManual.Name = "labelProcedureManual";
            this.labelProcedureManual.Size = new System.Drawing.Size(94, 13);
            this.labelProcedureManual.TabIndex = 2;
            this.labelProcedureManual.Text = "Procedure Manual";
            // 
            // textBoxProcedureManual
            // 
            this.textBoxProcedureManual.Location = new System.Drawing.Point(150, 44);
            this.textBoxProcedureManual.Name = "textBoxProcedureManual";
            this.textBoxProcedureManual.Size = new System.Drawing.Size(400, 20);
            this.textBoxProcedureManual.TabIndex = 3;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(204, 80);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 4;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(285, 80);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 5;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // FormProperties
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(564, 115);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.textBoxProcedureManual);
            this.Controls.Add(this.labelProcedureManual);
            this.Controls.Add(this.textBoxGettingStarted);
            this.Controls.Add(this.labelGettingStarted);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormProperties";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Properties";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region constructor
        /// <summary>
        /// The Talratix configuration and the error log path are taken to match the other dialogs
        /// FormMain opens; only sip2Config is read and written here.
        /// </summary>
        public FormProperties(Config sip2Config, Talratix.Configuration.Config talratixConfig, string errorPath)
        {
            // This must run first because it creates the text boxes; the next lines would throw on
            // null controls otherwise.
            InitializeComponent();
            this.sip2Config = sip2Config;
            textBoxGettingStarted.Text = sip2Config.GettingStartedPath;
            textBoxProcedureManual.Text = sip2Config.ProcedureManualPath;
        }
        #endregion

        #region event handlers
        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            // The text is stored as typed, with no check that the path exists or is not empty.
            sip2Config.GettingStartedPath = textBoxGettingStarted.Text;
            sip2Config.ProcedureManualPath = textBoxProcedureManual.Text;
            // The caller should save the Config only on OK, and this handler is the only place
            // that sets it.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        #endregion
    }
}
