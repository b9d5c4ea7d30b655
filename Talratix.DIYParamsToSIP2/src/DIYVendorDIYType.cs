/*
 * Deserializes an XML map from vendor names to allowed DIY type strings and answers lookups on it.
 * Load builds the object through the generic Serializer, GetVendorMap picks a vendor's entry, and
 * that entry's ValidDIYType checks a type against its list, so callers must handle a null entry
 * first.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Talratix.XMLSerializer;

namespace Talratix.DIYParamsToSIP2
{
    [Serializable()]
    [XmlRoot("DIYVendorDIYType", Namespace = "", IsNullable = false)]
    public class DIYVendorDIYType
    {
        private List<VendorMap> vendors;

        public DIYVendorDIYType()
        {
            vendors = new List<VendorMap>();
        }

        /// <summary>
        /// Without a wrapper element, each VendorMap is a repeated Vendors element directly under
        /// the root.
        /// </summary>
        [XmlElement(typeof(VendorMap), ElementName = "Vendors")]
        public List<VendorMap> Vendors
        {
            get { return vendors; }
            set { vendors = value; }
        }

        public static DIYVendorDIYType Load(string path)
        {
            return Serializer<DIYVendorDIYType>.Load(path);
        }

        public VendorMap GetVendorMap(string vendorName)
        {
            VendorMap vendorMap=null;

            for (int x = 0; x < vendors.Count; x++)
            {
                // The match is exact and case-sensitive, and the query is not trimmed, so " A"
                // misses a stored "A". The first duplicate wins, and null means no vendor matched.
                if (vendors[x].Name.Equals(vendorName))
                {
                    vendorMap = vendors[x];
                    break;
                }
            }

            return vendorMap;
        }
    }

    [Serializable()]
    [XmlRoot("VendorMap", Namespace = "", IsNullable = false)]
    public class VendorMap
    {
        private string name;
        private List<string> diyTypes;

        public VendorMap()
        {
            name = string.Empty;
            diyTypes = new List<string>();
        }

        public string Name
        {
            get { return name; }
            // Trims on every set, deserialization included, so a null value throws.
            set { name = value.Trim(); }
        }

        [XmlElement(typeof(string), ElementName = "DIYTypes" )]
        public List<string> DIYTypes
        {
            get { return diyTypes; }
            set { diyTypes = value; }
        }

        public bool ValidDIYType(string diyType)
        {
            return diyTypes.Contains(diyType);
        }
    }
}
