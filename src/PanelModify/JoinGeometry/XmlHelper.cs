using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace RevitTools.PanelModify.JoinGeometry;

/// <summary>
/// Reads and writes the join settings files (.ax): one XML document whose root holds one element
/// per stored type (the rows as SaveItems, the option as JoinItemSetting).
/// </summary>
public class XmlHelper
{
	/// <summary>
	/// The settings text last set; get() reads it.
	/// </summary>
	private static string current;

	private readonly string baseDirectory;

	public XmlHelper(string baseDirectory)
	{
		this.baseDirectory = baseDirectory;
	}

	/// <summary>
	/// The default settings file, read by get() until a text is set.
	/// </summary>
	private string DefaultFile => baseDirectory + "JoinGeometrySettings\\JoinGeometrySettings.ax";

	/// <summary>
	/// Puts the value into the file in place of the one of its type, keeping the others; the file
	/// and its folder are made when missing.
	/// </summary>
	public void append<T>(string path, T value)
	{
		XmlDocument document = load(path) ?? new XmlDocument();
		if (document.DocumentElement == null)
		{
			document.AppendChild(document.CreateElement("JoinGeometrySettings"));
		}
		XmlNode old = document.DocumentElement.SelectSingleNode(typeof(T).Name);
		XmlNode node = document.ImportNode(serialize(value), deep: true);
		if (old != null)
		{
			document.DocumentElement.ReplaceChild(node, old);
		}
		else
		{
			document.DocumentElement.AppendChild(node);
		}
		write(path, document);
	}

	/// <summary>
	/// Writes a new file holding only the value.
	/// </summary>
	public void save<T>(string path, T value)
	{
		XmlDocument document = new XmlDocument();
		document.AppendChild(document.CreateElement("JoinGeometrySettings"));
		document.DocumentElement.AppendChild(document.ImportNode(serialize(value), deep: true));
		write(path, document);
	}

	/// <summary>
	/// Makes the text the settings get() reads.
	/// </summary>
	public void set(string xml)
	{
		current = xml;
	}

	/// <summary>
	/// The value of the type in the file; null when the file or the value is missing.
	/// </summary>
	public T get<T>(string path) where T : class
	{
		return read<T>(load(path));
	}

	/// <summary>
	/// The value of the type in the settings text set last, or in the default file when none is set;
	/// a new value (its defaults) when neither holds one.
	/// </summary>
	public T get<T>() where T : class, new()
	{
		XmlDocument document = load(DefaultFile);
		if (current != null)
		{
			document = new XmlDocument();
			document.LoadXml(current);
		}
		return read<T>(document) ?? new T();
	}

	private static XmlDocument load(string path)
	{
		if (!File.Exists(path))
		{
			return null;
		}
		XmlDocument document = new XmlDocument();
		document.Load(path);
		return document;
	}

	private static T read<T>(XmlDocument document) where T : class
	{
		XmlNode node = document?.DocumentElement?.SelectSingleNode(typeof(T).Name);
		if (node == null)
		{
			return null;
		}
		using (XmlNodeReader reader = new XmlNodeReader(node))
		{
			return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
		}
	}

	private static XmlElement serialize<T>(T value)
	{
		XmlDocument document = new XmlDocument();
		using (XmlWriter writer = document.CreateNavigator().AppendChild())
		{
			new XmlSerializer(typeof(T)).Serialize(writer, value);
		}
		return document.DocumentElement;
	}

	private static void write(string path, XmlDocument document)
	{
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		document.Save(path);
	}
}
