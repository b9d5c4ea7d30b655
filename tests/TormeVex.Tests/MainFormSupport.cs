using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Talratix.Business;
using Talratix.Configuration;
using TalratixConfig = Talratix.Configuration.Config;
using Xunit;

namespace TormeVex.Tests
{
	/// <summary>
	/// Gives each FormMain test fresh databases: TalratixConfig.xml in the test's folder is
	/// rewritten to name two new database files for the prefix LIB, and put back afterwards.
	/// TormeVex.xml beside it is removed before and after each test.
	/// </summary>
	public abstract class MainFormSupport : IDisposable
	{
		protected const string PREFIX = "LIB";

		private readonly string configFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TalratixConfig.xml");
		private readonly List<Form> forms = new List<Form>();
		private readonly Watchdog watchdog = new Watchdog(15000);

		protected MainFormSupport()
		{
			// The shipped file is kept beside it until the test ends; one left by a run that was
			// stopped is put back first.
			if (File.Exists(Original))
			{
				File.Copy(Original, configFile, true);
			}
			else
			{
				File.Copy(configFile, Original);
			}
			File.WriteAllText(configFile, "<TalratixConfig DefaultUserName=\"ADMIN\" DefaultLocation=\"MAIN\">"
				+ "<Prefix Name=\"" + PREFIX + "\" Amsys=\"" + DataFile(Ui.NewDatabase()) + "\" CIRC=\"" + DataFile(Ui.NewDatabase()) + "\" /></TalratixConfig>");
			File.Delete(LocalConfig);
			Config = new TalratixConfig("TormeVex");
			Assert.True(Config.Load());
		}

		public void Dispose()
		{
			foreach (Form form in forms)
			{
				form.Dispose();
			}
			File.Copy(Original, configFile, true);
			File.Delete(Original);
			File.Delete(LocalConfig);
			watchdog.Dispose();
		}

		private string Original
		{
			get { return configFile + ".orig"; }
		}

		/// <summary>The configuration FormMain reads, loaded from the rewritten file.</summary>
		protected TalratixConfig Config { get; }

		protected string Amsys
		{
			get { return Config.GetConnectString(PREFIX, TalratixDatabase.Amsys); }
		}

		protected string Circ
		{
			get { return Config.GetConnectString(PREFIX, TalratixDatabase.CIRC); }
		}

		/// <summary>TormeVex.xml, beside TalratixConfig.xml.</summary>
		protected string LocalConfig
		{
			get { return Path.Combine(Path.GetDirectoryName(configFile), "TormeVex.xml"); }
		}

		/// <summary>A FormMain disposed after the test.</summary>
		protected FormMain NewForm()
		{
			FormMain form = new FormMain();
			forms.Add(form);
			return form;
		}

		/// <summary>
		/// A FormMain past Logon and the licence check: its fields set as Logon sets them, a licence
		/// whose level is set behind the check, then its own LoadLocalConfig and Init.
		/// </summary>
		protected FormMain Started(int licenceLevel)
		{
			FormMain form = NewForm();
			Ui.Set(form, "talratixConfig", Config);
			Ui.Set(form, "prefix", PREFIX);
			Ui.Set(form, "locationCode", "MAIN");
			Ui.Set(form, "errorPath", Config.ConfigPath);
			SIPLicence licence = new SIPLicence(Circ);
			Ui.Set(licence, "licenceLevel", licenceLevel);
			Ui.Set(form, "sipLicence", licence);
			Ui.Call(form, "LoadLocalConfig");
			Ui.Call(form, "Init");
			return form;
		}

		/// <summary>Stores an instance and gives its id.</summary>
		protected int AddInstance(string description)
		{
			Sip2Instances instance = new Sip2Instances();
			instance.ConnectionString = Amsys;
			instance.AddNew();
			instance.Description = description;
			instance.Save();
			instance.Commit();
			return instance.InstanceID.Value;
		}

		/// <summary>Stores a listener and gives its id.</summary>
		protected int AddListener(int instanceId, string address, string user, string location)
		{
			Sip2Listener listener = new Sip2Listener();
			listener.ConnectionString = Amsys;
			listener.AddNew();
			listener.InstanceID = instanceId;
			listener.ClientAddress = address;
			listener.UserName = user;
			listener.StatsLocCode = location;
			listener.Save();
			listener.Commit();
			return listener.ListenerId.Value;
		}

		/// <summary>The stored listeners as "id instance address user location", by id.</summary>
		protected List<string> Listeners()
		{
			List<string> rows = new List<string>();
			Sip2Listener listener = new Sip2Listener();
			listener.ConnectionString = Amsys;
			listener.Query.AddOrderBy(Sip2Listener.ColumnNames.ListenerId, Talratix.Data.Core.WhereParameter.DirectionType.Asc);
			if (listener.Query.Load())
			{
				do
				{
					rows.Add(listener.ListenerId + " " + listener.InstanceID + " " + listener.ClientAddress + " " + listener.UserName + " " + listener.StatsLocCode);
				} while (listener.MoveNext());
			}
			return rows;
		}

		/// <summary>
		/// Clicks a button of the form through its Click event (PerformClick does nothing while the
		/// form is not shown).
		/// </summary>
		protected static void Press(FormMain form, string button)
		{
			Ui.Call(Ui.Get<Button>(form, button), "OnClick", EventArgs.Empty);
		}

		/// <summary>Clicks a menu item of the form.</summary>
		protected static void Menu(FormMain form, string item)
		{
			Ui.Get<ToolStripMenuItem>(form, item).PerformClick();
		}

		/// <summary>Selects one row of the listeners grid, as a click on it does.</summary>
		protected static void SelectRow(FormMain form, int index)
		{
			DataGridView grid = Ui.Get<DataGridView>(form, "dataGridListeners");
			grid.ClearSelection();
			grid.Rows[index].Selected = true;
		}

		/// <summary>Fills the edit fields as a user does: picks by the combos' texts.</summary>
		protected static void Fill(FormMain form, string instance, bool ipAddress, string address, string user, string location)
		{
			Pick(Ui.Get<ComboBox>(form, "comboBoxInstance"), instance);
			Ui.Get<CheckBox>(form, "checkBoxIPAddress").Checked = ipAddress;
			Ui.Get<TextBox>(form, "textBoxClientAddress").Text = address;
			Pick(Ui.Get<ComboBox>(form, "comboBoxUserName"), user);
			Pick(Ui.Get<ComboBox>(form, "comboBoxStatsLocCode"), location);
		}

		private static void Pick(ComboBox combo, string text)
		{
			combo.SelectedIndex = text == null ? -1 : combo.FindStringExact(text);
		}

		private static string DataFile(string connectString)
		{
			return connectString.Substring("Data Source=".Length);
		}
	}
}
