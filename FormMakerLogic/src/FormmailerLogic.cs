/*
 * The user's list of formmailer script URLs, kept in formmailer.xml in the user's data folder:
 * <xml><Formmailer>url</Formmailer>...</xml>.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using FormMakerLogic.TemplatesLogic;

namespace FormMakerLogic
{
    public static class FormmailerLogic
    {
        private const string FILENAME = "formmailer.xml";

        private static string FilePath => Path.Combine(AppSettings.DataPath, FILENAME);

        /// <summary>
        /// The stored URLs; none when nothing was stored yet.
        /// </summary>
        public static IEnumerable<string> Get()
        {
            return FieldListFile.LoadNodes(FilePath, "/xml/Formmailer").Select(n => n.InnerText).ToList();
        }

        public static void Set(List<string> urls)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("xml");
            doc.AppendChild(root);
            foreach (string url in urls)
            {
                LoadSaveLogic.AddElement(doc, root, "Formmailer", url);
            }
            doc.Save(FilePath);
        }
    }
}
