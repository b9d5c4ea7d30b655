using System;
using System.Xml.Serialization;

namespace Talratix.DIYParamsToSIP2
{
    /// <summary>
    /// One cross-reference: Key is the DIY parameter followed by the field it serves (for example
    /// "S14MagneticMedia" or "B7ParametersToCheck"), Param the DIY parameter alone, and Value the
    /// SIP2 parameter ID built for it (0 when no parameter row stands behind it).
    /// </summary>
    [Serializable()]
    [XmlRoot("DIYParamXref", Namespace = "", IsNullable = false)]
    public class DIYParamXref
    {
        private int setNo;
        private string key;
        private string param;
        private int value;

        public DIYParamXref()
        {
            setNo = 0;
            key = string.Empty;
            param = string.Empty;
            value = 0;
        }

        [XmlAttribute]
        public int SetNo
        {
            get { return setNo; }
            set { setNo = value; }
        }

        [XmlAttribute]
        public string Key
        {
            get { return key; }
            set { key = value.Trim(); }
        }

        [XmlAttribute]
        public string Param
        {
            get { return param; }
            set { param = value.Trim(); }
        }

        [XmlAttribute]
        public int Value
        {
            get { return value; }
            set { this.value = value; }
        }
    }
}
