using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Talratix.Business;
using Talratix.DIYParamsToSIP2;
using Talratix.Forms;
using Talratix.SIP2.Parameters;
using Xunit;

namespace TormeVex.Tests
{
	/// <summary>
	/// The instance editors on a fresh database: FormInstance opened as FormMain.DoInstance opens
	/// it (both connection strings on the one file), the master messages built by FormDIY's own
	/// code, rows arranged through the entities, and the stored rows read back as text.
	/// </summary>
	public abstract class InstanceSupport : IDisposable
	{
		protected const string LOCATION = "MAIN";

		private readonly List<string> copied = Ui.PlaceDataFiles();
		private readonly Watchdog watchdog = new Watchdog(30000);

		protected InstanceSupport()
		{
			Db = Ui.NewDatabase();
			ErrorPath = Path.Combine(Path.GetTempPath(), "tv-instance-tests.xml");
			// The data layer builds the file from the stand-in script on its first connection.
			new Sip2Instances { ConnectionString = Db }.Query.Load();
		}

		public void Dispose()
		{
			foreach (string file in copied)
			{
				File.Delete(file);
			}
			File.Delete(Db.Substring("Data Source=".Length));
			watchdog.Dispose();
		}

		/// <summary>"Data Source=..." of this test's database.</summary>
		protected string Db { get; }

		protected string ErrorPath { get; }

		/// <summary>
		/// Opens FormInstance modally as FormMain.DoInstance does and answers what shows, in order:
		/// the first answer gets FormInstance itself.
		/// </summary>
		protected List<string> Instances(params Action<Form>[] answers)
		{
			using (FormInstance form = new FormInstance(LOCATION, Db, Db, ErrorPath))
			{
				return Ui.Run(() => form.ShowDialog(), answers);
			}
		}

		/// <summary>
		/// The master messages and fields, built by FormDIY's own BuildSIP2Master; with a vendor,
		/// DIY parameter set 1 is then converted by its BuildSIP2Vendors into a new instance.
		/// </summary>
		protected void BuildMasters(string vendor = null)
		{
			using (FormDIY diy = new FormDIY(LOCATION, Db, Db, Application.StartupPath + "\\SIP2Help.chm", "html\\ConvertDIY.html", ErrorPath))
			{
				Ui.Call(diy, "FormDIY_Load", diy, EventArgs.Empty);
				Ui.Call(diy, "BuildSIP2Master");
				if (vendor != null)
				{
					Ui.Set(diy, "vendor", vendor);
					Assert.True((bool)Ui.Call(diy, "BuildSIP2Vendors"));
				}
			}
		}

		#region arranged rows
		protected int AddInstance(string description)
		{
			Sip2Instances instance = new Sip2Instances { ConnectionString = Db };
			instance.AddNew();
			instance.Description = description;
			instance.Save();
			instance.Commit();
			return instance.InstanceID.Value;
		}

		protected void AddListener(int instanceId)
		{
			Sip2Listener listener = new Sip2Listener { ConnectionString = Db };
			listener.AddNew();
			listener.InstanceID = instanceId;
			listener.ClientAddress = "10.0.0.1";
			listener.UserName = "SELFSERVICE";
			listener.StatsLocCode = LOCATION;
			listener.Save();
			listener.Commit();
		}

		/// <summary>A parameter of FFR type with one source and one target value; gives its id.</summary>
		protected int AddParameter(int instanceId, string description)
		{
			Sip2Parameters parameter = new Sip2Parameters { ConnectionString = Db };
			parameter.AddNew();
			parameter.InstanceID = instanceId;
			parameter.Description = description;
			parameter.MessageText = description;
			parameter.Type = (int)SIP2Parameter.ParameterType.FFR;
			parameter.SourceType = (int)SIP2Parameter.ParamSourceType.SetValue;
			parameter.SourceValueFlag = 0;
			parameter.OperatorType = (int)SIP2Parameter.ParamOperatorType.Equals;
			parameter.TargetType = (int)SIP2Parameter.ParamTargetType.Zero;
			parameter.Save();
			parameter.Commit();
			int id = parameter.ParameterID.Value;

			Sip2ParameterSources source = new Sip2ParameterSources { ConnectionString = Db };
			source.AddNew();
			source.InstanceID = instanceId;
			source.ParameterID = id;
			source.Sequence = 0;
			source.Value = "S";
			source.Save();
			source.Commit();

			Sip2ParameterTargets target = new Sip2ParameterTargets { ConnectionString = Db };
			target.AddNew();
			target.InstanceID = instanceId;
			target.ParameterID = id;
			target.Sequence = 0;
			target.Value = "T";
			target.Save();
			target.Commit();
			return id;
		}

		protected void AddMessage(int instanceId, int messageNumber)
		{
			Sip2InstanceMessages message = new Sip2InstanceMessages { ConnectionString = Db };
			message.AddNew();
			message.InstanceID = instanceId;
			message.MessageNumber = messageNumber;
			message.Save();
			message.Commit();
		}

		/// <summary>A field of a message, with one value at sequence 0.</summary>
		protected void AddField(int instanceId, int messageNumber, string field, SIP2InstanceField.FieldSourceType sourceType, string value)
		{
			Sip2InstanceFields fields = new Sip2InstanceFields { ConnectionString = Db };
			fields.AddNew();
			fields.InstanceID = instanceId;
			fields.MessageNumber = messageNumber;
			fields.MessageField = field;
			fields.MessageType = (int)sourceType;
			fields.Save();
			fields.Commit();

			Sip2InstanceValues values = new Sip2InstanceValues { ConnectionString = Db };
			values.AddNew();
			values.InstanceID = instanceId;
			values.MessageNumber = messageNumber;
			values.FieldName = field;
			values.FieldNameValueSequence = 0;
			values.Value = value;
			values.ValueType = 0;
			values.Save();
			values.Commit();
		}
		#endregion

		/// <summary>Each row of the query as its columns joined by '|'.</summary>
		protected List<string> Rows(string sql, params object[] args)
		{
			return Ui.Rows(Db, sql, args);
		}

		#region user actions
		/// <summary>Presses the visible button whose text is given, ignoring '&amp;'.</summary>
		protected static void Press(Form form, string text)
		{
			Button button = Buttons(form).FirstOrDefault(b => b.Visible && b.Text.Replace("&", "") == text);
			Assert.True(button != null, "no button '" + text + "' on " + form.GetType().Name);
			Assert.True(button.Enabled, "button '" + text + "' on " + form.GetType().Name + " is disabled");
			button.PerformClick();
		}

		private static IEnumerable<Button> Buttons(Control parent)
		{
			foreach (Control control in parent.Controls)
			{
				if (control is Button)
				{
					yield return (Button)control;
				}
				foreach (Button button in Buttons(control))
				{
					yield return button;
				}
			}
		}

		/// <summary>
		/// Clicks the middle of a cell of the grid row whose cell in column holds text, as the
		/// mouse does: at cellColumn, or the first visible cell when it is -1.
		/// </summary>
		protected static void Click(Form form, string grid, int column, string text, int cellColumn = -1)
		{
			DataGridView view = Ui.Find<DataGridView>(form, grid);
			DataGridViewRow row = view.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => Convert.ToString(r.Cells[column].Value) == text);
			Assert.True(row != null, "no row '" + text + "' in " + grid);
			if (cellColumn < 0)
			{
				cellColumn = row.Cells.Cast<DataGridViewCell>().First(c => c.Visible).ColumnIndex;
			}
			view.FirstDisplayedScrollingRowIndex = row.Index;
			Rectangle cell = view.GetCellDisplayRectangle(cellColumn, row.Index, false);
			MouseEventArgs mouse = new MouseEventArgs(MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0);
			Ui.Call(view, "OnMouseDown", mouse);
			Ui.Call(view, "OnMouseUp", mouse);
			Ui.Call(view, "OnMouseClick", mouse);
		}

		/// <summary>The texts of one column of a grid, top down.</summary>
		protected static List<string> Column(Form form, string grid, int column)
		{
			return Ui.Find<DataGridView>(form, grid).Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[column].Value)).ToList();
		}

		/// <summary>Picks the combo item shown as text.</summary>
		protected static void Pick(Form form, string combo, string text)
		{
			ComboBox box = Ui.Find<ComboBox>(form, combo);
			int index = box.FindStringExact(text);
			Assert.True(index >= 0, "no '" + text + "' in " + combo);
			box.SelectedIndex = index;
		}

		/// <summary>Picks the combo item that stands for the enum value.</summary>
		protected static void Choose(Form form, string combo, Enum value)
		{
			ComboBox box = Ui.Find<ComboBox>(form, combo);
			string code = Convert.ToInt32(value).ToString();
			int index = box.Items.Cast<ComboItem>().ToList().FindIndex(item => item.Value == code);
			Assert.True(index >= 0, "no " + value + " in " + combo);
			box.SelectedIndex = index;
		}

		protected static void Type(Form form, string control, string text)
		{
			Ui.Find<Control>(form, control).Text = text;
		}

		/// <summary>Lets the form's queued work run until the condition holds, for at most 10 s.</summary>
		protected static void WaitFor(Func<bool> condition)
		{
			Stopwatch watch = Stopwatch.StartNew();
			while (!condition() && watch.ElapsedMilliseconds < 10000)
			{
				Application.DoEvents();
			}
			Assert.True(condition(), "gave up waiting");
		}
		#endregion
	}
}
