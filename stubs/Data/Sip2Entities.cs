// Stand-in for the maker's generated entities (Talratix.Data), which cannot be had: the SIP2 tables.
// Each _Xxx class gives its table's column names, a Where parameter per column and typed column
// properties over Talratix.Data.Core.BusinessEntity. Talratix.Business derives from these.
using Talratix.Data.Core;

namespace Talratix.Data
{
	public abstract class _Sip2Listener : BusinessEntity
	{
		private WhereClause where;

		public _Sip2Listener() : base("Sip2Listener", "ListenerId") { }

		public class ColumnNames
		{
			public static string ListenerId { get { return "ListenerId"; } }
			public static string InstanceID { get { return "InstanceID"; } }
			public static string ClientAddress { get { return "ClientAddress"; } }
			public static string UserName { get { return "UserName"; } }
			public static string StatsLocCode { get { return "StatsLocCode"; } }
		}

		public class WhereClause : Talratix.Data.Core.WhereClause
		{
			public WhereClause(BusinessEntity entity, bool tearOff) : base(entity, tearOff) { }
			public WhereClause TearOff { get { return new WhereClause(Entity, true); } }
			public WhereParameter ListenerId { get { return Param(ColumnNames.ListenerId); } }
			public WhereParameter InstanceID { get { return Param(ColumnNames.InstanceID); } }
			public WhereParameter ClientAddress { get { return Param(ColumnNames.ClientAddress); } }
			public WhereParameter UserName { get { return Param(ColumnNames.UserName); } }
			public WhereParameter StatsLocCode { get { return Param(ColumnNames.StatsLocCode); } }
		}

		public WhereClause Where { get { return where ?? (where = new WhereClause(this, false)); } }
		public int? ListenerId { get { return GetInt(ColumnNames.ListenerId); } set { SetColumn(ColumnNames.ListenerId, value); } }
		public int? InstanceID { get { return GetInt(ColumnNames.InstanceID); } set { SetColumn(ColumnNames.InstanceID, value); } }
		public string ClientAddress { get { return GetString(ColumnNames.ClientAddress); } set { SetColumn(ColumnNames.ClientAddress, value); } }
		public string UserName { get { return GetString(ColumnNames.UserName); } set { SetColumn(ColumnNames.UserName, value); } }
		public string StatsLocCode { get { return GetString(ColumnNames.StatsLocCode); } set { SetColumn(ColumnNames.StatsLocCode, value); } }
	}

	public abstract class _Sip2ListenerView : BusinessEntity
	{
		private WhereClause where;

		public _Sip2ListenerView() : base("Sip2ListenerView", null) { }

		public class ColumnNames
		{
			public static string ListenerId { get { return "ListenerId"; } }
			public static string InstanceID { get { return "InstanceID"; } }
			public static string Description { get { return "Description"; } }
			public static string ClientAddress { get { return "ClientAddress"; } }
			public static string UserName { get { return "UserName"; } }
			public static string StatsLocCode { get { return "StatsLocCode"; } }
		}

		public class WhereClause : Talratix.Data.Core.WhereClause
		{
			public WhereClause(BusinessEntity entity, bool tearOff) : base(entity, tearOff) { }
			public WhereClause TearOff { get { return new WhereClause(Entity, true); } }
			public WhereParameter ListenerId { get { return Param(ColumnNames.ListenerId); } }
			public WhereParameter InstanceID { get { return Param(ColumnNames.InstanceID); } }
			public WhereParameter Description { get { return Param(ColumnNames.Description); } }
			public WhereParameter ClientAddress { get { return Param(ColumnNames.ClientAddress); } }
			public WhereParameter UserName { get { return Param(ColumnNames.UserName); } }
			public WhereParameter StatsLocCode { get { return Param(ColumnNames.StatsLocCode); } }
		}

		public WhereClause Where { get { return where ?? (where = new WhereClause(this, false)); } }
		public int? ListenerId { get { return GetInt(ColumnNames.ListenerId); } set { SetColumn(ColumnNames.ListenerId, value); } }
		public int? InstanceID { get { return GetInt(ColumnNames.InstanceID); } set { SetColumn(ColumnNames.InstanceID, value); } }
		public string Description { get { return GetString(ColumnNames.Description); } set { SetColumn(ColumnNames.Description, value); } }
		public string ClientAddress { get { return GetString(ColumnNames.ClientAddress); } set { SetColumn(ColumnNames.ClientAddress, value); } }
		public string UserName { get { return GetString(ColumnNames.UserName); } set { SetColumn(ColumnNames.UserName, value); } }
		public string StatsLocCode { get { return GetString(ColumnNames.StatsLocCode); } set { SetColumn(ColumnNames.StatsLocCode, value); } }
	}

	public abstract class _Sip2Instances : BusinessEntity
	{
		private WhereClause where;

		public _Sip2Instances() : base("Sip2Instances", "InstanceID") { }

		public class ColumnNames
		{
			public static string InstanceID { get { return "InstanceID"; } }
			public static string Description { get { return "Description"; } }
		}

		public class WhereClause : Talratix.Data.Core.WhereClause
		{
			public WhereClause(BusinessEntity entity, bool tearOff) : base(entity, tearOff) { }
			public WhereClause TearOff { get { return new WhereClause(Entity, true); } }
			public WhereParameter InstanceID { get { return Param(ColumnNames.InstanceID); } }
			public WhereParameter Description { get { return Param(ColumnNames.Description); } }
		}

		public WhereClause Where { get { return where ?? (where = new WhereClause(this, false)); } }
		public int? InstanceID { get { return GetInt(ColumnNames.InstanceID); } set { SetColumn(ColumnNames.InstanceID, value); } }
		public string Description { get { return GetString(ColumnNames.Description); } set { SetColumn(ColumnNames.Description, value); } }
	}

	public abstract class _Sip2Parameters : BusinessEntity
	{
		private WhereClause where;

		public _Sip2Parameters() : base("Sip2Parameters", "ParameterID") { }

		public class ColumnNames
		{
			public static string ParameterID { get { return "ParameterID"; } }
			public static string InstanceID { get { return "InstanceID"; } }
			public static string Description { get { return "Description"; } }
			public static string MessageText { get { return "MessageText"; } }
			public static string Type { get { return "Type"; } }
			public static string SourceType { get { return "SourceType"; } }
			public static string SourceValueFlag { get { return "SourceValueFlag"; } }
			public static string TargetType { get { return "TargetType"; } }
			public static string OperatorType { get { return "OperatorType"; } }
		}

		public class WhereClause : Talratix.Data.Core.WhereClause
		{
			public WhereClause(BusinessEntity entity, bool tearOff) : base(entity, tearOff) { }
			public WhereClause TearOff { get { return new WhereClause(Entity, true); } }
			public WhereParameter ParameterID { get { return Param(ColumnNames.ParameterID); } }
			public WhereParameter InstanceID { get { return Param(ColumnNames.InstanceID); } }
			public WhereParameter Description { get { return Param(ColumnNames.Description); } }
			public WhereParameter MessageText { get { return Param(ColumnNames.MessageText); } }
			public WhereParameter Type { get { return Param(ColumnNames.Type); } }
			public WhereParameter SourceType { get { return Param(ColumnNames.SourceType); } }
			public WhereParameter SourceValueFlag { get { return Param(ColumnNames.SourceValueFlag); } }
			public WhereParameter TargetType { get { return Param(ColumnNames.TargetType); } }
			public WhereParameter OperatorType { get { return Param(ColumnNames.OperatorType); } }
		}

		public WhereClause Where { get { return where ?? (where = new WhereClause(this, false)); } }
		public int? ParameterID { get { return GetInt(ColumnNames.ParameterID); } set { SetColumn(ColumnNames.ParameterID, value); } }
		public int? InstanceID { get { return GetInt(ColumnNames.InstanceID); } set { SetColumn(ColumnNames.InstanceID, value); } }
		public string Description { get { return GetString(ColumnNames.Description); } set { SetColumn(ColumnNames.Description, value); } }
		public string MessageText { get { return GetString(ColumnNames.MessageText); } set { SetColumn(ColumnNames.MessageText, value); } }
		public int? Type { get { return GetInt(ColumnNames.Type); } set { SetColumn(ColumnNames.Type, value); } }
		public int? SourceType { get { return GetInt(ColumnNames.SourceType); } set { SetColumn(ColumnNames.SourceType, value); } }
		public int? SourceValueFlag { get { return GetInt(ColumnNames.SourceValueFlag); } set { SetColumn(ColumnNames.SourceValueFlag, value); } }
		public int? TargetType { get { return GetInt(ColumnNames.TargetType); } set { SetColumn(ColumnNames.TargetType, value); } }
		public int? OperatorType { get { return GetInt(ColumnNames.OperatorType); } set { SetColumn(ColumnNames.OperatorType, value); } }
	}

	public abstract class _Sip2ParameterSources : BusinessEntity
	{
		private WhereClause where;

		public _Sip2ParameterSources() : base("Sip2ParameterSources", null) { }

		public class ColumnNames
		{
			public static string InstanceID { get { return "InstanceID"; } }
			public static string ParameterID { get { return "ParameterID"; } }
			public static string Sequence { get { return "Sequence"; } }
			public static string Value { get { return "Value"; } }
		}

		public class WhereClause : Talratix.Data.Core.WhereClause
		{
			public WhereClause(BusinessEntity entity, bool tearOff) : base(entity, tearOff) { }
			public WhereClause TearOff { get { return new WhereClause(Entity, true); } }
			public WhereParameter InstanceID { get { return Param(ColumnNames.InstanceID); } }
			public WhereParameter ParameterID { get { return Param(ColumnNames.ParameterID); } }
			public WhereParameter Sequence { get { return Param(ColumnNames.Sequence); } }
			public WhereParameter Value { get { return Param(ColumnNames.Value); } }
		}

		public WhereClause Where { get { return where ?? (where = new WhereClause(this, false)); } }
		public int? InstanceID { get { return GetInt(ColumnNames.InstanceID); } set { SetColumn(ColumnNames.InstanceID, value); } }
		public int? ParameterID { get { return GetInt(ColumnNames.ParameterID); } set { SetColumn(ColumnNames.ParameterID, value); } }
		public int? Sequence { get { return GetInt(ColumnNames.Sequence); } set { SetColumn(ColumnNames.Sequence, value); } }
		public string Value { get { return GetString(ColumnNames.Value); } set { SetColumn(ColumnNames.Value, value); } }
	}

	public abstract class _Sip2ParameterTargets : BusinessEntity
	{
		private WhereClause where;

		public _Sip2ParameterTargets() : base("Sip2ParameterTargets", null) { }

		public class ColumnNames
		{
			public static string InstanceID { get { return "InstanceID"; } }
			public static string ParameterID { get { return "ParameterID"; } }
			public static string Sequence { get { return "Sequence"; } }
			public static string Value { get { return "Value"; } }
		}

		public class WhereClause : Talratix.Data.Core.WhereClause
		{
			public WhereClause(BusinessEntity entity, bool tearOff) : base(entity, tearOff) { }
			public WhereClause TearOff { get { return new WhereClause(Entity, true); } }
			public WhereParameter InstanceID { get { return Param(ColumnNames.InstanceID); } }
			public WhereParameter ParameterID { get { return Param(ColumnNames.ParameterID); } }
			public WhereParameter Sequence { get { return Param(ColumnNames.Sequence); } }
			public WhereParameter Value { get { return Param(ColumnNames.Value); } }
		}

		public WhereClause Where { get { return where ?? (where = new WhereClause(this, false)); } }
		public int? InstanceID { get { return GetInt(ColumnNames.InstanceID); } set { SetColumn(ColumnNames.InstanceID, value); } }
		public int? ParameterID { get { return GetInt(ColumnNames.ParameterID); } set { SetColumn(ColumnNames.ParameterID, value); } }
		public int? Sequence { get { return GetInt(ColumnNames.Sequence); } set { SetColumn(ColumnNames.Sequence, value); } }
		public string Value { get { return GetString(ColumnNames.Value); } set { SetColumn(ColumnNames.Value, value); } }
	}

	public abstract class _Sip2InstanceMessages : BusinessEntity
	{
		private WhereClause where;

		public _Sip2InstanceMessages() : base("Sip2InstanceMessages", null) { }

		public class ColumnNames
		{
			public static string InstanceID { get { return "InstanceID"; } }
			public static string MessageNumber { get { return "MessageNumber"; } }
		}

		public class WhereClause : Talratix.Data.Core.WhereClause
		{
			public WhereClause(BusinessEntity entity, bool tearOff) : base(entity, tearOff) { }
			public WhereClause TearOff { get { return new WhereClause(Entity, true); } }
			public WhereParameter InstanceID { get { return Param(ColumnNames.InstanceID); } }
			public WhereParameter MessageNumber { get { return Param(ColumnNames.MessageNumber); } }
		}

		public WhereClause Where { get { return where ?? (where = new WhereClause(this, false)); } }
		public int? InstanceID { get { return GetInt(ColumnNames.InstanceID); } set { SetColumn(ColumnNames.InstanceID, value); } }
		public int? MessageNumber { get { return GetInt(ColumnNames.MessageNumber); } set { SetColumn(ColumnNames.MessageNumber, value); } }
	}

	public abstract class _Sip2InstanceMessageView : BusinessEntity
	{
		private WhereClause where;

		public _Sip2InstanceMessageView() : base("Sip2InstanceMessageView", null) { }

		public class ColumnNames
		{
			public static string InstanceId { get { return "InstanceId"; } }
			public static string MessageNumber { get { return "MessageNumber"; } }
			public static string Description { get { return "Description"; } }
			public static string MessageType { get { return "MessageType"; } }
		}

		public class WhereClause : Talratix.Data.Core.WhereClause
		{
			public WhereClause(BusinessEntity entity, bool tearOff) : base(entity, tearOff) { }
			public WhereClause TearOff { get { return new WhereClause(Entity, true); } }
			public WhereParameter InstanceId { get { return Param(ColumnNames.InstanceId); } }
			public WhereParameter MessageNumber { get { return Param(ColumnNames.MessageNumber); } }
			public WhereParameter Description { get { return Param(ColumnNames.Description); } }
			public WhereParameter MessageType { get { return Param(ColumnNames.MessageType); } }
		}

		public WhereClause Where { get { return where ?? (where = new WhereClause(this, false)); } }
		public int? InstanceId { get { return GetInt(ColumnNames.InstanceId); } set { SetColumn(ColumnNames.InstanceId, value); } }
		public int? MessageNumber { get { return GetInt(ColumnNames.MessageNumber); } set { SetColumn(ColumnNames.MessageNumber, value); } }
		public string Description { get { return GetString(ColumnNames.Description); } set { SetColumn(ColumnNames.Description, value); } }
		public int? MessageType { get { return GetInt(ColumnNames.MessageType); } set { SetColumn(ColumnNames.MessageType, value); } }
	}

	public abstract class _Sip2InstanceFields : BusinessEntity
	{
		private WhereClause where;

		public _Sip2InstanceFields() : base("Sip2InstanceFields", null) { }

		public class ColumnNames
		{
			public static string InstanceID { get { return "InstanceID"; } }
			public static string MessageNumber { get { return "MessageNumber"; } }
			public static string MessageField { get { return "MessageField"; } }
			public static string MessageType { get { return "MessageType"; } }
		}

		public class WhereClause : Talratix.Data.Core.WhereClause
		{
			public WhereClause(BusinessEntity entity, bool tearOff) : base(entity, tearOff) { }
			public WhereClause TearOff { get { return new WhereClause(Entity, true); } }
			public WhereParameter InstanceID { get { return Param(ColumnNames.InstanceID); } }
			public WhereParameter MessageNumber { get { return Param(ColumnNames.MessageNumber); } }
			public WhereParameter MessageField { get { return Param(ColumnNames.MessageField); } }
			public WhereParameter MessageType { get { return Param(ColumnNames.MessageType); } }
		}

		public WhereClause Where { get { return where ?? (where = new WhereClause(this, false)); } }
		public int? InstanceID { get { return GetInt(ColumnNames.InstanceID); } set { SetColumn(ColumnNames.InstanceID, value); } }
		public int? MessageNumber { get { return GetInt(ColumnNames.MessageNumber); } set { SetColumn(ColumnNames.MessageNumber, value); } }
		public string MessageField { get { return GetString(ColumnNames.MessageField); } set { SetColumn(ColumnNames.MessageField, value); } }
		public int? MessageType { get { return GetInt(ColumnNames.MessageType); } set { SetColumn(ColumnNames.MessageType, value); } }
	}

	public abstract class _Sip2InstanceValues : BusinessEntity
	{
		private WhereClause where;

		public _Sip2InstanceValues() : base("Sip2InstanceValues", null) { }

		public class ColumnNames
		{
			public static string InstanceID { get { return "InstanceID"; } }
			public static string MessageNumber { get { return "MessageNumber"; } }
			public static string FieldName { get { return "FieldName"; } }
			public static string FieldNameValueSequence { get { return "FieldNameValueSequence"; } }
			public static string Value { get { return "Value"; } }
			public static string ValueType { get { return "ValueType"; } }
		}

		public class WhereClause : Talratix.Data.Core.WhereClause
		{
			public WhereClause(BusinessEntity entity, bool tearOff) : base(entity, tearOff) { }
			public WhereClause TearOff { get { return new WhereClause(Entity, true); } }
			public WhereParameter InstanceID { get { return Param(ColumnNames.InstanceID); } }
			public WhereParameter MessageNumber { get { return Param(ColumnNames.MessageNumber); } }
			public WhereParameter FieldName { get { return Param(ColumnNames.FieldName); } }
			public WhereParameter FieldNameValueSequence { get { return Param(ColumnNames.FieldNameValueSequence); } }
			public WhereParameter Value { get { return Param(ColumnNames.Value); } }
			public WhereParameter ValueType { get { return Param(ColumnNames.ValueType); } }
		}

		public WhereClause Where { get { return where ?? (where = new WhereClause(this, false)); } }
		public int? InstanceID { get { return GetInt(ColumnNames.InstanceID); } set { SetColumn(ColumnNames.InstanceID, value); } }
		public int? MessageNumber { get { return GetInt(ColumnNames.MessageNumber); } set { SetColumn(ColumnNames.MessageNumber, value); } }
		public string FieldName { get { return GetString(ColumnNames.FieldName); } set { SetColumn(ColumnNames.FieldName, value); } }
		public int? FieldNameValueSequence { get { return GetInt(ColumnNames.FieldNameValueSequence); } set { SetColumn(ColumnNames.FieldNameValueSequence, value); } }
		public string Value { get { return GetString(ColumnNames.Value); } set { SetColumn(ColumnNames.Value, value); } }
		public int? ValueType { get { return GetInt(ColumnNames.ValueType); } set { SetColumn(ColumnNames.ValueType, value); } }
	}

	public abstract class _Sip2MasterMessages : BusinessEntity
	{
		private WhereClause where;

		public _Sip2MasterMessages() : base("Sip2MasterMessages", null) { }

		public class ColumnNames
		{
			public static string MessageNumber { get { return "MessageNumber"; } }
			public static string Description { get { return "Description"; } }
			public static string Type { get { return "Type"; } }
			public static string MessagePartner { get { return "MessagePartner"; } }
		}

		public class WhereClause : Talratix.Data.Core.WhereClause
		{
			public WhereClause(BusinessEntity entity, bool tearOff) : base(entity, tearOff) { }
			public WhereClause TearOff { get { return new WhereClause(Entity, true); } }
			public WhereParameter MessageNumber { get { return Param(ColumnNames.MessageNumber); } }
			public WhereParameter Description { get { return Param(ColumnNames.Description); } }
			public WhereParameter Type { get { return Param(ColumnNames.Type); } }
			public WhereParameter MessagePartner { get { return Param(ColumnNames.MessagePartner); } }
		}

		public WhereClause Where { get { return where ?? (where = new WhereClause(this, false)); } }
		public int? MessageNumber { get { return GetInt(ColumnNames.MessageNumber); } set { SetColumn(ColumnNames.MessageNumber, value); } }
		public string Description { get { return GetString(ColumnNames.Description); } set { SetColumn(ColumnNames.Description, value); } }
		public int? Type { get { return GetInt(ColumnNames.Type); } set { SetColumn(ColumnNames.Type, value); } }
		public int? MessagePartner { get { return GetInt(ColumnNames.MessagePartner); } set { SetColumn(ColumnNames.MessagePartner, value); } }
	}

	public abstract class _Sip2MasterFields : BusinessEntity
	{
		private WhereClause where;

		public _Sip2MasterFields() : base("Sip2MasterFields", null) { }

		public class ColumnNames
		{
			public static string MessageNumber { get { return "MessageNumber"; } }
			public static string Name { get { return "Name"; } }
			public static string Description { get { return "Description"; } }
			public static string Type { get { return "Type"; } }
		}

		public class WhereClause : Talratix.Data.Core.WhereClause
		{
			public WhereClause(BusinessEntity entity, bool tearOff) : base(entity, tearOff) { }
			public WhereClause TearOff { get { return new WhereClause(Entity, true); } }
			public WhereParameter MessageNumber { get { return Param(ColumnNames.MessageNumber); } }
			public WhereParameter Name { get { return Param(ColumnNames.Name); } }
			public WhereParameter Description { get { return Param(ColumnNames.Description); } }
			public WhereParameter Type { get { return Param(ColumnNames.Type); } }
		}

		public WhereClause Where { get { return where ?? (where = new WhereClause(this, false)); } }
		public int? MessageNumber { get { return GetInt(ColumnNames.MessageNumber); } set { SetColumn(ColumnNames.MessageNumber, value); } }
		public string Name { get { return GetString(ColumnNames.Name); } set { SetColumn(ColumnNames.Name, value); } }
		public string Description { get { return GetString(ColumnNames.Description); } set { SetColumn(ColumnNames.Description, value); } }
		public int? Type { get { return GetInt(ColumnNames.Type); } set { SetColumn(ColumnNames.Type, value); } }
	}
}
