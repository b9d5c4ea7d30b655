// Stand-in for the maker's business entity Talratix.Business.LibraryOptions, which cannot be had:
// the library's option rows (Code, LocationCode, Value) read by option type.
using System.Globalization;
using Talratix.Data;

namespace Talratix.Business
{
	public class LibraryOptions : _LibraryOptions
	{
		/// <summary>
		/// The options callers read; each is stored under its name in the Code column.
		/// </summary>
		public enum OtherParameterType
		{
			SchemaVer,
			TalratixVersion,
			SIP2LicenceKey,
		}

		#region public members
		/// <summary>
		/// The option's value as a number (for example SchemaVer "5.4" gives 5.4), or null when
		/// there is no row or its value is not a number.
		/// </summary>
		public decimal? GetDecimalParameter(OtherParameterType type)
		{
			decimal value;
			if (decimal.TryParse(GetStringParameter(type), NumberStyles.Number, CultureInfo.InvariantCulture, out value))
			{
				return value;
			}
			return null;
		}

		/// <summary>
		/// The option's value, or "" when there is no row. A row found stays loaded as the current
		/// row, so a caller may change its Value and Save it.
		/// </summary>
		public string GetStringParameter(OtherParameterType type)
		{
			Clear();
			Where.Code.Value = type.ToString();
			if (Query.Load())
			{
				return Value ?? string.Empty;
			}
			return string.Empty;
		}
		#endregion
	}
}
