// Stand-in for the maker's location dialog (Talratix.Forms.FormPickLocation), which cannot be had:
// the location to work at, picked from the LibraryLocations table of the Amsys database.
using System;
using System.Drawing;
using System.Windows.Forms;

using Talratix.Business;
using Talratix.Data;
using Talratix.Data.Core;

namespace Talratix.Forms
{
	public class FormPickLocation : Form
	{
		private Label labelLocation;
		private ComboBox comboBoxLocation;
		private Button buttonOK;
		private Button buttonCancel;

		#region constructors
		/// <param name="circConnString">The circulation database; locations are listed from the
		/// Amsys database, so it is not read here.</param>
		/// <param name="connectString">The Amsys database holding LibraryLocations.</param>
		/// <param name="defaultLocation">The code selected first, and kept when the dialog is
		/// cancelled.</param>
		public FormPickLocation(string circConnString, string connectString, string defaultLocation)
		{
			InitializeComponent();
			this.LocationCode = defaultLocation;

			LibraryLocations locations = new LibraryLocations();
			locations.ConnectionString = connectString;
			locations.Query.AddOrderBy(_LibraryLocations.ColumnNames.Code, WhereParameter.DirectionType.Asc);
			if (locations.Query.Load())
			{
				do
				{
					comboBoxLocation.AddToCombo(locations.Code, locations.Code + " - " + locations.Name);
				} while (locations.MoveNext());
			}
			comboBoxLocation.SetComboValue(defaultLocation);
			if (comboBoxLocation.SelectedIndex < 0 && comboBoxLocation.Items.Count > 0)
			{
				comboBoxLocation.SelectedIndex = 0;
			}
		}
		#endregion

		#region properties
		/// <summary>
		/// The help file for F1, a name with a leading backslash in the program's folder.
		/// </summary>
		public string HelpFile { get; set; }

		public string HelpTopic { get; set; }

		/// <summary>
		/// The location code chosen with OK; the default location otherwise.
		/// </summary>
		public string LocationCode { get; private set; }
		#endregion

		#region events
		private void buttonOK_Click(object sender, EventArgs e)
		{
			if (comboBoxLocation.SelectedIndex < 0)
			{
				MessageBox.Show("A Location must be selected");
				return;
			}
			this.LocationCode = comboBoxLocation.GetSelectedValue();
			this.DialogResult = DialogResult.OK;
		}

		private void FormPickLocation_KeyUp(object sender, KeyEventArgs e)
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
			this.labelLocation = new Label();
			this.comboBoxLocation = new ComboBox();
			this.buttonOK = new Button();
			this.buttonCancel = new Button();
			this.SuspendLayout();
			this.labelLocation.AutoSize = true;
			this.labelLocation.Location = new Point(12, 15);
			this.labelLocation.Text = "Location";
			this.comboBoxLocation.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxLocation.Location = new Point(80, 12);
			this.comboBoxLocation.Name = "comboBoxLocation";
			this.comboBoxLocation.Size = new Size(200, 21);
			this.buttonOK.Location = new Point(124, 47);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new Size(75, 23);
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.Location = new Point(205, 47);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new Size(75, 23);
			this.buttonCancel.Text = "Cancel";
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new Size(294, 82);
			this.Controls.AddRange(new Control[] { this.labelLocation, this.comboBoxLocation, this.buttonOK, this.buttonCancel });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.KeyPreview = true;
			this.KeyUp += new KeyEventHandler(this.FormPickLocation_KeyUp);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormPickLocation";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Pick Location";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
