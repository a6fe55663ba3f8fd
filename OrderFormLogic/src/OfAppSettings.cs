/*
 * Keeps the application's user settings in static members and stores them as settings.xml in a
 * DA-BestellFormular folder under the local application data folder. Load reads each setting with
 * a default and calls Init first when the file is absent. Save writes the settings back under an
 * xml root, the same root GetSetting queries. Links left empty in the file fall back to built-in
 * defaults. ResetDefaults deletes the file and sets a flag that turns every later Save of the
 * session into a no-op.
 */
using System;
using System.IO;
using System.Xml;

namespace OrderFormLogic
{
    public class OfAppSettings
    {
        #region Members

        public static string LinkBootstrap = "";
        public static string LinkJQuery = "";
        public static string LinkJQueryUI = "";
        public static string LinkW3CSS = "";

        #endregion

        #region statics

        private const string APP_NAME = "DA-BestellFormular";

        private const string SETTINGS_FILENAME = "settings.xml";

        private const string XML_ROOT = "xml";

        /// <summary>
        /// Theme has no fallback for empty text; Load sets it to the file's value, or to the
        /// default when the element is missing.
        /// </summary>
        public static string Theme { get; set; }

        static bool _checkTemplate = true;


        static bool _autoUpdate = true;




        #endregion

        #region Properties

        public static string Lang
        {
            get
            {
                return _lang;
            }
            set
            {
                _lang = value;
            }
        }

        /// <summary>
        /// Reset is not written by Save, so it lasts only for the running session.
        /// </summary>
        public static bool Reset
        {
            get
            {
                return _reset;
            }
            set
            {
                _reset = value;
            }
        }

        public static bool AutoUpdate
        {
            get
            {
                return _autoUpdate;
            }
            set
            {
                _autoUpdate = value;
            }
        }

        public static bool CheckTemplate
        {
            get
            {
                return _checkTemplate;
            }
            set
            {
                _checkTemplate = value;
            }
        }
        static string _lang;

        static bool _reset;
        #endregion



        #region methods

        public static void Save()
        {
            // Skipping the write leaves the settings file absent, so a later Load goes through
            // Init.
            if (_reset)
            {
                return;
            }

            string filename = GetSettingsPath();

            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement(XML_ROOT);

            CreateTextElement(root, doc.CreateElement("Lang"), Lang);
            // bool.ToString writes True or False, which Convert.ToBoolean in Load reads back.
            CreateTextElement(root, doc.CreateElement("AutoUpdate"), _autoUpdate.ToString());

            CreateTextElement(root, doc.CreateElement("LinkBootstrap"), LinkBootstrap);
            CreateTextElement(root, doc.CreateElement("LinkJQuery"), LinkJQuery);
            CreateTextElement(root, doc.CreateElement("LinkJQueryUI"), LinkJQueryUI);
            CreateTextElement(root, doc.CreateElement("LinkW3CSS"), LinkW3CSS);
            CreateTextElement(root, doc.CreateElement("Theme"), Theme);
            CreateTextElement(root, doc.CreateElement("CheckTemplate"), CheckTemplate.ToString());
            doc.AppendChild(root);
            doc.Save(filename);
        }

        public static void Load()
        {
            string filename = GetSettingsPath();
            if (!File.Exists(filename))
            {
                Init();
            }

            XmlDocument doc = new XmlDocument();
            doc.Load(filename);

            // Lang defaults to undef, the same value Init sets for a new settings file.
            Lang = GetSetting(doc, "Lang", "undef");
            // Convert.ToBoolean accepts True or False in any letter case and throws
            // FormatException for other text.
            AutoUpdate = Convert.ToBoolean(GetSetting(doc, "AutoUpdate", "true"));
            CheckTemplate = Convert.ToBoolean(GetSetting(doc, "CheckTemplate", "true"));

            LinkBootstrap = GetSetting(doc, "LinkBootstrap", "https://stackpath.bootstrapcdn.com/bootstrap/4.3.1/");
            // One specific stored Bootstrap link is replaced by the default link before the empty
            // checks run.
            if (LinkBootstrap == "https://maxcdn.bootstrapcdn.com/bootstrap/3.3.7/")
            {
                LinkBootstrap = "https://stackpath.bootstrapcdn.com/bootstrap/4.3.1/";
            }
            LinkW3CSS = GetSetting(doc, "LinkW3CSS", "https://www.w3schools.com/lib/w3.css");
            LinkJQuery = GetSetting(doc, "LinkJQuery", "https://code.jquery.com/jquery-1.11.2.min.js");
            LinkJQueryUI = GetSetting(doc, "LinkJQueryUI", "https://code.jquery.com/ui/1.11.2/jquery-ui.min.js");
            Theme = GetSetting(doc, "Theme", "Fluent");


            // GetSetting returns an element's text even when it is empty, so these checks restore
            // the default links for elements that exist but hold nothing. Lang and Theme get no
            // such fallback.
            if (LinkBootstrap == "")
            {
                LinkBootstrap = "https://stackpath.bootstrapcdn.com/bootstrap/4.3.1/"; //fall back
            }
            if (LinkW3CSS == "")
            {
                LinkW3CSS = "https://www.w3schools.com/lib/w3.css";
            }

            if (LinkJQuery == "")
            {
                LinkJQuery = "https://code.jquery.com/jquery-1.11.2.min.js";
            }

            if (LinkJQueryUI == "")
            {
                LinkJQueryUI = "https://code.jquery.com/ui/1.11.2/jquery-ui.min.js";
            }
        }

        public static void Init()
        {
            Lang = "undef";
            Save();
        }

        /// <summary>
        /// Removes the settings file, so the next start begins with the defaults, and keeps later
        /// saves of this session from writing it again.
        /// </summary>
        public static void ResetDefaults()
        {
            // File.Delete does not throw when the file is already gone, so a reset without a saved
            // file still sets the flag.
            File.Delete(GetSettingsPath());
            _reset = true;
        }

        #endregion

        #region private methods

        private static void CreateTextElement(XmlNode root, XmlNode node, string text)
        {
            node.InnerText = text;
            root.AppendChild(node);
        }



        private static string GetSettingsPath()
        {
            // Getting the path also creates the folder when it is missing, so Save can write
            // without checking for it.
            string folder = Environment.GetFolderPath(
                Environment.SpecialFolder.LocalApplicationData);
            folder = Path.Combine(folder, APP_NAME);
            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }

            string filename =
                Path.Combine(folder, SETTINGS_FILENAME);

            return filename;
        }

        private static string GetSetting(XmlDocument doc, string settingName, string defaultValue)
        {
            string s = "";
            try
            {
                // The absolute path /xml/name finds only direct children of the xml root that Save
                // creates. A missing element yields the default, and so does any exception from
                // the query.
                var node = doc.SelectSingleNode("/xml/" + settingName);
                s = node != null ? node.InnerText : defaultValue;
            }
            catch
            {
                s = defaultValue;
            }

            return s;
        }

        #endregion

    }
}
