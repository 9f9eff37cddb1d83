using System;
using System.IO;
using System.Xml.Serialization;

/// <summary>
/// Something the program keeps in an XML file of its own: it writes itself there and reads a copy
/// of itself back.
/// </summary>
[Serializable]
public abstract class SaveableItem
{
    public void Save(string fileName)
    {
        XmlSerializer serializer = new XmlSerializer(GetType());
        using (StreamWriter writer = new StreamWriter(fileName))
            serializer.Serialize(writer, this);
    }

    /// <summary>
    /// Reads a copy of this item's type from the file; null when it is missing or cannot be read.
    /// </summary>
    public object DeserializeFromXmlString(string fileName)
    {
        try
        {
            XmlSerializer serializer = new XmlSerializer(GetType());
            using (StreamReader reader = new StreamReader(fileName))
                return serializer.Deserialize(reader);
        }
        catch (Exception)
        {
            return null;
        }
    }
}
