using System.Collections.Generic;
using System.IO;
using System.Xml;

/// <summary>
/// The watched forums and topics, kept in one XML file between runs.
/// </summary>
public sealed class MonitoredItems
{
    private List<ForumWatcher> list = new List<ForumWatcher>();

    public List<ForumWatcher> GetList()
    {
        return list;
    }

    /// <summary>
    /// Reads the watchers saved by SaveToFile. A missing file, as on the first start, leaves the
    /// list empty.
    /// </summary>
    public void LoadFromFile(string fileName)
    {
        list = new List<ForumWatcher>();
        if (!File.Exists(fileName))
            return;

        using (XmlReader reader = XmlReader.Create(fileName))
        {
            reader.MoveToContent();
            bool isEmpty = reader.IsEmptyElement;
            reader.ReadStartElement();
            if (isEmpty)
                return;
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                ForumWatcher watcher = new ForumWatcher();
                watcher.ReadXml(reader);
                list.Add(watcher);
            }
        }
    }

    /// <summary>
    /// Writes every watcher inside the element that ForumWatcher.ReadXml reads up to.
    /// </summary>
    public void SaveToFile(string fileName)
    {
        using (XmlWriter writer = XmlWriter.Create(fileName))
        {
            writer.WriteStartElement("MonitoredItems");
            foreach (ForumWatcher watcher in list)
            {
                writer.WriteStartElement(StringResources.GetResourceString(-1017172731));
                watcher.WriteXml(writer);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }
    }
}
