/*
 * Defines the XML shape of the vendor file that BuildFromVendor reads: a Vendors root of Vendor
 * elements, each with a Name attribute and a Messages list. Static helpers delegate to the generic
 * Serializer, and ReadXml loads the whole root from a path.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Talratix.XMLSerializer;

namespace Talratix.DIYParamsToSIP2
{
    [Serializable()]
    [XmlRoot("Vendors", Namespace = "", IsNullable = false)]
   public class Vendors
   {
      private List<Vendor> vendors;

      public Vendors()
      {
          vendors = new List<Vendor>();
      }

       /// <summary>
       /// Vendor entries sit directly under the root, with no wrapping element.
       /// </summary>
       [XmlElement(typeof(Vendor), ElementName = "Vendor")]
      public List<Vendor> Vendor
      {
          get { return vendors; }
          set { vendors = value; }
      }

      /// <summary>
      /// These helpers serialise a single Vendor, whereas ReadXml loads the whole Vendors root.
      /// </summary>
      public static Vendor FromXml(String Xml)
      {
         return Serializer<Vendor>.FromXml(Xml);
      }

      public static void WriteXml(Vendor vendor, String Path) 
      {
         Serializer<Vendor>.Save(vendor, Path);
      }

      public static String ToXml(Vendor vendor)
      {
         return Serializer<Vendor>.ToXml(vendor);
      }

      public static Vendors ReadXml(String Path)
      {
          return Serializer<Vendors>.Load(Path);
      }
   }

   public class Vendor
   {
      private string name;
      private List<Message> messages;

      public Vendor()
      {
         name         = "";
         messages     = new List<Message>();
      }

      [XmlAttribute]
      public string Name
      {
         get { return name; }
         // Names are trimmed when set, so BuildFromVendor's exact comparison fails for a requested
         // name with surrounding spaces.
         set { name = value.Trim(); }
      }
      /// <summary>
      /// Messages are nested in a Messages wrapper of Message elements.
      /// </summary>
      [XmlArrayItem("Message", typeof(Message))]
      [XmlArray("Messages")]
      public List<Message> Messages
      {
         get { return messages; }
         set { messages = value; }
      }
   }
}
