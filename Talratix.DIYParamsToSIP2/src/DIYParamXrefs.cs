using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Talratix.DIYParamsToSIP2
{
    /// <summary>
    /// The cross-references built during one DIY conversion run: which DIY parameter became which
    /// SIP2 parameter for which field. Sip2InstanceFactory reads them to fill the instance's values.
    /// </summary>
    [Serializable()]
    [XmlRoot("DIYParamXrefs", Namespace = "", IsNullable = false)]
    public class DIYParamXrefs
    {
        private List<DIYParamXref> diyxRefs;

        public DIYParamXrefs()
        {
            diyxRefs = new List<DIYParamXref>();
        }

        [XmlElement(typeof(DIYParamXref), ElementName = "DIYParamXref")]
        public List<DIYParamXref> DIYxRefs
        {
            get { return diyxRefs; }
            set { diyxRefs = value; }
        }

        /// <summary>
        /// True when the run recorded a cross-reference for the DIY parameter param, whatever field
        /// it was recorded for, that is when the conversion kept that parameter.
        /// </summary>
        public bool CheckForParameterValue(string param)
        {
            return diyxRefs.Exists(p => p.Param.Equals(param));
        }
    }
}
