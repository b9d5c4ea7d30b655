/*
 * Tests for the instance editors. Each test arranges rows through the base helpers or builds the
 * master messages with BuildMasters. It then drives FormInstance through Instances, giving one
 * answer per window in the order the windows appear, and reads the stored rows back with Rows. The
 * texts Instances returns follow that same order, so seen[1] belongs to the second window shown.
 * The tests in the rules region call the forms' private checks directly through Ui.Call. Tests
 * that overwrite conversion files in the startup folder restore them in finally, so later tests
 * see the shipped content.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Talratix.DIYParamsToSIP2;
using Talratix.SIP2.Parameters;
using Xunit;

namespace TormeVex.Tests
{
	/// <summary>
	/// The instances, new instances, instance messages, field values and
	/// parameters, from "Instances > Instances", then the rules they rest on.
	/// </summary>
	public class InstanceTests : InstanceSupport
	{
		#region jobs
		[Fact]
		public void InstancesAreListedRenamedAndDeleted()
		{
			int alpha = AddInstance("Alpha");
			AddInstance("Beta");
			// Alpha's listener is what later makes its deletion refused.
			AddListener(alpha);
			List<string> grid = null;

			List<string> seen = Instances(
				f =>
				{
					// Read before any edit, so the grid still shows both arranged instances in
					// order.
					grid = Column(f, "dataGridInstances", 1);
					Click(f, "dataGridInstances", 1, "Beta");
					Press(f, "Edit");
					// Renaming Beta to Alpha collides with the existing Alpha; the first
					// Ui.Press("OK") answers that refusal, and the second Apply with Gamma goes
					// through.
					Type(f, "textBoxDescription", "Alpha");
					Press(f, "Apply");
					Type(f, "textBoxDescription", "Gamma");
					Press(f, "Apply");
					// Alpha still has its listener, so deleting it shows a refusal, answered by
					// the second OK.
					Click(f, "dataGridInstances", 1, "Alpha");
					Press(f, "Delete");
					// Gamma has no listener, so a confirmation shows instead; it is answered Yes
					// and the row is removed.
					Click(f, "dataGridInstances", 1, "Gamma");
					Press(f, "Delete");
					Press(f, "OK");
				},
				Ui.Press("OK"),
				Ui.Press("OK"),
				Ui.Press("Yes"));

			Assert.Equal(new[] { "Alpha", "Beta" }, grid);
			Assert.Contains("'Alpha' already exists", seen[1]);
			Assert.Contains("being used by a Listener", seen[2]);
			Assert.Contains("Remove Instance - Gamma", seen[3]);
			// Beta became Gamma and was deleted, and Alpha was kept by its listener, so only Alpha
			// is left.
			Assert.Equal(new[] { "Alpha" }, Rows("SELECT Description FROM Sip2Instances"));
		}

		[Fact]
		public void NewInstanceFromVendorWritesItsParametersAndMessages()
		{
			// With no vendor, only the master messages and fields are built; the instance itself
			// comes from the dialog.
			BuildMasters();
			List<string> listed = null;
			List<string> grid = null;

			Instances(
				f =>
				{
					// Press blocks while the next two answers handle the new-instance dialog and
					// the parameter form it opens, so the grid read afterwards already lists the
					// new instance.
					Press(f, "New");
					grid = Column(f, "dataGridInstances", 1);
					Press(f, "OK");
				},
				f =>
				{
					// The copy-from-vendor option has to be the preselected choice, because only
					// the vendor is picked here.
					Assert.True(Ui.Find<RadioButton>(f, "radioButtonCopyVendor").Checked);
					Pick(f, "comboBoxVendors", "3M");
					Press(f, "OK");
				},
				f =>
				{
					// Row "B17" is edited with the base form's fields and applied before OK.
					listed = Column(f, "dataGridParameters", 2);
					// Column 1 holds the row's code and column 2 its description; the MessageText
					// check further down shows that this row is "Message - Welcome".
					Click(f, "dataGridParameters", 1, "B17");
					Press(f, "Edit");
					Type(f, "textBoxMessageText", "Hello");
					Press(f, "Apply");
					Press(f, "OK");
				});

			Assert.Equal(new[] { "3M" }, grid);
			// The new instance is named after the vendor, so its id is found by that description.
			string instanceId = Rows("SELECT InstanceID FROM Sip2Instances WHERE Description = '3M'").Single();
			// id finds a parameter of the new instance by description; values lists one field's
			// stored values in message 10, in sequence order.
			Func<string, string> id = description => Rows("SELECT ParameterID FROM Sip2Parameters WHERE InstanceID = @p0 AND Description = @p1", instanceId, description).Single();
			Func<string, List<string>> values = field => Rows("SELECT Value FROM Sip2InstanceValues WHERE InstanceID = @p0 AND MessageNumber = 10 AND FieldName = @p1 ORDER BY FieldNameValueSequence", instanceId, field);

			Assert.Contains("Message - Welcome", listed);
			// Both sides are sorted ordinally, so the parameters shown in the form must be exactly
			// those written for the instance.
			Assert.Equal(listed.OrderBy(d => d, StringComparer.Ordinal), Rows("SELECT Description FROM Sip2Parameters WHERE InstanceID = @p0 ORDER BY Description", instanceId));
			Assert.Equal(new[] { "Hello" }, Rows("SELECT MessageText FROM Sip2Parameters WHERE Description = 'Message - Welcome'"));
			Assert.Equal(new[] { "0|BAR" }, Rows("SELECT Sequence, Value FROM Sip2ParameterSources WHERE ParameterID = @p0", id("Borrower - Status")));
			// The target is stored as two rows, "0" at sequence 0 and "StatusCode" at sequence 1,
			// while the source is a single row.
			Assert.Equal(new[] { "0|0", "1|StatusCode" }, Rows("SELECT Sequence, Value FROM Sip2ParameterTargets WHERE ParameterID = @p0 ORDER BY Sequence", id("Borrower - Status")));
			// The messages refer to the parameters just written: 10 checks S0 and S11, shows B21
			// and processes P2 and P4.
			Assert.Equal(new[] { id("Item - Process code"), id("Item - Return location") }, values("ParametersToCheck"));
			Assert.Equal(new[] { id("Message - See staff") }, values("ScreenMessage"));
			// Only the count is checked for the processed parameters.
			Assert.Equal(2, values("ParametersToProcess").Count);
		}

		[Fact]
		public void MessagesAreAddedWithTheirPartnerAndDeletedWithIt()
		{
			BuildMasters();
			AddInstance("Main");
			List<string> offered = null;
			List<string> added = null;
			List<string> types = null;
			List<string> fields = null;

			Instances(
				f =>
				{
					Click(f, "dataGridInstances", 1, "Main");
					// Edit Messages opens the messages form, which the next answer handles; OK
					// then closes FormInstance.
					Press(f, "Edit Messages");
					Press(f, "OK");
				},
				f =>
				{
					// Add opens the picker that the third answer handles. Ticking 9 there, along
					// with the preticked 99, adds four messages because each one brings its
					// partner.
					Press(f, "Add");
					added = Column(f, "dataGridMessages", 1);
					types = Column(f, "dataGridMessages", 3);
					// Read while the messages form is still open, before the deletion, so it holds
					// the fields of all four added messages.
					fields = Rows("SELECT MessageNumber || '|' || MessageField || '|' || MessageType FROM Sip2InstanceFields ORDER BY 1");
					Click(f, "dataGridMessages", 1, "10");
					Assert.True(Ui.Find<Button>(f, "buttonEditFields").Enabled);
					// Delete is disabled while the selected row is message 10, a response.
					Assert.False(Ui.Find<Button>(f, "buttonDelete").Enabled);
					Click(f, "dataGridMessages", 1, "9");
					// Deleting request 9 asks for confirmation, answered by the final
					// Ui.Press("Yes"), and takes its partner 10 with it.
					Press(f, "Delete");
					Press(f, "OK");
				},
				f =>
				{
					// Every standard message is offered; 99 starts ticked. A ticked message
					// brings its partner.
					WaitFor(() => Ui.Find<DataGridView>(f, "dataGridMessages").Rows.Count > 0);
					offered = Column(f, "dataGridMessages", 1);
					// Column 0 holds the tick box, so clicking it ticks message 9.
					Click(f, "dataGridMessages", 1, "9", 0);
					Press(f, "OK");
				},
				Ui.Press("Yes"));

			Assert.Equal(Rows("SELECT MessageNumber FROM Sip2MasterMessages ORDER BY MessageNumber"), offered);
			Assert.Equal(new[] { "9", "10", "98", "99" }, added);
			Assert.Equal(new[] { "request", "Response", "Response", "request" }, types);
			Assert.Equal(new[] { "98", "99" }, Rows("SELECT MessageNumber FROM Sip2InstanceMessages ORDER BY MessageNumber"));
			// Each added message, request or response, gets its master fields, as System fields.
			Assert.NotEmpty(Rows("SELECT * FROM Sip2MasterFields WHERE MessageNumber = 10"));
			// '|5' is the stored MessageType of every copied master field.
			Assert.Equal(Rows("SELECT MessageNumber || '|' || Name || '|5' FROM Sip2MasterFields WHERE MessageNumber IN (9, 10, 98, 99) ORDER BY 1"), fields);
			// Deleting 9 and 10 also removed their fields.
			Assert.Empty(Rows("SELECT * FROM Sip2InstanceFields WHERE MessageNumber IN (9, 10)"));
		}

		[Fact]
		public void FieldValuesAreEditedThroughMessageFields()
		{
			BuildMasters();
			int instanceId = AddInstance("Main");
			// The factory fills Main from the vendor file directly, without any dialog.
			Assert.True(new Sip2InstanceFactory(ErrorPath, Db).BuildFromVendor(instanceId, Application.StartupPath + "\\VendorsConversion.xml", "3M", new DIYParamXrefs(), LOCATION, false));
			List<string> shown = null;

			Instances(
				f =>
				{
					Click(f, "dataGridInstances", 1, "Main");
					Press(f, "Edit Messages");
					Press(f, "OK");
				},
				f =>
				{
					Click(f, "dataGridMessages", 1, "10");
					Press(f, "Edit Fields");
					Press(f, "OK");
				},
				f =>
				{
					// Column 2 holds the field names. Edit opens the values form, which the next
					// answer handles; Close returns after it is done.
					Click(f, "dataGridFields", 2, "PermanentLocation");
					Press(f, "Edit");
					Press(f, "Close");
				},
				f =>
				{
					// Row 0, the table, is edited: its columns through Special.
					Press(f, "Edit");
					// Special opens the column picker that the last answer handles.
					Press(f, "Special");
					Press(f, "Apply");
					shown = Column(f, "dataGridValues", 1);
					Press(f, "OK");
				},
				f =>
				{
					Pick(f, "comboBoxColumns", "Title");
					// Clearing the value selection makes "<< Column" add the column name itself.
					Ui.Find<ListBox>(f, "listBoxColumnValues").SelectedIndex = -1;
					Press(f, "<< Column");
					Press(f, "OK");
				});

			// The picked column is appended after the two existing values, so Title lands at
			// sequence 2.
			Assert.Equal(new[] { "1", "PermanentLocationCode", "Title" }, shown);
			Assert.Equal(new[] { "0|1", "1|PermanentLocationCode", "2|Title" },
				Rows("SELECT FieldNameValueSequence, Value FROM Sip2InstanceValues WHERE MessageNumber = 10 AND FieldName = 'PermanentLocation' ORDER BY FieldNameValueSequence"));
		}

		[Fact]
		public void ParametersAreCreatedEditedAndKeptWhileUsed()
		{
			// A converted instance holds parameters without source or target rows.
			BuildMasters("3M");
			// The parameter form therefore has to open parameters that have no target rows.
			Assert.NotEmpty(Rows("SELECT * FROM Sip2Parameters p WHERE NOT EXISTS (SELECT * FROM Sip2ParameterTargets t WHERE t.ParameterID = p.ParameterID)"));
			int instanceId = AddInstance("Main");
			int used = AddParameter(instanceId, "Used");
			AddField(instanceId, 10, "Ok", SIP2InstanceField.FieldSourceType.Parameter, used.ToString());
			List<string> converted = null;

			List<string> seen = Instances(
				f =>
				{
					Click(f, "dataGridInstances", 1, "3M-DIY Parameter Set=1");
					// The converted instance's parameters are opened first, then Main's; each Edit
					// Parameters call returns after its own answer.
					Press(f, "Edit Parameters");
					Click(f, "dataGridInstances", 1, "Main");
					Press(f, "Edit Parameters");
					Press(f, "OK");
				},
				f =>
				{
					// Read before any edit, so the list can be compared with every stored
					// parameter of the converted instance.
					converted = Column(f, "dataGridParameters", 1);
					Click(f, "dataGridParameters", 1, "Message - See staff");
					Press(f, "Edit");
					Assert.Equal("Message - See staff", Ui.Find<TextBox>(f, "textBoxDescription").Text);
					// Cancel Edit leaves the parameter as it was; nothing here is saved.
					Press(f, "Cancel Edit");
					Press(f, "OK");
				},
				f =>
				{
					Press(f, "New");
					Type(f, "textBoxDescription", "Barred");
					Type(f, "textBoxMessageText", "Borrower is barred");
					Choose(f, "comboBoxType", SIP2Parameter.ParameterType.FFR);
					Choose(f, "comboBoxSourceType", SIP2Parameter.ParamSourceType.Talratix);
					Choose(f, "comboBoxSourceValue", SIP2LoadClass.DatabaseTable.Borrower);
					Pick(f, "comboBoxSourceValueColumn", "StatusCode");
					// Special opens the value checklist that the fourth answer handles, where the
					// target values are ticked.
					Press(f, "Special");
					Press(f, "Apply");
					Click(f, "dataGridParameters", 1, "Barred");
					Press(f, "Edit");
					Type(f, "textBoxMessageText", "See staff");
					Press(f, "Apply");
					// Used is held by message 10's Ok field, so deleting it is refused; the final
					// Ui.Press("OK") answers that refusal as seen[4].
					Click(f, "dataGridParameters", 1, "Used");
					Press(f, "Delete");
					Press(f, "OK");
				},
				f =>
				{
					CheckedListBox list = Ui.Find<CheckedListBox>(f, "checkedListBoxValues");
					list.SetItemChecked(list.FindStringExact("Barred"), true);
					Press(f, "OK");
				},
				Ui.Press("OK"));

			// The assertion takes InstanceID 1 to be the converted instance, which BuildMasters
			// created before Main.
			Assert.Equal(Rows("SELECT Description FROM Sip2Parameters WHERE InstanceID = 1").OrderBy(d => d), converted.OrderBy(d => d));
			Assert.Contains("cannot be deleted", seen[4]);
			Assert.Contains("10 - Ok", seen[4]);
			string barred = Rows("SELECT ParameterID FROM Sip2Parameters WHERE Description = 'Barred'").Single();
			// The re-edit replaced the message text, and the chosen combo items are stored as
			// their numeric codes.
			Assert.Equal(new[] { "See staff|2|3|6" }, Rows("SELECT MessageText, Type, SourceType, OperatorType FROM Sip2Parameters WHERE ParameterID = @p0", barred));
			Assert.Equal(new[] { "1|0", "2|StatusCode" }, Rows("SELECT Sequence, Value FROM Sip2ParameterSources WHERE ParameterID = @p0 ORDER BY Sequence", barred));
			// Ticking "Barred" in the checklist is stored as the single target value BAR at
			// sequence 1.
			Assert.Equal(new[] { "1|BAR" }, Rows("SELECT Sequence, Value FROM Sip2ParameterTargets WHERE ParameterID = @p0", barred));
			// The refused delete left the Used parameter in place.
			Assert.Single(Rows("SELECT * FROM Sip2Parameters WHERE ParameterID = @p0", used));
		}
		#endregion

		#region rules
		[Fact]
		public void InstanceButtons_AreDisabledWhileNoInstanceExists()
		{
			using (FormInstance form = new FormInstance(LOCATION, Db, Db, ErrorPath))
			{
				// The form is never shown, so the enabled states come from its constructor on an
				// empty database.
				Assert.Equal(new[] { false, false, false, false, true },
					new[] { "buttonEdit", "buttonDelete", "buttonEditMessages", "buttonEditParameters", "buttonNew" }.Select(b => Ui.Find<Button>(form, b).Enabled));
			}
		}

		[Fact]
		public void NewInstance_FailingToLoadOrToCreateLeavesNoInstance()
		{
			string parameters = Path.Combine(Application.StartupPath, "DIYParametersConversion.xml");
			string vendors = Path.Combine(Application.StartupPath, "VendorsConversion.xml");
			string shippedParameters = File.ReadAllText(parameters);
			string shippedVendors = File.ReadAllText(vendors);
			// Truncated XML, so the default-instance definitions cannot be read.
			File.WriteAllText(parameters, "<DIYParams><DIYParam");
			List<string> seen;
			try
			{
				seen = Instances(
					f =>
					{
						Press(f, "New");
						// The vendor file is deleted between the two presses, so only the second
						// New meets a missing file.
						File.Delete(vendors);
						Press(f, "New");
						Press(f, "OK");
					},
					f =>
					{
						Ui.Find<RadioButton>(f, "radioButtonDefault").Checked = true;
						Press(f, "OK");
					},
					Ui.Press("OK"),
					Ui.Press("OK"));
			}
			finally
			{
				// Both files are rewritten from the saved text, which also recreates the deleted
				// vendor file.
				File.WriteAllText(parameters, shippedParameters);
				File.WriteAllText(vendors, shippedVendors);
			}

			// The default instance's definitions cannot be read; then the vendor file is missing,
			// and the new instance dialog closes after its message.
			Assert.Contains("An error occured", seen[2]);
			Assert.Contains("There was an error loading the form", seen[3]);
			Assert.Equal(4, seen.Count);
			// Neither failure leaves a partly written instance behind.
			Assert.Empty(Rows("SELECT * FROM Sip2Instances"));
		}

		[Fact]
		public void CanDeleteInstance_OnlyWhileNoListenerUsesIt()
		{
			int used = AddInstance("Used");
			int free = AddInstance("Free");
			AddListener(used);

			using (FormInstance form = new FormInstance(LOCATION, Db, Db, ErrorPath))
			{
				// The private check is called with an instance id, and only the listener decides
				// the result.
				Assert.False((bool)Ui.Call(form, "CanDeleteInstance", used));
				Assert.True((bool)Ui.Call(form, "CanDeleteInstance", free));
			}
		}

		[Fact]
		public void DuplicateDescription_IsRefusedUnlessItIsTheInstancesOwn()
		{
			int alpha = AddInstance("Alpha");
			int beta = AddInstance("Beta");

			using (FormInstance form = new FormInstance(LOCATION, Db, Db, ErrorPath))
			{
				Func<int, string, string> refusal = (id, description) =>
				{
					bool valid = false;
					List<string> seen = Ui.Run(() => valid = (bool)Ui.Call(form, "IsValid", id, description));
					// A refusal shows a message box, so IsValid must be false exactly when a box
					// appeared.
					Assert.Equal(valid, seen.Count == 0);
					return string.Join(" | ", seen);
				};

				// An instance may keep its own description.
				Assert.Equal("", refusal(beta, "Beta"));
				Assert.Equal("", refusal(beta, "Gamma"));
				Assert.Contains("'Alpha' already exists", refusal(beta, "Alpha"));
				Assert.Contains("must be entered", refusal(alpha, ""));
			}
		}

		[Fact]
		public void CopyInstance_RemapsEveryRowToTheNewIds()
		{
			int main = AddInstance("Main");
			int parameter = AddParameter(main, "Check");
			AddMessage(main, 10);
			AddField(main, 10, "Ok", SIP2InstanceField.FieldSourceType.Parameter, parameter.ToString());
			// A Constant field whose value happens to be the parameter id, to show that it is not
			// remapped.
			AddField(main, 10, "ScreenMessage", SIP2InstanceField.FieldSourceType.Constant, parameter.ToString());
			AddField(main, 10, "ParametersToProcess", SIP2InstanceField.FieldSourceType.Parameter, parameter.ToString());

			Instances(
				f =>
				{
					Press(f, "New");
					// OK closes FormInstance only after the new-instance dialog has been answered.
					Press(f, "OK");
				},
				f =>
				{
					Assert.True(Ui.Find<RadioButton>(f, "radioButtonCopyExisting").Checked);
					Pick(f, "comboBoxInstances", "Main");
					Press(f, "OK");
				});

			// The copy gets the source description with " New" appended.
			string copy = Rows("SELECT InstanceID FROM Sip2Instances WHERE Description = 'Main New'").Single();
			string newParameter = Rows("SELECT ParameterID FROM Sip2Parameters WHERE InstanceID = @p0 AND Description = 'Check'", copy).Single();
			Assert.NotEqual(parameter.ToString(), newParameter);
			// The copied source and target rows carry the new instance's id.
			Assert.Equal(new[] { copy + "|0|S" }, Rows("SELECT InstanceID, Sequence, Value FROM Sip2ParameterSources WHERE ParameterID = @p0", newParameter));
			Assert.Equal(new[] { copy + "|0|T" }, Rows("SELECT InstanceID, Sequence, Value FROM Sip2ParameterTargets WHERE ParameterID = @p0", newParameter));
			Assert.Equal(new[] { "10" }, Rows("SELECT MessageNumber FROM Sip2InstanceMessages WHERE InstanceID = @p0", copy));
			// Only a Parameter field's value is a parameter id; a constant and a process code are
			// copied as they are.
			Assert.Equal(new[] { "Ok|0|" + newParameter, "ParametersToProcess|0|" + parameter, "ScreenMessage|1|" + parameter },
				Rows("SELECT f.MessageField, f.MessageType, v.Value FROM Sip2InstanceFields f JOIN Sip2InstanceValues v ON v.InstanceID = f.InstanceID AND v.FieldName = f.MessageField WHERE f.InstanceID = @p0 ORDER BY f.MessageField", copy));
			// The original instance keeps its own parameter unchanged.
			Assert.Equal(new[] { parameter.ToString() }, Rows("SELECT ParameterID FROM Sip2Parameters WHERE InstanceID = @p0", main));
		}

		[Fact]
		public void DefaultInstance_TakesB0AndS0AndSplitsOnlyTwoPartTargets()
		{
			string file = Path.Combine(Application.StartupPath, "DIYParametersConversion.xml");
			string shipped = File.ReadAllText(file);
			// Two B0 definitions, with a two-part and a one-part target, an S0 definition with a
			// three-part target, and a B7 definition, which is left out.
			File.WriteAllText(file, "<DIYParams>"
				+ Param("B0", "a two", "Borrower,StatusCode")
				+ Param("B0", "b one", "Borrower")
				+ Param("S0", "c three", "Stockitem,ProcessCode,Title")
				+ Param("B7", "d other", "Borrower,CreditLimit")
				+ "</DIYParams>");
			try
			{
				Instances(
					f =>
					{
						Press(f, "New");
						Press(f, "OK");
					},
					f =>
					{
						Ui.Find<RadioButton>(f, "radioButtonDefault").Checked = true;
						Press(f, "OK");
					});
			}
			finally
			{
				File.WriteAllText(file, shipped);
			}

			// The default instance is named "New Instance".
			Assert.Equal(new[] { "New Instance" }, Rows("SELECT Description FROM Sip2Instances"));
			// The B7 definition produced no parameter; the other three each got their one source
			// row.
			Assert.Equal(new[] { "a two|0|src", "b one|0|src", "c three|0|src" },
				Rows("SELECT p.Description, s.Sequence, s.Value FROM Sip2Parameters p JOIN Sip2ParameterSources s ON s.ParameterID = p.ParameterID ORDER BY p.Description"));
			// Only the two-part target is split on its comma into sequences 0 and 1; the one-part
			// and three-part definitions get no target rows.
			Assert.Equal(new[] { "a two|0|Borrower", "a two|1|StatusCode" },
				Rows("SELECT p.Description, t.Sequence, t.Value FROM Sip2Parameters p JOIN Sip2ParameterTargets t ON t.ParameterID = p.ParameterID ORDER BY p.Description, t.Sequence"));
		}

		[Fact]
		public void CanDeletePartner_Response24StaysWhileTheOtherOfRequests1And23Remains()
		{
			int instanceId = AddInstance("Main");
			AddMessage(instanceId, 1);
			AddMessage(instanceId, 23);
			AddMessage(instanceId, 24);

			using (FormInstanceMessages form = new FormInstanceMessages(Db, ErrorPath, instanceId))
			{
				// Response 24 partners both requests 1 and 23, so neither request's partner may go
				// while the other request remains.
				Assert.False((bool)Ui.Call(form, "CanDeletePartner", 1));
				Assert.False((bool)Ui.Call(form, "CanDeletePartner", 23));
				// Message 9 is not in this instance, so nothing holds back its partner.
				Assert.True((bool)Ui.Call(form, "CanDeletePartner", 9));
				// Rows runs any SQL, here a DELETE, and the form's check then sees the change
				// without reopening.
				Rows("DELETE FROM Sip2InstanceMessages WHERE MessageNumber = 23");
				Assert.True((bool)Ui.Call(form, "CanDeletePartner", 1));
			}
		}

		[Fact]
		public void CanDeleteParameter_OnlyWhenNoParameterFieldOfTheInstanceHoldsIt()
		{
			int main = AddInstance("Main");
			int other = AddInstance("Other");
			int used = AddParameter(main, "Used");
			int constant = AddParameter(main, "Constant");
			int elsewhere = AddParameter(main, "Elsewhere");
			AddField(main, 12, "Ok", SIP2InstanceField.FieldSourceType.Parameter, used.ToString());
			AddField(main, 12, "ScreenMessage", SIP2InstanceField.FieldSourceType.Constant, constant.ToString());
			AddField(other, 12, "Ok", SIP2InstanceField.FieldSourceType.Parameter, elsewhere.ToString());

			using (FormParameter form = new FormParameter(Db, Db, ErrorPath, main))
			{
				// The array holds the reflected call's arguments, so the second one can be read
				// back after the call as the using field.
				object[] args = { used, null };
				Assert.False((bool)Ui.Call(form, "CanDelete", args));
				// The using field comes back as "message - field" with padding, hence Trim.
				Assert.Equal("12 - Ok", args[1].ToString().Trim());
				// Only a field of Parameter type counts as a use; a Constant holding the id does
				// not.
				Assert.True((bool)Ui.Call(form, "CanDelete", constant, null));
				// A field in another instance does not block deleting this instance's parameter.
				Assert.True((bool)Ui.Call(form, "CanDelete", elsewhere, null));
			}
		}

		[Fact]
		public void ParameterIsValid_AsksForWhatTheTypesNeed()
		{
			using (FormParameter form = new FormParameter(Db, Db, ErrorPath, AddInstance("Main")))
			{
				Func<string> refusal = () =>
				{
					bool valid = false;
					List<string> seen = Ui.Run(() => valid = (bool)Ui.Call(form, "IsValid"));
					Assert.Equal(valid, seen.Count == 0);
					return string.Join(" | ", seen);
				};
				// The form is shown so its buttons report Visible, which Press requires.
				form.Show();
				Press(form, "New");

				// With nothing filled in, all three refusals appear in one message box.
				string empty = refusal();
				Assert.Contains("A Description must be entered", empty);
				Assert.Contains("A Message must be entered", empty);
				Assert.Contains("The Target Value must be set", empty);

				// FFS_Incoming: no target; a message only while the source is Ignore.
				Type(form, "textBoxDescription", "d");
				Choose(form, "comboBoxType", SIP2Parameter.ParameterType.FFS_Incoming);
				// FFS_Incoming needs no target, but still needs a message while the source stays
				// at Ignore.
				Assert.Equal("A Message must be entered", Message(refusal()));
				Choose(form, "comboBoxSourceType", SIP2Parameter.ParamSourceType.Calculated);
				Choose(form, "comboBoxSourceValue", SIP2LoadClass.PreDefinedActions.BV);
				// With a Calculated source, no message is needed.
				Assert.Equal("", refusal());

				// FFR: a Talratix source needs its column, other sources a value; a Talratix target
				// needs its column, other targets a value.
				Type(form, "textBoxMessageText", "m");
				Choose(form, "comboBoxType", SIP2Parameter.ParameterType.FFR);
				Choose(form, "comboBoxSourceType", SIP2Parameter.ParamSourceType.Talratix);
				Choose(form, "comboBoxSourceValue", SIP2LoadClass.DatabaseTable.Borrower);
				Type(form, "comboBoxTargetValue", "DateNow");
				// A Talratix source with a table but no column is refused, even though a target
				// value is typed.
				Assert.Equal("The Source Value and Source Column must be set", Message(refusal()));
				Choose(form, "comboBoxSourceType", SIP2Parameter.ParamSourceType.SetValue);
				Choose(form, "comboBoxTargetType", SIP2Parameter.ParamTargetType.Talratix);
				Choose(form, "comboBoxTargetValue", SIP2LoadClass.DatabaseTable.Borrower);
				// The two refusals come in one box, separated by a newline.
				Assert.Equal("The Source Value must be set\nThe Target Value and Source Column must be set", Message(refusal()));
				Type(form, "comboBoxSourceValue", "5");
				Ui.Find<ComboBox>(form, "comboBoxTargetValueColumn").SelectedIndex = 0;
				Assert.Equal("", refusal());

				// FixedValue stores the codes chosen through Special, and text typed alone is none
				Choose(form, "comboBoxTargetType", SIP2Parameter.ParamTargetType.FixedValue);
				Type(form, "comboBoxTargetValue", "XYZ");
				// Text typed alone does not count as a FixedValue; values chosen through Special
				// do.
				Assert.Equal("The Target Value(s) must be set", Message(refusal()));
			}
		}
		#endregion

		/// <summary>One DIY parameter definition with the given target value.</summary>
		private static string Param(string diyType, string description, string targetValue)
		{
			// Every attribute is fixed except the DIY type, the description and the target value.
			return "<DIYParam DIYType=\"" + diyType + "\" Type=\"P\" Description=\"" + description + "\" SourceType=\"C\" SourceValue=\"src\" SourceValueFlag=\"0\" Oper=\"Equal\" TargetType=\"V\" TargetValue=\"" + targetValue + "\" Message=\"m\" />";
		}

		/// <summary>The message of a seen message box, without the form's name.</summary>
		private static string Message(string seen)
		{
			// Drops everything up to the first colon, the form's name, so only the message text is
			// compared.
			return seen.Substring(seen.IndexOf(':') + 1).Trim();
		}
	}
}
