/*
 * A modal Yes/No question whose answer comes only from the buttons' DialogResult values, so the
 * caller shows it with ShowDialog and reads Yes or No. The constructor builds the controls, then
 * hides the parameter-set and vendor rows and rewords the question when the run has no vendor
 * conversion. No is both the accept and the cancel button, so Enter, Escape and closing the window
 * all answer No.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Talratix.DIYParamsToSIP2
{
    /// <summary>
    /// Asks before a DIY parameter set is converted again for a vendor it was already converted
    /// for. The caller fills textBoxParamSet and textBoxVendor; Yes runs the conversion again and
    /// No cancels it.
    /// </summary>
    public class VerifyRunSelections : Form
    {
        #region Member Variables

        private IContainer components = null;
        private Label labelQuestion;
        private Label labelParamSet;
        private Label labelVendor;
        public TextBox textBoxParamSet;
        public TextBox textBoxVendor;
        private Button buttonYes;
        private Button buttonNo;

        #endregion

        /// <summary>
        /// diyConvert tells whether the run includes the vendor conversion. Only then are the
        /// parameter set and vendor shown, because a master-only run has neither.
        /// </summary>
        public VerifyRunSelections(bool diyConvert)
        {
            InitializeComponent();

            labelParamSet.Visible = diyConvert;
            textBoxParamSet.Visible = diyConvert;
            labelVendor.Visible = diyConvert;
            textBoxVendor.Visible = diyConvert;

            // The question set in InitializeComponent speaks of a parameter set and vendor, which
            // are hidden in this case, so it is replaced with a general one.
            if (!diyConvert)
            {
                labelQuestion.Text = "These selections have already been run. Run them again?";
            }
        }

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelQuestion = new Label();
            this.labelParamSet = new Label();
            this.labelVendor = new Label();
            this.textBoxParamSet = new TextBox();
            this.textBoxVendor = new TextBox();
            this.buttonYes = new Button();
            this.buttonNo = new Button();
            this.SuspendLayout();
            // 
            // labelQuestion
            // 
            this.labelQuestion.Location = new Point(12, 9);
            this.labelQuestion.Name = "labelQuestion";
            this.labelQuestion.Size = new Size(330, 34);
            this.labelQuestion.TabIndex = 0;
            this.labelQuestion.Text = "This DIY parameter set has already been converted for this vendor. Convert it again?";
            // 
            // labelParamSet
            // 
            this.labelParamSet.AutoSize = true;
            this.labelParamSet.Location = new Point(12, 52);
            this.labelParamSet.Name = "labelParamSet";
            this.labelParamSet.Size = new Size(95, 13);
            this.labelParamSet.TabIndex = 1;
            this.labelParamSet.Text = "DIY Parameter Set";
            // 
            // textBoxParamSet
            // 
            this.textBoxParamSet.Location = new Point(120, 49);
            this.textBoxParamSet.Name = "textBoxParamSet";
            this.textBoxParamSet.ReadOnly = true;
            this.textBoxParamSet.Size = new Size(43, 20);
            this.textBoxParamSet.TabStop = false;
            this.textBoxParamSet.TabIndex = 2;
            // 
            // labelVendor
            // 
            this.labelVendor.AutoSize = true;
            this.labelVendor.Location = new Point(12, 78);
            this.labelVendor.Name = "labelVendor";
            this.labelVendor.Size = new Size(41, 13);
            this.labelVendor.TabIndex = 3;
            this.labelVendor.Text = "Vendor";
            // 
            // textBoxVendor
            // 
            this.textBoxVendor.Location = new Point(120, 75);
            this.textBoxVendor.Name = "textBoxVendor";
            this.textBoxVendor.ReadOnly = true;
            this.textBoxVendor.Size = new Size(135, 20);
            this.textBoxVendor.TabStop = false;
            this.textBoxVendor.TabIndex = 4;
            // 
            // buttonYes
            // 
            this.buttonYes.DialogResult = DialogResult.Yes;
            this.buttonYes.Location = new Point(86, 110);
            this.buttonYes.Name = "buttonYes";
            this.buttonYes.Size = new Size(75, 23);
            this.buttonYes.TabIndex = 5;
            this.buttonYes.Text = "Yes";
            this.buttonYes.UseVisualStyleBackColor = true;
            // 
            // buttonNo
            // 
            this.buttonNo.DialogResult = DialogResult.No;
            this.buttonNo.Location = new Point(190, 110);
            this.buttonNo.Name = "buttonNo";
            this.buttonNo.Size = new Size(75, 23);
            this.buttonNo.TabIndex = 6;
            this.buttonNo.Text = "No";
            this.buttonNo.UseVisualStyleBackColor = true;
            // 
            // VerifyRunSelections
            // 
            this.AcceptButton = this.buttonNo;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonNo;
            this.ClientSize = new Size(354, 145);
            this.Controls.Add(this.labelQuestion);
            this.Controls.Add(this.labelParamSet);
            this.Controls.Add(this.textBoxParamSet);
            this.Controls.Add(this.labelVendor);
            this.Controls.Add(this.textBoxVendor);
            this.Controls.Add(this.buttonYes);
            this.Controls.Add(this.buttonNo);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VerifyRunSelections";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Run again?";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
