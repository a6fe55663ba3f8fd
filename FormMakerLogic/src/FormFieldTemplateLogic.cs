/*
 * The user's field templates, kept in templates.xml in the user's data folder.
 * A template's position in Load() is its index.
 */
using System.Collections.Generic;
using System.IO;
using DALogic.Web;
using FormMakerLogic.Model;
using FormMakerLogic.TemplatesLogic;

namespace FormMakerLogic
{
    public static class FormFieldTemplateLogic
    {
        private const string FILENAME = "templates.xml";
        private const int SHORT_TEXT_LENGTH = 50;

        private static string FilePath => Path.Combine(AppSettings.DataPath, FILENAME);

        public static IEnumerable<AFormFieldData> Load()
        {
            return LoadList();
        }

        /// <summary>
        /// Display text of a template's label: without HTML, on one line, shortened with "...".
        /// </summary>
        public static string ShortenText(string text)
        {
            string s = string.Join(" ", WebStringUtils.StripHtml(text).Split(new[] { '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries)).Trim();
            return s.Length > SHORT_TEXT_LENGTH ? s.Substring(0, SHORT_TEXT_LENGTH) + "..." : s;
        }

        /// <summary>
        /// A new copy of the template at index, to be inserted into the project.
        /// </summary>
        public static AFormFieldData GetField(int index)
        {
            return (AFormFieldData)LoadList()[index].Clone();
        }

        public static void AddField(AFormFieldData field)
        {
            var list = LoadList();
            list.Add((AFormFieldData)field.Clone());
            SaveList(list);
            ProjectLogic.Instance.Update(ProjectLogic.NotificationType.UpdateTemplates, null);
        }

        public static void DeleteField(int index)
        {
            var list = LoadList();
            list.RemoveAt(index);
            SaveList(list);
            ProjectLogic.Instance.Update(ProjectLogic.NotificationType.UpdateTemplates, null);
        }

        private static List<AFormFieldData> LoadList()
        {
            return FieldListFile.Load(FilePath);
        }

        private static void SaveList(List<AFormFieldData> list)
        {
            FieldListFile.Save(FilePath, list);
        }
    }
}
