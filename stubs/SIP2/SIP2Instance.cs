// Stand-in for the maker's SIP2 library (Talratix.SIP2.Parameters), which cannot be had: a SIP2
// instance with its messages, fields and field values, as stored in Sip2Instances,
// Sip2InstanceMessages, Sip2InstanceFields and Sip2InstanceValues.
using System;
using System.Collections.Generic;
using Talratix.Business;
using Talratix.Data.Core;

namespace Talratix.SIP2.Parameters
{
	/// <summary>
	/// One instance: a named set of SIP2 messages.
	/// </summary>
	public class SIP2Instance
	{
		#region constructors
		public SIP2Instance()
		{
			Description = string.Empty;
			Messages = new List<SIP2InstanceMessage>();
		}
		#endregion

		#region public members
		public string Description { get; set; }

		/// <summary>
		/// The instance's messages in message number order.
		/// </summary>
		public List<SIP2InstanceMessage> Messages { get; set; }
		#endregion
	}

	/// <summary>
	/// Reads instances from the database.
	/// </summary>
	public class SIP2Instances
	{
		#region public members
		/// <summary>
		/// The description of the instance, or an empty string when there is no such instance.
		/// </summary>
		public static string GetInstanceDescription(string connectString, int instanceId)
		{
			Sip2Instances instances = new Sip2Instances();
			instances.ConnectionString = connectString;
			instances.Where.InstanceID.Value = instanceId;

			if (instances.Query.Load())
			{
				return instances.Description ?? string.Empty;
			}

			return string.Empty;
		}

		/// <summary>
		/// Reads the instance with its messages (by number), their fields and each field's values
		/// (by sequence). Returns false with the reason in errMsgs when the instance is missing or
		/// reading fails; instance is then null.
		/// </summary>
		public bool ReadFromDB(string connectString, int instanceId, out SIP2Instance instance, out string errMsgs)
		{
			instance = null;
			errMsgs = string.Empty;

			try
			{
				Sip2Instances instances = new Sip2Instances();
				instances.ConnectionString = connectString;
				instances.Where.InstanceID.Value = instanceId;
				if (!instances.Query.Load())
				{
					errMsgs = "Instance " + instanceId + " does not exist";
					return false;
				}

				SIP2Instance sip2Instance = new SIP2Instance();
				sip2Instance.Description = instances.Description ?? string.Empty;

				Sip2InstanceMessages messages = new Sip2InstanceMessages();
				messages.ConnectionString = connectString;
				messages.Where.InstanceID.Value = instanceId;
				messages.Query.AddOrderBy(Sip2InstanceMessages.ColumnNames.MessageNumber, WhereParameter.DirectionType.Asc);
				if (messages.Query.Load())
				{
					do
					{
						SIP2InstanceMessage message = new SIP2InstanceMessage();
						message.Number = messages.MessageNumber.Value;
						ReadFields(connectString, instanceId, message);
						sip2Instance.Messages.Add(message);
					} while (messages.MoveNext());
				}

				instance = sip2Instance;
				return true;
			}
			catch (Exception e)
			{
				errMsgs = e.Message;
				return false;
			}
		}
		#endregion

		#region private members
		private static void ReadFields(string connectString, int instanceId, SIP2InstanceMessage message)
		{
			Sip2InstanceFields fields = new Sip2InstanceFields();
			fields.ConnectionString = connectString;
			fields.Where.InstanceID.Value = instanceId;
			fields.Where.MessageNumber.Value = message.Number;
			if (!fields.Query.Load())
			{
				return;
			}

			do
			{
				SIP2InstanceField field = new SIP2InstanceField();
				field.Name = fields.MessageField ?? string.Empty;
				// The MessageType column holds the field's source type.
				field.SourceType = (SIP2InstanceField.FieldSourceType)fields.MessageType.GetValueOrDefault();

				Sip2InstanceValues values = new Sip2InstanceValues();
				values.ConnectionString = connectString;
				values.Where.InstanceID.Value = instanceId;
				values.Where.MessageNumber.Value = message.Number;
				values.Where.FieldName.Value = field.Name;
				values.Query.AddOrderBy(Sip2InstanceValues.ColumnNames.FieldNameValueSequence, WhereParameter.DirectionType.Asc);
				if (values.Query.Load())
				{
					do
					{
						SIP2InstanceValue value = new SIP2InstanceValue();
						value.Value = values.Value ?? string.Empty;
						value.ValueType = values.ValueType.GetValueOrDefault();
						value.ValueSequence = values.FieldNameValueSequence.GetValueOrDefault();
						field.Values.Add(value);
					} while (values.MoveNext());
				}

				message.Fields.Add(field);
			} while (fields.MoveNext());
		}
		#endregion
	}

	/// <summary>
	/// One message of an instance.
	/// </summary>
	public class SIP2InstanceMessage
	{
		#region constructors
		public SIP2InstanceMessage()
		{
			Fields = new List<SIP2InstanceField>();
		}
		#endregion

		#region public members
		public int Number { get; set; }

		public List<SIP2InstanceField> Fields { get; set; }
		#endregion
	}

	/// <summary>
	/// One field of an instance message and where its value comes from.
	/// </summary>
	public class SIP2InstanceField
	{
		/// <summary>
		/// Where a field's value comes from; stored in Sip2InstanceFields.MessageType. Vendor file
		/// (Sip2InstanceFactory) name / FormFieldValues name: Parameter / Parameter (PARAMETER in
		/// FormNewInstance); Constant / ConstantValue; Database / Table (a DatabaseTable number,
		/// then columns); Index / IncomingMessage (a field of the incoming message); Auto / System
		/// (filled by the server, not edited); PreDefinedAction and None have one name each.
		/// Parameter is 0, the value of SIP2Message.MessageType.Request, because FormParameter
		/// looks for a parameter's uses among the fields whose MessageType is Request. FormAddMessage
		/// gives the fields it adds to a request message 5, which is System.
		/// </summary>
		public enum FieldSourceType
		{
			Parameter = 0,
			PARAMETER = Parameter,
			Constant = 1,
			ConstantValue = Constant,
			Database = 2,
			Table = Database,
			Index = 3,
			IncomingMessage = Index,
			PreDefinedAction = 4,
			Auto = 5,
			System = Auto,
			None = 6
		}

		#region constructors
		public SIP2InstanceField()
		{
			Name = string.Empty;
			SourceType = FieldSourceType.None;
			Values = new List<SIP2InstanceValue>();
		}
		#endregion

		#region public members
		public string Name { get; set; }

		public FieldSourceType SourceType { get; set; }

		/// <summary>
		/// The field's values in sequence order.
		/// </summary>
		public List<SIP2InstanceValue> Values { get; set; }
		#endregion
	}

	/// <summary>
	/// One value of an instance field.
	/// </summary>
	public class SIP2InstanceValue
	{
		/// <summary>
		/// What a ParametersToProcess value asks the server to do; stored as its number.
		/// </summary>
		public enum ValueForProcessParameter
		{
			Patron = 0,
			BillItem = 1,
			LoanItem = 2,
			PutResItem = 3
		}

		/// <summary>
		/// How a value combines with the ones before it; stored in Sip2InstanceValues.ValueType.
		/// Numbered like Enums.SIP2InstanceValueType, which the vendor conversion writes:
		/// Normal is StringValue (a field's first value), ORB_OrBoolean is Parameter, ANR_AnyOf is
		/// Database, ORE_OrExists is MagneticMedia and REL_Relative is FextTable. RED_Reduced is
		/// the editors' own.
		/// </summary>
		public enum ValueTypeParameter
		{
			Normal = 0,
			ORB_OrBoolean = 1,
			ANR_AnyOf = 2,
			ORE_OrExists = 3,
			REL_Relative = 4,
			RED_Reduced = 5
		}

		#region constructors
		public SIP2InstanceValue()
		{
			Value = string.Empty;
		}
		#endregion

		#region public members
		public string Value { get; set; }

		/// <summary>
		/// An Enums.SIP2InstanceValueType or ValueTypeParameter number.
		/// </summary>
		public int ValueType { get; set; }

		public int ValueSequence { get; set; }

		/// <summary>
		/// The process a DIY parameter key of a vendor message's ParametersToProcess list stands
		/// for: P1 Patron, P2 BillItem, P3 LoanItem, P4 PutResItem. Any other key throws
		/// ArgumentException.
		/// </summary>
		public ValueForProcessParameter GetProcessParameterEnum(string parameter)
		{
			switch (parameter)
			{
				case "P1":
					return ValueForProcessParameter.Patron;
				case "P2":
					return ValueForProcessParameter.BillItem;
				case "P3":
					return ValueForProcessParameter.LoanItem;
				case "P4":
					return ValueForProcessParameter.PutResItem;
				default:
					throw new ArgumentException("Not a process parameter: " + parameter);
			}
		}
		#endregion
	}
}
