// Stand-in for the maker's SIP2 library (Talratix.SIP2.Parameters), which cannot be had: a SIP2
// parameter with its enums, its source and target values, and the parameters of one instance.
//
// One value, two names: the DIY conversion (Common, FormDIY, Sip2InstanceFactory) and the editors
// (FormParameter, FormParameterBase, FormFieldValues) name the same thing differently. Each enum
// below gives both names one value, so a parameter the conversion writes is read back by the
// editors and the other way round. Which name ToString returns for such a value is not fixed; the
// callers only show it or parse it back with Enum.Parse, which accepts every name.
using System;
using System.Collections.Generic;
using Talratix.Business;
using Talratix.Data.Core;

namespace Talratix.SIP2.Parameters
{
	/// <summary>
	/// One SIP2 parameter: a check (source, operator, target) or an implementation setting, with
	/// the message shown when it applies. Stored in Sip2Parameters with its values in
	/// Sip2ParameterSources and Sip2ParameterTargets.
	/// </summary>
	public class SIP2Parameter
	{
		#region enums
		/// <summary>
		/// What a parameter is about. Numbered like SIP2MasterField.FieldType, because a master
		/// field's stored Type is read back as a ParameterType (SIP2MasterMessages.GetFieldType):
		/// String is a variable field (FieldType.Variable), FFR a patron field (FieldType.Patron),
		/// FFS a stock item field (FieldType.Stockitem); 1 is FieldType.Institution, which no
		/// parameter uses. DIY: PARAM_CHECK ("P") is FFS, a check offered in ParametersToCheck;
		/// IMPLEMENTATION ("I") is FFS_Incoming, a setting with a message and no target.
		/// </summary>
		public enum ParameterType
		{
			String = 0,
			Patron = 2,
			FFR = Patron,
			FFS = 3,
			PARAM_CHECK = FFS,
			FFS_Incoming = 4,
			IMPLEMENTATION = FFS_Incoming,
			UNKNOWN = 5
		}

		/// <summary>
		/// Where the value to check comes from. Editors' FormParameterBase name / FormParameter
		/// name / DIY name: Ignore / - / UNKNOWN (no source value); Calculated / PreDefined /
		/// ACCUMULATOR (a PreDefinedActions member, e.g. "BV"); SetValue / Value / CONSTANT (a
		/// typed value); Talratix / Database / DATA (a DatabaseTable number, then a column);
		/// Incoming / Field / INDIRECT (a field name of the incoming message).
		/// </summary>
		public enum ParamSourceType
		{
			Ignore = 0,
			UNKNOWN = Ignore,
			Calculated = 1,
			PreDefined = Calculated,
			ACCUMULATOR = Calculated,
			SetValue = 2,
			Value = SetValue,
			CONSTANT = SetValue,
			Talratix = 3,
			Database = Talratix,
			DATA = Talratix,
			Incoming = 4,
			Field = Incoming,
			INDIRECT = Incoming
		}

		/// <summary>
		/// What the source is compared with. FormParameterBase name / FormParameter name / DIY
		/// name: Talratix / SaveToTable / DATA (a DatabaseTable, then columns); Calculated /
		/// Variable / VARIABLE; CalculatedDesc / Output / METHOD_CALL; Zero / Value /
		/// ACCUMULATOR; FixedValue / Sequence / CONSTANT (a list of values); Incomnig / Field (a
		/// value of the incoming message or the login location); UNKNOWN has no editor name.
		/// </summary>
		public enum ParamTargetType
		{
			UNKNOWN = 0,
			Talratix = 1,
			SaveToTable = Talratix,
			DATA = Talratix,
			Calculated = 2,
			Variable = Calculated,
			VARIABLE = Calculated,
			CalculatedDesc = 3,
			Output = CalculatedDesc,
			METHOD_CALL = CalculatedDesc,
			Zero = 4,
			Value = Zero,
			ACCUMULATOR = Zero,
			FixedValue = 5,
			Sequence = FixedValue,
			CONSTANT = FixedValue,
			Incomnig = 6,
			Field = Incomnig
		}

		/// <summary>
		/// How source and target are compared. Editors' name / DIY name: Equals / EQUAL;
		/// DoesNotEqualTo / NOT_EQUAL; GreaterThan / GREATER; GreaterThanOrEqualTo /
		/// GREATER_EQUAL; LessThan / LESS; LessThanOrEqualTo / LESS_EQUAL; In / IN; NotIn /
		/// NOT_IN; Is / EXISTS, which is 8 (FormFieldValues locks parameters with OperatorType 8).
		/// NotEquals2 is the editors' own, the borrower group operators are the DIY's own.
		/// </summary>
		public enum ParamOperatorType
		{
			Equals = 0,
			EQUAL = Equals,
			DoesNotEqualTo = 1,
			NOT_EQUAL = DoesNotEqualTo,
			GreaterThan = 2,
			GREATER = GreaterThan,
			GreaterThanOrEqualTo = 3,
			GREATER_EQUAL = GreaterThanOrEqualTo,
			LessThan = 4,
			LESS = LessThan,
			LessThanOrEqualTo = 5,
			LESS_EQUAL = LessThanOrEqualTo,
			In = 6,
			IN = In,
			NotIn = 7,
			NOT_IN = NotIn,
			Is = 8,
			EXISTS = Is,
			NotEquals2 = 9,
			NotMemberBorrowerGroup = 10,
			MemberBorrowerGroupValue = 11
		}

		/// <summary>
		/// How a missing source value counts. Editors' name / DIY name: Empty / FALSE (the
		/// default, DIY flag other than "1"); Null / TRUE (DIY flag "1").
		/// </summary>
		public enum ParamSourceValueEmptyOrNull
		{
			Empty = 0,
			FALSE = Empty,
			Null = 1,
			TRUE = Null
		}
		#endregion

		#region constructors
		public SIP2Parameter()
		{
			Description = string.Empty;
			Message = string.Empty;
			SourceValues = new List<SIP2ParameterValue>();
			TargetValues = new List<SIP2ParameterValue>();
		}
		#endregion

		#region public members
		/// <summary>
		/// The ParameterID of the stored row.
		/// </summary>
		public int ID { get; set; }

		public string Description { get; set; }

		/// <summary>
		/// The message text (column MessageText).
		/// </summary>
		public string Message { get; set; }

		public ParameterType Type { get; set; }

		public ParamSourceType SourceType { get; set; }

		public ParamSourceValueEmptyOrNull SourceValueFlag { get; set; }

		public ParamTargetType TargetType { get; set; }

		public ParamOperatorType OperatorType { get; set; }

		/// <summary>
		/// Source values in sequence order.
		/// </summary>
		public List<SIP2ParameterValue> SourceValues { get; set; }

		/// <summary>
		/// Target values in sequence order.
		/// </summary>
		public List<SIP2ParameterValue> TargetValues { get; set; }
		#endregion
	}

	/// <summary>
	/// One source or target value of a parameter and its place in the list.
	/// </summary>
	public class SIP2ParameterValue
	{
		#region constructors
		public SIP2ParameterValue()
		{
			Value = string.Empty;
		}
		#endregion

		#region public members
		public string Value { get; set; }

		public int Sequence { get; set; }
		#endregion
	}

	/// <summary>
	/// The parameters of one instance, read from the database with their values.
	/// </summary>
	public class SIP2Parameters
	{
		#region constructors
		public SIP2Parameters()
		{
			SIP2Parameter = new List<SIP2Parameter>();
		}
		#endregion

		#region public members
		public List<SIP2Parameter> SIP2Parameter { get; set; }

		/// <summary>
		/// Replaces the list with every parameter of the instance, ordered by ParameterID, each with
		/// its source and target values in sequence order. Returns false with the reason in
		/// errMsgs when reading fails.
		/// </summary>
		public bool ReadFromDB(string connectString, int instanceId, out string errMsgs)
		{
			errMsgs = string.Empty;
			List<SIP2Parameter> list = new List<SIP2Parameter>();

			try
			{
				Sip2Parameters parameters = new Sip2Parameters();
				parameters.ConnectionString = connectString;
				parameters.Where.InstanceID.Value = instanceId;
				parameters.Query.AddOrderBy(Sip2Parameters.ColumnNames.ParameterID, WhereParameter.DirectionType.Asc);

				if (parameters.Query.Load())
				{
					do
					{
						SIP2Parameter parameter = new SIP2Parameter();
						parameter.ID = parameters.ParameterID.Value;
						parameter.Description = parameters.Description ?? string.Empty;
						parameter.Message = parameters.MessageText ?? string.Empty;
						parameter.Type = (SIP2Parameter.ParameterType)parameters.Type.GetValueOrDefault();
						parameter.SourceType = (SIP2Parameter.ParamSourceType)parameters.SourceType.GetValueOrDefault();
						parameter.SourceValueFlag = (SIP2Parameter.ParamSourceValueEmptyOrNull)parameters.SourceValueFlag.GetValueOrDefault();
						parameter.TargetType = (SIP2Parameter.ParamTargetType)parameters.TargetType.GetValueOrDefault();
						parameter.OperatorType = (SIP2Parameter.ParamOperatorType)parameters.OperatorType.GetValueOrDefault();

						Sip2ParameterSources sources = new Sip2ParameterSources();
						sources.ConnectionString = connectString;
						sources.Where.ParameterID.Value = parameter.ID;
						sources.Query.AddOrderBy(Sip2ParameterSources.ColumnNames.Sequence, WhereParameter.DirectionType.Asc);
						if (sources.Query.Load())
						{
							do
							{
								parameter.SourceValues.Add(NewValue(sources.Value, sources.Sequence));
							} while (sources.MoveNext());
						}

						Sip2ParameterTargets targets = new Sip2ParameterTargets();
						targets.ConnectionString = connectString;
						targets.Where.ParameterID.Value = parameter.ID;
						targets.Query.AddOrderBy(Sip2ParameterTargets.ColumnNames.Sequence, WhereParameter.DirectionType.Asc);
						if (targets.Query.Load())
						{
							do
							{
								parameter.TargetValues.Add(NewValue(targets.Value, targets.Sequence));
							} while (targets.MoveNext());
						}

						list.Add(parameter);
					} while (parameters.MoveNext());
				}
			}
			catch (Exception e)
			{
				errMsgs = e.Message;
				return false;
			}

			SIP2Parameter = list;
			return true;
		}
		#endregion

		#region private members
		private static SIP2ParameterValue NewValue(string value, int? sequence)
		{
			SIP2ParameterValue parameterValue = new SIP2ParameterValue();
			parameterValue.Value = value ?? string.Empty;
			parameterValue.Sequence = sequence.GetValueOrDefault();
			return parameterValue;
		}
		#endregion
	}
}
