// Stand-in for the maker's XML serialisation helper (Talratix.XMLSerializer), which cannot be had.
// A thin generic wrapper over System.Xml.Serialization.XmlSerializer.
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace Talratix.XMLSerializer
{
	/// <summary>
	/// Reads and writes objects of type T as XML files or strings.
	/// </summary>
	public static class Serializer<T>
	{
		private static readonly XmlSerializer serializer = new XmlSerializer(typeof(T));

		#region public methods
		/// <summary>
		/// Reads the object from an XML file.
		/// </summary>
		public static T Load(string path)
		{
			using (FileStream stream = File.OpenRead(path))
			{
				return (T)serializer.Deserialize(stream);
			}
		}

		/// <summary>
		/// Writes the object to an XML file, replacing the file.
		/// </summary>
		public static void Save(T obj, string path)
		{
			using (FileStream stream = File.Create(path))
			{
				serializer.Serialize(stream, obj);
			}
		}

		/// <summary>
		/// Reads the object from an XML string.
		/// </summary>
		public static T FromXml(string xml)
		{
			using (StringReader reader = new StringReader(xml))
			{
				return (T)serializer.Deserialize(reader);
			}
		}

		/// <summary>
		/// Writes the object as an indented XML string.
		/// </summary>
		public static string ToXml(T obj)
		{
			StringBuilder xml = new StringBuilder();
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			using (XmlWriter writer = XmlWriter.Create(xml, settings))
			{
				serializer.Serialize(writer, obj);
			}
			return xml.ToString();
		}
		#endregion
	}
}
