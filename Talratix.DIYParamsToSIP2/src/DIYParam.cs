using System;
using System.Xml.Serialization;

namespace Talratix.DIYParamsToSIP2
{
    /// <summary>
    /// One DIY parameter definition. The one-letter codes are those the Common mappings read:
    /// Type P or I, SourceType A, C, D or I, TargetType A, C, D, M or V, SourceValueFlag "1" or
    /// "0". SourceValue and TargetValue may hold several values separated by commas, and an
    /// absent attribute reads as an empty string.
    /// </summary>
    [Serializable()]
    [XmlRoot("DIYParam", Namespace = "", IsNullable = false)]
    public class DIYParam
    {
        private string diyType;
        private string type;
        private string sourceType;
        private string sourceValue;
        private string sourceValueFlag;
        private string targetType;
        private string targetValue;
        private string oper;
        private string description;
        private string message;

        public DIYParam()
        {
            diyType = string.Empty;
            type = string.Empty;
            sourceType = string.Empty;
            sourceValue = string.Empty;
            sourceValueFlag = string.Empty;
            targetType = string.Empty;
            targetValue = string.Empty;
            oper = string.Empty;
            description = string.Empty;
            message = string.Empty;
        }

        /// <summary>
        /// The DIY flag key, a type letter followed by its number, for example "B14".
        /// </summary>
        [XmlAttribute]
        public string DIYType
        {
            get { return diyType; }
            set { diyType = value.Trim(); }
        }

        [XmlAttribute]
        public string Type
        {
            get { return type; }
            set { type = value.Trim(); }
        }

        [XmlAttribute]
        public string SourceType
        {
            get { return sourceType; }
            set { sourceType = value.Trim(); }
        }

        [XmlAttribute]
        public string SourceValue
        {
            get { return sourceValue; }
            set { sourceValue = value.Trim(); }
        }

        [XmlAttribute]
        public string SourceValueFlag
        {
            get { return sourceValueFlag; }
            set { sourceValueFlag = value.Trim(); }
        }

        [XmlAttribute]
        public string TargetType
        {
            get { return targetType; }
            set { targetType = value.Trim(); }
        }

        [XmlAttribute]
        public string TargetValue
        {
            get { return targetValue; }
            set { targetValue = value.Trim(); }
        }

        /// <summary>
        /// The operator text that Common.GetParamOperTypeEnum maps, for example "Greater" or "NOT IN".
        /// </summary>
        [XmlAttribute]
        public string Oper
        {
            get { return oper; }
            set { oper = value.Trim(); }
        }

        [XmlAttribute]
        public string Description
        {
            get { return description; }
            set { description = value.Trim(); }
        }

        [XmlAttribute]
        public string Message
        {
            get { return message; }
            set { message = value.Trim(); }
        }
    }
}
