namespace TormeVex
{
    partial class FormNewInstance
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormNewInstance));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.comboBoxVendors = new System.Windows.Forms.ComboBox();
            this.radioButtonCopyVendor = new System.Windows.Forms.RadioButton();
            this.radioButtonDefault = new System.Windows.Forms.RadioButton();
            this.comboBoxInstances = new System.Windows.Forms.ComboBox();
            this.radioButtonCopyExisting = new System.Windows.Forms.RadioButton();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.comboBoxVendors);
            this.groupBox1.Controls.Add(this.radioButtonCopyVendor);
            this.groupBox1.Controls.Add(this.radioButtonDefault);
            this.groupBox1.Controls.Add(this.comboBoxInstances);
            this.groupBox1.Controls.Add(this.radioButtonCopyExisting);
            this.groupBox1.Location = new System.Drawing.Point(31, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(325, 186);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // comboBoxVendors
            // 
            this.comboBoxVendors.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxVendors.FormattingEnabled = true;
            this.comboBoxVendors.Location = new System.Drawing.Point(76, 103);
            this.comboBoxVendors.Name = "comboBoxVendors";
            this.comboBoxVendors.Size = new System.Drawing.Size(218, 21);
            this.comboBoxVendors.TabIndex = 4;
            // 
            // radioButtonCopyVendor
            // 
            this.radioButtonCopyVendor.AutoSize = true;
            this.radioButtonCopyVendor.Location = new System.Drawing.Point(28, 79);
            this.radioButtonCopyVendor.Name = "radioButtonCopyVendor";
            this.radioButtonCopyVendor.Size = new System.Drawing.Size(118, 17);
            this.radioButtonCopyVendor.TabIndex = 3;
            this.radioButtonCopyVendor.TabStop = true;
            this.radioButtonCopyVendor.Text = "Copy from a Vendor";
            this.radioButtonCopyVendor.UseVisualStyleBackColor = true;
            this.radioButtonCopyVendor.CheckedChanged += new System.EventHandler(this.radioButtonCopyVendor_CheckedChanged);
            // 
            // radioButtonDefault
            // 
            this.radioButtonDefault.AutoSize = true;
            this.radioButtonDefault.Location = new System.Drawing.Point(28, 148);
            this.radioButtonDefault.Name = "radioButtonDefault";
            this.radioButtonDefault.Size = new System.Drawing.Size(144, 17);
            this.radioButtonDefault.TabIndex = 2;
            this.radioButtonDefault.TabStop = true;
            this.radioButtonDefault.Text = "Create a default Instance";
            this.radioButtonDefault.UseVisualStyleBackColor = true;
            this.radioButtonDefault.CheckedChanged += new System.EventHandler(this.radioButtonDefault_CheckedChanged);
            // 
            // comboBoxInstances
            // 
            this.comboBoxInstances.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxInstances.FormattingEnabled = true;
            this.comboBoxInstances.Location = new System.Drawing.Point(76, 44);
            this.comboBoxInstances.Name = "comboBoxInstances";
            this.comboBoxInstances.Size = new System.Drawing.Size(218, 21);
            this.comboBoxInstances.TabIndex = 1;
            // 
            // radioButtonCopyExisting
            // 
            this.radioButtonCopyExisting.AutoSize = true;
            this.radioButtonCopyExisting.Location = new System.Drawing.Point(28, 20);
            this.radioButtonCopyExisting.Name = "radioButtonCopyExisting";
            this.radioButtonCopyExisting.Size = new System.Drawing.Size(169, 17);
            this.radioButtonCopyExisting.TabIndex = 0;
            this.radioButtonCopyExisting.TabStop = true;
            this.radioButtonCopyExisting.Text = "Copy from an existing Instance";
            this.radioButtonCopyExisting.UseVisualStyleBackColor = true;
            this.radioButtonCopyExisting.CheckedChanged += new System.EventHandler(this.radioButtonCopy_CheckedChanged);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(110, 213);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(191, 213);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // FormNewInstance
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(377, 256);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormNewInstance";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "New Instance";
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FormNewInstance_KeyUp);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radioButtonDefault;
        private System.Windows.Forms.ComboBox comboBoxInstances;
        private System.Windows.Forms.RadioButton radioButtonCopyExisting;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.RadioButton radioButtonCopyVendor;
        private System.Windows.Forms.ComboBox comboBoxVendors;
    }
}
