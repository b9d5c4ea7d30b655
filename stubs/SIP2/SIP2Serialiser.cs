// Stand-in for the maker's SIP2 library (Talratix.SIP2), which cannot be had: the attribute that
// marks a SIP2 message class with its message number, and the field value types read from those
// classes (stubs/SIP2/SIP2Messages.cs).
using System;
using System.Reflection;

namespace Talratix.SIP2
{
	/// <summary>
	/// Marks a class whose public properties are the fields of one SIP2 message.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, Inherited = false)]
	public class SIP2MessageAttribute : Attribute
	{
		#region constructors
		public SIP2MessageAttribute(int messageId)
		{
			MessageId = messageId;
		}
		#endregion

		#region public members
		public int MessageId { get; private set; }
		#endregion
	}

	public static class SIP2Serialiser
	{
		#region public members
		/// <summary>
		/// The value type of a message field, from the property of that name in the message's
		/// class: "StringValueType", "BooleanValueType" (Y/N or 0/1), "IntegerValueType" or
		/// "DateTimeValueType". An empty string when the message or the field has no such
		/// property, as for ParametersToCheck and ParametersToProcess.
		/// </summary>
		public static string GetFieldValueType(int messageNumber, string fieldName)
		{
			foreach (Type type in typeof(SIP2MessageAttribute).Assembly.GetTypes())
			{
				SIP2MessageAttribute attribute = (SIP2MessageAttribute)Attribute.GetCustomAttribute(type, typeof(SIP2MessageAttribute));
				if (attribute == null || attribute.MessageId != messageNumber)
				{
					continue;
				}

				PropertyInfo property = type.GetProperty(fieldName);
				if (property == null)
				{
					return string.Empty;
				}

				switch (Type.GetTypeCode(property.PropertyType))
				{
					case TypeCode.Boolean:
						return "BooleanValueType";
					case TypeCode.Int32:
						return "IntegerValueType";
					case TypeCode.DateTime:
						return "DateTimeValueType";
					default:
						return "StringValueType";
				}
			}

			return string.Empty;
		}
		#endregion
	}
}
