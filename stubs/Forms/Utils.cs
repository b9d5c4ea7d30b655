// Stand-in for the maker's forms library (Talratix.Forms), which cannot be had: message boxes and
// the checks of a client address typed as an IP address or a host name.
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;

namespace Talratix.Forms
{
	public static class Utils
	{
		#region message boxes
		public static void ShowMessageBox(string message)
		{
			MessageBox.Show(message);
		}

		public static DialogResult YesNoMessageBox(string message)
		{
			return MessageBox.Show(message, string.Empty, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
		}

		public static DialogResult YesNoCancelMessageBox(string message)
		{
			return MessageBox.Show(message, string.Empty, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
		}
		#endregion

		#region address checks
		/// <summary>
		/// True when the text is an IPv4 address of four decimal parts (0-255) or an IPv6 address.
		/// ipAddress gets the address in its normal form ("010.1.1.1" gives "10.1.1.1"); message
		/// gets the reason when the text is refused.
		/// </summary>
		public static bool IsValidIPAddress(string text, out string ipAddress, out string message)
		{
			ipAddress = string.Empty;
			message = string.Empty;
			string address = (text ?? string.Empty).Trim();

			if (address.Contains(":"))
			{
				IPAddress ipv6;
				if (IPAddress.TryParse(address, out ipv6) && ipv6.AddressFamily == AddressFamily.InterNetworkV6)
				{
					ipAddress = ipv6.ToString();
					return true;
				}
			}
			else
			{
				string[] parts = address.Split('.');
				byte[] bytes = new byte[4];
				bool valid = parts.Length == 4;
				for (int index = 0; valid && index < 4; index++)
				{
					valid = parts[index].Length > 0
						&& byte.TryParse(parts[index], NumberStyles.None, CultureInfo.InvariantCulture, out bytes[index]);
				}
				if (valid)
				{
					ipAddress = new IPAddress(bytes).ToString();
					return true;
				}
			}

			message = "'" + address + "' is not a valid IP address";
			return false;
		}

		/// <summary>
		/// True when the host name resolves through DNS (or the hosts file). domainSuffix gets
		/// the domain of the resolved name: "branch.local" when "kiosk1" resolves to
		/// "kiosk1.branch.local", empty when the resolved name has no domain. message gets the
		/// reason when the name is refused.
		/// </summary>
		public static bool IsValidHostName(string text, out string domainSuffix, out string message)
		{
			domainSuffix = string.Empty;
			message = string.Empty;
			string name = (text ?? string.Empty).Trim();

			if (name.Length == 0)
			{
				message = "A Host Name must be entered";
				return false;
			}

			IPHostEntry entry;
			try
			{
				entry = Dns.GetHostEntry(name);
			}
			catch (SocketException)
			{
				message = "The Host Name '" + name + "' could not be found";
				return false;
			}
			catch (ArgumentException)
			{
				message = "'" + name + "' is not a valid Host Name";
				return false;
			}

			string hostName = entry.HostName ?? string.Empty;
			if (hostName.StartsWith(name + ".", StringComparison.OrdinalIgnoreCase))
			{
				domainSuffix = hostName.Substring(name.Length + 1);
			}
			else if (hostName.IndexOf('.') > 0)
			{
				domainSuffix = hostName.Substring(hostName.IndexOf('.') + 1);
			}
			return true;
		}
		#endregion

		#region help
		/// <summary>
		/// F1 help of the sign-in dialogs: helpFile is a name with a leading backslash in the
		/// program's folder.
		/// </summary>
		internal static void ShowHelp(Control parent, string helpFile, string helpTopic)
		{
			string path = Application.StartupPath + helpFile;
			if (File.Exists(path))
			{
				Help.ShowHelp(parent, path, HelpNavigator.Topic, helpTopic);
			}
			else
			{
				MessageBox.Show("Help is not available: " + (helpFile ?? string.Empty).Replace("\\", "") + " could not be found in the application folder");
			}
		}
		#endregion
	}
}
