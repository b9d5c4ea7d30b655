// Stand-in for the maker's configuration library (Talratix.Configuration), which cannot be had.
// Reads TalratixConfig.xml from the program's folder: the database prefixes of this machine, the
// database file of each prefix and database, and the user name the sign-in offers first.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Talratix.Configuration
{
	/// <summary>
	/// The databases a prefix names in TalratixConfig.xml.
	/// </summary>
	public enum TalratixDatabase
	{
		Amsys,
		CIRC
	}

	/// <summary>
	/// The machine's Talratix configuration, read from TalratixConfig.xml beside the program:
	/// <code>
	/// &lt;TalratixConfig DefaultUserName="..." DefaultLocation="..."&gt;
	///   &lt;Prefix Name="LIB" Amsys="amsys.db" CIRC="circ.db" /&gt;
	/// &lt;/TalratixConfig&gt;
	/// </code>
	/// Relative database file names are taken from the configuration file's folder.
	/// </summary>
	public class Config
	{
		private const string CONFIGFILENAME = "TalratixConfig.xml";

		private string appName;
		private string configPath;
		private List<string> prefixes;
		private Dictionary<string, string> databaseFiles;

		#region constructors
		/// <param name="appName">The name of the program that reads the configuration.</param>
		public Config(string appName)
		{
			this.appName = appName;
			this.configPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, CONFIGFILENAME);
			this.prefixes = new List<string>();
			this.databaseFiles = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			this.DefaultUserName = string.Empty;
			this.DefaultLocation = string.Empty;
		}
		#endregion

		#region properties
		/// <summary>
		/// The name of the program that reads the configuration.
		/// </summary>
		public string AppName
		{
			get { return appName; }
		}

		/// <summary>
		/// The full path of TalratixConfig.xml in the program's folder.
		/// </summary>
		public string ConfigPath
		{
			get { return configPath; }
		}

		/// <summary>
		/// The database prefixes of this machine, in the order of the file.
		/// </summary>
		public List<string> Prefixes
		{
			get { return prefixes; }
		}

		/// <summary>
		/// The user name the sign-in offers first; empty when the file names none.
		/// </summary>
		public string DefaultUserName { get; private set; }

		/// <summary>
		/// The location code offered first after sign-in; empty when the file names none.
		/// </summary>
		public string DefaultLocation { get; private set; }
		#endregion

		#region public methods
		/// <summary>
		/// Reads TalratixConfig.xml. Returns false when the file does not exist.
		/// </summary>
		public bool Load()
		{
			if (!File.Exists(configPath))
			{
				return false;
			}

			XmlDocument document = new XmlDocument();
			document.Load(configPath);
			XmlElement root = document.DocumentElement;

			prefixes.Clear();
			databaseFiles.Clear();
			DefaultUserName = root.GetAttribute("DefaultUserName");
			DefaultLocation = root.GetAttribute("DefaultLocation");

			string folder = Path.GetDirectoryName(configPath);
			foreach (XmlElement prefix in root.GetElementsByTagName("Prefix"))
			{
				string name = prefix.GetAttribute("Name");
				prefixes.Add(name);
				foreach (TalratixDatabase database in Enum.GetValues(typeof(TalratixDatabase)))
				{
					string file = prefix.GetAttribute(database.ToString());
					if (file.Length > 0)
					{
						databaseFiles[Key(name, database)] = Path.GetFullPath(Path.Combine(folder, file));
					}
				}
			}
			return true;
		}

		/// <summary>
		/// The connection string of one database of a prefix: "Data Source=&lt;full path of its file&gt;".
		/// </summary>
		public string GetConnectString(string prefix, TalratixDatabase database)
		{
			string file;
			if (prefix == null || !databaseFiles.TryGetValue(Key(prefix, database), out file))
			{
				throw new ApplicationException("TalratixConfig.xml names no " + database + " database for the prefix '" + prefix + "'");
			}
			return "Data Source=" + file;
		}
		#endregion

		#region private methods
		private static string Key(string prefix, TalratixDatabase database)
		{
			return prefix + "|" + database;
		}
		#endregion
	}
}
