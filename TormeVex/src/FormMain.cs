/*
 * Main window for maintaining SIP2 listener records: after a logon and location choice, it lists
 * the stored listeners in a grid and lets the user add, edit or delete them. FormMain_Load runs
 * the startup steps in order. Logon sets the prefix and configuration used by every connection
 * string. LoadLocalConfig reads the local settings file. MasterMessageCheck ensures a licence and
 * one-time initialisation exist. Init then loads the listener record set, the grid rows and the
 * three pick lists. Editing is a mode shared through editPending and editListenerId: OnEdit fills
 * and enables the edit panel, OnSave validates with IsValid, writes through the loaded listener
 * record set and reloads with Init, and OnCancelEdit returns to browsing. Menu items open dialogs
 * for instances, DIY conversion, the licence and properties, and the help files; each one that
 * reloads data first asks before discarding a pending edit.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.Diagnostics;
using System.IO;
using Talratix.Forms;
using Talratix.Configuration;
using Talratix.Business;
using Talratix.Data;
using Talratix.Data.Core;
using Talratix.Logging;
using Talratix.XMLSerializer;
using Talratix.SIP2;
using Talratix.DIYParamsToSIP2;

namespace TormeVex
{
	/// <summary>
	/// Holds the listener grid, the edit panel below it and the licence display in one window; all
	/// database reads and writes run inside its event handlers.
	/// </summary>
	public class FormMain : Talratix.Forms.ThreadFormBase
	{
		private const string APPNAME				= "TormeVex" ;
		/// <summary>
		/// The file-name constants begin with a backslash so they can be appended directly to a
		/// folder path such as Application.StartupPath.
		/// </summary>
		private const string GETTINGSTARTED			= "\\SIP2GettingStarted.pdf";
		private const string PROCEDUREMANUAL		= "\\SIP2ProcedureManual.pdf";
		private const string CONFIGNAME				= "\\TormeVex.xml";
		private const string ERRORLOGNAME			= "\\TormeVex.log";
		private const string HELPFILE				= "\\SIP2Help.chm";
		/// <summary>
		/// Topic path inside the help file, opened with HelpNavigator.Topic when F1 is pressed.
		/// </summary>
		private const string HELPTOPIC				= ".\\html\\Listeners.html";
		private const string HELPFILELOGIN			= "\\TalratixLogin.chm";
		private const string HELPTOPICLOGON			= "html\\login.html";
		private const string HELPTOPICLOCATION		= "html\\login.html";
		private const string HELPTOPICDIYCONVERT	= "html\\ConvertDIY.html";
        /// <summary>
        /// Key passed to UpdateLog.CheckProcess to tell whether the one-time initialisation has
        /// already been recorded.
        /// </summary>
        private const string PROCESSMASTER			= "DIYParamsToSIP2-MasterMessages";
        /// <summary>
        /// Compared against the SchemaVer value read during Logon; the M suffix makes it a decimal
        /// literal, so the comparison is exact.
        /// </summary>
        private const decimal MIN_TALRATIX_VERSION     = 5.4M;

		/// <summary>
		/// Set by LoadLocalConfig and reused by DoProperties, which saves the settings back to the
		/// same file.
		/// </summary>
		private string configPath;

		/// <summary>
		/// Starts as an empty Config so LoadLocalConfig can fill in defaults when no file exists;
		/// otherwise it is replaced by the loaded copy.
		/// </summary>
		private Config sip2Config;
		private Talratix.Configuration.Config talratixConfig;
		private string userName;
		/// <summary>
		/// Chosen in the logon dialog and passed to every GetConnectString call, so it must be set
		/// before any query runs.
		/// </summary>
		private string prefix;
		/// <summary>
		/// Location picked after logon, handed on to the instance and DIY conversion dialogs.
		/// </summary>
		private string locationCode;
		/// <summary>
		/// Set from the configuration path once the configuration has loaded, and used as the
		/// destination of every error log write.
		/// </summary>
		private string errorPath;
		/// <summary>
		/// Record set loaded by Init and kept for the form's lifetime; OnEdit reads from it and
		/// OnSave adds or updates rows in it.
		/// </summary>
		private Sip2Listener listener ;
		/// <summary>
		/// True from OnEdit until a save or cancel; the menu handlers and FormClosing check it
		/// before they discard or reload anything.
		/// </summary>
		bool editPending;
		/// <summary>
		/// Zero while adding or browsing, otherwise the id of the row being edited; IsValid also
		/// uses it to exclude that row from the duplicate address check.
		/// </summary>
		int editListenerId;

		/// <summary>
		/// Created in MasterMessageCheck; EnableEditFields and the licence menu read it.
		/// </summary>
		private SIPLicence sipLicence;


		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem instancesMenuToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem propertiesToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem instancesToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem gettingStartedManualToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem procedureManualToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
		private System.Windows.Forms.DataGridView dataGridListeners;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button buttonNew;
		private System.Windows.Forms.Button buttonEdit;
		private System.Windows.Forms.Button buttonDelete;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ComboBox comboBoxInstance;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button buttonApply;
		private System.Windows.Forms.Button buttonCancelEdit;
		private System.Windows.Forms.ComboBox comboBoxStatsLocCode;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox comboBoxUserName;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ToolStripMenuItem convertDIYToolStripMenuItem;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.TextBox textBoxClientAddress;
		private System.Windows.Forms.CheckBox checkBoxIPAddress;
		private System.Windows.Forms.DataGridViewTextBoxColumn ListenerId;
		private System.Windows.Forms.DataGridViewTextBoxColumn InstanceId;
		private System.Windows.Forms.DataGridViewTextBoxColumn Description;
		private System.Windows.Forms.DataGridViewTextBoxColumn IPAddress;
		private System.Windows.Forms.DataGridViewTextBoxColumn User;
		private System.Windows.Forms.DataGridViewTextBoxColumn StatsLocCode;
		private System.Windows.Forms.ToolStripMenuItem licenceToolStripMenuItem;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBoxLicence;
		private System.ComponentModel.IContainer components;

		public FormMain() : base()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			this.KeyPreview = true;
			sip2Config = new Config() ;
			editPending = false;
			// The grid has no rows yet, so this takes the empty-grid branch and never reaches
			// CheckLicence while sipLicence is still null.
			EnableEditFields(false);
			editListenerId = 0;
		}

		/// <summary>
		/// True switches to edit mode, where only the edit panel, Apply and Cancel Edit work. False
		/// switches to browse mode, which clears the panel and sets New, Edit and Delete from the
		/// row count and the licence.
		/// </summary>
		private void EnableEditFields(bool enable)
		{
			// Browsing controls and edit controls are always opposite, so the grid cannot change
			// selection while an edit is pending.
			buttonDelete.Enabled	= !enable;
			buttonEdit.Enabled		= !enable;
			buttonNew.Enabled		= !enable;
			buttonApply.Enabled		= enable;
			buttonCancelEdit.Enabled	= enable;
			dataGridListeners.Enabled	= !enable;
			
			comboBoxInstance.Enabled	= enable;
			checkBoxIPAddress.Enabled	= enable;
			textBoxClientAddress.Enabled		= enable;
			comboBoxUserName.Enabled	= enable;
			comboBoxStatsLocCode.Enabled= enable;

			if (!enable)
			{
				// An index of -1 leaves no item chosen, which IsValid reports as a missing user or
				// location.
				comboBoxInstance.SelectedIndex = -1 ;
				checkBoxIPAddress.Checked = false;
				textBoxClientAddress.Text = string.Empty;
				comboBoxUserName.SelectedIndex = -1 ;
				comboBoxStatsLocCode.SelectedIndex = -1 ;
				// Clearing the edit fields must happen before the button states are decided,
				// because this branch overrides the blanket enable done above for the grid
				// buttons.
				if (dataGridListeners.Rows.Count.Equals (0))
				{
					buttonDelete.Enabled = false;
					buttonEdit.Enabled = false;
					buttonNew.Enabled = true;
				}
				else
				{
                    // The New button is only re-enabled while the licence allows one more listener
                    // beyond the current row count, so the limit is enforced here rather than at
                    // save time. The empty-grid branch above skips this check, so New stays
                    // available with no listeners.
                    if (sipLicence.CheckLicence(dataGridListeners.Rows.Count))
                    {
                        buttonNew.Enabled = true;
                    }
                    else
                    {
                        buttonNew.Enabled = false;
                    }
					buttonEdit.Enabled = true;
					buttonDelete.Enabled = true;
				}

			}
		}

		/// <summary>
		/// Reads the schema version again on each call; MasterMessageCheck passes the result to
		/// UpdateLog.
		/// </summary>
		private decimal GetTalratixVersion ()
		{
			LibraryOptions options = new LibraryOptions();
			options.ConnectionString = talratixConfig.GetConnectString(prefix, Talratix.Configuration.TalratixDatabase.CIRC);
			// SchemaVer is read from the circulation database, not the one holding the listener
			// tables.
			return options.GetDecimalParameter(Talratix.Business.LibraryOptions.OtherParameterType.SchemaVer).Value;
		}

		/// <summary>
		/// Rebuilds everything the form shows from the listener database: the listener record set,
		/// the grid rows, and the instance, user and location lists. Each query opens its own
		/// record set on the same connection string.
		/// </summary>
		private void Init()
		{
			try
			{
				listener = new Sip2Listener();
				listener.ConnectionString =  talratixConfig.GetConnectString(prefix ,TalratixDatabase.Amsys) ;
				// This record set stays loaded for the life of the form; OnEdit and OnSave locate
				// rows in it with FindRow, so Init must run again after any change to keep it in
				// step with the grid.
				listener.Query.Load();

				// Columns 0 and 1 hold the ids and are hidden in the designer; column 2, the
				// instance description, takes up whatever width is left.
				dataGridListeners.Columns[0].Width = 50  ;
				dataGridListeners.Columns[1].Width = 50  ;
				dataGridListeners.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill ;
				dataGridListeners.Columns[3].Width = 100 ;
				dataGridListeners.Columns[4].Width = 100 ;
				dataGridListeners.Columns[5].Width = 100 ;
				
				Sip2ListenerView lv = new Sip2ListenerView();
				lv.ConnectionString =  talratixConfig.GetConnectString(prefix ,TalratixDatabase.Amsys) ;
				lv.Query.AddOrderBy(_Sip2ListenerView.ColumnNames.Description, WhereParameter.DirectionType.Asc) ;
				lv.Query.Load();

				// The grid column order here must match the row array built below, and buttonEdit
				// and buttonDelete read cell 0 as the listener id.
				dataGridListeners.Rows.Clear();

				// The do-while reads the current row before calling MoveNext, so it needs at least
				// one row; the RowCount check guarantees that.
				if (lv.RowCount > 0)
				{
					dataGridListeners.Rows.Clear() ;
					do
					{
						// The cell order follows the designer columns: listener id, instance id,
						// instance description, client address (under the IPAddress header), user
						// and stats location.
						string[] row = new string[] {lv.ListenerId.ToString(),lv.InstanceID.ToString(),lv.Description, lv.ClientAddress, lv.UserName, lv.StatsLocCode};
						dataGridListeners.Rows.Add(row);
					} while (lv.MoveNext());
					buttonEdit.Enabled = true;
					buttonDelete.Enabled = true;
				}
				else
				{
					buttonEdit.Enabled = false;
					buttonDelete.Enabled = false;
				}

				Sip2Instances inst = new Sip2Instances();
				inst.ConnectionString =  talratixConfig.GetConnectString(prefix ,TalratixDatabase.Amsys) ;
				inst.Query.AddOrderBy(_Sip2Instances.ColumnNames.Description, WhereParameter.DirectionType.Asc) ;
				inst.Query.Load();
				comboBoxInstance.Items.Clear();
				if (inst.RowCount > 0)
				{
					do
					{
						// Each item stores the instance id as its value and shows the description;
						// OnEdit selects it again by the id converted to a string.
						GuiUtils.AddToCombo(comboBoxInstance, inst.InstanceID.Value, inst.Description) ;
					} while (inst.MoveNext());
					comboBoxInstance.SelectedIndex = 0 ;
				}

				User users = new User();
				users.ConnectionString =  talratixConfig.GetConnectString(prefix ,TalratixDatabase.Amsys) ;
				users.Query.AddOrderBy(_User.ColumnNames.Name, WhereParameter.DirectionType.Asc) ;
				users.Query.Load();
				comboBoxUserName.Items.Clear();
				if (users.RowCount > 0)
				{
					do
					{
						// The user name is both the stored value and the shown text, so
						// SetComboValue in OnEdit can match the saved name directly.
						GuiUtils.AddToCombo(comboBoxUserName, users.Name, users.Name) ;
					} while (users.MoveNext());
				}


				LibraryLocations locations = new LibraryLocations();
				locations.ConnectionString =  talratixConfig.GetConnectString(prefix ,TalratixDatabase.Amsys) ;
				locations.Query.AddOrderBy(_LibraryLocations.ColumnNames.Code, WhereParameter.DirectionType.Asc) ;
				locations.Query.Load();
				comboBoxStatsLocCode.Items.Clear();
				if (locations.RowCount > 0)
				{
					do
					{
						// The code is the stored value and the text joins code and name, so a
						// location with code MAIN and name Central appears as "MAIN - Central".
						GuiUtils.AddToCombo(comboBoxStatsLocCode, locations.Code, locations.Code + " - " + locations.Name) ;
					} while (locations.MoveNext());
				}
				// Runs last so the New, Edit and Delete states reflect the rows just loaded; it
				// needs sipLicence set when rows exist, so MasterMessageCheck must run before
				// Init.
				EnableEditFields(false);
			}
			catch (Exception ex)
			{
				Logger.WriteErrorLog(errorPath, ex);
				StringBuilder strBuild = new StringBuilder();
				strBuild.Append("There was an error loading the main form.\n");
				strBuild.Append("Please refer to the error log for details\n\n");
				strBuild.Append("TormeVex will be shut down.");
				Utils.ShowMessageBox(strBuild.ToString());
				// Close is requested here but the calling method carries on after this returns.
				this.Close() ;
			}
		
		}

		/// <summary>
		/// Checks the edit fields, gathering every field message into one box, then queries the
		/// listener table for another row with the same client address. It returns false after
		/// showing a message for any problem.
		/// </summary>
		private bool IsValid ()
		{
			bool valid = true ;
			
			StringBuilder strBuild = new StringBuilder();
			int instanceId = GuiUtils.GetSelectedValueInt(comboBoxInstance);
				
			string clientAddress = string.Empty;
			string domainSuffix = string.Empty ;

			// A value of 0 from GetSelectedValueInt is taken to mean no instance has been chosen.
			if (instanceId.Equals (0))
			{
				strBuild.AppendLine("An Instance must be selected");
				valid = false ;
			}
			
			string msg = string.Empty;
			if (checkBoxIPAddress.Checked)
			{
				string ip =  string.Empty ;

				// On success the text box is replaced with the normalised IP, so what gets saved
				// is that form rather than what was typed.
				if (Utils.IsValidIPAddress(textBoxClientAddress.Text, out ip, out msg))
				{
					textBoxClientAddress.Text = ip;
					clientAddress = textBoxClientAddress.Text;
				}
				else
				{
					strBuild.AppendLine(msg);
					valid = false ;
				}
			}
			else
			{
				// Besides checking the name, IsValidHostName returns a domain suffix, which the
				// duplicate query below uses.
				if (Utils.IsValidHostName(textBoxClientAddress.Text, out domainSuffix, out msg))
				{
					clientAddress = textBoxClientAddress.Text;
				}
				else
				{
					strBuild.AppendLine(msg);
					valid = false;
				}
			}

			if ( comboBoxUserName.SelectedIndex.Equals (-1))
			{
				strBuild.AppendLine("A User Name must be selected");
				valid = false ;
			}
			if (comboBoxStatsLocCode.SelectedIndex.Equals(-1))
			{
				strBuild.Append("A Location for Stats must be selected");
				valid = false;
			}
			// Field errors are reported together in one box and the database duplicate check is
			// skipped, so it only runs with a selected instance and a valid address.
			if (!valid)
			{
				Utils.ShowMessageBox(strBuild.ToString());
				return valid;
			}

			// A separate record set is used so this query does not move or reload the rows in
			// listener that OnSave is about to write.
			Sip2Listener list = new Sip2Listener();
			list.ConnectionString = talratixConfig.GetConnectString(prefix, TalratixDatabase.Amsys);
			// The NotEqual filter on the listener being edited stops an unchanged address from
			// colliding with its own row; for a new listener editListenerId is 0, so every stored
			// row is checked.
			list.Where.ListenerId.Value = editListenerId;
			list.Where.ListenerId.Operator = WhereParameter.OperatorType.NotEqual;
			list.Where.ClientAddress.Value = clientAddress;
			// When entered as a host name without a dot, the duplicate check also matches the same
			// name stored with the domain suffix that IsValidHostName returned, so "kiosk1" is
			// caught against "kiosk1.branch.local". Without the OR clause a short and a fully
			// qualified name for the same client could both be saved.
			if (!checkBoxIPAddress.Checked && !clientAddress.Contains(".") && !domainSuffix.Equals(string.Empty))
			{
				// TearOff adds a second condition on the same ClientAddress column, so both the
				// short name and the suffixed name take part in the query.
				WhereParameter parm = list.Where.TearOff.ClientAddress;
				parm.Value = clientAddress + "." + domainSuffix;
				parm.Conjunction = WhereParameter.ConjunctionType.Or;
			}
			
			list.Query.Load();
			// Any matching row means the address is already in use by another listener, so the
			// save is refused.
			if (list.RowCount > 0)
			{
				Utils.ShowMessageBox("\nA Listener using the same Client Address already exists");
				valid = false;
			}


			return valid;
		}

		private void LoadLocalConfig()
		{
			//get the config path
			string binFolder = talratixConfig.ConfigPath;
			// GetDirectoryName removes the file name, so a ConfigPath of C:\Lib\Config.xml gives
			// C:\Lib as the folder for the local settings.
			binFolder = Path.GetDirectoryName(binFolder);
			
			//now read/create the sip2 config file
			configPath = binFolder + "\\" + CONFIGNAME;
			
			if(File.Exists(configPath))
			{
				// An existing config file is used as it is; the manual paths are only filled in
				// when the file is first created.
				sip2Config = Serializer<Config>.Load(configPath);
			}
			else
			{
				sip2Config.GettingStartedPath = binFolder + "\\" + GETTINGSTARTED;
				sip2Config.ProcedureManualPath = binFolder + "\\" + PROCEDUREMANUAL;
				// Saving here creates the file on the first run, so later starts take the Load
				// branch above.
				Serializer<Config>.Save(sip2Config, configPath);
			}

		}

		/// <summary>
		/// Loads the library configuration, shows the logon and location dialogs, then checks the
		/// schema version. A cancel or any exception closes the form, and FormMain_Load checks
		/// IsDisposed afterwards before carrying on.
		/// </summary>
		private void Logon()
		{
			try
			{
				talratixConfig = new Talratix.Configuration.Config(APPNAME);
				// A failed load becomes an exception, so a missing configuration follows the same
				// log, message and close path as every other failure here.
				if (!talratixConfig.Load())
				{
					throw new ApplicationException("The Talratix Configuration file (TalratixConfig.xml) could not be found") ;
				}
				// errorPath is only set from this point on, so a failure in the two steps above is
				// logged before it has a value.
				errorPath = talratixConfig.ConfigPath;

				FormLogon formLogon = new FormLogon(talratixConfig);
				formLogon.HelpFile = HELPFILELOGIN;
				formLogon.HelpTopic = HELPTOPICLOGON;
				formLogon.LogFile = errorPath;
				if (formLogon.ShowDialog() == DialogResult.Cancel)
				{
					this.Close();
				}
				else
				{
					prefix = formLogon.Prefix;
					userName  = formLogon.UserName ;
					string defaultLocation = formLogon.DefaultLocation ;

					string connectString = talratixConfig.GetConnectString(prefix ,TalratixDatabase.Amsys) ;
					string circConnString = talratixConfig.GetConnectString(prefix ,TalratixDatabase.CIRC) ;

					FormPickLocation f = new FormPickLocation(circConnString, connectString, defaultLocation);
					f.HelpFile = HELPFILELOGIN;
					f.HelpTopic = HELPTOPICLOGON;
					// The dialog result is not checked; LocationCode is read in whatever state the
					// dialog leaves it.
					f.ShowDialog();
					locationCode = f.LocationCode;

					LibraryOptions options = new LibraryOptions();
					options.ConnectionString = circConnString;
					decimal currentVersion = options.GetDecimalParameter(LibraryOptions.OtherParameterType.SchemaVer).Value;

					// Versions are compared as decimals, so 5.4 passes and 5.39 fails.
					if (currentVersion < MIN_TALRATIX_VERSION )
					{
						// The exception is caught just below, where it is logged and the message
						// is shown before the form closes.
						throw new Exception("Database must be equal to or greater than Version " + MIN_TALRATIX_VERSION + " to run this program");
					}
				}
			}
			catch (Exception ex)
			{
				Logger.WriteErrorLog(errorPath, ex);
				Utils.ShowMessageBox("Logon failed: " + ex.Message);
				this.Close();
			}
		}

		/// <summary>
		/// Makes sure a licence exists and the one-time initialisation has been recorded before any
		/// data is loaded. Each refusal shows a message, closes the form and returns without
		/// calling Init.
		/// </summary>
		private  void MasterMessageCheck()
		{
			StringBuilder strBuild = new StringBuilder();
			// The licence must be read before Init, because EnableEditFields calls CheckLicence
			// whenever the grid has rows.
			sipLicence = new SIPLicence(talratixConfig.GetConnectString(prefix, TalratixDatabase.CIRC));
			// False means no usable licence is stored, so the user is told and offered the licence
			// dialog straight away.
			if (!sipLicence.GetLicence())
			{
				strBuild = new StringBuilder();
				strBuild.Append("The SIP2 sub-system requires a licence code to be entered. \n\n" );
				strBuild.Append("The code is obtained from Talratix support.") ;
				Utils.ShowMessageBox(strBuild.ToString());
				if (EnterLicence())
				{
					// Re-reads the licence so the displayed level reflects the code just entered
					// in the dialog.
					sipLicence.GetLicence();
					textBoxLicence.Text = sipLicence.LicenceLevel;
					strBuild = new StringBuilder();
					strBuild.Append("The Licence code was entered successfully and the maximum number of listeners that can be configured is " + sipLicence.LicenceLevel + ".\n\n") ;
					strBuild.Append("The Licence code can be updated from the \"Instances\\Enter Licence code\" menu if required.\n") ;
					Utils.ShowMessageBox(strBuild.ToString());
				}
				else
				{
					strBuild = new StringBuilder();
					strBuild.Append("The Licence code was not entered correctly.\n\n") ;
					strBuild.Append("TormeVex cannot be run without a valid licence code.\n") ;
					strBuild.Append("Contact Talratix Support to obtain a valid licence code.\n") ;
					strBuild.Append("Start TormeVex again to enter the valid licence code.\n\n") ;
					Utils.ShowMessageBox(strBuild.ToString());
					this.Close();
					return;
				}
			}
			else
			{
				textBoxLicence.Text = sipLicence.LicenceLevel;
			}

			// The process log is checked on the circulation connection, using the current schema
			// version.
			UpdateLog check = new UpdateLog(talratixConfig.GetConnectString(prefix, TalratixDatabase.CIRC), GetTalratixVersion());

			// The initialisation is recorded under PROCESSMASTER, so once it has been done this
			// prompt never appears again on later starts.
			if (!check.CheckProcess(PROCESSMASTER))
			{
				strBuild = new StringBuilder();
				strBuild.Append("The SIP2 sub-system must be initialised before use. \n\n" );
				strBuild.Append("In addition, any existing Talratix DIY configurations can be converted for SIP2 use.") ;
				Utils.ShowMessageBox(strBuild.ToString());
				// Only an OK result from the conversion dialog counts as completing
				// initialisation; any other result closes the form.
				if (DoConvertDIY())
				{
					strBuild = new StringBuilder();
					strBuild.Append("The system has been initialised.\n\n") ;
					strBuild.Append("The DIY conversion process can be run from the \"Instances\\Convert DIY\" menu if required.\n") ;
					Utils.ShowMessageBox(strBuild.ToString());
				}
				else
				{
					strBuild = new StringBuilder();
					strBuild.Append("The system initialisation was not completed correctly.\n\n") ;
					strBuild.Append("TormeVex cannot be run until the system has been initialised.\n") ;
					strBuild.Append("Start TormeVex again to re-try the initialisation.\n\n") ;
					strBuild.Append("If the problem persists, please contact Talratix Support.");
					Utils.ShowMessageBox(strBuild.ToString());
					this.Close();
					return;
				}
			}
			// Init is also called by FormMain_Load right after this, so the form loads its data
			// twice at startup.
			Init();
		}

		/// <summary>
		/// Process.Start opens the file with the program associated with its type; any exception is
		/// shown in a message box instead of being passed on.
		/// </summary>
		private void ShowHelpDocument(string path)
		{
			try
			{
				Process.Start(path);
			}
			catch(Exception ex)
			{
				Utils.ShowMessageBox("File could not be shown: " + ex.Message);
			}
		}

		/// <summary>
		/// Returns true only when the licence dialog closes with OK; callers then call GetLicence
		/// again to pick up what was entered.
		/// </summary>
		private bool EnterLicence()
		{
			FormLicence f = new FormLicence(sipLicence);
			if (f.ShowDialog() == DialogResult.OK)
			{
				return true;
			}
			return false;
		}

        /// <summary>
        /// Returns true only for an OK result; MasterMessageCheck treats that as the initialisation
        /// being done.
        /// </summary>
        private bool DoConvertDIY()
        {
            // The help path is built from the startup folder, while the error log path comes from
            // the Talratix configuration.
            Talratix.DIYParamsToSIP2.FormDIY f = new Talratix.DIYParamsToSIP2.FormDIY(locationCode, talratixConfig.GetConnectString(prefix, TalratixDatabase.Amsys), talratixConfig.GetConnectString(prefix, TalratixDatabase.CIRC), Application.StartupPath + HELPFILE, HELPTOPICDIYCONVERT, errorPath);
			if (f.ShowDialog() == DialogResult.OK)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Init runs whatever the dialog result is, so the instance list and grid always reflect
		/// any changes made in the instance dialog.
		/// </summary>
		private void DoInstance()
		{
			FormInstance f = new FormInstance(locationCode, talratixConfig.GetConnectString(prefix, TalratixDatabase.Amsys),talratixConfig.GetConnectString(prefix, TalratixDatabase.CIRC), errorPath);
			f.ShowDialog();
			Init();
		}

		/// <summary>
		/// Saves to configPath, so LoadLocalConfig must have run before the Properties menu can be
		/// used.
		/// </summary>
		private void DoProperties()
		{
			FormProperties f = new FormProperties(sip2Config, talratixConfig, errorPath);
			f.ShowDialog();

			// The settings are written to disk only when the dialog is confirmed with OK.
			if (f.DialogResult == DialogResult.OK)
			{
				Serializer<Config>.Save(sip2Config, configPath);
			}
		}

		/// <summary>
		/// Resets the id to 0 so the next OnEdit or IsValid starts with no row excluded from the
		/// duplicate check.
		/// </summary>
		private void OnCancelEdit()
		{
			editPending = false;
			EnableEditFields(false);
			editListenerId = 0;
		}

		private void OnDelete(int listenerId)
		{
			// Cell 3 is the address column, shown so staff can confirm which listener is being
			// removed.
			DialogResult res = Utils.YesNoMessageBox("Remove Listener - '" + dataGridListeners.SelectedCells[3].Value + "' from the Listeners?");
			if (res == DialogResult.Yes)
			{
				Sip2Listener list = new Sip2Listener();
				
				try
				{
					list.ConnectionString =  talratixConfig.GetConnectString(prefix ,TalratixDatabase.Amsys) ;
					// Loading by id gives the record set the rows to delete; listener itself is
					// only refreshed by the Init call that follows.
					list.Where.ListenerId.Value = listenerId ;
					list.Query.Load();
					// All rows matching the id are marked deleted, then Save and Commit apply
					// them; on failure Rollback is called before the error is logged.
					list.DeleteAll();
					list.Save() ;
					list.Commit();
					// The reload after commit removes the row from the grid and from the listener
					// record set that OnEdit searches.
					Init();
				}
				catch (Exception ex)
				{
					list.Rollback();
					Logger.WriteErrorLog(errorPath, ex);
					Utils.ShowMessageBox("Delete failed: " + ex.Message);
				}
			}
		}

		/// <summary>
		/// The edit state is set before the fields are filled, and the grid is disabled last so its
		/// selection cannot change during the edit.
		/// </summary>
		private void OnEdit(int listenerId)
		{
			editPending = true;
			editListenerId = listenerId;

			// An id of 0 means a new listener: fields stay cleared by the previous
			// EnableEditFields(false) and only the edit controls are enabled.
			if (!listenerId.Equals (0))
			{
				listener.Rewind();
				// FindRow moves the listener record set to the row with this id, and the field
				// reads below come from that row.
				listener.FindRow (_Sip2ListenerView.ColumnNames.ListenerId, listenerId);
				// The id is passed as a string because the combo items were added with the
				// instance id as their value.
				GuiUtils.SetComboValue(comboBoxInstance, listener.InstanceID.ToString());
                string msg = string.Empty;
                string ip = string.Empty;
                // Only the success flag matters here; the out values are discarded. A stored
                // address that parses as an IP ticks the IP box, so IsValid later reapplies IP
                // rules on save.
                if (Utils.IsValidIPAddress(listener.ClientAddress, out ip, out msg))
                {
                    checkBoxIPAddress.Checked = true;
                }
                else
                {
                    checkBoxIPAddress.Checked = false;
                }
				textBoxClientAddress.Text= listener.ClientAddress;
				GuiUtils.SetComboValue(comboBoxUserName, listener.UserName);
				GuiUtils.SetComboValue(comboBoxStatsLocCode, listener.StatsLocCode);
			}
			// Disabling the grid here also stops the double-click handlers from starting a second
			// edit.
			EnableEditFields(true);
		}

		/// <summary>
		/// Returns true only after a successful commit; FormClosing relies on this result to decide
		/// whether closing may go ahead.
		/// </summary>
		private bool OnSave()
		{
			if (IsValid())
			{
				try
				{
					// Zero marks an add; any other id is updated in place in the loaded record
					// set.
					if (editListenerId.Equals(0))
					{
						// AddNew appends a row to the loaded record set; the listener id is not
						// set here.
						listener.AddNew() ;
						listener.InstanceID = GuiUtils.GetSelectedValueInt(comboBoxInstance);
						listener.ClientAddress = textBoxClientAddress.Text;
						listener.UserName = GuiUtils.GetSelectedValue(comboBoxUserName);
						listener.StatsLocCode = GuiUtils.GetSelectedValue(comboBoxStatsLocCode);
					}
					else
					{
						listener.Rewind();
						// Uses the same FindRow search as OnEdit to move back to the row being
						// edited before its fields are overwritten.
						listener.FindRow(_Sip2Listener.ColumnNames.ListenerId, editListenerId);
						listener.InstanceID = GuiUtils.GetSelectedValueInt(comboBoxInstance);
						listener.ClientAddress = textBoxClientAddress.Text;
						listener.UserName = GuiUtils.GetSelectedValue(comboBoxUserName);
						listener.StatsLocCode = GuiUtils.GetSelectedValue(comboBoxStatsLocCode);
					}
					listener.Save() ;
					listener.Commit();
					// Edit state is reset before Init so the grid and buttons come back in browse
					// mode.
					editPending = false;
					EnableEditFields(false);
					editListenerId = 0;
					Init();
					return true;
				}
				catch(Exception ex)
				{
					// Rollback undoes the pending change in the listener record set so a failed
					// save leaves nothing half applied.
					listener.Rollback();
					Logger.WriteErrorLog(errorPath, ex);
					Utils.ShowMessageBox("Save failed: " + ex.Message);
					return false;
				}
			}
			else
			{
				return false ;
			}
		}

		private void aboutToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			AboutBox f = new AboutBox();
			f.ShowDialog();
		}


		private void buttonCancelEdit_Click(object sender, System.EventArgs e)
		{
			OnCancelEdit();
		}

		private void buttonNew_Click(object sender, System.EventArgs e)
		{
			OnEdit(0) ;
		}

		private void buttonEdit_Click(object sender, System.EventArgs e)
		{
			// Cell 0 of the selection is the hidden ListenerId column; the string is converted to
			// an int for OnEdit.
			OnEdit(Convert.ToInt32 (dataGridListeners.SelectedCells[0].Value)) ;
		}

		private void buttonDelete_Click(object sender, System.EventArgs e)
		{
			OnDelete(Convert.ToInt32 (dataGridListeners.SelectedCells[0].Value)) ;
		}

		private void buttonApply_Click(object sender, System.EventArgs e)
		{
			OnSave();
		}

		/// <summary>
		/// Running the conversion discards any pending edit only with the user's agreement; Init
		/// reloads afterwards only when the conversion dialog ran.
		/// </summary>
		private void convertDIYToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if (editPending)
			{
				DialogResult res = Utils.YesNoMessageBox("Cancel the edit without saving changes?");
				if (res == DialogResult.Yes)
				{
					OnCancelEdit() ;
					DoConvertDIY();
					Init();
				}
			}
			else
			{
				DoConvertDIY();
				Init();
			}
		}

		private void dataGridListeners_CellContentDoubleClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			// Double-clicking a cell's content starts editing the selected row, just as the Edit
			// button does.
			OnEdit(Convert.ToInt32 (dataGridListeners.SelectedCells[0].Value)) ;
		}

		private void dataGridListeners_RowHeaderMouseDoubleClick(object sender, System.Windows.Forms.DataGridViewCellMouseEventArgs e)
		{
			// Double-clicking a row header also starts editing the selected row.
			OnEdit(Convert.ToInt32 (dataGridListeners.SelectedCells[0].Value)) ;
		}

		private void exitToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// Close raises FormClosing, which offers to save a pending edit.
			this.Close() ;
		}

		private void FormMain_KeyUp(object sender, KeyEventArgs e)
		{
			// Matched by key name, so only the F1 key opens the listeners help topic; KeyPreview
			// set in the constructor lets this fire whichever control has focus.
			if (e.KeyCode.ToString().Equals("F1"))
			{
				// Show context sensitive help
				string fullPath = System.Windows.Forms.Application.StartupPath + HELPFILE ;
				if (File.Exists(fullPath))
				{
					// Opens the help file at the listeners topic instead of its default page.
					Help.ShowHelp(this, fullPath, HelpNavigator.Topic, HELPTOPIC);
				}
				else
				{
					// Removing the backslash shows the bare file name in the message, for example
					// SIP2Help.chm.
					MessageBox.Show("Help is not available: " + HELPFILE.Replace ("\\","")+ " could not be found in the application folder");
				}
				return ;
			}
		}

		private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Answering Yes keeps the form open when the save fails, so unsaved changes are not
			// lost on exit.
			if (editPending)
			{
				DialogResult res = Utils.YesNoCancelMessageBox("Save changes before exiting?");
				switch (res)
				{
					// No lets the form close and drops the unsaved edit.
					case DialogResult.No :
						break;

					case DialogResult.Yes :
						// OnSave returns false both for invalid input and for a failed database
						// save.
						if (OnSave())
						{
							break;
						}
						else
						{
							e.Cancel = true ;
						}
						break ;
						
					// Cancel stops the form from closing and leaves the edit as it was.
					case DialogResult.Cancel :
						e.Cancel = true;
						break ;
				}
			}
		}

		/// <summary>
		/// Each step depends on the one before: Logon sets the prefix and config used for every
		/// connection string, and LoadLocalConfig needs the config path it loads.
		/// </summary>
		private void FormMain_Load(object sender, System.EventArgs e)
		{
			try
			{
				Logon();
				// A cancelled or failed logon has closed the form.
				if (this.IsDisposed)
				{
					return;
				}
				LoadLocalConfig();
				MasterMessageCheck();
				// MasterMessageCheck closes the form when the licence or initialisation is
				// refused, so this check skips the load in that case.
				if (!this.IsDisposed)
				{
					Init();
				}
			}
			catch (Exception ex)
			{
				// The form is not left open half-initialised: the error is shown and it closes.
				Logger.WriteErrorLog(errorPath, ex);
				Utils.ShowMessageBox("TormeVex could not be started: " + ex.Message);
				this.Close();
			}
		}


		private void gettingStartedManualToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// The path comes from the local settings file, so it may have been changed through
			// Properties after it was first created.
			if (File.Exists(sip2Config.GettingStartedPath))
			{
				ShowHelpDocument(sip2Config.GettingStartedPath);
			}
			else
			{
				MessageBox.Show("The file " + sip2Config.GettingStartedPath + " could not be found", APPNAME);
			}
		}

		private void helpToolStripMenuItem1_Click(object sender, System.EventArgs e)
		{
			// Show context sensitive help
			string fullPath = System.Windows.Forms.Application.StartupPath + HELPFILE ;
			if (File.Exists(fullPath))
			{
				// Opens the help file at its default page, unlike F1, which opens a specific
				// topic.
				Help.ShowHelp(this, fullPath);
			}
			else
			{
				MessageBox.Show("Help is not available: " + HELPFILE.Replace ("\\","")+ " could not be found in the application folder");
			}
		}

		private void procedureManualToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if (File.Exists(sip2Config.ProcedureManualPath))
			{
				ShowHelpDocument(sip2Config.ProcedureManualPath);
			}
			else
			{
				MessageBox.Show("The file " + sip2Config.ProcedureManualPath + " could not be found", APPNAME);
			}
		}

		private void instancesToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// Answering No keeps the pending edit and skips the instance dialog.
			if (editPending)
			{
				DialogResult res = Utils.YesNoMessageBox("Cancel the edit without saving changes?");
				if (res == DialogResult.Yes)
				{
					OnCancelEdit() ;
					DoInstance();
				}
			}
			else
			{
				DoInstance();
			}
		}

		private void propertiesToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// Unlike the other dialogs, this runs without checking for a pending edit;
			// DoProperties neither reloads the grid nor touches the edit fields.
			DoProperties();
		}

		private void licenceToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// Stays true unless the user chooses to keep a pending edit, in which case the licence
			// steps below are skipped.
			bool isOK = true ;
			// Declining to cancel a pending edit skips the licence dialog and keeps the edit.
			if (editPending)
			{
				DialogResult res = Utils.YesNoMessageBox("Cancel the edit without saving changes?");
				if (res == DialogResult.Yes)
				{
					OnCancelEdit() ;
				}
				else
				{
					isOK = false;
				}
			}
			if (isOK)
			{
				StringBuilder strBuild ;
				if (EnterLicence())
				{
					sipLicence.GetLicence();
					textBoxLicence.Text = sipLicence.LicenceLevel;
					strBuild = new StringBuilder();
					strBuild.Append("The Licence code was updated successfully and the maximum number of listeners that can be configured is " + sipLicence.LicenceLevel + ".\n\n") ;
				}
				else
				{
					// The licence is re-read even when the dialog was cancelled so the displayed
					// maximum always matches what is stored.
					sipLicence.GetLicence();
					textBoxLicence.Text = sipLicence.LicenceLevel;
					strBuild = new StringBuilder();
					strBuild.Append("The Licence code was NOT updated and the maximum number of listeners that can be configured is " + sipLicence.LicenceLevel + ".\n\n") ;
				}
				Utils.ShowMessageBox(strBuild.ToString());
				// Reloading recalculates whether New is allowed against the possibly changed licence
				// level.
				Init();
			}
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer's components container is released only during explicit disposal, not
			// during finalisation.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.propertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.instancesMenuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.instancesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.convertDIYToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.licenceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.gettingStartedManualToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.procedureManualToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.dataGridListeners = new System.Windows.Forms.DataGridView();
			this.ListenerId = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.InstanceId = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Description = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.IPAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.User = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.StatsLocCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.label1 = new System.Windows.Forms.Label();
			this.buttonNew = new System.Windows.Forms.Button();
			this.buttonEdit = new System.Windows.Forms.Button();
			this.buttonDelete = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.checkBoxIPAddress = new System.Windows.Forms.CheckBox();
			this.textBoxClientAddress = new System.Windows.Forms.TextBox();
			this.comboBoxStatsLocCode = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.comboBoxUserName = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.buttonCancelEdit = new System.Windows.Forms.Button();
			this.buttonApply = new System.Windows.Forms.Button();
			this.comboBoxInstance = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.textBoxLicence = new System.Windows.Forms.TextBox();
			this.menuStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridListeners)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.instancesMenuToolStripMenuItem,
            this.helpToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(633, 24);
			this.menuStrip1.TabIndex = 0;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.propertiesToolStripMenuItem,
            this.exitToolStripMenuItem});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
			this.fileToolStripMenuItem.Text = "File";
			// 
			// propertiesToolStripMenuItem
			// 
			this.propertiesToolStripMenuItem.Name = "propertiesToolStripMenuItem";
			this.propertiesToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
			this.propertiesToolStripMenuItem.Text = "Properties...";
			this.propertiesToolStripMenuItem.Click += new System.EventHandler(this.propertiesToolStripMenuItem_Click);
			// 
			// exitToolStripMenuItem
			// 
			this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			this.exitToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
			this.exitToolStripMenuItem.Text = "Exit";
			this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
			// 
			// instancesMenuToolStripMenuItem
			// 
			this.instancesMenuToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.instancesToolStripMenuItem,
            this.convertDIYToolStripMenuItem,
            this.licenceToolStripMenuItem});
			this.instancesMenuToolStripMenuItem.Name = "instancesMenuToolStripMenuItem";
			this.instancesMenuToolStripMenuItem.Size = new System.Drawing.Size(68, 20);
			this.instancesMenuToolStripMenuItem.Text = "Instances";
			// 
			// instancesToolStripMenuItem
			// 
			this.instancesToolStripMenuItem.Name = "instancesToolStripMenuItem";
			this.instancesToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
			this.instancesToolStripMenuItem.Text = "Instances";
			this.instancesToolStripMenuItem.Click += new System.EventHandler(this.instancesToolStripMenuItem_Click);
			// 
			// convertDIYToolStripMenuItem
			// 
			this.convertDIYToolStripMenuItem.Name = "convertDIYToolStripMenuItem";
			this.convertDIYToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
			this.convertDIYToolStripMenuItem.Text = "Convert DIY";
			this.convertDIYToolStripMenuItem.Click += new System.EventHandler(this.convertDIYToolStripMenuItem_Click);
			// 
			// licenceToolStripMenuItem
			// 
			this.licenceToolStripMenuItem.Name = "licenceToolStripMenuItem";
			this.licenceToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
			this.licenceToolStripMenuItem.Text = "Enter Licence code";
			this.licenceToolStripMenuItem.Click += new System.EventHandler(this.licenceToolStripMenuItem_Click);
			// 
			// helpToolStripMenuItem
			// 
			this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.gettingStartedManualToolStripMenuItem,
            this.procedureManualToolStripMenuItem,
            this.helpToolStripMenuItem1,
            this.aboutToolStripMenuItem});
			this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
			this.helpToolStripMenuItem.Text = "Help";
			// 
			// gettingStartedManualToolStripMenuItem
			// 
			this.gettingStartedManualToolStripMenuItem.Name = "gettingStartedManualToolStripMenuItem";
			this.gettingStartedManualToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
			this.gettingStartedManualToolStripMenuItem.Text = "Getting Started Manual";
			this.gettingStartedManualToolStripMenuItem.Click += new System.EventHandler(this.gettingStartedManualToolStripMenuItem_Click);
			// 
			// procedureManualToolStripMenuItem
			// 
			this.procedureManualToolStripMenuItem.Name = "procedureManualToolStripMenuItem";
			this.procedureManualToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
			this.procedureManualToolStripMenuItem.Text = "Procedure Manual";
			this.procedureManualToolStripMenuItem.Click += new System.EventHandler(this.procedureManualToolStripMenuItem_Click);
			// 
			// helpToolStripMenuItem1
			// 
			this.helpToolStripMenuItem1.Name = "helpToolStripMenuItem1";
			this.helpToolStripMenuItem1.Size = new System.Drawing.Size(196, 22);
			this.helpToolStripMenuItem1.Text = "Help";
			this.helpToolStripMenuItem1.Click += new System.EventHandler(this.helpToolStripMenuItem1_Click);
			// 
			// aboutToolStripMenuItem
			// 
			this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
			this.aboutToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
			this.aboutToolStripMenuItem.Text = "About";
			this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
			// 
			// dataGridListeners
			// 
			this.dataGridListeners.AllowUserToAddRows = false;
			this.dataGridListeners.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridListeners.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ListenerId,
            this.InstanceId,
            this.Description,
            this.IPAddress,
            this.User,
            this.StatsLocCode});
			this.dataGridListeners.Location = new System.Drawing.Point(12, 59);
			this.dataGridListeners.MultiSelect = false;
			this.dataGridListeners.Name = "dataGridListeners";
			this.dataGridListeners.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridListeners.Size = new System.Drawing.Size(609, 150);
			this.dataGridListeners.TabIndex = 1;
			this.dataGridListeners.CellContentDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridListeners_CellContentDoubleClick);
			this.dataGridListeners.RowHeaderMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridListeners_RowHeaderMouseDoubleClick);
			// 
			// ListenerId
			// 
			this.ListenerId.HeaderText = "ListenerId";
			this.ListenerId.Name = "ListenerId";
			this.ListenerId.ReadOnly = true;
			this.ListenerId.Visible = false;
			// 
			// InstanceId
			// 
			this.InstanceId.HeaderText = "InstanceId";
			this.InstanceId.Name = "InstanceId";
			this.InstanceId.ReadOnly = true;
			this.InstanceId.Visible = false;
			// 
			// Description
			// 
			this.Description.HeaderText = "Instance";
			this.Description.Name = "Description";
			this.Description.ReadOnly = true;
			// 
			// IPAddress
			// 
			this.IPAddress.HeaderText = "IPAddress / Host Name";
			this.IPAddress.Name = "IPAddress";
			this.IPAddress.ReadOnly = true;
			// 
			// User
			// 
			this.User.HeaderText = "User";
			this.User.Name = "User";
			this.User.ReadOnly = true;
			// 
			// StatsLocCode
			// 
			this.StatsLocCode.HeaderText = "Location for Statistics";
			this.StatsLocCode.Name = "StatsLocCode";
			this.StatsLocCode.ReadOnly = true;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(13, 40);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(49, 13);
			this.label1.TabIndex = 2;
			this.label1.Text = "Listeners";
			// 
			// buttonNew
			// 
			this.buttonNew.Location = new System.Drawing.Point(16, 216);
			this.buttonNew.Name = "buttonNew";
			this.buttonNew.Size = new System.Drawing.Size(75, 23);
			this.buttonNew.TabIndex = 3;
			this.buttonNew.Text = "New";
			this.buttonNew.UseVisualStyleBackColor = true;
			this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
			// 
			// buttonEdit
			// 
			this.buttonEdit.Location = new System.Drawing.Point(97, 216);
			this.buttonEdit.Name = "buttonEdit";
			this.buttonEdit.Size = new System.Drawing.Size(75, 23);
			this.buttonEdit.TabIndex = 4;
			this.buttonEdit.Text = "Edit";
			this.buttonEdit.UseVisualStyleBackColor = true;
			this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
			// 
			// buttonDelete
			// 
			this.buttonDelete.Location = new System.Drawing.Point(546, 216);
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.Size = new System.Drawing.Size(75, 23);
			this.buttonDelete.TabIndex = 5;
			this.buttonDelete.Text = "Delete";
			this.buttonDelete.UseVisualStyleBackColor = true;
			this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.groupBox2);
			this.groupBox1.Controls.Add(this.comboBoxStatsLocCode);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.comboBoxUserName);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.buttonCancelEdit);
			this.groupBox1.Controls.Add(this.buttonApply);
			this.groupBox1.Controls.Add(this.comboBoxInstance);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Location = new System.Drawing.Point(16, 255);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(605, 191);
			this.groupBox1.TabIndex = 6;
			this.groupBox1.TabStop = false;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.checkBoxIPAddress);
			this.groupBox2.Controls.Add(this.textBoxClientAddress);
			this.groupBox2.Location = new System.Drawing.Point(14, 53);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(362, 69);
			this.groupBox2.TabIndex = 10;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Client Address - IP Address or Host Name";
			// 
			// checkBoxIPAddress
			// 
			this.checkBoxIPAddress.AutoSize = true;
			this.checkBoxIPAddress.Location = new System.Drawing.Point(6, 32);
			this.checkBoxIPAddress.Name = "checkBoxIPAddress";
			this.checkBoxIPAddress.Size = new System.Drawing.Size(77, 17);
			this.checkBoxIPAddress.TabIndex = 7;
			this.checkBoxIPAddress.Text = "IP Address";
			this.checkBoxIPAddress.UseVisualStyleBackColor = true;
			// 
			// textBoxClientAddress
			// 
			this.textBoxClientAddress.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
			this.textBoxClientAddress.Location = new System.Drawing.Point(95, 29);
			this.textBoxClientAddress.Name = "textBoxClientAddress";
			this.textBoxClientAddress.Size = new System.Drawing.Size(249, 20);
			this.textBoxClientAddress.TabIndex = 6;
			// 
			// comboBoxStatsLocCode
			// 
			this.comboBoxStatsLocCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxStatsLocCode.FormattingEnabled = true;
			this.comboBoxStatsLocCode.Location = new System.Drawing.Point(109, 156);
			this.comboBoxStatsLocCode.Name = "comboBoxStatsLocCode";
			this.comboBoxStatsLocCode.Size = new System.Drawing.Size(249, 21);
			this.comboBoxStatsLocCode.TabIndex = 9;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(10, 160);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(90, 13);
			this.label5.TabIndex = 8;
			this.label5.Text = "Location for Stats";
			// 
			// comboBoxUserName
			// 
			this.comboBoxUserName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxUserName.FormattingEnabled = true;
			this.comboBoxUserName.Location = new System.Drawing.Point(109, 128);
			this.comboBoxUserName.Name = "comboBoxUserName";
			this.comboBoxUserName.Size = new System.Drawing.Size(249, 21);
			this.comboBoxUserName.TabIndex = 7;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(10, 132);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(60, 13);
			this.label4.TabIndex = 6;
			this.label4.Text = "User Name";
			// 
			// buttonCancelEdit
			// 
			this.buttonCancelEdit.Location = new System.Drawing.Point(524, 44);
			this.buttonCancelEdit.Name = "buttonCancelEdit";
			this.buttonCancelEdit.Size = new System.Drawing.Size(75, 23);
			this.buttonCancelEdit.TabIndex = 5;
			this.buttonCancelEdit.Text = "Cancel Edit";
			this.buttonCancelEdit.UseVisualStyleBackColor = true;
			this.buttonCancelEdit.Click += new System.EventHandler(this.buttonCancelEdit_Click);
			// 
			// buttonApply
			// 
			this.buttonApply.Location = new System.Drawing.Point(524, 15);
			this.buttonApply.Name = "buttonApply";
			this.buttonApply.Size = new System.Drawing.Size(75, 23);
			this.buttonApply.TabIndex = 4;
			this.buttonApply.Text = "Apply";
			this.buttonApply.UseVisualStyleBackColor = true;
			this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
			// 
			// comboBoxInstance
			// 
			this.comboBoxInstance.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxInstance.FormattingEnabled = true;
			this.comboBoxInstance.Location = new System.Drawing.Point(109, 16);
			this.comboBoxInstance.Name = "comboBoxInstance";
			this.comboBoxInstance.Size = new System.Drawing.Size(249, 21);
			this.comboBoxInstance.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(10, 20);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(48, 13);
			this.label2.TabIndex = 0;
			this.label2.Text = "Instance";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(462, 30);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(99, 13);
			this.label3.TabIndex = 7;
			this.label3.Text = "Maximum Listeners ";
			// 
			// textBoxLicence
			// 
			this.textBoxLicence.Location = new System.Drawing.Point(567, 27);
			this.textBoxLicence.Name = "textBoxLicence";
			this.textBoxLicence.ReadOnly = true;
			this.textBoxLicence.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.textBoxLicence.Size = new System.Drawing.Size(54, 20);
			this.textBoxLicence.TabIndex = 8;
			this.textBoxLicence.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// FormMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(633, 459);
			this.Controls.Add(this.textBoxLicence);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.buttonDelete);
			this.Controls.Add(this.buttonEdit);
			this.Controls.Add(this.buttonNew);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.dataGridListeners);
			this.Controls.Add(this.menuStrip1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "FormMain";
			this.Text = APPNAME;
			this.Load += new System.EventHandler(this.FormMain_Load);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FormMain_KeyUp);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridListeners)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

	}
}
