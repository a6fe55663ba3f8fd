/*
 * Paths every program of the maker needs: the folder of the running program and
 * the user's application-data folder of a program (created when missing).
 */
using System;
using System.IO;

namespace DALogic
{
    public static class GlobalFunctions
    {
        /// <summary>
        /// Folder of the running program (holds res\ and the templates).
        /// </summary>
        public static string GetApplicationPath()
        {
            return AppDomain.CurrentDomain.BaseDirectory;
        }

        /// <summary>
        /// Roaming application-data folder of appName; created when missing.
        /// </summary>
        public static string GetAppDataPath(string appName)
        {
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), appName);
            Directory.CreateDirectory(path);
            return path;
        }
    }
}
