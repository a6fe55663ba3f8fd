/*
 * Keeps a per-user list of item field templates in an XML file in the program's application data
 * folder, seeded from a bundled copy in the application's res folder. Every operation reads the
 * whole file through Load, changes the list in memory and writes it back through Save. Save
 * rebuilds the document from scratch and then notifies the open project that the article list
 * changed. Reading and writing single elements is left to OfLoadSaveLogic, so templates share the
 * element format of a project's ArticleList.
 */
using DALogic;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using OrderFormLogic.Model;

namespace OrderFormLogic
{
    public class ItemTemplateLogic
    {
        private const string FILENAME = "vorlagen_artikel.xml";

        public static void Init(bool force)
        {
            string destFile = Path.Combine(GlobalFunctions.GetAppDataPath(OfConsts.APPNAME), FILENAME);
            // With force true, the user's copy is overwritten by the bundled one and any saved
            // templates are lost; otherwise an existing file is kept.
            if (!File.Exists(destFile) || force)
            {
                //copy from app root directory
                File.Copy(Path.Combine(GlobalFunctions.GetApplicationPath(), "res", FILENAME), destFile, true);
            }
        }

        public static List<AItemField> Load()
        {
            string filename = Path.Combine(GlobalFunctions.GetAppDataPath(OfConsts.APPNAME), FILENAME);

            List<AItemField> list = new List<AItemField>();

            XmlDocument doc = new XmlDocument();
            // Init must have created the file first, because XmlDocument.Load throws when the file
            // is absent.
            doc.Load(filename);

            XmlNode articleList = doc.SelectSingleNode("/xml/ArticleList");
            if (articleList == null)
            {
                // A file without /xml/ArticleList yields an empty list rather than an error.
                return list;
            }

            foreach (XmlNode aitemNode in articleList.ChildNodes)
            {
                OfLoadSaveLogic ls = new OfLoadSaveLogic();
                AItemField aItemField = ls.LoadItemField(aitemNode);
                list.Add(aItemField);
            }
            return list;
        }

        public static void Save(List<AItemField> data)
        {
            XmlDocument doc = new XmlDocument();
            XmlNode root = doc.CreateElement("xml");
            doc.AppendChild(root);

            OfLoadSaveLogic ls = new OfLoadSaveLogic();
            var articleListNode = doc.CreateElement("ArticleList");
            foreach (AItemField f in data)
            {
                ls.SaveItemNode(doc, articleListNode, f);
            }
            root.AppendChild(articleListNode);

            var filename = Path.Combine(GlobalFunctions.GetAppDataPath(OfConsts.APPNAME), FILENAME);
            doc.Save(filename);

            // Listeners hear of the change only after the file is written, so a handler that calls
            // Load sees the new list.
            OfProjectLogic.Instance.Update(FormMakerLogic.ProjectLogic.NotificationType.ARTICLELISTUPDATED, null);            
        }

        public static void AddField(AItemField form)
        {
            List<AItemField> l = Load();
            l.Add(form);
            Save(l);
        }

        public static AItemField GetField(int index)
        {
            List<AItemField> l = Load();            
            if (l.Count > index)
            {
                return l[index];
            }
            return null;
        }

        public static void DeleteField(int index)
        {
            List<AItemField> l = Load();
            if (l.Count > index)
            {
                l.RemoveAt(index);
                Save(l);
            }
        }

    }


}
