// Stand-in for the maker's SIP2 library (Talratix.SIP2.Parameters), which cannot be had: the master
// SIP2 messages and fields every instance draws from, stored in Sip2MasterMessages and
// Sip2MasterFields.
using System.Collections.Generic;
using Talratix.Business;

namespace Talratix.SIP2.Parameters
{
	/// <summary>
	/// What every SIP2 message shares.
	/// </summary>
	public class SIP2Message
	{
		/// <summary>
		/// Which way a message goes, as Sip2InstanceMessageView.MessageType gives it: a response
		/// (1) is the partner of a master request, any other message is a request (0). Request
		/// (the editors' name) and request (FormInstanceMessages') are one value.
		/// </summary>
		public enum MessageType
		{
			Request = 0,
			request = Request,
			Response = 1
		}
	}

	/// <summary>
	/// The master messages built at initialisation.
	/// </summary>
	public class SIP2MasterMessages
	{
		#region constructors
		public SIP2MasterMessages()
		{
			Message = new List<SIP2MasterMessage>();
		}
		#endregion

		#region public members
		public List<SIP2MasterMessage> Message { get; set; }

		/// <summary>
		/// The stored type of a master field, read as a parameter type (see
		/// SIP2Parameter.ParameterType). A field that is not stored counts as String, the type of
		/// a variable field.
		/// </summary>
		public static SIP2Parameter.ParameterType GetFieldType(string connectString, int messageNumber, string fieldName)
		{
			Sip2MasterFields fields = new Sip2MasterFields();
			fields.ConnectionString = connectString;
			fields.Where.MessageNumber.Value = messageNumber;
			fields.Where.Name.Value = fieldName;

			if (fields.Query.Load() && fields.Type.HasValue)
			{
				return (SIP2Parameter.ParameterType)fields.Type.Value;
			}

			return SIP2Parameter.ParameterType.String;
		}

		/// <summary>
		/// The description of a master message, or an empty string when it is not stored.
		/// </summary>
		public static string GetMessageName(string connectString, int messageNumber)
		{
			Sip2MasterMessages messages = new Sip2MasterMessages();
			messages.ConnectionString = connectString;
			messages.Where.MessageNumber.Value = messageNumber;

			if (messages.Query.Load())
			{
				return messages.Description ?? string.Empty;
			}

			return string.Empty;
		}
		#endregion
	}

	/// <summary>
	/// One master message with its fields.
	/// </summary>
	public class SIP2MasterMessage : SIP2Message
	{
		/// <summary>
		/// Request message number -> the response it gets. Block Patron (1) is answered like a
		/// Patron Status Request (23), with 24.
		/// </summary>
		private static readonly Dictionary<int, int> PARTNERS = new Dictionary<int, int>
		{
			{ 1, 24 }, { 9, 10 }, { 11, 12 }, { 15, 16 }, { 17, 18 }, { 23, 24 }, { 29, 30 },
			{ 35, 36 }, { 37, 38 }, { 63, 64 }, { 65, 66 }, { 93, 94 }, { 99, 98 }
		};

		#region constructors
		public SIP2MasterMessage()
		{
			Description = string.Empty;
			Fields = new List<SIP2MasterField>();
		}
		#endregion

		#region public members
		public int Number { get; set; }

		public string Description { get; set; }

		public List<SIP2MasterField> Fields { get; set; }

		/// <summary>
		/// Request message number -> response message number, for every request message.
		/// </summary>
		public Dictionary<int, int> MessagePartners
		{
			get { return new Dictionary<int, int>(PARTNERS); }
		}

		/// <summary>
		/// Stores the message and its fields, replacing what was stored for this number before,
		/// and commits. Every master message is a standard one (Type 0); a request is stored with
		/// its response as MessagePartner, a response with partner 0. On failure the connection's
		/// transaction is rolled back and the error passed on.
		/// </summary>
		public void WriteToDB(string connectString)
		{
			Sip2MasterMessages messages = new Sip2MasterMessages();
			messages.ConnectionString = connectString;
			Sip2MasterFields fields = new Sip2MasterFields();
			fields.ConnectionString = connectString;

			try
			{
				messages.Where.MessageNumber.Value = Number;
				messages.Query.Load();
				messages.DeleteAll();
				messages.Save();

				fields.Where.MessageNumber.Value = Number;
				fields.Query.Load();
				fields.DeleteAll();
				fields.Save();

				int partner;
				PARTNERS.TryGetValue(Number, out partner);

				messages.AddNew();
				messages.MessageNumber = Number;
				messages.Description = Description;
				messages.Type = 0;
				messages.MessagePartner = partner;
				messages.Save();

				foreach (SIP2MasterField field in Fields)
				{
					fields.AddNew();
					fields.MessageNumber = Number;
					fields.Name = field.Name;
					fields.Description = field.Description;
					fields.Type = (int)field.Type;
				}
				fields.Save();

				// Both entities share the connection's transaction, so one commit ends it.
				messages.Commit();
			}
			catch
			{
				messages.Rollback();
				throw;
			}
		}
		#endregion
	}

	/// <summary>
	/// One field of a master message.
	/// </summary>
	public class SIP2MasterField
	{
		/// <summary>
		/// What a field identifies. Numbered like SIP2Parameter.ParameterType (Variable is String,
		/// Patron is FFR, Stockitem is FFS): FFR and FFS are the parameter editors' names for
		/// the patron and stock item fields a parameter of that type may read.
		/// </summary>
		public enum FieldType
		{
			Variable = 0,
			Institution = 1,
			Patron = 2,
			FFR = Patron,
			Stockitem = 3,
			FFS = Stockitem
		}

		#region constructors
		public SIP2MasterField()
		{
			Name = string.Empty;
			Description = string.Empty;
			Type = FieldType.Variable;
		}
		#endregion

		#region public members
		public string Name { get; set; }

		public string Description { get; set; }

		public FieldType Type { get; set; }
		#endregion
	}
}
