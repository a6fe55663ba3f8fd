/*
 * Shared constants of the order form program: name and version strings, file names and extensions,
 * encodings, form layout kinds and the XML element names used when reading and writing projects
 * and templates.
 */
namespace OrderFormLogic
{
    public class OfConsts
    {
        /// <summary>
        /// Unlike the other members, this is a mutable static field rather than a const, so its
        /// value can be changed at runtime.
        /// </summary>
        public static bool WINSTOREAPP = false;

        /// <summary>
        /// Also used as the folder name under the user's application data, where ItemTemplateLogic
        /// keeps its template file.
        /// </summary>
        public const string APPNAME = "DA-BestellFormular";
        public const string APPVERSIONNAME_STANDARD = "Standard Edition";
        public const string APPVERSIONNAME_PRO = "Professional Edition";

        public const string MD_PREVIEW_FILE = "if_preview.html";

        public const string VERSION = "4.17.2";
        public const string BUILD = "1001";

        public const string TemplateVersion = "<!--TEMPLATE:5-->";

        public const string DEFAULT_EXT = ".dab";

        public const string LANG_DE = "de";
        public const string LANG_EN = "en";
        public const string LANG_UNDEF = "undef";

        public const string CURRENT_FORMMAILER = "formmail_v4.php";
        public const string CURRENT_FORMMAILER_URL = "https://www.scripts-host.example/bestell/v4/formmail_v4.php";


        public const string UTF8 = "utf-8";
        public const string ISO = "iso-8859-1";
        public const string TAB = "\t";

        public const string MAILFIELD = "email";

        /// <summary>
        /// Distinct integer codes for the three form layout kinds.
        /// </summary>
        public const int STANDARD_FORM = 0;
        public const int BOOTSTRAP_FORM = 1;
        public const int W3CSS_FORM = 2;

        // Options for XLS import

        public const string BRUTTO = "brutto";
        public const string NETTO = "netto";

        // xml stuff

        public const string XML_ARTICLE = "article";
        /// <summary>
        /// Together with XML_ARTICLE, these are the element names that OfLoadSaveLogic maps to
        /// ItemField and TextField when loading and saving article lists.
        /// </summary>
        public const string XML_TEXT_ARTICLE = "textarticle";
        public const string XML_OPTIONS = "Options";
        public const string XML_OPTION = "option";
        public const string XML_OPTION_INPUT = "Input";
        public const string XML_OPTION_SELECT = "Select";
        public const string XML_OPTION_PRICE = "Price";


        //extension consts
        public const int MAX_ARTICLES_FOR_TESTVERSION = 5;
    }
}
