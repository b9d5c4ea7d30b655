/*
 * Tests FormDIY's conversion of DIY parameter sets into SIP2 master and vendor instance data on
 * DiySupport's temporary database. The end-to-end tests show the form through Ui.Run, which gives
 * each window that opens, in turn, to the next action and collects what those windows show. They
 * then read back the rows written to UpdateLog, the Sip2Master tables, the Sip2Instance tables and
 * Sip2Parameters. The rule tests store DIY flag rows with Flag, load the form and call its private
 * methods by name through Ui.Call and Ui.Get. Vendor files written for a test are deleted or
 * restored in a finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Talratix.DIYParamsToSIP2;
using Talratix.SIP2.Parameters;
using Xunit;

namespace TormeVex.Tests
{
	/// <summary>
	/// SIP2 initialisation and the DIY conversion (FormDIY, Sip2InstanceFactory, Common).
	/// </summary>
	public class DiyTests : DiySupport
	{
		#region the job
		/// <summary>
		/// Converts sample set 1 for vendor 3M once, then starts a second conversion with the same
		/// set and vendor and declines it, so the second run leaves the written data as it was.
		/// </summary>
		[Fact]
		public void Run_BuildsTheMasterOnceAndConvertsTheSetIntoAVendorInstance_AndAsksBeforeARepeat()
		{
			// A process flag beside the sample set, so the checkout response gets ParametersToProcess
			Flag(1, "P", 3, "N", "");
			FormDIY form = NewForm();
			// Starts as None so that a dialog that never returns leaves a value no assertion
			// accepts.
			DialogResult result = DialogResult.None;
			// Run pressed again while the conversion runs starts nothing more
			List<string> seen = Ui.Run(() => result = ShowDialog(form), f => { ConvertFrom("3M", false)(f); Ui.Button(f, "Run").PerformClick(); }, Finished(form));

			Assert.Equal(DialogResult.OK, result);
			// Finished waits at most 30 seconds for the worker, so this checks that the worker
			// really ended within that limit.
			Assert.False(Ui.Get<Thread>(form, "workerThread").IsAlive);
			Assert.EndsWith("Processing completed successfully", seen[1]);
			// The vendor run's process name holds the set number and the vendor, e.g. set 1 and 3M
			// give "DIYParamsToSIP2-1-3M", after the master build's own entry.
			Assert.Equal(new[] { "DIYParamsToSIP2-MasterMessages", "DIYParamsToSIP2-1-3M" }, Rows("SELECT ProcessName FROM UpdateLog WHERE Completed IS NOT NULL ORDER BY Id"));
			// Rows returns text, so the form's MESSAGESTODO numbers are turned into strings before
			// the compare.
			Assert.Equal(Ui.Get<int[]>(form, "MESSAGESTODO").Select(n => n.ToString()), Rows("SELECT MessageNumber FROM Sip2MasterMessages ORDER BY MessageNumber"));
			Assert.Equal(new[] { "ParametersToCheck", "ParametersToProcess" }, Rows("SELECT Name FROM Sip2MasterFields WHERE MessageNumber = 12 AND Name LIKE 'Parameters%' ORDER BY Name"));

			Assert.Equal(new[] { "1|3M-DIY Parameter Set=1" }, Rows("SELECT InstanceID, Description FROM Sip2Instances"));
			// One parameter with its sources (the table by its number, then the column) and targets
			string reserved = Rows("SELECT ParameterID FROM Sip2Parameters WHERE Description = 'Item - Reserved'").Single();
			// Read through the enums: Type 3 is PARAM_CHECK, SourceType 3 is DATA, flag 0 is
			// FALSE, TargetType 5 is CONSTANT and OperatorType 6 is IN, so the reservation status
			// is checked against a list of values.
			Assert.Equal(new[] { "1|Item is reserved for another borrower|3|3|0|5|6" },
				Rows("SELECT InstanceID, MessageText, Type, SourceType, SourceValueFlag, TargetType, OperatorType FROM Sip2Parameters WHERE ParameterID = @p0", reserved));
			Assert.Equal(new[] { "3", "ReservationStatus" }, Rows("SELECT Value FROM Sip2ParameterSources WHERE ParameterID = @p0 ORDER BY Sequence", reserved));
			Assert.Equal(new[] { "READY", "SHELF" }, Rows("SELECT Value FROM Sip2ParameterTargets WHERE ParameterID = @p0 ORDER BY Sequence", reserved));

			// The vendor's messages, Block Patron included as B14 is set
			Vendor vendor = Vendors.ReadXml(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "VendorsConversion.xml")).Vendor.Find(v => v.Name == "3M");
			// rowid follows insert order, so the instance messages must be written in the order
			// the vendor file lists them.
			Assert.Equal(vendor.Messages.Select(m => m.Number.ToString()), Rows("SELECT MessageNumber FROM Sip2InstanceMessages WHERE InstanceID = 1 ORDER BY rowid"));
			// The checkout response's fields and values, parameters shown by their description
			string values = "SELECT IFNULL(p.Description, v.Value) || '|' || v.ValueType FROM Sip2InstanceValues v LEFT JOIN Sip2Parameters p ON p.ParameterID = v.Value "
				+ "WHERE v.InstanceID = 1 AND v.MessageNumber = @p0 AND v.FieldName = @p1 ORDER BY v.FieldNameValueSequence";
			// The checkout response keeps the vendor's fields in file order, with the two
			// parameter fields added after them.
			Assert.Equal(vendor.Messages.Find(m => m.Number == 12).Fields.Select(f => f.Name).Concat(new[] { "ParametersToCheck", "ParametersToProcess" }),
				Rows("SELECT MessageField FROM Sip2InstanceFields WHERE InstanceID = 1 AND MessageNumber = 12 ORDER BY rowid"));
			// Through the LEFT JOIN, a value that is a ParameterID shows as that parameter's
			// description, and any other value shows as it is stored.
			Assert.Equal(new[] { "Borrower - Status|0", "Borrower - Charge limit|1", "Borrower - Group|1", "Borrower - Fines owed|1", "Borrower - Type|1",
				"Item - Process code|1", "Item - Loan type|1", "Item - Reserved|1", "Item - On loan|1", "Item - Loan type (security)|1",
				"Item - Form (magnetic media)|1", "Item - Over weight|1" }, Rows(values, 12, "ParametersToCheck"));
			// The first value is the literal field name, not a parameter, so the join leaves it as
			// "ParametersToCheck".
			Assert.Equal(new[] { "ParametersToCheck|0", "Item - Loan type (security)|3", "Item - Form (magnetic media)|3" }, Rows(values, 12, "MagneticMedia"));
			Assert.Equal(new[] { "Message - See staff|0" }, Rows(values, 12, "ScreenMessage"));
			// Queried without the join, so this is the stored value that follows from the P flag
			// stored at the start of the test.
			Assert.Equal(new[] { "2|0" }, Rows("SELECT Value || '|' || ValueType FROM Sip2InstanceValues WHERE MessageNumber = 12 AND FieldName = 'ParametersToProcess'"));
			Assert.Equal(new[] { "Main Library|0" }, Rows(values, 98, "LibraryName"));

			// Again with the same set and vendor: Run waits for the box, and VerifyRunSelections asks first
			FormDIY again = NewForm();
			// Starts true so that a false result proves the form disabled Run before the convert
			// box was ticked.
			bool runEnabled = true;
			string asked = null;
			Ui.Run(() => result = ShowDialog(again),
				f =>
				{
					runEnabled = Ui.Button(f, "Run").Enabled;
					ConvertFrom("3M", true)(f);
				},
				verify =>
				{
					// The third window is the confirmation; its boxes show the set and vendor
					// about to be converted again.
					VerifyRunSelections v = (VerifyRunSelections)verify;
					asked = v.textBoxParamSet.Text + "|" + v.textBoxVendor.Text;
					Ui.Press("No")(verify);
				});

			Assert.False(runEnabled);
			Assert.Equal("1|3M", asked);
			// Cancel comes from declining the repeat and then pressing Exit, which ConvertFrom
			// does when its exit argument is true.
			Assert.Equal(DialogResult.Cancel, result);
			Assert.Single(Rows("SELECT InstanceID FROM Sip2Instances"));
			// The declined run adds no UpdateLog row, not even an unfinished one.
			Assert.Equal(2, Rows("SELECT Id FROM UpdateLog").Count);
		}
		#endregion

		#region the rules
		/// <summary>
		/// Overwrites the shipped VendorsConversion.xml with a vendor V whose only field has a D
		/// source, "Shelf", and the build of that vendor fails.
		/// </summary>
		[Fact]
		public void Run_ReportsAVendorBuildThatFails()
		{
			// The instance factory refuses a table that does not exist
			string file = Path.Combine(Application.StartupPath, "VendorsConversion.xml");
			// Kept so that the finally block restores the shipped file even when an assertion
			// fails.
			string shipped = File.ReadAllText(file);
			File.WriteAllText(file, "<Vendors><Vendor Name=\"V\"><Messages><Message Number=\"10\"><Fields>"
				+ "<Field Name=\"PermanentLocation\" SourceType=\"D\"><Sources><Source Value=\"Shelf\" /></Sources></Field>"
				+ "</Fields><Parameters /><ProcessParameters /></Message></Messages></Vendor></Vendors>");
			try
			{
				FormDIY form = NewForm();
				DialogResult result = DialogResult.None;
				List<string> seen = Ui.Run(() => result = ShowDialog(form), ConvertFrom("V", false), Finished(form));

				Assert.Contains("Error - The SIP2 Vendor Data could not be built", seen[1]);
				Assert.Equal(DialogResult.Cancel, result);
				// The master build still completes, but no completed entry is written for the
				// failed vendor process.
				Assert.Equal(new[] { "DIYParamsToSIP2-MasterMessages" }, Rows("SELECT ProcessName FROM UpdateLog WHERE Completed IS NOT NULL"));
			}
			finally
			{
				File.WriteAllText(file, shipped);
			}
		}

		[Fact]
		public void Vendors_ReadEmptyParameterElementsAndWhatFollowsThem()
		{
			string file = Path.Combine(Path.GetTempPath(), "tv-vendor-" + Guid.NewGuid().ToString("N") + ".xml");
			File.WriteAllText(file, "<Vendors><Vendor Name=\"V\"><Messages>"
				+ "<Message Number=\"12\"><Fields /><Parameters><Parameter /><Parameter>B14</Parameter></Parameters>"
				+ "<ProcessParameters><ProcessParameter /><ProcessParameter>P2</ProcessParameter></ProcessParameters></Message>"
				+ "<Message Number=\"30\"><Fields /><Parameters /><ProcessParameters /></Message></Messages></Vendor></Vendors>");
			try
			{
				// A reader left on an empty element never gets to the end
				Vendors read = null;
				// The read runs on a background thread with a 30-second join, so a reader that
				// never ends fails the test instead of hanging the run.
				Thread reader = new Thread(() => read = Vendors.ReadXml(file)) { IsBackground = true };
				reader.Start();
				Assert.True(reader.Join(30000), "the read did not end");
				var messages = read.Vendor.Single().Messages;

				// Message 30, which comes after the empty elements, is still read.
				Assert.Equal(new[] { 12, 30 }, messages.Select(m => m.Number));
				// An empty element is read as an empty string and keeps its place in the list.
				Assert.Equal(new[] { "", "B14" }, messages[0].Parameters.Select(p => p.Param));
				Assert.Equal(new[] { "", "P2" }, messages[0].ProcessParameters.Select(p => p.Param));
			}
			finally
			{
				File.Delete(file);
			}
		}

		/// <summary>
		/// One case per group of CheckDIYProceed, each where the group differs from the rule for all
		/// other parameters (kept when Proceed is "N"); proceed null stores no flag row.
		/// </summary>
		[Theory]
		[InlineData("B14", "Y", "Please see staff", "", true)]
		[InlineData("B7", "Y", "Charge limit exceeded", "", true)]
		[InlineData("B10", "N", "SCH Not allowed", "", false)]
		[InlineData("B33", "N", "2.5 Too heavy", "", false)]
		[InlineData("S5", "Y", "Item is already on loan", "", true)]
		[InlineData("S14", "Y", "-REF For reference only", "ParametersToCheck", false)]
		[InlineData("S14", "Y", "-REF For reference only", "MagneticMedia", true)]
		[InlineData("S14", "N", "REF For reference only", "MagneticMedia", false)]
		[InlineData("S16", "Y", "-REPAIR Being repaired", "Desensitize", true)]
		[InlineData("B30", "N", "1250 Fines owed", "", true)]
		[InlineData("B30", "Y", "1250 Fines owed", "", false)]
		[InlineData("B21", null, null, "", false)]
		public void CheckDIYProceed_DecidesByEachGroupsFlag(string param, string proceed, string message, string fieldName, bool expected)
		{
			// With proceed null no flag row is stored, so the code is decided with no DIY flag at
			// all.
			if (proceed != null)
			{
				// A code such as "B14" is stored as type "B" and id 14 in set 2, the set the
				// loaded form works on.
				Flag(2, param.Substring(0, 1), int.Parse(param.Substring(1)), proceed, message);
			}

			// For example, S14 with Y and a message starting "-REF" is rejected for
			// ParametersToCheck but accepted for MagneticMedia.
			Assert.Equal(expected, (bool)Ui.Call(Loaded(2), "CheckDIYProceed", param, fieldName));
		}

		[Fact]
		public void ValueSplit_AddsEachPieceAndTakesTheMessageAfterTheLastPiecesSpace()
		{
			FormDIY form = NewForm();
			SIP2Parameter parameter = new SIP2Parameter();

			// The leading "-" gives no piece. The last piece, "Junior Not allowed here", is cut at
			// its space into the value "Junior" and the message. False fills TargetValues, true
			// fills SourceValues.
			Ui.Call(form, "ValueSplit", parameter, "-Adult-Junior Not allowed here", "-", false);
			Ui.Call(form, "ValueSplit", parameter, "READY,SHELF", ",", true);

			Assert.Equal(new[] { "Adult", "Junior" }, parameter.TargetValues.Select(v => v.Value));
			Assert.Equal(new[] { "READY", "SHELF" }, parameter.SourceValues.Select(v => v.Value));
			// "READY,SHELF" has no space, so the second call leaves the first call's message as it
			// was.
			Assert.Equal("Not allowed here", parameter.Message);
		}

		[Fact]
		public void GetParmData_SplitsB30sFlagIntoAnAmountAndItsMessage()
		{
			// The flag's leading number is an amount in hundredths: "305" becomes "3.05", and the
			// text after the space becomes the message.
			Flag(2, "B", 30, "N", "305 Please pay at the desk");
			FormDIY form = Loaded(2);
			// An array is used so that the out parameter at index 3 can be read after the call by
			// reflection.
			object[] args = { Ui.Get<DIYParams>(form, "diyParams").DIYParam.Find(d => d.DIYType == "B30"), 2, "ParametersToCheck", null };

			Assert.True((bool)Ui.Call(form, "GetParmData", args));
			SIP2Parameter parameter = (SIP2Parameter)args[3];
			Assert.Equal(new[] { "3.05" }, parameter.TargetValues.Select(v => v.Value));
			Assert.Equal("Please pay at the desk", parameter.Message);
		}

		[Fact]
		public void GetParameterNumber_ReusesTheParameterBuiltForAnotherField()
		{
			Flag(2, "S", 1, "Y", "Item cannot be issued here");
			FormDIY form = Loaded(2);

			// The first call builds and stores the parameter. The later calls for field Ok reuse
			// its ID.
			int built = (int)Ui.Call(form, "GetParameterNumber", 1, "S1", "ParametersToCheck");
			int reused = (int)Ui.Call(form, "GetParameterNumber", 1, "S1", "Ok");
			int again = (int)Ui.Call(form, "GetParameterNumber", 1, "S1", "Ok");

			Assert.Equal(new[] { built.ToString() }, Rows("SELECT ParameterID FROM Sip2Parameters"));
			Assert.Equal(built, reused);
			Assert.Equal(built, again);
			// Cross references are keyed by code plus field name, so the third call adds no entry.
			Assert.Equal(new[] { "S1ParametersToCheck|S1|" + built, "S1Ok|S1|" + built },
				Ui.Get<DIYParamXrefs>(form, "diyParamXrefs").DIYxRefs.Select(x => x.Key + "|" + x.Param + "|" + x.Value));
		}

		[Fact]
		public void BuildFromVendor_WithoutTheirParameters_DefaultsMagneticMediaAndDesensitizeAndStringsToQuestionMarks()
		{
			string file = Path.Combine(Path.GetTempPath(), "tv-vendor-" + Guid.NewGuid().ToString("N") + ".xml");
			File.WriteAllText(file, "<Vendors><Vendor Name=\"V\"><Messages>"
				+ "<Message Number=\"12\"><Fields>" + Field("MagneticMedia", "ParametersToCheck", "S14", "S15") + Field("Desensitize", "ParametersToCheck", "S14", "S16")
				+ Field("ScreenMessage", "B21") + "</Fields><Parameters /><ProcessParameters /></Message>"
				+ "<Message Number=\"30\"><Fields>" + Field("Desensitize", "S16") + "</Fields><Parameters /><ProcessParameters /></Message>"
				+ "</Messages></Vendor></Vendors>");
			try
			{
				// The empty DIYParamXrefs supplies no parameters, so the build falls back to its
				// defaults for these fields.
				Assert.True(new Sip2InstanceFactory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TalratixConfig.xml"), Db)
					.BuildFromVendor(1, file, "V", new DIYParamXrefs(), "MAIN", true));
			}
			finally
			{
				// The file can be deleted before the assertions, since only database rows are read
				// after the build.
				File.Delete(file);
			}

			// message|field|field source type (0 Parameter, 1 Constant)|value|value type
			Assert.Equal(new[] { "12|MagneticMedia|1|N|0", "12|Desensitize|0|ParametersToCheck|0", "12|ScreenMessage|1|????????|0", "30|Desensitize|1|Y|0" },
				Rows("SELECT f.MessageNumber, f.MessageField, f.MessageType, v.Value, v.ValueType FROM Sip2InstanceFields f "
					+ "LEFT JOIN Sip2InstanceValues v ON v.InstanceID = f.InstanceID AND v.MessageNumber = f.MessageNumber AND v.FieldName = f.MessageField "
					+ "ORDER BY f.rowid, v.FieldNameValueSequence"));
		}

		/// <summary>
		/// The DIY codes for operators, sources, targets, parameter types and source flags are
		/// compared with the enum numbers. An empty code maps to UNKNOWN.
		/// </summary>
		[Fact]
		public void Common_MapsTheDiyCodesToTheSip2Enums()
		{
			// Compared as numbers: the assertion's comparer mistakes the enums' alias names
			Assert.Equal(Numbers(SIP2Parameter.ParamOperatorType.EXISTS, SIP2Parameter.ParamOperatorType.NOT_EQUAL, SIP2Parameter.ParamOperatorType.GREATER,
				SIP2Parameter.ParamOperatorType.GREATER_EQUAL, SIP2Parameter.ParamOperatorType.LESS, SIP2Parameter.ParamOperatorType.LESS_EQUAL,
				SIP2Parameter.ParamOperatorType.IN, SIP2Parameter.ParamOperatorType.NOT_IN, SIP2Parameter.ParamOperatorType.EQUAL),
				Mapped(Common.GetParamOperTypeEnum, "Exists", "Not Equal", "Greater", "Greater Than or Equal", "Less", "Less Than or Equal", "IN", "NOT IN", "Equal"));
			Assert.Equal(Numbers(SIP2Parameter.ParamSourceType.ACCUMULATOR, SIP2Parameter.ParamSourceType.CONSTANT, SIP2Parameter.ParamSourceType.DATA,
				SIP2Parameter.ParamSourceType.INDIRECT, SIP2Parameter.ParamSourceType.UNKNOWN),
				Mapped(Common.GetParamSourceTypeEnum, "A", "C", "D", "I", ""));
			Assert.Equal(Numbers(SIP2Parameter.ParamTargetType.ACCUMULATOR, SIP2Parameter.ParamTargetType.CONSTANT, SIP2Parameter.ParamTargetType.DATA,
				SIP2Parameter.ParamTargetType.METHOD_CALL, SIP2Parameter.ParamTargetType.VARIABLE, SIP2Parameter.ParamTargetType.UNKNOWN),
				Mapped(Common.GetParamTargetTypeEnum, "A", "C", "D", "M", "V", ""));
			Assert.Equal(Numbers(SIP2Parameter.ParameterType.PARAM_CHECK, SIP2Parameter.ParameterType.IMPLEMENTATION, SIP2Parameter.ParameterType.UNKNOWN),
				Mapped(Common.GetParamTypeEnum, "P", "I", ""));
			Assert.Equal(Numbers(SIP2Parameter.ParamSourceValueEmptyOrNull.TRUE, SIP2Parameter.ParamSourceValueEmptyOrNull.FALSE),
				Mapped(Common.GetParamSourceValueFlagEnum, "1", "0"));

			// B34 is a NOT IN on the borrower type for every vendor but EnvisionWare
			DIYParam b34 = new DIYParam { DIYType = "B34", Oper = "IN", Description = "Own description", Message = "Own message" };
			string description, message;
			// For 3M, B34's own operator, description and message are replaced by NOT_IN and fixed
			// texts.
			Assert.Equal((int)SIP2Parameter.ParamOperatorType.NOT_IN, (int)Common.SetParamOperTypeEnum("3M", b34, out description, out message));
			Assert.Equal("Borrower - Type|Not a permitted Borrower Type", description + "|" + message);
			// For EnvisionWare, B34 keeps its own IN operator and its own texts.
			Assert.Equal((int)SIP2Parameter.ParamOperatorType.IN, (int)Common.SetParamOperTypeEnum("EnvisionWare", b34, out description, out message));
			Assert.Equal("Own description|Own message", description + "|" + message);
		}
		#endregion

		/// <summary>
		/// Boxing each value as Enum and converting it to int makes aliases that share a value
		/// compare equal.
		/// </summary>
		private static IEnumerable<int> Numbers(params Enum[] values)
		{
			return values.Select(v => Convert.ToInt32(v));
		}

		private static IEnumerable<int> Mapped<T>(Func<string, T> map, params string[] codes)
		{
			return codes.Select(c => Convert.ToInt32(map(c)));
		}

		/// <summary>
		/// Builds a Field element with SourceType P and one Source element per value. The name and
		/// the values are inserted into the XML without escaping.
		/// </summary>
		private static string Field(string name, params string[] sources)
		{
			return "<Field Name=\"" + name + "\" SourceType=\"P\"><Sources>" + string.Concat(sources.Select(s => "<Source Value=\"" + s + "\" />")) + "</Sources></Field>";
		}
	}
}
