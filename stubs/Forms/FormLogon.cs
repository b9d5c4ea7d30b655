// Stand-in for the maker's sign-in dialog (Talratix.Forms.FormLogon), which cannot be had: a user
// name and a database prefix from TalratixConfig.xml; the user must exist in the User table of
// that prefix's Amsys database.
using System;
using System.Drawing;
using System.Windows.Forms;

using Talratix.Business;
using Talratix.Configuration;
using Talratix.Logging;

namespace Talratix.Forms
{
	public class FormLogon : Form
	{
		private Config config;

		private Label labelUserName;
		private TextBox textBoxUserName;
		private Label labelPrefix;
		private ComboBox comboBoxPrefix;
		private Button buttonOK;
		private Button buttonCancel;

		#region constructors
		public FormLogon(Config config)
		{
			this.config = config;
			InitializeComponent();
			this.Text = config.AppName + " - Log on";
			this.textBoxUserName.Text = config.DefaultUserName;
			foreach (string prefix in config.Prefixes)
			{
				comboBoxPrefix.Items.Add(prefix);
			}
			if (comboBoxPrefix.Items.Count > 0)
			{
				comboBoxPrefix.SelectedIndex = 0;
			}
			this.DefaultLocation = config.DefaultLocation;
		}
		#endregion

		#region properties
		/// <summary>
		/// The help file for F1, a name with a leading backslash in the program's folder.
		/// </summary>
		public string HelpFile { get; set; }

		public string HelpTopic { get; set; }

		/// <summary>
		/// The path the error log is written beside.
		/// </summary>
		public string LogFile { get; set; }

		/// <summary>
		/// The database prefix chosen; set when OK is accepted.
		/// </summary>
		public string Prefix { get; private set; }

		/// <summary>
		/// The user name signed in with; set when OK is accepted.
		/// </summary>
		public string UserName { get; private set; }

		/// <summary>
		/// The location code offered first after sign-in, from the configuration.
		/// </summary>
		public string DefaultLocation { get; private set; }
		#endregion

		#region events
		/// <summary>
		/// Accepts the sign-in only for a user found in the User table of the chosen prefix.
		/// </summary>
		private void buttonOK_Click(object sender, EventArgs e)
		{
			string userName = textBoxUserName.Text.Trim();
			if (userName.Length == 0 || comboBoxPrefix.SelectedIndex < 0)
			{
				MessageBox.Show("A User Name and a Database must be entered");
				return;
			}

			string prefix = comboBoxPrefix.Text;
			try
			{
				User user = new User();
				user.ConnectionString = config.GetConnectString(prefix, TalratixDatabase.Amsys);
				user.Where.Name.Value = userName;
				if (!user.Query.Load())
				{
					MessageBox.Show("The User Name '" + userName + "' is not known");
					return;
				}
			}
			catch (Exception ex)
			{
				Logger.WriteErrorLog(LogFile, ex);
				MessageBox.Show("The user could not be checked: " + ex.Message);
				return;
			}

			this.Prefix = prefix;
			this.UserName = userName;
			this.DialogResult = DialogResult.OK;
		}

		private void FormLogon_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F1)
			{
				Utils.ShowHelp(this, HelpFile, HelpTopic);
			}
		}
		#endregion

		#region designer
		private void InitializeComponent()
		{
			this.labelUserName = new Label();
			this.textBoxUserName = new TextBox();
			this.labelPrefix = new Label();
			this.comboBoxPrefix = new ComboBox();
			this.buttonOK = new Button();
			this.buttonCancel = new Button();
			this.SuspendLayout();
			this.labelUserName.AutoSize = true;
			this.labelUserName.Location = new Point(12, 15);
			this.labelUserName.Text = "User Name";
			this.textBoxUserName.Location = new Point(100, 12);
			this.textBoxUserName.Name = "textBoxUserName";
			this.textBoxUserName.Size = new Size(180, 20);
			this.labelPrefix.AutoSize = true;
			this.labelPrefix.Location = new Point(12, 44);
			this.labelPrefix.Text = "Database";
			this.comboBoxPrefix.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxPrefix.Location = new Point(100, 41);
			this.comboBoxPrefix.Name = "comboBoxPrefix";
			this.comboBoxPrefix.Size = new Size(180, 21);
			this.buttonOK.Location = new Point(124, 76);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new Size(75, 23);
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.Location = new Point(205, 76);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new Size(75, 23);
			this.buttonCancel.Text = "Cancel";
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new Size(294, 111);
			this.Controls.AddRange(new Control[] { this.labelUserName, this.textBoxUserName, this.labelPrefix, this.comboBoxPrefix, this.buttonOK, this.buttonCancel });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.KeyPreview = true;
			this.KeyUp += new KeyEventHandler(this.FormLogon_KeyUp);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormLogon";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
