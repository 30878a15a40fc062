using System.IO;
using System.Xml.Serialization;

public class XMLUtils
{
	/// <summary>
	/// Writes a XML to path using xmlObject.
	/// </summary>
	/// <param name="path"> Path to where the new file should be created or overwritten. </param>
	/// <param name="xmlObject"> Plain Old C# object to be serialized. </param>
	public static void WriteXMLToObject<T>(string path, T xmlObject)
	{
		XmlSerializer serializer = new XmlSerializer(typeof(T));
		// StreamWriter overwrites an existing file; the using block flushes and closes it.
		using (TextWriter writer = new StreamWriter(path))
		{
			serializer.Serialize(writer, xmlObject);
		}
	}

	/// <summary>
	/// Deserializes the XML located at path to T.
	/// </summary>
	/// <returns>
	/// Plain Old C# object of type T.
	/// </returns>
	public static T ReadXMLToObject<T>(string path)
	{
		XmlSerializer serializer = new XmlSerializer(typeof(T));
		using (TextReader reader = new StreamReader(path))
		{
			// XmlSerializer throws InvalidOperationException when the XML doesn't fit T.
			return (T) serializer.Deserialize(reader);
		}
	}

	/// <summary>
	/// Same as ReadXMLToObject, but parses an in-memory string instead of a file.
	/// </summary>
	public static T ReadXMLTextToObject<T>(string text)
	{
		XmlSerializer serializer = new XmlSerializer(typeof(T));
		using (TextReader reader = new StringReader(text))
		{
			return (T) serializer.Deserialize(reader);
		}
	}
}
