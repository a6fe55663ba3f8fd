/*
 * Writes text files in the encodings the exports offer (UTF-8 without BOM, ISO-8859-1).
 */
using System.IO;
using System.Text;

namespace DALogic.Text
{
    public static class FileSystem
    {
        public static void SaveFileUTF8(string fileName, string content)
        {
            File.WriteAllText(fileName, content, new UTF8Encoding(false));
        }

        public static void SaveFileISO(string fileName, string content)
        {
            File.WriteAllText(fileName, content, Encoding.GetEncoding("iso-8859-1"));
        }
    }
}
