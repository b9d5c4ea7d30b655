using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TormeVex.Tests
{
	/// <summary>
	/// Answers the dialogs a call opens, as a user would: each answer gets the next modal form
	/// that shows, in order, and presses its buttons.
	/// </summary>
	internal static class Ui
	{
		public static List<string> Run(Action action, params Action<Form>[] answers)
		{
			List<string> seen = new List<string>();
			HashSet<Form> answered = new HashSet<Form>();
			int next = 0;
			Exception failure = null;
			Timer timer = new Timer { Interval = 50 };
			timer.Tick += (s, e) =>
			{
				Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && !answered.Contains(f));
				if (top == null)
				{
					return;
				}
				answered.Add(top);
				seen.Add(top.GetType().Name + ": " + Text(top));
				if (next < answers.Length)
				{
					// Answered outside the Tick: Mono does not raise a timer's Tick again while it
					// runs, so a dialog that the answer opens (a refusal message) was never answered.
					Action<Form> answer = answers[next++];
					top.BeginInvoke((Action)(() =>
					{
						try
						{
							answer(top);
						}
						catch (Exception ex)
						{
							// Lost in the dialog's loop under Mono, and the dialog stayed open: the
							// test hung. Kept for Run to throw, and the dialog closed.
							failure = failure ?? ex;
							top.DialogResult = DialogResult.Cancel;
							top.Close();
						}
					}));
				}
				else
				{
					top.DialogResult = DialogResult.Cancel;
					top.Close();
				}
			};
			timer.Start();
			try
			{
				action();
			}
			finally
			{
				timer.Stop();
				timer.Dispose();
			}
			if (failure != null)
			{
				ExceptionDispatchInfo.Capture(failure).Throw();
			}
			Assert.True(next == answers.Length, "dialogs answered " + next + " of " + answers.Length + ": " + string.Join(" | ", seen));
			return seen;
		}

		/// <summary>Presses the button whose text is given, ignoring '&amp;'.</summary>
		public static Action<Form> Press(string text)
		{
			return form => Button(form, text).PerformClick();
		}

		public static Button Button(Control parent, string text)
		{
			foreach (Control c in All(parent))
			{
				if (c is Button && c.Text.Replace("&", "").Equals(text, StringComparison.OrdinalIgnoreCase))
				{
					return (Button)c;
				}
			}
			throw new InvalidOperationException("No button '" + text + "' on " + parent.GetType().Name);
		}

		public static T Find<T>(Control parent, string name) where T : Control
		{
			return (T)parent.Controls.Find(name, true).First();
		}

		/// <summary>The form's caption and, for a message box, its message.</summary>
		public static string Text(Form form)
		{
			FieldInfo field = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
			return form.Text + (field == null ? "" : " " + field.GetValue(form));
		}

		private static IEnumerable<Control> All(Control parent)
		{
			foreach (Control c in parent.Controls)
			{
				yield return c;
				foreach (Control child in All(c))
				{
					yield return child;
				}
			}
		}

		#region reflection
		public static object Call(object target, string method, params object[] args)
		{
			MethodInfo mi = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
				.First(m => m.Name == method && m.GetParameters().Length == args.Length);
			try
			{
				return mi.Invoke(target, args);
			}
			catch (TargetInvocationException ex)
			{
				throw ex.InnerException;
			}
		}

		public static T Get<T>(object target, string field)
		{
			return (T)FieldOf(target.GetType(), field).GetValue(target);
		}

		public static void Set(object target, string field, object value)
		{
			FieldOf(target.GetType(), field).SetValue(target, value);
		}

		private static FieldInfo FieldOf(Type type, string field)
		{
			for (Type t = type; t != null; t = t.BaseType)
			{
				FieldInfo fi = t.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
				if (fi != null)
				{
					return fi;
				}
			}
			throw new MissingFieldException(type.Name, field);
		}
		#endregion

		private static readonly string[] DATAFILES = { "VendorsConversion.xml", "DIYParametersConversion.xml", "MasterFieldTypes.xml", "DIYVendorDIYType.xml" };

		/// <summary>
		/// The forms read their data files from Application.StartupPath, which under the test host
		/// is the host's folder, not the test's: they are copied there, and those that were not
		/// there are given back, to be removed after the test.
		/// </summary>
		public static List<string> PlaceDataFiles()
		{
			List<string> added = new List<string>();
			foreach (string file in DATAFILES)
			{
				string source = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file));
				string target = Path.GetFullPath(Path.Combine(Application.StartupPath, file));
				if (!source.Equals(target))
				{
					if (!File.Exists(target))
					{
						added.Add(target);
					}
					File.Copy(source, target, true);
				}
			}
			return added;
		}

		/// <summary>Each row of the query on the database as its columns joined by '|'.</summary>
		public static List<string> Rows(string db, string sql, params object[] args)
		{
			List<string> rows = new List<string>();
			using (SqliteConnection conn = new SqliteConnection(db))
			{
				conn.Open();
				using (SqliteCommand cmd = new SqliteCommand(sql, conn))
				{
					for (int i = 0; i < args.Length; i++)
					{
						cmd.Parameters.AddWithValue("@p" + i, args[i]);
					}
					using (IDataReader reader = cmd.ExecuteReader())
					{
						while (reader.Read())
						{
							object[] values = new object[reader.FieldCount];
							reader.GetValues(values);
							rows.Add(string.Join("|", values.Select(v => Convert.ToString(v))));
						}
					}
				}
			}
			return rows;
		}

		/// <summary>A fresh database file built from the stand-in script on first use.</summary>
		public static string NewDatabase()
		{
			return "Data Source=" + Path.Combine(Path.GetTempPath(), "tv-" + Guid.NewGuid().ToString("N") + ".db");
		}
	}
	/// <summary>
	/// A dialog that stays open would hang the run: after the bound every open dialog is
	/// cancelled, and Dispose fails the test.
	/// </summary>
	internal sealed class Watchdog : IDisposable
	{
		private readonly Timer timer;
		private readonly List<string> leftOpen = new List<string>();

		public Watchdog(int interval)
		{
			timer = new Timer { Interval = interval };
			timer.Tick += (s, e) =>
			{
				foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
				{
					leftOpen.Add(Ui.Text(form));
					form.DialogResult = DialogResult.Cancel;
					form.Close();
				}
			};
			timer.Start();
		}

		public void Dispose()
		{
			timer.Dispose();
			Assert.True(leftOpen.Count == 0, "dialogs left open: " + string.Join(" | ", leftOpen));
		}
	}
}
