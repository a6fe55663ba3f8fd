/*
 * Reads and writes a list of form fields as an XML file:
 * <xml><Templates>fields as LoadSaveLogic writes them</Templates></xml>. LoadNodes reads any such list file.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using FormMakerLogic.Model;

namespace FormMakerLogic.TemplatesLogic
{
    public static class FieldListFile
    {
        /// <summary>
        /// The fields in the file; none when the file does not exist.
        /// </summary>
        public static List<AFormFieldData> Load(string path)
        {
            return LoadNodes(path, "/xml/Templates/*").Select(LoadSaveLogic.LoadFormField).Where(f => f != null).ToList();
        }

        /// <summary>
        /// The nodes at xpath in the XML file; none when the file does not exist.
        /// </summary>
        public static IEnumerable<XmlNode> LoadNodes(string path, string xpath)
        {
            if (!File.Exists(path))
            {
                return new List<XmlNode>();
            }
            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            return doc.SelectNodes(xpath).Cast<XmlNode>();
        }

        public static void Save(string path, IEnumerable<AFormFieldData> fields)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("xml");
            doc.AppendChild(root);
            XmlElement templates = doc.CreateElement("Templates");
            root.AppendChild(templates);
            foreach (var field in fields)
            {
                LoadSaveLogic.AddFormField(doc, templates, field);
            }
            doc.Save(path);
        }
    }
}
