/*
 * Encoder for values the exported page must carry without showing them in plain text (the tax mode
 * of the order form, payment account data): every UTF-8 byte is XORed with a fixed key and written as
 * two lower-case hex digits. The formmailer script on the server decodes them with the same key.
 */
using System.Text;

namespace FormMakerLogic.Model.Codegeneration
{
    public class XORCoder
    {
        private const string KEY = "FormMaker";

        public string EncodeString(string plain)
        {
            byte[] data = Encoding.UTF8.GetBytes(plain);
            byte[] key = Encoding.UTF8.GetBytes(KEY);
            var sb = new StringBuilder(data.Length * 2);
            for (int i = 0; i < data.Length; i++)
            {
                sb.Append(((byte)(data[i] ^ key[i % key.Length])).ToString("x2"));
            }
            return sb.ToString();
        }
    }
}
