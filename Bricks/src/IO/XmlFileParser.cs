using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Bricks.IO {
	/// <summary>
	/// Provides methods for XML parsing.
	/// </summary>
	public class XmlFileParser {
		/// <summary>
		/// Loads an object from XML.
		/// </summary>
		/// <param name="objType">
		/// <see cref="Type"/> of the container object.
		/// </param>
		/// <param name="url">
		/// URL of the XML file.
		/// </param>
		public static object Load(Type objType, string url) {
			// The caller must cast the returned object to objType.
			XmlSerializer serializer = new XmlSerializer(objType);
			XmlTextReader reader = new XmlTextReader(url);
			// With no resolver, external DTDs and entities named in the file are not fetched.
			reader.XmlResolver = null;
			try
			{
				return serializer.Deserialize(reader);
			}
			finally
			{
				reader.Close();
			}
		}
		/// <summary>
		/// Saves an object to XML.
		/// </summary>
		/// <param name="obj">
		/// Object instance.
		/// </param>
		/// <param name="objType">
		/// <see cref="Type"/> of the container object.
		/// </param>
		/// <param name="fileName">
		/// Name of the XML file.
		/// </param>
		public static void Save(object obj, Type objType, string fileName) {
			XmlSerializer serializer = new XmlSerializer(objType);
			// StreamWriter creates the file, or overwrites it if it already exists.
			TextWriter writer = new StreamWriter(fileName);
			serializer.Serialize(writer, obj);
			writer.Close();
		}
	}
}
