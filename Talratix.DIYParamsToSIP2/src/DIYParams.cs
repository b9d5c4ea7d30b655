using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Talratix.XMLSerializer;

namespace Talratix.DIYParamsToSIP2
{
    /// <summary>
    /// The DIY parameter definitions read from DIYParametersConversion.xml: one DIYParam per DIY
    /// type, telling how that type becomes a SIP2 parameter.
    /// </summary>
    [Serializable()]
    [XmlRoot("DIYParams", Namespace = "", IsNullable = false)]
    public class DIYParams
    {
        private List<DIYParam> diyParams;

        public DIYParams()
        {
            diyParams = new List<DIYParam>();
        }

        [XmlElement(typeof(DIYParam), ElementName = "DIYParam")]
        public List<DIYParam> DIYParam
        {
            get { return diyParams; }
            set { diyParams = value; }
        }

        public static DIYParams ReadXml(string path)
        {
            return Serializer<DIYParams>.Load(path);
        }
    }
}
