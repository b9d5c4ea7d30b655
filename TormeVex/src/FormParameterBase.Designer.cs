namespace TormeVex
{
    partial class FormParameterBase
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormParameterBase));
            this.dataGridParameters = new System.Windows.Forms.DataGridView();
            this.buttonEdit = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.buttonSpecial = new System.Windows.Forms.Button();
            this.comboBoxTargetValueColumn = new System.Windows.Forms.ComboBox();
            this.comboBoxTargetValue = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.comboBoxTargetType = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.comboBoxOperatorType = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.comboBoxSourceValueColumn = new System.Windows.Forms.ComboBox();
            this.comboBoxSourceValue = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.comboBoxSourceFlag = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBoxSourceType = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonCancelEdit = new System.Windows.Forms.Button();
            this.textBoxMessageText = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.buttonApply = new System.Windows.Forms.Button();
            this.comboBoxType = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxDescription = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridParameters)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridParameters
            // 
            this.dataGridParameters.AllowUserToAddRows = false;
            this.dataGridParameters.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridParameters.Location = new System.Drawing.Point(12, 32);
            this.dataGridParameters.MultiSelect = false;
            this.dataGridParameters.Name = "dataGridParameters";
            this.dataGridParameters.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridParameters.Size = new System.Drawing.Size(870, 150);
            this.dataGridParameters.TabIndex = 0;
            this.dataGridParameters.CellContentDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridParameters_CellContentDoubleClick);
            this.dataGridParameters.RowHeaderMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridParameters_RowHeaderMouseDoubleClick);
            this.dataGridParameters.RowHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridParameters_RowHeaderMouseClick);
            this.dataGridParameters.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridParameters_CellContentClick);
            // 
            // buttonEdit
            // 
            this.buttonEdit.Location = new System.Drawing.Point(12, 198);
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Size = new System.Drawing.Size(75, 23);
            this.buttonEdit.TabIndex = 2;
            this.buttonEdit.Text = "Edit";
            this.buttonEdit.UseVisualStyleBackColor = true;
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.groupBox3);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Controls.Add(this.buttonCancelEdit);
            this.groupBox1.Controls.Add(this.textBoxMessageText);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.buttonApply);
            this.groupBox1.Controls.Add(this.comboBoxType);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.textBoxDescription);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(12, 229);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(870, 251);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.buttonSpecial);
            this.groupBox3.Controls.Add(this.comboBoxTargetValueColumn);
            this.groupBox3.Controls.Add(this.comboBoxTargetValue);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Controls.Add(this.comboBoxTargetType);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.comboBoxOperatorType);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Location = new System.Drawing.Point(383, 86);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(362, 153);
            this.groupBox3.TabIndex = 16;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Target";
            // 
            // buttonSpecial
            // 
            this.buttonSpecial.Location = new System.Drawing.Point(234, 118);
            this.buttonSpecial.Name = "buttonSpecial";
            this.buttonSpecial.Size = new System.Drawing.Size(75, 23);
            this.buttonSpecial.TabIndex = 13;
            this.buttonSpecial.Text = "Special";
            this.buttonSpecial.UseVisualStyleBackColor = true;
            this.buttonSpecial.Click += new System.EventHandler(this.buttonSpecial_Click);
            // 
            // comboBoxTargetValueColumn
            // 
            this.comboBoxTargetValueColumn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTargetValueColumn.FormattingEnabled = true;
            this.comboBoxTargetValueColumn.Location = new System.Drawing.Point(58, 118);
            this.comboBoxTargetValueColumn.Name = "comboBoxTargetValueColumn";
            this.comboBoxTargetValueColumn.Size = new System.Drawing.Size(170, 21);
            this.comboBoxTargetValueColumn.TabIndex = 12;
            // 
            // comboBoxTargetValue
            // 
            this.comboBoxTargetValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTargetValue.FormattingEnabled = true;
            this.comboBoxTargetValue.Location = new System.Drawing.Point(58, 83);
            this.comboBoxTargetValue.Name = "comboBoxTargetValue";
            this.comboBoxTargetValue.Size = new System.Drawing.Size(170, 21);
            this.comboBoxTargetValue.TabIndex = 11;
            this.comboBoxTargetValue.SelectedIndexChanged += new System.EventHandler(this.comboBoxTargetValue_SelectedIndexChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(8, 102);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(34, 13);
            this.label9.TabIndex = 10;
            this.label9.Text = "Value";
            // 
            // comboBoxTargetType
            // 
            this.comboBoxTargetType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTargetType.FormattingEnabled = true;
            this.comboBoxTargetType.Location = new System.Drawing.Point(58, 19);
            this.comboBoxTargetType.Name = "comboBoxTargetType";
            this.comboBoxTargetType.Size = new System.Drawing.Size(251, 21);
            this.comboBoxTargetType.TabIndex = 9;
            this.comboBoxTargetType.SelectedIndexChanged += new System.EventHandler(this.comboBoxTargetType_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(4, 22);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(31, 13);
            this.label5.TabIndex = 8;
            this.label5.Text = "Type";
            // 
            // comboBoxOperatorType
            // 
            this.comboBoxOperatorType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxOperatorType.FormattingEnabled = true;
            this.comboBoxOperatorType.Location = new System.Drawing.Point(58, 50);
            this.comboBoxOperatorType.Name = "comboBoxOperatorType";
            this.comboBoxOperatorType.Size = new System.Drawing.Size(251, 21);
            this.comboBoxOperatorType.TabIndex = 11;
            this.comboBoxOperatorType.SelectedIndexChanged += new System.EventHandler(this.comboBoxOperatorType_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(4, 54);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(48, 13);
            this.label6.TabIndex = 10;
            this.label6.Text = "Operator";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.comboBoxSourceValueColumn);
            this.groupBox2.Controls.Add(this.comboBoxSourceValue);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.comboBoxSourceFlag);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.comboBoxSourceType);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Location = new System.Drawing.Point(20, 86);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(346, 153);
            this.groupBox2.TabIndex = 15;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Source";
            // 
            // comboBoxSourceValueColumn
            // 
            this.comboBoxSourceValueColumn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSourceValueColumn.FormattingEnabled = true;
            this.comboBoxSourceValueColumn.Location = new System.Drawing.Point(78, 118);
            this.comboBoxSourceValueColumn.Name = "comboBoxSourceValueColumn";
            this.comboBoxSourceValueColumn.Size = new System.Drawing.Size(251, 21);
            this.comboBoxSourceValueColumn.TabIndex = 10;
            this.comboBoxSourceValueColumn.SelectedIndexChanged += new System.EventHandler(this.comboBoxSourceValueColumn_SelectedIndexChanged);
            // 
            // comboBoxSourceValue
            // 
            this.comboBoxSourceValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSourceValue.FormattingEnabled = true;
            this.comboBoxSourceValue.Location = new System.Drawing.Point(78, 83);
            this.comboBoxSourceValue.Name = "comboBoxSourceValue";
            this.comboBoxSourceValue.Size = new System.Drawing.Size(251, 21);
            this.comboBoxSourceValue.TabIndex = 9;
            this.comboBoxSourceValue.SelectedIndexChanged += new System.EventHandler(this.comboBoxSourceValue_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(9, 102);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(34, 13);
            this.label8.TabIndex = 8;
            this.label8.Text = "Value";
            // 
            // comboBoxSourceFlag
            // 
            this.comboBoxSourceFlag.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSourceFlag.FormattingEnabled = true;
            this.comboBoxSourceFlag.Location = new System.Drawing.Point(78, 50);
            this.comboBoxSourceFlag.Name = "comboBoxSourceFlag";
            this.comboBoxSourceFlag.Size = new System.Drawing.Size(121, 21);
            this.comboBoxSourceFlag.TabIndex = 7;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(9, 54);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(55, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Null Value";
            // 
            // comboBoxSourceType
            // 
            this.comboBoxSourceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSourceType.FormattingEnabled = true;
            this.comboBoxSourceType.Location = new System.Drawing.Point(78, 19);
            this.comboBoxSourceType.Name = "comboBoxSourceType";
            this.comboBoxSourceType.Size = new System.Drawing.Size(251, 21);
            this.comboBoxSourceType.TabIndex = 5;
            this.comboBoxSourceType.SelectedIndexChanged += new System.EventHandler(this.comboBoxSourceType_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(9, 23);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(31, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Type";
            // 
            // buttonCancelEdit
            // 
            this.buttonCancelEdit.Location = new System.Drawing.Point(773, 115);
            this.buttonCancelEdit.Name = "buttonCancelEdit";
            this.buttonCancelEdit.Size = new System.Drawing.Size(75, 23);
            this.buttonCancelEdit.TabIndex = 14;
            this.buttonCancelEdit.Text = "Cancel Edit";
            this.buttonCancelEdit.UseVisualStyleBackColor = true;
            this.buttonCancelEdit.Click += new System.EventHandler(this.buttonCancelEdit_Click);
            // 
            // textBoxMessageText
            // 
            this.textBoxMessageText.Location = new System.Drawing.Point(88, 44);
            this.textBoxMessageText.MaxLength = 250;
            this.textBoxMessageText.Name = "textBoxMessageText";
            this.textBoxMessageText.Size = new System.Drawing.Size(397, 20);
            this.textBoxMessageText.TabIndex = 12;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(7, 48);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(50, 13);
            this.label7.TabIndex = 13;
            this.label7.Text = "Message";
            // 
            // buttonApply
            // 
            this.buttonApply.Location = new System.Drawing.Point(773, 86);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Size = new System.Drawing.Size(75, 23);
            this.buttonApply.TabIndex = 13;
            this.buttonApply.Text = "Apply";
            this.buttonApply.UseVisualStyleBackColor = true;
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            // 
            // comboBoxType
            // 
            this.comboBoxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxType.FormattingEnabled = true;
            this.comboBoxType.Location = new System.Drawing.Point(602, 15);
            this.comboBoxType.Name = "comboBoxType";
            this.comboBoxType.Size = new System.Drawing.Size(255, 21);
            this.comboBoxType.TabIndex = 3;
            this.comboBoxType.SelectedIndexChanged += new System.EventHandler(this.comboBoxType_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(536, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(31, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Type";
            // 
            // textBoxDescription
            // 
            this.textBoxDescription.Location = new System.Drawing.Point(88, 16);
            this.textBoxDescription.MaxLength = 250;
            this.textBoxDescription.Name = "textBoxDescription";
            this.textBoxDescription.Size = new System.Drawing.Size(397, 20);
            this.textBoxDescription.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Description";
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(362, 496);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 4;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(443, 496);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 15;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // FormParameterBase
            // 
            this.ClientSize = new System.Drawing.Size(894, 531);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.buttonEdit);
            this.Controls.Add(this.dataGridParameters);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormParameterBase";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ParameterBase";
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FormParameterBase_KeyUp);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormParameterBase_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridParameters)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        protected System.Windows.Forms.DataGridView dataGridParameters;
        protected System.Windows.Forms.Button buttonEdit;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label6;
        protected System.Windows.Forms.ComboBox comboBoxTargetType;
        protected System.Windows.Forms.ComboBox comboBoxSourceType;
        protected System.Windows.Forms.ComboBox comboBoxType;
        protected System.Windows.Forms.ComboBox comboBoxOperatorType;
        protected System.Windows.Forms.TextBox textBoxMessageText;
        protected System.Windows.Forms.ComboBox comboBoxSourceFlag;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Label label7;
        protected System.Windows.Forms.Button buttonApply;
        protected System.Windows.Forms.Button buttonCancelEdit;
        protected System.Windows.Forms.ComboBox comboBoxSourceValue;
        protected System.Windows.Forms.ComboBox comboBoxSourceValueColumn;
        protected System.Windows.Forms.ComboBox comboBoxTargetValueColumn;
        protected System.Windows.Forms.ComboBox comboBoxTargetValue;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button buttonSpecial;
        protected System.Windows.Forms.TextBox textBoxDescription;
    }
}
