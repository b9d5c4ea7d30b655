namespace TormeVex
{
    partial class FormTableColumn
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.listBoxColumnValues = new System.Windows.Forms.ListBox();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.buttonAddColumn = new System.Windows.Forms.Button();
            this.buttonAddText = new System.Windows.Forms.Button();
            this.comboBoxColumns = new System.Windows.Forms.ComboBox();
            this.textBoxConstant = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listBoxColumnValues
            // 
            this.listBoxColumnValues.FormattingEnabled = true;
            this.listBoxColumnValues.Location = new System.Drawing.Point(12, 12);
            this.listBoxColumnValues.Name = "listBoxColumnValues";
            this.listBoxColumnValues.Size = new System.Drawing.Size(201, 173);
            this.listBoxColumnValues.TabIndex = 1;
            this.listBoxColumnValues.SelectedIndexChanged += new System.EventHandler(this.listBoxColumnValues_SelectedIndexChanged);
            // 
            // buttonRemove
            // 
            this.buttonRemove.Enabled = false;
            this.buttonRemove.Location = new System.Drawing.Point(228, 162);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new System.Drawing.Size(75, 23);
            this.buttonRemove.TabIndex = 2;
            this.buttonRemove.Text = "Remove >>";
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // buttonAddColumn
            // 
            this.buttonAddColumn.Location = new System.Drawing.Point(228, 14);
            this.buttonAddColumn.Name = "buttonAddColumn";
            this.buttonAddColumn.Size = new System.Drawing.Size(75, 23);
            this.buttonAddColumn.TabIndex = 3;
            this.buttonAddColumn.Text = "<< Column";
            this.buttonAddColumn.UseVisualStyleBackColor = true;
            this.buttonAddColumn.Click += new System.EventHandler(this.buttonAddColumn_Click);
            // 
            // buttonAddText
            // 
            this.buttonAddText.Enabled = false;
            this.buttonAddText.Location = new System.Drawing.Point(228, 43);
            this.buttonAddText.Name = "buttonAddText";
            this.buttonAddText.Size = new System.Drawing.Size(75, 23);
            this.buttonAddText.TabIndex = 4;
            this.buttonAddText.Text = "<< Text";
            this.buttonAddText.UseVisualStyleBackColor = true;
            this.buttonAddText.Click += new System.EventHandler(this.buttonAddText_Click);
            // 
            // comboBoxColumns
            // 
            this.comboBoxColumns.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxColumns.FormattingEnabled = true;
            this.comboBoxColumns.Location = new System.Drawing.Point(321, 13);
            this.comboBoxColumns.Name = "comboBoxColumns";
            this.comboBoxColumns.Size = new System.Drawing.Size(121, 21);
            this.comboBoxColumns.TabIndex = 5;
            // 
            // textBoxConstant
            // 
            this.textBoxConstant.Location = new System.Drawing.Point(321, 44);
            this.textBoxConstant.Name = "textBoxConstant";
            this.textBoxConstant.Size = new System.Drawing.Size(121, 20);
            this.textBoxConstant.TabIndex = 6;
            this.textBoxConstant.TextChanged += new System.EventHandler(this.textBoxConstant_TextChanged);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(153, 204);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 7;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(234, 204);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 8;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // FormTableColumn
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(462, 239);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.textBoxConstant);
            this.Controls.Add(this.comboBoxColumns);
            this.Controls.Add(this.buttonAddText);
            this.Controls.Add(this.buttonAddColumn);
            this.Controls.Add(this.buttonRemove);
            this.Controls.Add(this.listBoxColumnValues);
            this.Name = "FormTableColumn";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Table Columns";
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FormTableColumn_KeyUp);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormTableColumn_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ListBox listBoxColumnValues;
        private System.Windows.Forms.Button buttonRemove;
        private System.Windows.Forms.Button buttonAddColumn;
        private System.Windows.Forms.Button buttonAddText;
        private System.Windows.Forms.ComboBox comboBoxColumns;
        private System.Windows.Forms.TextBox textBoxConstant;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
