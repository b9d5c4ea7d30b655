using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Talratix.Business;
using Xunit;

namespace TormeVex.Tests
{
	/// <summary>
	/// FormMain: start and log on, the licence, the listeners and the File and Help menus, each
	/// through FormMain's own code on fresh databases.
	/// </summary>
	public class MainFormTests : MainFormSupport
	{
		#region jobs
		/// <summary>The start runs FormLogon, FormPickLocation and the licence prompt, and writes TormeVex.xml.</summary>
		[Fact]
		public void Start_LogsOnPicksTheLocationAndCreatesTormeVexXml()
		{
			FormMain form = NewForm();

			List<string> seen = Ui.Run(() => form.Show(),
				Ui.Press("OK"),
				f => { Ui.Find<ComboBox>(f, "comboBoxLocation").SelectedIndex = 0; Ui.Press("OK")(f); },
				Ui.Press("OK"),
				Ui.Press("Cancel"));

			Assert.StartsWith("FormLogon", seen[0]);
			Assert.StartsWith("FormPickLocation", seen[1]);
			Assert.Contains("requires a licence code", seen[2]);
			Assert.StartsWith("FormLicence", seen[3]);
			Assert.Contains("TormeVex cannot be run without a valid licence code", seen[4]);
			Assert.Equal(5, seen.Count);
			Assert.True(form.IsDisposed);
			Assert.DoesNotContain(seen, s => s.Contains("Logon failed"));
			Assert.Equal("BRANCH", Ui.Get<string>(form, "locationCode"));
			Assert.Contains("SIP2GettingStarted.pdf</GettingStartedPath>", File.ReadAllText(LocalConfig));
		}

		/// <summary>Instances > Enter Licence code refuses a wrong code and shows the stored level.</summary>
		[Fact]
		public void LicenceMenu_RefusesAWrongCodeAndShowsTheStoredLevel()
		{
			AddListener(AddInstance("Kiosks"), "10.0.0.1", "ADMIN", "MAIN");
			FormMain form = Started(5);
			Assert.True(Ui.Get<Button>(form, "buttonNew").Enabled);

			List<string> seen = Ui.Run(() => Menu(form, "licenceToolStripMenuItem"),
				f => { Ui.Find<TextBox>(f, "textBoxCode").Text = "sipnotacode"; Ui.Press("OK")(f); Ui.Press("Cancel")(f); },
				Ui.Press("OK"),
				Ui.Press("OK"));

			Assert.Contains("The Licence code is not valid", seen[1]);
			Assert.Contains("NOT updated and the maximum number of listeners that can be configured is 0", seen[2]);
			Assert.Equal("0", Ui.Get<TextBox>(form, "textBoxLicence").Text);
			Assert.False(Ui.Get<Button>(form, "buttonNew").Enabled);
			LibraryOptions options = new LibraryOptions { ConnectionString = Circ };
			Assert.Equal(string.Empty, options.GetStringParameter(LibraryOptions.OtherParameterType.SIP2LicenceKey));
		}

		/// <summary>New and Apply store and list a listener; a double-click edits it; Cancel Edit clears.</summary>
		[Fact]
		public void Listeners_NewApplyListsItDoubleClickEditsItCancelEditClears()
		{
			int instanceId = AddInstance("Kiosks");
			FormMain form = Started(5);
			DataGridView grid = Ui.Get<DataGridView>(form, "dataGridListeners");

			Press(form, "buttonNew");
			Fill(form, "Kiosks", false, "localhost", "SELFSERVICE", "BRANCH - Branch Library");
			Assert.Empty(Ui.Run(() => Press(form, "buttonApply")));

			Assert.Equal(new[] { "1 " + instanceId + " localhost SELFSERVICE BRANCH" }, Listeners());
			Assert.Equal(new object[] { "1", instanceId.ToString(), "Kiosks", "localhost", "SELFSERVICE", "BRANCH" },
				new[] { 0, 1, 2, 3, 4, 5 }.Select(x => grid.Rows[0].Cells[x].Value));
			Assert.True(grid.Enabled);

			SelectRow(form, 0);
			Ui.Call(grid, "OnCellContentDoubleClick", new DataGridViewCellEventArgs(2, 0));
			Assert.False(grid.Enabled);
			Assert.Equal("Kiosks", Ui.Get<ComboBox>(form, "comboBoxInstance").Text);
			Assert.Equal("localhost", Ui.Get<TextBox>(form, "textBoxClientAddress").Text);
			Assert.Equal("SELFSERVICE", Ui.Get<ComboBox>(form, "comboBoxUserName").Text);
			Assert.Equal("BRANCH - Branch Library", Ui.Get<ComboBox>(form, "comboBoxStatsLocCode").Text);

			Press(form, "buttonCancelEdit");
			Assert.True(grid.Enabled);
			Assert.False(Ui.Get<bool>(form, "editPending"));
			Assert.Equal(string.Empty, Ui.Get<TextBox>(form, "textBoxClientAddress").Text);
			Assert.Equal(-1, Ui.Get<ComboBox>(form, "comboBoxUserName").SelectedIndex);
			Assert.Single(Listeners());
		}

		/// <summary>File > Properties saves the manual paths that a later start reads; Help and F1 report missing files; About opens.</summary>
		[Fact]
		public void PropertiesAndHelp_SaveTheManualPathsAndReportMissingFiles()
		{
			FormMain form = Started(5);
			string manual = Path.Combine(Path.GetTempPath(), "tv-" + Guid.NewGuid().ToString("N") + ".pdf");

			List<string> seen = Ui.Run(() =>
				{
					Menu(form, "propertiesToolStripMenuItem");
					Menu(form, "procedureManualToolStripMenuItem");
					Menu(form, "helpToolStripMenuItem1");
					Menu(form, "aboutToolStripMenuItem");
					Ui.Call(form, "OnKeyUp", new KeyEventArgs(Keys.F1));
				},
				f => { Ui.Find<TextBox>(f, "textBoxProcedureManual").Text = manual; Ui.Press("OK")(f); },
				Ui.Press("OK"),
				Ui.Press("OK"),
				Ui.Press("OK"),
				Ui.Press("OK"));

			Assert.StartsWith("FormProperties", seen[0]);
			Assert.Contains("The file " + manual + " could not be found", seen[1]);
			Assert.Contains("Help is not available: SIP2Help.chm could not be found", seen[2]);
			Assert.StartsWith("AboutBox: About TormeVex", seen[3]);
			Assert.Contains("Help is not available: SIP2Help.chm could not be found", seen[4]);
			Assert.Equal(manual, Ui.Get<Config>(Started(5), "sip2Config").ProcedureManualPath);
		}
		#endregion

		#region branches
		/// <summary>Cancel in FormLogon ends the start: nothing more is asked or written.</summary>
		[Fact]
		public void Start_CancelledLogonEndsIt()
		{
			FormMain form = NewForm();

			List<string> seen = Ui.Run(() => form.Show(), Ui.Press("Cancel"));

			Assert.StartsWith("FormLogon", seen.Single());
			Assert.True(form.IsDisposed);
			Assert.False(File.Exists(LocalConfig));
		}

		/// <summary>Logon refuses a database whose schema version is below 5.4.</summary>
		[Fact]
		public void Logon_RefusesAnOlderSchemaVersion()
		{
			LibraryOptions options = new LibraryOptions { ConnectionString = Circ };
			options.GetStringParameter(LibraryOptions.OtherParameterType.SchemaVer);
			options.Value = "5.39";
			options.Save();
			options.Commit();
			FormMain form = NewForm();

			List<string> seen = Ui.Run(() => Ui.Call(form, "Logon"), Ui.Press("OK"), Ui.Press("OK"), Ui.Press("OK"));

			Assert.Contains("Logon failed: Database must be equal to or greater than Version 5.4 to run this program", seen[2]);
		}

		/// <summary>IsValid: missing fields in one message, a bad IP address, and a duplicate of a stored address in another form.</summary>
		[Fact]
		public void Apply_RefusesMissingFieldsABadIPAddressAndADuplicate()
		{
			AddListener(AddInstance("Kiosks"), "10.0.0.1", "ADMIN", "MAIN");
			FormMain form = Started(5);
			Press(form, "buttonNew");

			List<string> seen = Ui.Run(() =>
				{
					Fill(form, null, false, string.Empty, null, null);
					Press(form, "buttonApply");
					Fill(form, "Kiosks", true, "10.0.0.256", "ADMIN", "MAIN - Main Library");
					Press(form, "buttonApply");
					Fill(form, "Kiosks", true, "010.0.0.1", "ADMIN", "MAIN - Main Library");
					Press(form, "buttonApply");
				},
				Ui.Press("OK"), Ui.Press("OK"), Ui.Press("OK"));

			foreach (string check in new[] { "An Instance must be selected", "A Host Name must be entered", "A User Name must be selected", "A Location for Stats must be selected" })
			{
				Assert.Contains(check, seen[0]);
			}
			Assert.Contains("'10.0.0.256' is not a valid IP address", seen[1]);
			Assert.Contains("A Listener using the same Client Address already exists", seen[2]);
			Assert.Equal("10.0.0.1", Ui.Get<TextBox>(form, "textBoxClientAddress").Text);
			Assert.True(Ui.Get<bool>(form, "editPending"));
			Assert.Single(Listeners());
		}

		/// <summary>EnableEditFields: New stays enabled on an empty grid, and is disabled once Apply reaches the licence level.</summary>
		[Fact]
		public void NewButton_IsDisabledWhenTheListenersReachTheLicenceLevel()
		{
			Assert.True(Ui.Get<Button>(Started(0), "buttonNew").Enabled);

			AddListener(AddInstance("Kiosks"), "10.0.0.1", "ADMIN", "MAIN");
			FormMain form = Started(2);
			Assert.True(Ui.Get<Button>(form, "buttonNew").Enabled);
			Press(form, "buttonNew");
			Fill(form, "Kiosks", true, "10.0.0.2", "ADMIN", "MAIN - Main Library");
			Assert.Empty(Ui.Run(() => Press(form, "buttonApply")));

			Assert.Equal(2, Listeners().Count);
			Assert.False(Ui.Get<Button>(form, "buttonNew").Enabled);
			Assert.True(Ui.Get<Button>(form, "buttonEdit").Enabled);
		}

		/// <summary>OnSave: Apply after Edit updates the selected listener in place, keeping its unchanged address.</summary>
		[Fact]
		public void Apply_AfterEdit_UpdatesTheSelectedListenerInPlace()
		{
			int kiosks = AddInstance("Kiosks");
			int returns = AddInstance("Returns");
			int first = AddListener(kiosks, "10.0.0.1", "ADMIN", "MAIN");
			int second = AddListener(returns, "10.0.0.2", "ADMIN", "MAIN");
			FormMain form = Started(5);

			SelectRow(form, 1);
			Press(form, "buttonEdit");
			Assert.Equal("10.0.0.2", Ui.Get<TextBox>(form, "textBoxClientAddress").Text);
			Fill(form, "Kiosks", true, "10.0.0.2", "SELFSERVICE", "BRANCH - Branch Library");
			Assert.Empty(Ui.Run(() => Press(form, "buttonApply")));

			Assert.Equal(new[] { first + " " + kiosks + " 10.0.0.1 ADMIN MAIN", second + " " + kiosks + " 10.0.0.2 SELFSERVICE BRANCH" }, Listeners());
			Assert.False(Ui.Get<bool>(form, "editPending"));
		}

		/// <summary>OnDelete: the question names the selected listener; No keeps it, Yes removes only it.</summary>
		[Fact]
		public void Delete_AsksAndRemovesOnlyTheSelectedListener()
		{
			int kiosks = AddInstance("Kiosks");
			int first = AddListener(kiosks, "10.0.0.1", "ADMIN", "MAIN");
			AddListener(AddInstance("Returns"), "10.0.0.2", "ADMIN", "MAIN");
			FormMain form = Started(5);

			SelectRow(form, 1);
			List<string> seen = Ui.Run(() => Press(form, "buttonDelete"), Ui.Press("No"));
			Assert.Contains("Remove Listener - '10.0.0.2' from the Listeners?", seen[0]);
			Assert.Equal(2, Listeners().Count);

			SelectRow(form, 1);
			Ui.Run(() => Press(form, "buttonDelete"), Ui.Press("Yes"));
			Assert.Equal(new[] { first + " " + kiosks + " 10.0.0.1 ADMIN MAIN" }, Listeners());
			Assert.Equal(1, Ui.Get<DataGridView>(form, "dataGridListeners").Rows.Count);
		}

		/// <summary>Closing with an edit pending: Cancel stays, Yes with a refused edit stays, No closes unsaved, Yes saves.</summary>
		[Fact]
		public void Closing_WithAnEditPending_AsksToSave()
		{
			AddInstance("Kiosks");
			FormMain form = Started(5);
			Press(form, "buttonNew");
			Fill(form, "Kiosks", true, "10.0.0.1", null, "MAIN - Main Library");

			Assert.True(Closing(form, Ui.Press("Cancel")).Cancel);
			Assert.True(Closing(form, Ui.Press("Yes"), Ui.Press("OK")).Cancel);
			Assert.False(Closing(form, Ui.Press("No")).Cancel);
			Assert.Empty(Listeners());

			Fill(form, "Kiosks", true, "10.0.0.1", "ADMIN", "MAIN - Main Library");
			Assert.False(Closing(form, Ui.Press("Yes")).Cancel);
			Assert.Single(Listeners());
			Assert.False(Closing(form).Cancel);
		}

		/// <summary>Convert DIY and Enter Licence code: No to "Cancel the edit" keeps the pending edit and its fields.</summary>
		[Fact]
		public void MenusWithAnEditPending_NoKeepsTheEdit()
		{
			AddInstance("Kiosks");
			FormMain form = Started(5);
			Press(form, "buttonNew");
			Fill(form, "Kiosks", true, "10.0.0.9", null, null);

			List<string> seen = Ui.Run(() =>
				{
					Menu(form, "convertDIYToolStripMenuItem");
					Menu(form, "licenceToolStripMenuItem");
				},
				Ui.Press("No"), Ui.Press("No"));

			Assert.Equal(2, seen.Count);
			Assert.True(Ui.Get<bool>(form, "editPending"));
			Assert.Equal("10.0.0.9", Ui.Get<TextBox>(form, "textBoxClientAddress").Text);
			Assert.Equal("Kiosks", Ui.Get<ComboBox>(form, "comboBoxInstance").Text);
			Assert.False(Ui.Get<DataGridView>(form, "dataGridListeners").Enabled);
		}

		/// <summary>SIPLicence refuses no stored code, an empty, a numeric and an unknown code, and a wrong code written.</summary>
		[Fact]
		public void SipLicence_RefusesMissingEmptyNumericAndUnknownCodes()
		{
			SIPLicence licence = new SIPLicence(Circ);

			Assert.False(licence.GetLicence());
			Assert.False(licence.GetLicenceLevel(string.Empty));
			Assert.False(licence.GetLicenceLevel("5"));
			Assert.False(licence.GetLicenceLevel("sipnotacode"));
			Assert.False(licence.CheckLicence(0));
			Assert.Equal("0", licence.LicenceLevel);

			licence.WriteLicence("sipnotacode");
			Assert.False(licence.CheckLicence(0));
			Assert.False(new SIPLicence(Circ).GetLicence());
		}
		#endregion

		#region helpers
		/// <summary>Asks the form to close, answering its question; gives the event's arguments.</summary>
		private static FormClosingEventArgs Closing(FormMain form, params Action<Form>[] answers)
		{
			FormClosingEventArgs e = new FormClosingEventArgs(CloseReason.UserClosing, false);
			Ui.Run(() => Ui.Call(form, "OnFormClosing", e), answers);
			return e;
		}
		#endregion
	}
}
