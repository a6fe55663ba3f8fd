/*
 * Settings of the form maker program: the UI language and the folder of the user's data
 * (field templates, formmailer list).
 */
using System.Globalization;
using System.Reflection;
using DALogic;

namespace FormMakerLogic
{
    public static class AppSettings
    {
        private static string _dataPath;

        // UI language code; also the calendar language when the project sets none
        public static string Lang { get; set; } = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;

        // the program's folder in the user's application data unless set
        public static string DataPath
        {
            get { return _dataPath ?? (_dataPath = GlobalFunctions.GetAppDataPath((Assembly.GetEntryAssembly() ?? typeof(AppSettings).Assembly).GetName().Name)); }
            set { _dataPath = value; }
        }
    }
}
