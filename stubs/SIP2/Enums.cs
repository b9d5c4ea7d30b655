// Stand-in for the maker's SIP2 library (Talratix.SIP2), which cannot be had: shared enums.
namespace Talratix.SIP2
{
	public static class Enums
	{
		/// <summary>
		/// What an instance value holds; stored in Sip2InstanceValues.ValueType. Numbered like
		/// SIP2InstanceValue.ValueTypeParameter, which the field value editor shows: StringValue
		/// is Normal (a field's first value), Parameter is ORB_OrBoolean, Database is ANR_AnyOf,
		/// MagneticMedia is ORE_OrExists and FextTable (a text from the text table) is
		/// REL_Relative.
		/// </summary>
		public enum SIP2InstanceValueType
		{
			StringValue = 0,
			Parameter = 1,
			Database = 2,
			MagneticMedia = 3,
			FextTable = 4
		}
	}
}
