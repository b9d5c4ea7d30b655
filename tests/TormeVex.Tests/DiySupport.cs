using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Talratix.Business;
using Talratix.DIYParamsToSIP2;
using Xunit;

namespace TormeVex.Tests
{
	/// <summary>
	/// FormDIY on a temporary database, opened as FormMain.DoConvertDIY opens it, its dialogs
	/// answered, and the rows it writes read back as text.
	/// </summary>
	public abstract class DiySupport : IDisposable
	{
		private readonly List<string> copied = Ui.PlaceDataFiles();
		private readonly List<Form> forms = new List<Form>();

		protected DiySupport()
		{
			Db = Ui.NewDatabase();
		}

		public void Dispose()
		{
			foreach (Form form in forms)
			{
				form.Dispose();
			}
			foreach (string file in copied)
			{
				File.Delete(file);
			}
		}

		/// <summary>The test's database, both FormMain's Amsys and CIRC.</summary>
		protected string Db { get; }

		/// <summary>FormDIY with FormMain's arguments, disposed after the test.</summary>
		protected FormDIY NewForm()
		{
			FormDIY form = new FormDIY("MAIN", Db, Db, Application.StartupPath + "\\SIP2Help.chm", "html\\ConvertDIY.html",
				Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TalratixConfig.xml"));
			forms.Add(form);
			return form;
		}

		/// <summary>FormDIY after its Load, as when it opens, working on DIY parameter set paramSet.</summary>
		protected FormDIY Loaded(int paramSet)
		{
			FormDIY form = NewForm();
			Ui.Call(form, "FormDIY_Load", form, EventArgs.Empty);
			Ui.Set(form, "paramSetNo", paramSet);
			return form;
		}

		/// <summary>Stores one DIY flag row.</summary>
		protected void Flag(int paramSet, string type, int id, string proceed, string message)
		{
			DiyParameters flag = new DiyParameters();
			flag.ConnectionString = Db;
			flag.AddNew();
			flag.ParameterSet = paramSet;
			flag.Type = type;
			flag.Id = id;
			flag.Proceed = proceed;
			flag.Message = message;
			flag.Save();
			flag.Commit();
		}

		/// <summary>Each row of the query as its columns joined by '|'.</summary>
		protected List<string> Rows(string sql, params object[] args)
		{
			return Ui.Rows(Db, sql, args);
		}

		/// <summary>
		/// Shows the form as FormMain does and gives its result; the form is closed if it is still
		/// open after a minute, so a run that hangs fails instead of blocking.
		/// </summary>
		protected static DialogResult ShowDialog(Form form)
		{
			using (System.Windows.Forms.Timer deadline = new System.Windows.Forms.Timer { Interval = 60000 })
			{
				deadline.Tick += (s, e) => form.Close();
				deadline.Start();
				return form.ShowDialog();
			}
		}

		/// <summary>
		/// Ticks "Convert from DIY parameters", picks the vendor (the set stays the first, as the
		/// form selects it) and presses Run; then Exit when exit is set.
		/// </summary>
		protected static Action<Form> ConvertFrom(string vendor, bool exit)
		{
			return form =>
			{
				Ui.Find<CheckBox>(form, "checkBoxDIYConvert").Checked = true;
				ComboBox combo = Ui.Find<ComboBox>(form, "comboBoxVendor");
				combo.SelectedIndex = combo.FindStringExact(vendor);
				Ui.Button(form, "Run").PerformClick();
				if (exit)
				{
					Ui.Button(form, "Exit").PerformClick();
				}
			};
		}

		/// <summary>
		/// Presses OK on the message the worker thread shows at its end (on that thread), then has
		/// the form wait for the worker to end, pumping messages, and press Exit.
		/// </summary>
		protected static Action<Form> Finished(Form form)
		{
			return box =>
			{
				box.Invoke((Action)(() => Ui.Button(box, "OK").PerformClick()));
				form.BeginInvoke((Action)(() =>
				{
					Thread worker = Ui.Get<Thread>(form, "workerThread");
					DateTime end = DateTime.Now.AddSeconds(30);
					while (!worker.Join(20) && DateTime.Now < end)
					{
						Application.DoEvents();
					}
					Ui.Button(form, "Exit").PerformClick();
				}));
			};
		}
	}
}
